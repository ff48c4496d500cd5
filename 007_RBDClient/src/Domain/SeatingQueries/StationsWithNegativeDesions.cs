/*
 * Counts, per station, the participants who hold a decision with DecisionValue 0 on any of the
 * given exams at that station. Each result is a Tuple whose X1 is the station id and X2 the count,
 * and the SQL aliases follow those names. The WHERE clause tests columns of the left-joined
 * station exam, so participants not placed on a station are dropped.
 */
using System;
using NHibernate;
using RBD.Client.Common.Entity;
using RBD.Client.Domain.QueryObject;

namespace RBD.Client.Domain.SeatingQueries
{
    /// <summary>
    /// запрос на получение станций у которых есть отрицательные решения на экзамене
    /// </summary>
    public class StationsWithNegativeDesions :ReportBaseQuery<RBD.Client.Common.Entity.Tuple<Guid,int>>
    {
        public StationsWithNegativeDesions(Guid[] stationIds, int[] examIds)
        {
            StationIds = stationIds;
            ExamIds = examIds;
        }


        protected override string Query
        {
            get
            {
                // Grouping is by station only, so counts for several exams on one station are
                // added into one row.
                return @"SELECT
                              COUNT(rped.ParticipantID) as X2
                             ,rse.StationID as X1
                        FROM rbd_ParticipantExamDecisions rped
                        JOIN rbd_ParticipantsExams rpe ON rped.ParticipantID = rpe.ParticipantID AND rped.ExamGlobalID = rpe.ExamGlobalID
                        LEFT JOIN rbd_ParticipantsExamsOnStation rpeos ON rpe.ParticipantsExamsID = rpeos.ParticipantsExamsID
                        LEFT JOIN rbd_StationsExams rse ON rpeos.StationsExamsID = rse.StationsExamsID AND rpeos.ExamGlobalID = rse.ExamGlobalID
                        WHERE rse.ExamGlobalID IN (:ExamIds)
                        AND  rped.DecisionValue = 0
                        AND rse.StationID IN (:StationIds)
                        GROUP BY rse.StationID";
            }
        }

        [Parameter]
        public Guid[] StationIds { get; private set; }

        [Parameter]
        public int[] ExamIds { get; private set; }
    }
}
