/*
 * Lists non-deleted station workers for attaching to a station, and marks each one with
 * IsAppointed when a Member-type attachment to StationId already exists. The same OnStation
 * condition feeds both the IsAppointed column and the optional exclusion filter, so the two always
 * agree. BeforeGetQuery fills three placeholders from OnlyUnappointed, WorkerPositionId and
 * GovernmentIds.
 */
using System;
using System.Linq;
using RBD.Client.Common.Entity;
using RBD.Client.Domain.QueryObject;
using RBD.Common.Enums;

namespace RBD.Client.Domain.StationWorkers
{
    /// <summary>
    /// Работники МСУ для прикрепления к ППЭ: IsAppointed — уже прикреплён к этому ППЭ
    /// (как прикрепляет диалог выбора работников ППЭ).
    /// </summary>
    public class WorkerEntityForStationQuery : ReportBaseQuery<PPEWorkerEntity>
    {
        /// <summary>
        /// The condition uses the alias sw and the :StationId and :MemberType parameters, so it is
        /// valid only inside a query that aliases rbd_StationWorkers as sw.
        /// </summary>
        private const string OnStation = @"EXISTS (SELECT 1 FROM rbd_StationWorkerOnStation sws
                        WHERE sws.StationWorkerID = sw.StationWorkerID AND sws.StationID = :StationId AND sws.WorkerType = :MemberType)";

        protected override string Query
        {
            get
            {
                return @"
                  SELECT
                     CASE WHEN " + OnStation + @" THEN 1 ELSE 0 END AS IsAppointed,
                     sw.StationWorkerID as StationWorkerID,
                     sw.StationWorkerCode AS Code,
                     sw.Surname, sw.Name, sw.SecondName,
                     sw.SchoolPosition as PositionName,
                     sw.NotSchoolJob as NotSchoolJob,
                     s.SchoolName as SchoolName,
                     sw.WorkerPositionID,
                     sw.WorkerPositionID as SWorkerPositionID,
                     swp.SWorkerPositionName as PPEPosition
                  FROM rbd_StationWorkers sw
                    left join rbdc_SWorkerPositions swp on swp.SWorkerPositionID = sw.WorkerPositionID
                    left join rbd_Schools s ON sw.SchoolID = s.SchoolID
                  WHERE sw.DeleteType = 0 {0} {1} {2}";
            }
        }

        /// <summary>
        /// This property has no Parameter attribute. It only switches filter {0} in BeforeGetQuery.
        /// </summary>
        public bool OnlyUnappointed { get; set; }

        [Parameter]
        public Guid StationId { get; set; }

        /// <summary>
        /// Fixed to Member, so attachments of other worker types neither set IsAppointed nor get
        /// excluded.
        /// </summary>
        [Parameter]
        public WorkerType MemberType { get { return WorkerType.Member; } }

        [Parameter]
        public Guid[] GovernmentIds { get; set; }

        [Parameter]
        public int? WorkerPositionId { get; set; }

        protected override void BeforeGetQuery()
        {
            SetStrParam(0, OnlyUnappointed, " and NOT " + OnStation);
            SetStrParam(1, WorkerPositionId.HasValue, " and sw.WorkerPositionID = :WorkerPositionId ");
            // A null or empty GovernmentIds leaves {2} without a filter, so workers of every
            // municipality are returned rather than none. With two IDs given, only workers of
            // those two municipalities remain.
            SetStrParam(2, GovernmentIds != null && GovernmentIds.Any(), " and sw.GovernmentID in (:GovernmentIds) ");
        }
    }
}
