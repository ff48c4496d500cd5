/*
 * Turns flat arrays of station, auditorium, appointment, subject, participant, worker and bunch
 * records into linked station domain entities. The caller fills the array properties first, then
 * calls CreateEnities or enumerates GetStations. Each station is then assembled from the rows
 * whose StationId matches it. Auditoriums are attached to a station before its bunches, because
 * bunch construction looks the auditoriums up through station.Auditoriums. LoadAuditoriumPlaces is
 * a separate step that fetches seat places for a set of auditoriums in one query and loads them
 * onto each auditorium.
 */
using RBD.Client.Domain.Extensions;
using RBD.Client.Domain.Queryes.Entities;
using RBD.Client.Domain.Stations.AuditoriumBunches;
using RBD.Client.Domain.Stations.AuditoriumBunches.Actions;
using RBD.Client.Domain.Stations.Entities;
using StationAuditoriumEntity = RBD.Client.Domain.Stations.Entities.StationAuditoriumEntity;
using RBD.Client.Domain.Stations.StationsQueries;
using RBD.Client.Forms.Controls.Planning.MVP.TrainingAuditoriumAppointments;
using RBD.Client.Services.SeatingServices.Entity;
using RBD.Common.Enums;
using System;
using System.Collections.Generic;
using System.Linq;

namespace RBD.Client.Domain.Private.Queryes
{
    public class StationAuditoriumAppointmentHelper
    {
        #region Properties
        public StationDto[] Stations { get; set; }
        public StationAuditoriumDto[] Auditoriums { get; set; }
        public AuditoriumAppointmentDto[] Appointments { get; set; }

        public AuditoriumSubjectDto[] Subjects { get; set; }
        public DistributedParticipantCount[] ParticipantCounts { get; set; }
        public WorkerEntitySeating[] Workers { get; set; } 
        public AuditoriumBunchEntity[] Bunches { get; set; }
        public AuditoriumInBunchEntity[] AuditoriumInBunch { get; set; }
        public ParticipantOnExamDto[] Participants { get; set; }
        #endregion

        /// <summary>
        /// Only the two bunch arrays get empty defaults, so a station can be built without bunch
        /// data. The other arrays must be assigned before enumerating GetStations, because a
        /// foreach over a null array throws.
        /// </summary>
        public StationAuditoriumAppointmentHelper()
        {
            Bunches = new AuditoriumBunchEntity[] { };
            AuditoriumInBunch = new AuditoriumInBunchEntity[] { };
        }


        /// <summary>
        /// Deferred filter that yields the subject codes of one auditorium; it runs when
        /// Specializations.AddRange consumes it.
        /// </summary>
        private IEnumerable<int> GetSubjects(IEnumerable<AuditoriumSubjectDto> subjects, Guid auditoriumId)
        {
            return subjects
            .Where(x => x.AuditoriumId == auditoriumId)
            .Select(x => x.SubjectCode);
        }

        /// <summary>
        /// Lazy iterator that builds an entity only for auditoriums of the given station. Each
        /// entity gets its appointments and subject codes before it is yielded.
        /// </summary>
        private IEnumerable<StationAuditoriumEntity> GetAuditoriums(StationEntity station)
        {
            foreach (var auditorium in Auditoriums)
            {
                if (auditorium.StationId == station.StationId)
                {
                    var stationAuditoriumEntity = new StationAuditoriumEntity(station)
                    {
                        AuditoriumId = auditorium.AuditoriumId,
                        AuditoriumCode = auditorium.AuditoriumCode,
                        AuditoriumName = auditorium.AuditoriumName,
                        PlaceCount = auditorium.PlaceCount,
                        ExamForm = auditorium.ExamForm,
                        ColsCount = auditorium.ColsCount,
                        RowsCount = auditorium.RowsCount,
                        OrganizerOrder = auditorium.OrganizerOrder,
                        PlaceCountVoice = auditorium.PlaceCountVoice,
                        VideoControl = auditorium.VideoControlInt > 0,
                        LimitPotencial = auditorium.LimitPotencial,
                        SeatedParticipantCount = auditorium.SeatedParticipantCount
                    };
                    // Appointments is rescanned for every auditorium, so the cost grows with
                    // auditoriums times appointments.
                    foreach (var appointment 
                        in Appointments.Where(x => x.AuditoriumId == stationAuditoriumEntity.AuditoriumId))
                    {
                        stationAuditoriumEntity.Appoint(
                            appointment.ExamGlobalId,
                            appointment.IsPreparation,
                            appointment.PlacesCount,
                            false,
                            appointment.SeatedParticipants);

                    }
                    var subjects = GetSubjects(Subjects, auditorium.AuditoriumId);
                    stationAuditoriumEntity.Specializations.AddRange(subjects);

                    yield return stationAuditoriumEntity;
                }
            }
        }

