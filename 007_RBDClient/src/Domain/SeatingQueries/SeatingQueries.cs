/*
 * Holds SQL query objects used for seating at exam stations. Four commands undo planning steps for
 * a set of stations and exams. They clear worker auditorium links, delete automatic or manual
 * seatings from the rbd_ and orl_ seating tables, and delete auditorium appointments. Two read
 * queries return limited-auditorium place counts and voice/preparation auditorium pairs.
 * CancelAppointAuditoriumsQuery skips appointments still referenced by workers or seatings, so the
 * other cancel commands must run first if those appointments are to be removed too.
 */
using System;
using RBD.Client.Domain.QueryObject;

namespace RBD.Client.Domain.SeatingQueries
{
    //Удаление назначения ответственных сотр. ППЭ
    public class CancelSeatWorkersQuery : ReportBaseQuery<Object>
    {
        /// <summary>
        /// Workers are not deleted. Only their auditorium and appointment links are set to NULL, so
        /// they stay on the station exam and no longer reference any rbd_StationExamAuditory row.
        /// </summary>
        protected override string Query
        {
            get
            {
                return @"UPDATE swoe
                    SET AuditoriumID = NULL, 
	                    StationExamAuditoryID = NULL
                    FROM rbd_StationWorkerOnExam swoe
                    JOIN rbd_StationsExams se ON swoe.StationsExamsID = se.StationsExamsID
                    WHERE se.ExamGlobalID IN (:ExamGlobalIds)
	                    AND se.StationId IN (:StationIds)";
            }
        }

        [Parameter]
        public int[] ExamGlobalIds { get; set; }

        [Parameter]
        public Guid[] StationIds { get; set; }
    }

    //Удаление рассадки
    public class CancelParticipantSeatQuery : ReportBaseQuery<Object>
    {
        protected override string Query
        {
            get
            {
                // COALESCE maps a null IsManual to 0. With IsManual = false, both unflagged and
                // null seatings are deleted. With true, only manual ones are deleted.
                return @"DELETE peps
                    FROM rbd_ParticipantsExamPStation peps
                    JOIN rbd_StationsExams se ON peps.StationsExamsID = se.StationsExamsID
                    WHERE se.StationID IN (:StationIds) 
	                    AND se.ExamGlobalID IN (:ExamGlobalIds)
	                    AND COALESCE(peps.IsManual, 0) = :IsManual";
            }
        }

        [Parameter]
        public int[] ExamGlobalIds { get; set; }

        [Parameter]
        public Guid[] StationIds { get; set; }

        [Parameter]
        public bool IsManual { get; set; }
    }

    //Удаление рассадки orl_
    public class CancelParticipantSeatVoiceQuery : ReportBaseQuery<Object>
    {
        protected override string Query
        {
            get
            {
                // Same rule as CancelParticipantSeatQuery, applied to seatings in the orl_ table.
                return @"DELETE peps
                    FROM orl_ParticipantsExamPStation peps
                    JOIN rbd_StationsExams se ON peps.StationsExamsID = se.StationsExamsID
                    WHERE se.StationID IN (:StationIds) 
	                    AND se.ExamGlobalID IN (:ExamGlobalIds)
	                    AND COALESCE(peps.IsManual, 0) = :IsManual";
            }
        }

        [Parameter]
        public int[] ExamGlobalIds { get; set; }

        [Parameter]
        public Guid[] StationIds { get; set; }

        [Parameter]
        public bool IsManual { get; set; }
    }


    //Удаление назначенных аудиторий
    public class CancelAppointAuditoriumsQuery : ReportBaseQuery<Object>
    {
        protected override string Query
        {
            get
            {
                // Deletes only appointments whose IsAutoAppoint equals the parameter and that no
                // worker, rbd_ seating or orl_ seating references. Any referenced row is left in
                // place silently.
                return @"DELETE sea
                    FROM rbd_StationExamAuditory sea
                    JOIN rbd_StationsExams se ON sea.StationsExamsID = se.StationsExamsID
                    WHERE se.StationID IN (:StationIds) 
	                    AND se.ExamGlobalID IN (:ExamGlobalIds)
	                    AND sea.IsAutoAppoint = :IsAutoAppoint
	                    AND NOT EXISTS(SELECT * 
		                    FROM rbd_StationWorkerOnExam swoe
		                    WHERE swoe.StationExamAuditoryID = sea.StationExamAuditoryID)
	                    AND NOT EXISTS(SELECT * 
		                    FROM rbd_ParticipantsExamPStation peps
		                    WHERE peps.StationExamAuditoryID = sea.StationExamAuditoryID)
	                    AND NOT EXISTS(SELECT * 
		                    FROM orl_ParticipantsExamPStation peps
		                    WHERE peps.StationExamAuditoryID = sea.StationExamAuditoryID)";
            }
        }

