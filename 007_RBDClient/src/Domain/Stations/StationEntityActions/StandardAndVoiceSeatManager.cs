/*
 * Runs seating for each given station and yields one report per station, then saves what the
 * successful stations produced in a single database batch. Execute is a lazy iterator. Each
 * station's report is yielded as soon as that station is handled, and the batch is written only
 * after the caller enumerates past the last station. If the caller stops early or never
 * enumerates, nothing is saved. A single SeatExecuteStationCollect is shared by every station, and
 * its per-station result feeds the collectors that build the records to store and the report.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORNETOR.Client.Dto;
using RBD.Client.Domain.Queryes.Entities;
using RBD.Client.Domain.SeatingQueries;
using RBD.Client.Domain.Stations.StationEntityActions.Workers;
using RBD.Client.Forms.Controls.Planning.MVP.TrainingAuditoriumAppointments;
using RBD.Client.Services.SeatingServices.Entity;
using RBD.Client.Services.SeatingServices.SeatExecutors.DB;

namespace RBD.Client.Domain.Stations.StationEntityActions
{
    /// <summary>
    /// Holds the station ids to seat. Each Execute call loads those stations again and seats them
    /// for the exams named in the parameters.
    /// </summary>
    public class StandardAndVoiceSeatManager
    {
        private readonly Guid[] _stationIds;

        public StandardAndVoiceSeatManager(Guid[] stationIds)
        {
            _stationIds = stationIds;
        }

        public IEnumerable<VoiceSeatingStationResults> Execute(IStandardAndVoiceSeatParameters parameters)
        {
            SeatExecuteStationCollect stationCollect = new SeatExecuteStationCollect(parameters);

            // The false argument is passed through to the loader unchanged.
            var stations = StationDataLoader.GetStationAuditoriumsTrainingAppointments(parameters.ExamGlobalIds,
                _stationIds, false);

            // Only stations whose seating succeeded are listed here, and only these are cleared
            // and rewritten in the batch below.
            List<Guid> usedStationIds = new List<Guid>();

            AuditoriumAppointStoredSave auditoriumAppointStoredSave = new AuditoriumAppointStoredSave();

            PlaceAppointEntitiesStored placeAppoints = new PlaceAppointEntitiesStored();

            OrlSeatingTrainingStored placesEntityVoiceDtos = new OrlSeatingTrainingStored();

            ExecuteSeatWorkerStored executeSeatWorkerStored = new ExecuteSeatWorkerStored();

            AuditoriumBunchStored auditoriumBunchStore = new AuditoriumBunchStored();

            AuditoriumInBunchStored auditoriumInBunchStore = new AuditoriumInBunchStored();

            // Each store collects records from every successful station, so the batch covers all
            // of them at once.
            foreach (var station in stations)
            {
                var result = station.Collect(stationCollect);

                if (result.IsSuccessful)
                {
                    usedStationIds.Add(station.StationId);

                    var placeWrittenAppoints =
                        station.Collect(new ParticipantExamOnPlacesTrainingAnWrittenCollect(result));
                    placesEntityVoiceDtos.AddRange(placeWrittenAppoints);

                    var placeOralAppoints = station.Collect(new ParticipantExamOnPlacesVoiceStationCollect(result));
                    placeAppoints.AddRange(placeOralAppoints);

                    var executeWorkers = station.Collect(new WorkerOnExamStationCollect(result));
                    executeSeatWorkerStored.AddRange(executeWorkers);

                    // Unlike the other collectors, this one and the two auditorium bunch
                    // collectors below take no seating result.
                    var auditoryAppoints = station.Collect(new AuditoryAppointStationCollect());
                    auditoriumAppointStoredSave.AddRange(auditoryAppoints);

                    // The bunch stores are filled only here, so they stay empty and add nothing to
                    // the batch when auto-appointment is off.
                    if (parameters.AutoAppointAuditoriums)
                    {
                        var auditoriumBunchDtos = station.Collect(new AuditoriumBunchStationCollect());
                        auditoriumBunchStore.AddRange(auditoriumBunchDtos);

                        var auditoriumInBunchDtos = station.Collect(new AuditoriumInBunchStationCollect());
                        auditoriumInBunchStore.AddRange(auditoriumInBunchDtos);
                    }
                }

                // A report is yielded for failed stations too, built from their unsuccessful
                // result.
                yield return station.Collect(new GenerateSeatReportStationCollect(result, parameters));
            }

            // If no station succeeded, the method ends without creating a saver or queuing any
            // query.
            if (!usedStationIds.Any()) yield break;

            DatabaseSeatDataSaver saver = new DatabaseSeatDataSaver();

            if (parameters.AutoAppointAuditoriums)
            {
                DatExams[] exams = DatExams.FindAll(parameters.ExamGlobalIds);

                // First throws if FindAll returns no exams. Only the first exam's date scopes the
                // bunch deletions, even when several exam ids are given.
                string examDate = exams.Select(x => x.ExamDate).First();

                // Existing bunch links and bunches for the used stations on that date are queued
                // for removal, and auto auditorium appointments are queued for cancellation,
                // before the new bunch records are added further down.
                saver.AddQuery(new DeleteAuditoriumInBunchQuery { StationIds = usedStationIds.ToArray(), ExamDate = examDate });
                saver.AddQuery( new DeleteAuditoriumBunchQuery { StationIds = usedStationIds.ToArray(), ExamDate = examDate});

                saver.AddQuery(new CancelAppointAuditoriumsQuery
                {
                    StationIds = usedStationIds.ToArray(),
                    ExamGlobalIds = parameters.ExamGlobalIds,
                    IsAutoAppoint = false
                });
            }


            // Earlier seat appointments for these stations and exams are queued for cancellation
            // first, then the collected records, then the auditorium limit update for the used
            // stations, and Flush runs the queued queries.
            saver.AddQuery(new CancelParticipantSeatVoiceQuery()
                   { StationIds = usedStationIds.ToArray(), ExamGlobalIds = parameters.ExamGlobalIds ,IsManual = true})
                .AddQuery(auditoriumAppointStoredSave)
                .AddQuery(placeAppoints)
                .AddQuery(placesEntityVoiceDtos)
                .AddQuery(executeSeatWorkerStored)
                .AddQuery(auditoriumBunchStore)
                .AddQuery(auditoriumInBunchStore)
                .AddQuery(new AuditoriumsUpdateLimitPotencial
                   { ExamGlobalIds = parameters.ExamGlobalIds }.AddRange(usedStationIds))
                .Flush();
        }
    }

    /// <summary>
    /// Seats one station and returns its report without building stores or queuing any database
    /// write itself, unlike StandardAndVoiceSeatManager.Execute.
    /// </summary>
    public class TrySeatExecuteStationCollect : Private.Queryes.Entities.IStationCollect<VoiceSeatingStationResults>
    {
        private readonly IStandardAndVoiceSeatParameters _parameters;

        public TrySeatExecuteStationCollect(IStandardAndVoiceSeatParameters parameters)
        {
            _parameters = parameters;
        }

        public VoiceSeatingStationResults Collect(StationEntity station)
        {
            var seatSingle = station.Collect(new SeatExecuteStationCollect(_parameters));

            return station.Collect(new GenerateSeatReportStationCollect(seatSingle, _parameters));
        }
    }
}
