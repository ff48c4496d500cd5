/*
 * Returns the id, code and name of each non-deleted chosen station that has at least one of the
 * chosen exams; both id arrays go to StationEntitiesQueryBase.
 */
namespace RBD.Client.Domain.Stations.StationsQueries
{
    using System;
    using RBD.Client.Domain.Queryes.Entities;

    public class StationEntitiesQuery : 
        StationEntitiesQueryBase<StationDto>
    {
        public StationEntitiesQuery (Int32[] examIds, Guid[] stationIds)
            : base (examIds, stationIds)
        {
        }

        protected override string Query
        {
            get
            {
                // The join to rbd_StationsExams gives one row per matching exam, and GROUP BY
                // folds them, so a station with three listed exams still appears once.
                return @"SELECT s.StationID, 
                            s.StationCode, 
                            s.StationName
                        FROM rbd_Stations s
                        JOIN rbd_StationsExams se ON se.StationID = s.StationID
                        WHERE s.DeleteType = 0
                            AND se.ExamGlobalID IN (:ExamGlobalIds)
                            AND s.StationID in (:StationIds)
                        GROUP BY s.StationID, 
                            s.StationCode, 
                            s.StationName";
            }
        }
    }
}
