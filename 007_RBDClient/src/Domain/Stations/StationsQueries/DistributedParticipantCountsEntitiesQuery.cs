/*
 * Counts participants assigned to stations, grouped by station, exam and LimitPotencial, for the
 * given exams and stations and only where participant and station have DeleteType 0. The base
 * class takes the exam and station IDs. When the exclusion flag is set, BeforeGetQuery fills the
 * five numbered slots in the query with extra joins and filters.
 */
using System;
using RBD.Client.Domain.Queryes.Entities;
using RBD.Common.Enums;

namespace RBD.Client.Domain.Stations.StationsQueries
{
    public class DistributedParticipantCountsEntitiesQuery : StationEntitiesQueryBase<DistributedParticipantCount>
    {
        public DistributedParticipantCountsEntitiesQuery(int[] examIds, Guid[] stationIds, bool excludeWithoutGiaAllowed)
            : base(examIds, stationIds)
        {
            ExcludeWithoutGiaAllowed = excludeWithoutGiaAllowed;
        }

        protected override string Query
        {
            get
            {
                return @"SELECT s.StationID, 
                            pe.ExamGlobalID, 
                            p.LimitPotencial as LimitPotencialInt,
                            COUNT(*) AS participantCount
                        FROM rbd_ParticipantsExamsOnStation peos
                        JOIN rbd_ParticipantsExams pe ON pe.ParticipantsExamsID = peos.ParticipantsExamsID
                        JOIN rbd_Participants p ON pe.ParticipantID = p.ParticipantID
                        {0} {1}  {3}                                
                        JOIN rbd_StationsExams se ON se.StationsExamsID = peos.StationsExamsID
                        JOIN rbd_Stations s ON s.StationID = se.StationID
                        WHERE p.DeleteType = 0
                            AND s.DeleteType = 0
                            AND pe.ExamGlobalID IN (:ExamGlobalIds)
                            AND s.StationID in (:StationIds)
                            {2} {4} 
                        GROUP BY s.StationID, pe.ExamGlobalID, p.LimitPotencial";
            }
        }
        protected override void BeforeGetQuery()
        {
            if (ExcludeWithoutGiaAllowed)
            {
                // A LEFT JOIN keeps participants that have no GiaAllowed property row; the
                // property type is matched in the ON clause, so it does not filter rows out.
                SetStrParam(0, string.Format(" LEFT JOIN rbd_ParticipantProperties pp ON p.ParticipantID = pp.ParticipantId AND pp.Property = {0} ", (int)ParticipantPropopertyType.GiaAllowed));
                SetStrParam(1, " LEFT JOIN rbdc_ParticipantCategories pc ON p.ParticipantCategoryFK = pc.CategoryID ");
                // Keeps a participant if GIA admission is set, or if the participant is not in the
                // current-year base category; a category missing from the dictionary is not that
                // category.
                SetStrParam(2, string.Format(" AND (pp. PValue = 1 or pc.CategoryCode is null or pc.CategoryCode != {0}) ", RbdcParticipantCategories.ParticipantBaseOoCurrentYear));
                // The decision is matched on both participant and exam, so a decision for another
                // exam does not affect this count.
                SetStrParam(3, " LEFT JOIN rbd_ParticipantExamDecisions rped ON pe.ParticipantID = rped.ParticipantID AND pe.ExamGlobalID = rped.ExamGlobalID ");
                // A missing decision row gives null, which COALESCE turns into 1, so the
                // participant is kept; only an explicit DecisionValue of 0 excludes them.
                SetStrParam(4, " AND COALESCE(rped.DecisionValue,1) != 0 ");
            }
        }

        private bool ExcludeWithoutGiaAllowed { get; set; }
    }
}
