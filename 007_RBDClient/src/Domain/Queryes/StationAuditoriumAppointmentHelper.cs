/*
 * Builds station domain entities from flat DTO collections by matching station and auditorium ids,
 * and fills auditoriums with seating places and stations with registered participant groups by
 * running queries. GetStations walks the station DTOs lazily and gives each station its
 * auditoriums (each with its appointments and subject codes), its exam participant counts and the
 * workers whose station exams point at it. CreateEnities forces that lazy sequence into a list.
 * LoadAuditoriumPlaces works on auditoriums that already exist: it runs one query for all their
 * ids and hands each auditorium the rows that belong to it. GetParticipantGroup turns the
 * registered participant rows for one date and one station into ParticipantGroup objects.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using RBD.Client.Domain.Queryes.Entities;
using RBD.Client.Domain.Stations.Entities;
using RBD.Client.Domain.Stations.StationsQueries;
using RBD.Client.Forms.Controls.Planning.MVP.TrainingAuditoriumAppointments;
using RBD.Client.Services.SeatingServices.Entity;
using RBD.Common.Enums;


namespace RBD.Client.Domain.Queryes
{
	public class StationAuditoriumAppointmentHelper
	{
	    #region GetEntities

        /// <summary>
        /// Lazily keeps only the appointment DTOs for the given auditorium and copies exam id,
        /// places count, preparation flag and subject code into a new entity. Nothing is read from
        /// the input until the caller enumerates the result.
        /// </summary>
        private IEnumerable<AuditoriumAppointmentEntity> GetAppointments(IEnumerable<AuditoriumAppointmentDto> appointmentsDto, Guid auditoriumId)
        {
            foreach (var appointmentDto in appointmentsDto)
            {
                if (appointmentDto.AuditoriumId == auditoriumId)
                {
                    var appointment =
                        new AuditoriumAppointmentEntity
                            {
                                ExamGlobalId = appointmentDto.ExamGlobalId,
                                PlacesCount = appointmentDto.PlacesCount,
                                IsPreparation = appointmentDto.IsPreparation,
                                SubjectCode = appointmentDto.SubjectCode
                            };

                    yield return appointment;
                }
            }
        }

        /// <summary>
        /// Duplicate subject rows for the same auditorium are passed on as they are, so the codes
        /// can repeat in Specializations.
        /// </summary>
        private IEnumerable<int> GetSubjects(IEnumerable<AuditoriumSubjectDto> subjects, Guid auditoriumId)
        {
            return
                from audSusDto in subjects
                where audSusDto.AuditoriumId == auditoriumId
                select audSusDto.SubjectCode;
        }

        /// <summary>
        /// Keeps only auditorium DTOs whose StationId equals the station's id, and the constructor
        /// links each auditorium back to that station. Every call rescans all auditorium,
        /// appointment and subject DTOs, so the inputs must allow repeated enumeration and the work
        /// grows with the number of stations.
        /// </summary>
        private IEnumerable<StationAuditoriumEntity> GetAuditoriums(IEnumerable<StationAuditoriumDto> auditoriumsDto, IEnumerable<AuditoriumAppointmentDto> appointmentsDto, StationEntity station, IEnumerable<AuditoriumSubjectDto> subjects)
        {
            foreach (var dto in auditoriumsDto)
            {
                if (dto.StationId == station.StationId)
                {
                    var auditorium = new StationAuditoriumEntity(station);
                    auditorium.AuditoriumId = dto.AuditoriumId;
                    auditorium.AuditoriumCode = dto.AuditoriumCode;
                    auditorium.AuditoriumName = dto.AuditoriumName;
                    auditorium.PlaceCount = dto.PlaceCount;
                    auditorium.ExamForm = dto.ExamForm;

					auditorium.ColsCount = dto.ColsCount;
					auditorium.RowsCount = dto.RowsCount;

                    auditorium.OrganizerOrder = dto.OrganizerOrder;
					auditorium.PlaceCountVoice = dto.PlaceCountVoice;
                    // Any positive value turns video control on; zero or a negative value leaves
                    // it off.
                    auditorium.VideoControl = dto.VideoControlInt > 0;
                    auditorium.LimitPotencial = dto.LimitPotencial;

                    var apps = GetAppointments(appointmentsDto, dto.AuditoriumId);
                    auditorium.SetAppointments(apps);

                    var sus = GetSubjects(subjects, dto.AuditoriumId);
                    auditorium.Specializations.AddRange(sus);

                    yield return auditorium;

                }
            }
        }

        public void LoadAuditoriumPlaces(StationEntity station)
        {
            LoadAuditoriumPlaces(station.Auditoriums);
        }

        /// <summary>
        /// One query covers all the given auditorium ids. The rows are then split in memory, so a
        /// row matching no auditorium is ignored and an auditorium without rows is handed an empty
        /// sequence.
        /// </summary>
        public void LoadAuditoriumPlaces(IList<StationAuditoriumEntity> auditoriums)
        {
            var auditoriumsIDs =
                from auditorium in auditoriums
                select auditorium.AuditoriumId;

            var query = new AuditoriumPlacesEntitiesQuery(auditoriumsIDs.ToArray());

            var dataAsArray = query.Execute();

            foreach (var auditorium in auditoriums)
            {
                // Each auditorium filters the whole query result again, so the cost is auditoriums
                // times rows.
                var places =
                    from pl in dataAsArray
                    where pl.AuditoriumId == auditorium.AuditoriumId
                    select pl;

                var placesEntities = CreatePlaces(auditorium, places);

                auditorium.LoadPlaces(placesEntities);
            }
        }

        /// <summary>
        /// Verbal places become VoicePlaceEntity and every other place type becomes a plain
        /// PlaceEntity. Both copy the id, row and column and are tied to the owning auditorium.
        /// </summary>
        private IEnumerable<PlaceEntity> CreatePlaces(StationAuditoriumEntity auditorium, IEnumerable<AuditotiumPlaceDto> places)
        {
            foreach (var placeDto in places)
            {
                if (placeDto.PlaceType == PlaceType.Verbal)
                {
                    var voicePlace = new VoicePlaceEntity(auditorium);
                    voicePlace.PlaceId = placeDto.PlacesId;
                    voicePlace.Row = placeDto.Row;
                    voicePlace.Col = placeDto.Col;

                    yield return voicePlace;
                }
                else
                {
                    var place = new PlaceEntity(auditorium);
                    place.PlaceId = placeDto.PlacesId;
                    place.Row = placeDto.Row;
                    place.Col = placeDto.Col;

                    yield return place;
                }
            }
        }

        //dto to entity
        public IEnumerable<StationEntity> GetStations(IEnumerable<StationDto> stationsDto,
                                                        IEnumerable<StationAuditoriumDto> auditoriumsDto,
                                                        IEnumerable<AuditoriumAppointmentDto> appointmentsDto,
                                                        IEnumerable<AuditoriumSubjectDto> subjects,
                                                        IEnumerable<DistributedParticipantCount> participantCounts,
            IEnumerable<WorkerEntitySeating> workers)
        {

            // Every station DTO yields a new entity, even one with no auditoriums, counts or
            // workers. If two DTOs share an id, both entities receive the same matching children.
            foreach (var stationDto in stationsDto)
            {
                var station = new StationEntity();
                station.StationId = stationDto.StationId;
                station.StationCode = stationDto.StationCode;
                station.StationName = stationDto.StationName;

                var auditoriums = GetAuditoriums(auditoriumsDto, appointmentsDto, station, subjects);
                // AddRange enumerates the lazy auditorium sequence, so the auditoriums and their
                // appointments are built at this point.
                station.Auditoriums.AddRange(auditoriums);

                var participants = GetParticipantCounts(stationDto.StationId, participantCounts);
                station.ParticipantCounts.AddRange(participants);

                var workersST = GetWorkers(station.StationId, workers);
                station.Workers.AddRange(workersST);

                yield return station;
            }
        }

        /// <summary>
        /// A worker whose StationExams reference several stations is yielded for each of them, so
        /// the same worker object ends up in several station lists.
        /// </summary>
        private IEnumerable<WorkerEntitySeating> GetWorkers(Guid stationId, IEnumerable<WorkerEntitySeating> workers)
        {
            foreach (var worker in workers)
            {
                if (worker.StationExams.Any(x => x.StationId == stationId))
                    yield return worker;
            }
        }

        private IEnumerable<ExamParticipantCount> GetParticipantCounts(Guid stationId, IEnumerable<DistributedParticipantCount> distributedParticipants)
        {
            foreach (var participant in distributedParticipants)
            {
                if (participant.StationId == stationId)
                {
                    var examParticipantCount = new ExamParticipantCount();
                    examParticipantCount.ExamGlobalId = participant.ExamGlobalId;
                    examParticipantCount.ParticipantCount = participant.ParticipantCount;
                    // The voice flag comes only from the exam id, through DatExams.IsVoiceExam.
                    examParticipantCount.VoiceExam = DatExams.IsVoiceExam(participant.ExamGlobalId);
                    yield return examParticipantCount;

                }
            }
        }

        public List<StationEntity> CreateEnities(
            IEnumerable<StationDto> stationsDto, 
            IEnumerable<StationAuditoriumDto> auditoriumsDto, 
            IEnumerable<AuditoriumAppointmentDto> appointmentsDto, 
            IEnumerable<AuditoriumSubjectDto> subjects, 
            IEnumerable<DistributedParticipantCount> participantCounts,
            IEnumerable<WorkerEntitySeating> workers)
        {
            // ToList builds every station once. Without it, each enumeration of GetStations would
            // rebuild all the entities and their children.
            return GetStations(stationsDto, auditoriumsDto, appointmentsDto, subjects, participantCounts, workers).ToList();
        }

        #endregion
        #region ParticipantGroup

        public List<ParticipantGroup> GetParticipantGroup(DateTime examDate, Guid stationId)
        {
            // The query takes an array of stations, so the one station is wrapped in a
            // single-element array.
            var query = new RegisteredParticipantsEntitiesQuery(examDate, new Guid[] { stationId });            
            
            return query.Execute().Select(x => CreateParticipantGroup(x)).ToList();
        }

        private ParticipantGroup CreateParticipantGroup(ParticipantGroupDto dto)
        {
            var pGroup = new ParticipantGroup();

            pGroup.ExamGlobalId = dto.ExamGlobalId;
	        // Qwont holds the number of participants in this group.
	        pGroup.Qwont = dto.ParticipantCount;
            // The group's participant is identified by school id and class, not by an individual
            // person.
            pGroup.Participant = new AbstractParticipant(dto.SchoolId, dto.PClass);

            return pGroup;
        }

        #endregion
    }
}
