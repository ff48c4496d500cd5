/*
 * Runs voice seating for a set of stations against fixed exam ids and saves the accepted results
 * in one batch. ExecuteSeat loads the stations with their auditoriums and appointments and lets a
 * StationManager seat each one. From each station that passes it collects voice and preparation
 * place appointments, optional auditorium appointments and per-auditorium worker rows. A single
 * write follows the loop, and any errors are thrown only after that write, so data from stations
 * that passed is already saved when the caller gets the exception.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using RBD.Client.Domain.Queryes.Entities;
using RBD.Client.Forms.Controls.Planning.MVP.TrainingAuditoriumAppointments;
using RBD.Client.Services.SeatingServices.Entity;
using RBD.Client.Forms.Controls.Planning.MVP.TrainingAuditoriumAppointments;
using System.Linq;
using RBD.Client.Domain.Private.Queryes.Entities;
using RBD.Client.Domain.Stations.Entities;
using RBD.Client.Domain.Queryes;
using RBD.Client.Services.SeatingServices.SeatExecutors;

namespace RBD.Client.Services.SeatingServices
{
    public class VoiceSeatService
    {
        /// <summary>
        /// Fixed at construction and passed to the station loader, to every StationManager and to
        /// the final write.
        /// </summary>
        private readonly int[] _examGlobalIds;
        public VoiceSeatService(int[] examIds)
        {
            _examGlobalIds = examIds;    
        }
        /// <summary>
        /// The returned list has a result for every station whose TrySeat returned, successful or
        /// not; a station whose TrySeat threw has no entry and shows up only through its error
        /// message.
        /// </summary>
        public IList<VoiceSeatingStationResults> ExecuteSeat(Guid[] stationIds, IVoiceSeatParameters parameters)
        {
            var stations = Domain.Stations.StationDataLoader.GetStationAuditoriumsTrainingAppointments(_examGlobalIds, stationIds, true);

            var successedStations = new List<RBD.Client.Domain.Queryes.Entities.StationEntity>();
            List<AuditoryAppointDto> auditoryAppoinDtoPreparation = new List<AuditoryAppointDto>();
            var placeAppoinPreparation = new List<PlaceAppointEntity>();
            var placeAppoinEntityVoice = new List<PlaceAppointEntity>();
            var auditorySeatEntityDto= new List<AuditorySeatEntityDto>();
       
            var errors = new List<string>();
            List<VoiceSeatingStationResults> successItems = new List<VoiceSeatingStationResults>();
            List<Guid> ids = new List<Guid>();
            StationManager stationManager;
            VoiceSeatingStationResults stationResultEntity;
            List<PlaceAppointEntity> voicePlaces,preparationAppointEntities;
            // A station that throws is skipped; its message is kept once in errors, so identical
            // failures across stations collapse to one entry, and after the successful stations
            // are written the messages are thrown to the caller.
            foreach (StationEntity stationEntity in stations)
            {
                stationManager = new StationManager(stationEntity, _examGlobalIds);
                try
                {
                    stationResultEntity = stationManager.TrySeat(parameters);
                    successItems.Add(stationResultEntity);
                    // An unsuccessful result stays in the returned list but adds nothing to the
                    // write.
                    if (!stationResultEntity.IsSuccessful)
                        continue;
                    voicePlaces = stationManager.VoiceAuditoriumAppointEntities;
                    preparationAppointEntities = stationManager.PreparationAuditoriumAppointEntities;
                    // The result was already added to successItems, so the caller sees it with
                    // IsSuccessful false. The throw comes before ids.Add, so none of this
                    // station's data is collected.
                    if (stationManager.WorkerManager.GetMissingWorkerPositions().Any())
                    {
                        stationResultEntity.IsSuccessful = false;
                        throw new System.ApplicationException("Не все обязательные должности назначены");
                    }
                       // Stations listed here are the ones whose data is written; an empty list
                       // skips the write entirely.
                       ids.Add(stationEntity.StationId);
                    // Auditorium appointments are collected only when the parameters ask for them.
                    if (parameters.UseNotAppointedAuditory)
                    {
                       auditoryAppoinDtoPreparation.AddRange(stationManager.AuditoryAppointDtos);
                    }
                    placeAppoinEntityVoice.AddRange(voicePlaces);
                    placeAppoinPreparation.AddRange(preparationAppointEntities);
                 
                    // Builds one row per auditorium, station exam id and worker in that
                    // auditorium. The exam ids come from the station, not the auditorium, so 2
                    // auditoriums, 3 exam ids and 4 workers each give 2×3×4 = 24 rows.
                    foreach (var auditory in stationEntity.Auditoriums)
                    {
                        foreach (var examGlobalId in stationEntity.GetAuditoriumExamGlobalIds())
                        {
                            foreach (var worker in auditory.WorkersInAuditorium)
                            {
                                var auditorySeatEntity = new AuditorySeatEntityDto
                                {
                                    AuditoryId = auditory.AuditoriumId,
                                    ExamGlobalId = examGlobalId,
                                    StationId = auditory.Station.StationId,
                                    WorkerId = worker.StationWorkerId,
                                };
                                auditorySeatEntityDto.Add(auditorySeatEntity);
                            }
                        }
                    }
                    successedStations.Add(stationEntity);
                }
                catch (Exception ex)
                {
                    if (!errors.Contains(ex.Message))
                        errors.Add(ex.Message);
                }

            }
            if (ids.Any())
            {
                SeatBaseExecutor.WriteToDBVoice(placeAppoinEntityVoice, placeAppoinPreparation, ids.ToArray(),
                                                   auditoryAppoinDtoPreparation, _examGlobalIds, auditorySeatEntityDto);  
            }
            // Distinct messages are joined with newlines into one exception.
            if (errors.Any())
                throw new ApplicationException(string.Join("\n", errors.ToArray()));
            return successItems;
        }
    }
}