        [Parameter]
        public int[] ExamGlobalIds { get; set; }

        [Parameter]
        public Guid[] StationIds { get; set; }

        [Parameter]
        public bool IsAutoAppoint { get; set; }
    }

    /// <summary>
    /// Uses GetQuery instead of the Query property and maps each row onto AuditoriumsLimitCount.
    /// </summary>
    public class AuditoriumsLimitCountQuery : QueryObjectBase<AuditoriumsLimitCount>
    {
        protected override string GetQuery()
        {
            // Works on a single station. Returns places per appointment for auditoriums with
            // LimitPotencial = 1, leaving out preparation appointments (IsPreparation = 0).
            return @"SELECT sea.AuditoriumID, se.ExamGlobalID, sea.PlacesCount
                    FROM rbd_StationExamAuditory sea
                    JOIN rbd_StationsExams se ON se.StationsExamsID = sea.StationsExamsID
                    JOIN rbd_Auditoriums a ON sea.AuditoriumID = a.AuditoriumID
                    WHERE se.StationID = :StationId
	                    AND se.ExamGlobalID IN (:ExamGlobalIds)
	                    AND a.LimitPotencial = 1
						AND sea.IsPreparation = 0";
        }

        [Parameter]
        public int[] ExamGlobalIds { get; set; }

        [Parameter]
        public Guid StationId { get; set; }
    }

    /// <summary>
    /// Row shape for AuditoriumsLimitCountQuery; the property names match the selected columns.
    /// </summary>
    public class AuditoriumsLimitCount
    {
        public Guid AuditoriumId { get; set; }

        public int ExamGlobalId { get; set; }

        public int PlacesCount { get; set; }
    }


    public class VoicePreparationAuditoriumQuery : ReportBaseQuery<VoicePreparationAuditoriumEntity>
    {
        public VoicePreparationAuditoriumQuery(int[] examIds, Guid stationId)
        {
            ExamGlobalIds = examIds;
            StationId = stationId;
        }

        protected override string Query
        {
            get
            {
                // Links each participant's rbd_ seating (preparation auditorium) and orl_ seating
                // (voice auditorium) through the same ParticipantsExamsOnStation row. Participants
                // lacking either seating drop out of the inner joins. For example, three
                // participants prepared in room 1 and answering in room 5 give one row: ("5", "1",
                // 3).
                return @"SELECT av.AuditoriumCode as VoiceAuditoriumCode,
                            a.AuditoriumCode as PreparationAuditoriumCode,
                            COUNT(*) as PeopleCount
                        FROM rbd_StationsExams se
                        JOIN rbd_ParticipantsExamsOnStation peos ON peos.StationsExamsID = se.StationsExamsID
                        JOIN rbd_ParticipantsExamPStation peps ON peps.ParticipantsExamsOnStationID = peos.ParticipantsExamsOnStationID
                        JOIN orl_ParticipantsExamPStation opeps ON opeps.ParticipantsExamsOnStationID = peos.ParticipantsExamsOnStationID
                        JOIN rbd_Auditoriums a ON peps.AuditoriumID = a.AuditoriumID
                        JOIN rbd_Auditoriums av ON av.AuditoriumID = opeps.AuditoriumID
                        WHERE se.StationID = :StationId
	                        AND se.ExamGlobalID IN (:ExamGlobalIds)
                        GROUP BY av.AuditoriumCode, a.AuditoriumCode";
            }
        }

        [Parameter]
        public int[] ExamGlobalIds { get; set; }

        [Parameter]
        public Guid StationId { get; set; }
    }

    /// <summary>
    /// Row shape for VoicePreparationAuditoriumQuery, one row per pair of voice and preparation
    /// auditorium codes.
    /// </summary>
    public class VoicePreparationAuditoriumEntity
    {
        public string VoiceAuditoriumCode { get; set; }
        public string PreparationAuditoriumCode { get; set; }
        public int PeopleCount { get; set; }
    }
}
