/*
 * Seats one station for a set of exams and gathers the outcome into a report. The constructor
 * loads the exams and creates the auditorium and worker managers, passing this object to them as
 * their context. TrySeat appoints auditoriums, seats participants through VoiceSeatManager, and
 * then seats workers only in auditoriums that received voice or preparation places. It then adds
 * query-based checks and per-auditorium rows to a VoiceSeatingStationResults. TrySeatWorkers is a
 * shorter path that skips participant seating. Dispose releases both managers and clears the
 * station, after which the instance cannot be used.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RBD.Client.Domain;
using RBD.Client.Domain.Participants;
using RBD.Client.Domain.Private.Queryes;
using RBD.Client.Domain.Queryes.Entities;
using RBD.Client.Domain.SeatingQueries;
using RBD.Client.Domain.StationWorkers;
using RBD.Client.Services;
using RBD.Client.Services.SeatingServices;
using RBD.Client.Services.SeatingServices.Entity;
using RBD.Common.Enums;
using TELBETEC;

namespace RBD.Client.Forms.Controls.Planning.MVP.TrainingAuditoriumAppointments
{
    /// <summary>
    /// Класс занятий рассадкой в ППЭ
    /// </summary>
    public class StationManager : IDisposable, IStationDateContext
    {
        /// <summary>
        /// Поле для хранения экзаменов
        /// </summary>
        private readonly DatExams[] _exams;
        /// <summary>
        /// Места рассадки участников в аудиториях
        /// </summary>
        public List<PlaceAppointEntity> VoiceAuditoriumAppointEntities;
        /// <summary>
        /// Места рассадки участников в аудиториях подготовки
        /// </summary>
        public List<PlaceAppointEntity> PreparationAuditoriumAppointEntities;

        #region Конструкторы

        /// <summary>
        /// Инициализация класса
        /// </summary>
        /// <param name="station">ППЭ в котором проходит рассадка</param>
        /// <param name="examIds">Экзамены для которых необходимо разместить аудитории</param>
        public StationManager(StationEntity station, int[] examIds)
        {
            Station = station;
            // ToArray runs the lookup once, so SubjectCodes and TrySeat reuse the same exam array
            // instead of repeating it.
            _exams = DatExams.FindAll(examIds).ToArray();
            // Station is assigned first, so it is already set when each manager is created with
            // this object as its context.
            AuditoriumManager = new AuditoriumManager(this);
            WorkerManager = new WorkerManager(this);
        }

        #endregion
        #region Свойства

        /// <summary>
        /// Менеджер аудиторий
        /// </summary>
        public AuditoriumManager AuditoriumManager { get; private set; }

        /// <summary>
        /// Менеджер работников ППЭ
        /// </summary>
        public WorkerManager WorkerManager { get; private set; }

        /// <summary>
        /// ППЭ
        /// </summary>
        public StationEntity Station { get; private set; }

        /// <summary>
        /// Коды предметов
        /// </summary>
        public IEnumerable<int> SubjectCodes
        {
            // Evaluated lazily on each enumeration and yields one code per exam, so two exams with
            // the same subject give that code twice.
            get { return _exams.Select(x => x.SubjectCode.SubjectCode); }
        }
        /// <summary>
        /// Распределение работников в аудиториях. Именно в этом ППЭ
        /// </summary>
        public IEnumerable<AuditoryAppointDto> AuditoryAppointDtos { get; private set; }

        #endregion
        #region Публичные методы

        /// <summary>
        /// Попытаться пересадить работников в ппэ
        /// </summary>
        /// <param name="parameters">Параметры рассадки участников</param>
        /// <returns>Рассадка участников</returns>
        public List<AuditoryAppointDto> TrySeatWorkers(IVoiceSeatParameters parameters)
        {    
            // A station with no participant counts returns an empty list without calling either
            // manager.
            if(!Station.ParticipantCounts.Any())
                return new List<AuditoryAppointDto>();
            var auditoryAppoinitment = AuditoriumManager.AppointAuditoriums(parameters);
            // The target auditoriums here come from the IsAppointmentAny flags on the station's
            // auditoriums, not from seating places as in TrySeat.
            var appAduds = new HashSet<Guid>(Station.Auditoriums.Where(x => x.IsAppointmentAny).Select(x => x.AuditoriumId));
            WorkerManager.SeatWorkers(appAduds);
            return auditoryAppoinitment;
        }
        /// <summary>
        /// Попытаться разместить аудитории и пересадить работников в ппэ
        /// </summary>
        /// <param name="parameters">Параметры рассадки участников</param>
        /// <returns>Рассадка участников</returns>
        public VoiceSeatingStationResults TrySeat(IVoiceSeatParameters parameters)

        {
            var auditoryPlaceResult = new StationAuditoriumAppointmentHelper();
            auditoryPlaceResult.LoadAuditoriumPlaces(Station.Auditoriums);
            // Any exception from auditorium appointment, participant seating or worker seating
            // stops the remaining steps but does not escape, so the report below is still built.
            try
            {
                AuditoryAppointDtos = AuditoriumManager.AppointAuditoriums(parameters);
                RunSeatParticipants(parameters);
                // The HashSet removes duplicates when an auditorium has both voice and preparation
                // places, so workers are seated there once.
                var appAudIds = new HashSet<Guid>(VoiceAuditoriumAppointEntities.Select(x => x.AuditoriumId));
                appAudIds.UnionWith(PreparationAuditoriumAppointEntities.Select(x => x.AuditoriumId));
                WorkerManager.SeatWorkers(appAudIds);
            }
            catch (Exception ex)
            {
                // Each message is recorded as a worker remark, so ErrorMessages.HasMessages
                // becomes true and IsSuccessful is false.
                foreach (var message in ex.GetAllMessasges())
                {
                     WorkerManager.ErrorMessages.AddMessage(message);
                }
            }

            var examIds = _exams.Select(x => x.ExamGlobalID).ToArray();
            var participantsInHolidays = new List<WorkerOnExamEntity>();
            // Holiday workers are queried only when the WorkerHolidays module is on; otherwise the
            // list stays empty and cannot block success.
            if(Modules.WorkerHolidays)
            {
                var p = new StationWorkerInHolidayQuery{StationIds = new[] {Station.StationId}, ExamGlobalIds = examIds};
                var w = p.Execute();
                participantsInHolidays.AddRange(w);
            }
            // The array is built once because it is used both for the report and for the success
            // check.
            var missingWorkerPositions = WorkerManager.GetMissingWorkerPositions().ToArray();
            // IsSuccessful needs three things: no remarks, no workers on holiday and no missing
            // positions. A null DeficitPlaces becomes an empty list. WorkersInAuditoriumCount
            // counts only workers with the Video position.
            var results = new VoiceSeatingStationResults
            {
                DeficitPlaces = AuditoriumManager.DeficitPlaces ?? new List<DeficitPlaces>(),
                StationId = Station.StationId,
                WorkersInAuditoriumCount = Station.Workers.Count(x => x.Position == WorkerPositionCode.Video),
                MissingWorkerPositions = missingWorkerPositions,
                ParticipantSeatedCount = Station.ParticipantCounts.Sum(x => x.ParticipantCount),
                WorkerRemarks = WorkerManager.ErrorMessages,
                StationName = Station.StationName,
                IsSuccessful = !WorkerManager.ErrorMessages.HasMessages
                    && !participantsInHolidays.Any() && !missingWorkerPositions.Any(),
                VoiceAuditoriums = LinkAuditoriumReportCreator.Create(VoiceAuditoriumAppointEntities, PreparationAuditoriumAppointEntities),
                WorkerInHolidays = participantsInHolidays,
                AuthorizedGekCount = WorkerManager.GetAuthorizedGekCount()
            };
            
            // Each of these three queries is limited to this station's exams and to this single
            // station.
            var examGlobalIds = _exams.Select(x => x.ExamGlobalID).ToArray();
            results.ParticipantWithoutGiaAllowed = new ParticipantsWithoutGiaAllowed(examGlobalIds, new[] { Station.StationId }).Execute().ToList();
            results.ParticipantWithNegativeDesion = new ParticipantsWithNegativeDecisions(examGlobalIds, new[] { Station.StationId }).Execute().ToList();
            results.WorkersSpecializationWarnings = new GetStationWorkerPositionWithSpecQuery(examGlobalIds, new[] { Station.StationId }).Execute().ToList();

            // Keeps auditoriums appointed to at least one of this run's exams. For example, exams
            // {1,2} and an auditorium appointed to {2,5} intersect on 2, so it is kept.
            var trainingExamIdAuds = Station.Auditoriums.Where(x => examIds.Intersect(x.AppointmentExamGlobalIds).Any());
            var voiceAuditoriums = trainingExamIdAuds.Where(x => x.IsAppointmentOnVoiceExam).ToList();
            foreach (var auditorium in voiceAuditoriums)
            {
                var aud = auditorium;
                // Each voice row expects two workers. WorkerNeed is 2 minus the workers present:
                // with 1 present it is 1, and with 3 present it is -1, since it is not clamped.
                // Preparation codes are looked up by the auditorium code in the voice/preparation
                // map.
                results.AuditoryItems.Add(new AuditoriumAppoinEntity
                    {
                        AuditoriumId = aud.AuditoriumId,
                        AuditoryName = aud.AuditoriumCode,
                        ParticipantCount = aud.SeatedParticipantCount,
                        AuditoryType = AuditoriumTypes.Voice,
                        WorkerCount = 2,
                        WorkerNeed = 2 - aud.WorkersInAuditoriumCount,
                        ExamGlobalIds = aud.AppointmentExamGlobalIds.ToArray(),
                        PreparationAuditoriumCodes = results.VoiceAuditoriums.GetPreparationCodes(aud.AuditoriumCode)
                    });
            }

           // Training rows need seated participants but, unlike voice rows, are not filtered by
           // this run's exam ids. Their rows carry no preparation codes.
           var trainingAuditoriums = Station.Auditoriums.Where(x => x.IsAppointmentForTraining && x.SeatedParticipantCount > 0).ToList();
            foreach (var auditorium in trainingAuditoriums)
            {
                var aud = auditorium;
                results.AuditoryItems.Add(new AuditoriumAppoinEntity
                {
                    AuditoriumId = aud.AuditoriumId,
                    AuditoryName = aud.AuditoriumCode,
                    AuditoryType = AuditoriumTypes.Training,
                    WorkerCount = 2,
                    ParticipantCount = aud.SeatedParticipantCount,
                    WorkerNeed = 2 - aud.WorkersInAuditoriumCount,
                    ExamGlobalIds = aud.AppointmentExamGlobalIds.ToArray()
                });
            }

            return results;
        }

        /// <summary>
        /// Any failure is rethrown as an ApplicationException wrapping the original, and TrySeat
        /// turns it into worker remarks.
        /// </summary>
        private void RunSeatParticipants(IVoiceSeatParameters parameters)
        {
            try
            {
                var auds = AuditoriumManager.Station.Auditoriums;
                // The place lists are copied into new lists before the using block disposes
                // VoiceSeatManager, so the copies remain available after disposal.
                using (var voiceSeatMgr = new VoiceSeatManager(auds, Station.Participants, parameters))
                {
                    voiceSeatMgr.RunSeatParticipants();
                    // MaxQueueNumber is set only here, so it stays null until a participant
                    // seating run gets this far.
                    MaxQueueNumber = voiceSeatMgr.GetMaxQueueNumber();
                    VoiceAuditoriumAppointEntities = new List<PlaceAppointEntity>(voiceSeatMgr.VoiceWorkPlaces);
                    PreparationAuditoriumAppointEntities = new List<PlaceAppointEntity>(voiceSeatMgr.PreparationPlaces);
                }
            }
            catch (Exception ex)
            {
                throw new ApplicationException("Рассадка участников не может быть проведена", ex);
            }
        }

        /// <summary>
        /// Максимальное количество заседаний ГЭК в ППЭ
        /// </summary>
        public int? MaxQueueNumber { get; private set; }
        #endregion
        #region Методы интерфейса IDisposable

        /// <summary>
        /// Both managers and the station are set to null after disposal, so a later TrySeat or
        /// TrySeatWorkers call on this instance fails.
        /// </summary>
        public void Dispose()
        {
            AuditoriumManager.Dispose();
            AuditoriumManager = null;
            WorkerManager.Dispose();
            WorkerManager = null;
            Station = null;
        }

        #endregion
    }
}
