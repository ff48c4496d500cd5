/*
 * Holds one station's seating report, filled by StationManager.TrySeat, plus the row type for each
 * auditorium that needs workers. Lists are created empty in the constructor so consumers can
 * enumerate them without null checks. The two auditorium counts are derived from the rows each
 * time they are read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RBD.Client.Common;
using RBD.Client.Domain;
using RBD.Client.Domain.Participants;
using RBD.Client.Domain.SeatingQueries;
using RBD.Client.Domain.StationWorkers;
using RBD.Common.Enums;
using RBD.Client.Services;

namespace RBD.Client.Forms.Controls.Planning.MVP.TrainingAuditoriumAppointments
{
    /// <summary>
    /// Most fields are set by StationManager.TrySeat. AuditoryItems starts empty and is then filled
    /// with voice rows followed by training rows.
    /// </summary>
    public class VoiceSeatingStationResults
    {
        public Guid StationId { get; set; }
        public String StationName { get; set; }
        /// <summary>
        /// Данные об аудиториях, в которые должны быть назначены работники
        /// </summary>
        public List<AuditoriumAppoinEntity> AuditoryItems { get; set; }
        /// <summary>
        /// Сумма участников, размещенных в ППЭ
        /// </summary>
        public int ParticipantSeatedCount { get; set; }
        /// <summary>
        /// Участники, которые не должны присутствовать на экзамене, но отсечь их нельзя по каким-либо причинам
        /// </summary>
        public IList<ParticipantExamStationEntity> ParticipantWithoutGiaAllowed { get; set; }
        /// <summary>
        /// Участники, к которым применены негативные решения ГЭК
        /// </summary>
        public IList<ParticipantExamStationEntity> ParticipantWithNegativeDesion { get; set; }
        public IList<WorkerPositionEntity> WorkersSpecializationWarnings { get; set; }
        public WorkerPositionCode[] MissingWorkerPositions { get; set; }
        /// <summary>
        /// Количество аудиторий для проведения экзамена
        /// </summary>
        public int VoiceAuditoriumsCount { get { return AuditoryItems.Count(x => x.AuditoryType == AuditoriumTypes.Voice); } }
        /// <summary>
        /// Количество аудиторий для проведения тренировки по ауд.тренировке
        /// </summary>
        public int VoiceTrainingCount { get { return AuditoryItems.Count(x => x.AuditoryType == AuditoriumTypes.Training); } }
        public MessageList WorkerRemarks { get; set; }
        public bool IsSuccessful { get; set; }
        public int WorkersInAuditoriumCount { get; set; }
        public List<DeficitPlaces> DeficitPlaces { get; set; }
        public Dictionary<PeopleInAuditorium, PeopleInAuditorium[]> VoiceAuditoriums { get; set; }
        public List<WorkerOnExamEntity> WorkerInHolidays { get; set; }
        public int AuthorizedGekCount { get; set; }
        
        /// <summary>
        /// DeficitPlaces, VoiceAuditoriums and the specialization warnings are not initialized here
        /// and stay null until assigned. WorkerRemarks is created only when IsUltimateGia9 is on;
        /// TrySeat replaces it with the worker manager's list either way.
        /// </summary>
        public VoiceSeatingStationResults()
        {
            AuditoryItems = new List<AuditoriumAppoinEntity>();
            MissingWorkerPositions = new WorkerPositionCode[0];
            ParticipantWithoutGiaAllowed = new List<ParticipantExamStationEntity>();
            ParticipantWithNegativeDesion = new List<ParticipantExamStationEntity>();
            WorkerInHolidays = new List<WorkerOnExamEntity>();
            if (Modules.IsUltimateGia9)
            {
                WorkerRemarks = new MessageList();
            }
        }
    }

    /// <summary>
    /// One report row per auditorium that needs workers, built by TrySeat for both voice and
    /// training auditoriums.
    /// </summary>
    public class AuditoriumAppoinEntity
    {
        public string AuditoryName { get; set; }
        public Guid AuditoriumId { get; set; }
        public int[] ExamGlobalIds { get; set; }
        public int ParticipantCount { get; set; }
        public int WorkerCount { get; set; }
        /// <summary>
        /// Computed as WorkerCount minus the workers present, so it becomes negative when an
        /// auditorium has more than WorkerCount workers.
        /// </summary>
        public int WorkerNeed { get; set; }
        public AuditoriumTypes AuditoryType { get; set; }
        /// <summary>
        /// Set only on voice rows; on training rows it stays null.
        /// </summary>
        public string PreparationAuditoriumCodes { get; set; }
    }
}
