/*
 * Lists participant exam registrations already tied to a station or to results. A row qualifies if
 * the participant is seated in either seating table, is on a station exam locked to the station,
 * or has answer sheets or human test records on the exam date. The query has no parameters or
 * optional slots, so only Query is overridden.
 */
using RBD.Client.Domain.QueryObject;
using RBD.Client.Services.Lockers;

namespace RBD.Client.Domain.Locks
{
    /// <summary>
    /// Выборка информации о том, на каких станциях зачисленны участники на экзамены.
    /// </summary>
    public class ParticipantLocksQuery : ReportBaseQuery<ParticipantExamEntity>
    {
        protected override string Query
        {
            get
            {
                // Seated is 1 when either the rbd_ or the orl_ seating table has a row, and
                // HasBlanks is 1 when a sheet or human test exists. Sheets and tests are matched
                // by participant and date, not by exam, so two exams on the same date share them.
                // Several sheets on one date give several rows for the same registration.
                return @"SELECT pe.ParticipantID as ParticipantId,
		                pe.ExamGlobalID as ExamId, 
		                e.ExamDate as ExamDate,
		                e.SubjectCode as SubjectCode,
                        e.TestTypeCode as TestTypeCode,
                        CAST(pp.IsManual as INTEGER) as IsManualProperty,
                        p.SchoolRegistration as SchoolRegistrationId,
                        CAST(COALESCE(se.LockOnStation, 0) as INTEGER) as LockOnStation,
                        CAST(CASE WHEN COALESCE(pp.ParticipantsExamsOnStationID, ppo.ParticipantsExamsOnStationID) IS NOT NULL THEN 1 ELSE 0 end as INTEGER) AS Seated,
						CAST(CASE WHEN COALESCE(r.SheetID, h.HumanTestID) IS NOT NULL THEN 1 ELSE 0 end as INTEGER) AS HasBlanks,
                        h.ProcessCondition
                FROM rbd_ParticipantsExams pe
                JOIN rbd_Participants p on pe.ParticipantID = p.ParticipantID
                JOIN rbd_Schools s ON p.SchoolRegistration = s.SchoolID
                JOIN dat_Exams e ON pe.ExamGlobalID = e.ExamGlobalID
                LEFT JOIN rbd_ParticipantsExamsOnStation pes ON pe.ParticipantsExamsID = pes.ParticipantsExamsID
                LEFT JOIN rbd_StationsExams se on pes.StationsExamsID = se.StationsExamsID
                LEFT JOIN rbd_ParticipantsExamPStation pp ON pes.ParticipantsExamsOnStationID = pp.ParticipantsExamsOnStationID 
	                AND  pes.StationsExamsID = pp.StationsExamsID
                LEFT JOIN orl_ParticipantsExamPStation ppo ON pes.ParticipantsExamsOnStationID = ppo.ParticipantsExamsOnStationID AND 
		                pes.StationsExamsID = ppo.StationsExamsID
				LEFT JOIN sht_Sheets_R r ON r.ParticipantID = p.ParticipantID AND r.ExamDate = e.ExamDate
				LEFT JOIN res_HumanTests h ON h.ParticipantFK = p.ParticipantID AND h.ExamDate = e.ExamDate
                WHERE pp.ParticipantsExamsOnStationID IS NOT NULL
	                OR ppo.ParticipantsExamsOnStationID IS NOT NULL
                    OR se.LockOnStation = 1
					OR r.SheetID IS NOT NULL
					OR h.HumanTestID IS NOT NULL";
            }
        }
    }
}
