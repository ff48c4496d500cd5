/*
 * Seats a training exam across the given stations and writes the gathered appointments to the
 * database in one batch. The constructor takes the exam date from the filter and throws if it is
 * missing. ExecuteSeat loads station data and the worker appointment status for that date. Each
 * station gets its own StationManager to seat it, and the station must pass the required-position
 * check before its voice and preparation entities (and auditorium appointments, when allowed) join
 * the batch. Failures are caught per station, so one bad station does not stop the others, and
 * their messages are reported through Message after the write.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using RBD.Client.Domain.Queryes.Entities;
using RBD.Client.Forms.Controls.Planning.MVP;
using RBD.Client.Forms.Controls.Planning.MVP.TrainingAuditoriumAppointments;
using RBD.Client.Services.SeatingServices.Entity;
using RBD.Client.Services.SeatingServices.Entity.Dto;
using RBD.Client.Services.SeatingServices.SeatExecutors;
using RBD.Client.Domain.Stations;
using RBD.Client.Domain.StationWorkers;

namespace RBD.Client.Services.SeatingServices
{
    /// <summary>
    /// Рассадка Тренировочного экзамена
    /// </summary>
    public class TrainingSeat
    {
        private readonly IExamMainControl _filter;
        private readonly DateTime _examDate;

        public TrainingSeat(IExamMainControl filter)
        {
            _filter = filter;

            // The date is required because ExecuteSeat hands it to every StationManager and uses
            // its exam-date string to look up appointed workers.
            if (filter.ExamDate == null)
            {
                throw new ApplicationException("Не задана дата рассадки");
            }

            _examDate = filter.ExamDate.Value;
        }

        /// <summary>
        /// Raised at most once per ExecuteSeat call, after the database write, with either the
        /// joined error messages or a success text.
        /// </summary>
        public event Action<string> Message;

        public List<StationManager> ExecuteSeat(IEnumerable<Guid> stationId, bool canAppointAuditoriums)
        {
            var stationList = StationDataLoader.GetStationAuditoriumsTrainingAppointments(_filter, stationId.ToArray());
            var alreadyList = StationWorkersRepo.GetAppointWorkers(stationId.ToArray(), _examDate.ToExamDateString());

            var stationManagers = new List<StationManager>();

            var auditoryAppointDtos = new List<AuditoryAppointDto>();
            var voiceAuditoriumAppointEntities = new List<AuditoriumAppointEntity>();
            var preparationAuditoriumAppointEntities = new List<AuditoriumAppointEntity>();

            var exceptions = new List<string>();
            foreach (var station in stationList)
            {
                var stationManager = new StationManager(station, _examDate);
                // The manager is added before the try, so a station whose seating throws is still
                // in the returned list.
                stationManagers.Add(stationManager);

                try
                {
                    stationManager.TrySeat(canAppointAuditoriums);

                    var voiceEntities = stationManager.VoiceAuditoriumAppointEntities;
                    var preparationEntities = stationManager.PreparationAuditoriumAppointEntities;

                    // A station with no row in alreadyList skips the position check entirely.
                    var seatingDto = alreadyList.FirstOrDefault(x => x.StationId == station.StationId);

                    if (seatingDto != null)
                    {
                        // If any of the three flags is zero, the station is rejected. This throw
                        // comes after TrySeat but before the AddRange calls, so none of that
                        // station's entities are written.
                        if (seatingDto.IsWorkerGekAppointed == 0 ||
                            seatingDto.IsWorkerManagerAppointed == 0 ||
                            seatingDto.IsWorkerTechSpecAppointed == 0)
                        {
                            throw new ApplicationException("Не все обязательные должности назначены");
                        }
                    }

                    if (canAppointAuditoriums)
                    {
                        auditoryAppointDtos.AddRange(stationManager.AuditoryAppointDtos);
                    }

                    voiceAuditoriumAppointEntities.AddRange(voiceEntities);
                    preparationAuditoriumAppointEntities.AddRange(preparationEntities);

                    stationManager.AppointComplete();
                }
                catch (Exception e)
                {
                    // Messages are kept distinct, so five stations failing for the same reason
                    // produce a single line.
                    if (!exceptions.Contains(e.Message))
                    {
                        exceptions.Add(e.Message);
                    }
                }
            }

            // Only managers with IsAppoint set contribute stations to the write. The query is
            // deferred and runs when WriteToDBVoice enumerates it.
            var stations = stationManagers.Where(x => x.IsAppoint).Select(x => x.Station);
            SeatBaseExecutor.WriteToDBVoice(
                voiceAuditoriumAppointEntities,
                preparationAuditoriumAppointEntities,
                stations,
                auditoryAppointDtos);

            if (Message != null)
            {
                if (exceptions.Any())
                {
                    Message(string.Join("\n", exceptions.ToArray()));
                }
                else
                {
                    Message("Рассадка выполнена. Подробная информация в отчете.");
                }
            }

            return stationManagers;
        }
    }
}