        /// <summary>
        /// The query is materialized once so it is not enumerated repeatedly. An empty input
        /// returns early without running the places query.
        /// </summary>
        public void LoadAuditoriumPlaces(IEnumerable<StationAuditoriumEntity> auditoriumsQuery)
        {
            var auditoriums = auditoriumsQuery.ToArray();
            
            if (!auditoriums.Any()) return;

            var guids = auditoriums.Select(x => x.AuditoriumId);

            // A single query covers all auditorium ids, and its rows are split per auditorium
            // below. An auditorium with no rows gets an empty place sequence.
            var places = new AuditoriumPlacesEntitiesQuery(guids.ToArray()).Execute();

            foreach (var auditorium in auditoriums)
            {
                var pls = places.Where(x => x.AuditoriumId == auditorium.AuditoriumId).ToArray();

                // CreatePlaces is lazy; LoadPlaces is what enumerates it.
                var entityPlaces = CreatePlaces(auditorium, pls);
                auditorium.LoadPlaces(entityPlaces);
            }
        }

        /// <summary>
        /// Places of type Verbal become VoicePlaceEntity and every other type becomes a plain
        /// PlaceEntity. The continue ensures each source row yields exactly one entity.
        /// </summary>
        private IEnumerable<PlaceEntity> CreatePlaces(StationAuditoriumEntity auditorium, IEnumerable<AuditotiumPlaceDto> places)
        {
            foreach (var place in places)
            {
                if (place.PlaceType == PlaceType.Verbal)
                {
                    var voice = new VoicePlaceEntity(auditorium)
                    {
                        PlaceId = place.PlacesId,
                        Row = place.Row,
                        Col = place.Col
                    };
                    yield return voice;
                    continue;
                }
                var pl = new PlaceEntity(auditorium)
                {
                    PlaceId = place.PlacesId,
                    Row = place.Row,
                    Col = place.Col
                };
                yield return pl;
            }
        }

        /// <summary>
        /// Lazy, so every enumeration builds fresh entity objects. The auditoriums must be added
        /// before GetBunches runs, since the bunches read station.Auditoriums.
        /// </summary>
        public IEnumerable<StationEntity> GetStations()
        {
            foreach (var station in Stations)
            {
                var stationDomain = new StationEntity();
                stationDomain.StationId = station.StationId;
                stationDomain.StationCode = station.StationCode;
                stationDomain.StationName = station.StationName;

                var auditoriums = GetAuditoriums(stationDomain);
                stationDomain.Auditoriums.AddRange(auditoriums);

                // ToList forces the deferred filter to run now.
                var participantCounts = GetParticipantCounts(station.StationId).ToList();
                stationDomain.ParticipantCounts.AddRange(participantCounts);

                var participants = GetParticipants(station.StationId).ToList();
                stationDomain.Participants.AddRange(participants);

                var workers = GetWorkers(stationDomain.StationId);
                stationDomain.Workers.AddRange(workers);

                var bunches = GetBunches(stationDomain);
                stationDomain.AuditroiumBunches.AddRange(bunches);

                yield return stationDomain;
            }
        }

        /// <summary>
        /// For each bunch of the station, its auditorium links are selected by AuditoriumBunchId
        /// and combined with the station's auditoriums. The AuditoriumBunchAppointSynchronizer
        /// action is then executed on the bunch before it is yielded.
        /// </summary>
        private IEnumerable<AuditoriumBunchBase> GetBunches(StationEntity station)
        {
            AuditoriumInBunchEntity[] bunches=null;
            foreach (var bunch in Bunches)
            {
                if (bunch.StationId == station.StationId)
                {
                    bunches = AuditoriumInBunch.Where(x => x.AuditoriumBunchId == bunch.AuditoriumBunchId).ToArray();
                    var auditoriumBunch = bunch.ToAuditoriumBunch(bunches, station.Auditoriums);
                    auditoriumBunch.Execute(new AuditoriumBunchAppointSynchronizer());
                    yield return auditoriumBunch;
                }
            }
        }

        /// <summary>
        /// A worker is included if any of its StationExams belongs to this station. A worker with
        /// exams at two stations is therefore yielded for both.
        /// </summary>
        private IEnumerable<WorkerEntitySeating> GetWorkers(Guid stationId)
        {
            foreach (var worker in Workers)
            {
                if (worker.StationExams.Any(x => x.StationId == stationId))
                    yield return worker;
            }
        }


        /// <summary>
        /// Converts this station's count rows into ExamParticipantCount entities, computing the
        /// voice flag from the exam id with DatExams.IsVoiceExam.
        /// </summary>
        private IEnumerable<ExamParticipantCount> GetParticipantCounts(Guid stationId)
        {
            foreach (var item in ParticipantCounts)
            {
                if (item.StationId == stationId)
                {
                    var ent = new ExamParticipantCount()
                    {

                        ExamGlobalId = item.ExamGlobalId,
                        ParticipantCount = item.ParticipantCount,
                        VoiceExam = DatExams.IsVoiceExam(item.ExamGlobalId),
                        LimitPotencial = item.LimitPotencial
                    };
                    yield return ent;
                }
            }
        }

        /// <summary>
        /// Passes this station's participant DTOs through unchanged.
        /// </summary>
        private IEnumerable<ParticipantOnExamDto> GetParticipants(Guid stationId)
        {
            foreach (var item in Participants)
            {
                if (item.StationId == stationId)
                {
                    yield return item;
                }
            }
        }

        /// <summary>
        /// Materializes GetStations into a list, so each station is built once and later reads do
        /// not rebuild it.
        /// </summary>
        public List<StationEntity> CreateEnities()
        {
            return GetStations().ToList();
        }
    }
}
