/*
 * Report query that sums reserved places from rbd_StationExamAuditory for each pair of global exam
 * and exam format code across stations. It can be narrowed by government or area. The column
 * aliases match ExamFormatCount property names so that rows map onto it.
 */
using System;
using RBD.Client.Domain.QueryObject;
using System.Linq;

namespace RBD.Client.Domain.Stations
{
    /// <summary>
    /// Запрос для получения размера броней аудиторий ППЭ
    /// </summary>
    public class StationExamAuditoryReservedCount : ReportBaseQuery<ExamFormatCount>
    {
        protected override string Query
        {
            get
            {
                // The sum is cast to INT to fit the int PlacesCount property.
                return
                    @"SELECT                              
                              rse.ExamGlobalID as ExamId
                             ,rsea.ExamFormatCode as ExamFormatCode
                             ,CAST( SUM(rsea.PlacesCount) AS INT) as PlacesCount
                        FROM rbd_StationExamAuditory rsea
                        JOIN rbd_StationsExams rse ON rsea.StationsExamsID = rse.StationsExamsID
                        JOIN rbd_Stations rs ON rse.StationID = rs.StationID
                        WHERE rse.ExamGlobalID IN (:ExamGlobalIds) {0} {1}
                        GROUP BY rse.ExamGlobalID
                                ,rsea.ExamFormatCode ";
            }
        }

        /// <summary>
        /// GovernmentIds and AreaIds have no defaults in this class, so both must be assigned
        /// before the query runs, because Any is called on them.
        /// </summary>
        protected override void BeforeGetQuery()
        {
            SetStrParam(0, GovernmentIds.Any(), " and rs.GovernmentID in (:GovernmentIds)");
            SetStrParam(1, AreaIds.Any(), " and rs.AreaID in (:AreaIds)");
        }

        /// <summary>
        /// ID глобальных экзаменов.
        /// </summary>
        [Parameter]
        public int[] ExamGlobalIds { get; set; }

        /// <summary>
        /// Идентификаторы округов
        /// </summary>
        [Parameter]
        public Guid[] GovernmentIds { get; set; }

        /// <summary>
        /// Идентификаторы регионов
        /// </summary>
        [Parameter]
        public Guid[] AreaIds { get; set; }
    }
}
