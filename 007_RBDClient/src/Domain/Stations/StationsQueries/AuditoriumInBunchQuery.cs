/*
 * Loads the auditorium-to-bunch links for the given stations on the dates of the given exams. A
 * bunch qualifies when its StationID is in :StationIds and some exam in :ExamGlobalIds has the
 * same ExamDate. Each row names the bunch, the auditorium and its exam form. The constructor hands
 * both arrays to StationEntitiesQueryBase.
 */
namespace RBD.Client.Domain.Stations.StationsQueries {
    using System;

    public class AuditoriumInBunchQuery : StationEntitiesQueryBase<AuditoriumInBunchEntity> {
        public AuditoriumInBunchQuery(int[] examIds, Guid[] stationIds) : base(examIds, stationIds) {
        }

        protected override string Query {
            get {
                // EXISTS matches on date only, so a link is returned once even when several listed
                // exams share the bunch's date.
                return @"SELECT aib.AuditoriumBunchID,
	                        aib.AuditoriumID,
	                        aib.ExamForm
                        FROM orl_AuditoriumBunch ab
                        JOIN orl_AuditoriumInBunch aib ON ab.AuditoriumBunchID = aib.AuditoriumBunchID
                        WHERE ab.StationID IN (:StationIds)
	                        AND EXISTS(SELECT 1
		                        FROM dat_Exams e
		                        WHERE e.ExamDate = ab.ExamDate
			                        AND e.ExamGlobalID IN (:ExamGlobalIds))";
            }
        }
    }

    public class AuditoriumInBunchEntity {
        public Guid AuditoriumBunchId { get; set; }
        public Guid AuditoriumId { get; set; }
        /// <summary>
        /// The ExamForm column is read into the ExamForm enum.
        /// </summary>
        public RBD.Common.Enums.ExamForm ExamForm { get; set; }
    }
}
