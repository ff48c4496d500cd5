/*
 * Lists participants assigned to the given stations for the given exams whose category code is the
 * current-year one and who have no GiaAllowed property with a non-zero value. The constructor
 * stores the exam and station arrays. CurrentYearCategory and PropType are fixed values read from
 * enums, and they feed :CurrentYearCategory and :PropType. The rows map onto
 * ParticipantExamStationEntity.
 */
using System;
using RBD.Client.Domain.QueryObject;
using RBD.Common.Enums;

namespace RBD.Client.Domain.Participants
{
    public class ParticipantsWithoutGiaAllowed : ReportBaseQuery<ParticipantExamStationEntity>
    {
        public ParticipantsWithoutGiaAllowed(int[] examIds, Guid[] stationIds)
        {
            ExamGlobalIds = examIds;
            StationIds = stationIds;
        }

        protected override string Query
        {
            get
            {
                // The property join is a left join that also matches on :PropType, so a missing
                // property row gives a null PValue. COALESCE treats that as 0, so such
                // participants are listed. The WHERE test on pc.CategoryCode drops participants
                // whose category row is missing, even though pc is left-joined.
                const string query = @"SELECT 
	                            p.ParticipantID,
	                            p.Surname,
	                            p.Name,
	                            p.SecondName,
                                se.ExamGlobalID,
	                            se.StationID,
                                pe.ExamFormatCode
                            FROM rbd_ParticipantsExamsOnStation pes
                            JOIN rbd_StationsExams se ON se.StationsExamsID = pes.StationsExamsID AND se.ExamGlobalID = pes.ExamGlobalID
                            JOIN rbd_ParticipantsExams pe ON pes.ExamGlobalID = pe.ExamGlobalID AND pes.ParticipantsExamsID = pe.ParticipantsExamsID
                            JOIN rbd_Participants p ON pe.ParticipantID = p.ParticipantID
                            LEFT JOIN rbdc_ParticipantCategories pc ON p.ParticipantCategoryFK = pc.CategoryID
                            LEFT JOIN rbd_ParticipantProperties pp ON p.ParticipantID = pp.ParticipantId 
				                            AND pp.Property = :PropType				                            
                            WHERE p.DeleteType = 0                 
                                            AND COALESCE( pp.PValue, 0) = 0
                                            And pc.CategoryCode = :CurrentYearCategory
                                            and se.ExamGlobalID IN (:ExamGlobalIds)
                                            and se.StationID in (:StationIds)";

                return query;
            }
        }

        /// <summary>
        /// This parameter is always the ParticipantBaseOoCurrentYear code, whatever the constructor
        /// receives.
        /// </summary>
        [Parameter]
        public int CurrentYearCategory
        {
            get
            {
                return RbdcParticipantCategories.ParticipantBaseOoCurrentYear;
            }
        }

        [Parameter]
        public int[] ExamGlobalIds  { get; private set; }

        [Parameter]
        public Guid[] StationIds { get; private set; }

        /// <summary>
        /// This parameter is always GiaAllowed, so only that property row is joined.
        /// </summary>
        [Parameter]
        public ParticipantPropopertyType PropType
        {
            get
            {
                return ParticipantPropopertyType.GiaAllowed;
            }
        }
    }
}
