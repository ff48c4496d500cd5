/*
 * Builds seating slots for an exam day and assigns participants to them. Participants are first
 * seated at voice work places, then each occupied voice group is sent to preparation places. The
 * constructor expands voice auditoriums into one slot per work place and exam. It expands training
 * auditoriums into one slot per unit of appointment capacity, and passes the preparation slots to
 * a preparation seat manager. RunSeatParticipants performs the assignment. PreparationPlaces,
 * VoiceWorkPlaces and GetMaxQueueNumber then report the occupied slots.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RBD.Client.Domain.Private.Queryes.Entities;
using RBD.Common.Enums;
using RBD.Client.Domain.Stations.Entities;
using RBD.Client.Services.SeatingServices;
using TELBETEC;

namespace RBD.Client.Forms.Controls.Planning.MVP.TrainingAuditoriumAppointments
{
    public class VoiceSeatManager : IDisposable
    {
        private readonly IPreparaionSeatManager _preparaionSeatManager;

        private readonly List<PlaceAppointEntity> _voiceWorkPlaces;

        private readonly List<PlaceAppointEntity> _preparationPlaces;

        private readonly List<ParticipantOnExamDto> _participantsOnExam;

        public VoiceSeatManager(IList<StationAuditoriumEntity> auditoriums, IEnumerable<ParticipantOnExamDto> participantGroups, IVoiceSeatParameters parameters)
        {
            // Participants are kept in the order returned by Shuffle, and that order decides who
            // gets the lower queue slots.
            _participantsOnExam = new List<ParticipantOnExamDto>(participantGroups.Shuffle());
            var voiceAuditoriums = auditoriums.Where(x => x.IsAppointmentOnVoiceExam);
            var preparationAuditoriums = auditoriums.Where(x => x.IsAppointmentForTraining);
            _voiceWorkPlaces = new List<PlaceAppointEntity>();
            foreach (StationAuditoriumEntity auditorium in voiceAuditoriums)
            {
                _voiceWorkPlaces.AddRange(GetVoiceWorkPlaces(auditorium.GetVoicePlaces()));
            }

            _preparationPlaces = new List<PlaceAppointEntity>();
            foreach (var auditorium in preparationAuditoriums)
            {
                AddPreparationPlaces(auditorium);
            }

            // Receives the same list instance that this class later filters for PreparationPlaces,
            // so seats it fills show up there.
            _preparaionSeatManager = new PreparaionSeatManager2016(_preparationPlaces, parameters.IgnoreLimitPotentialPreparation);
        }

        /// <summary>
        /// Returns the highest queue number among occupied voice slots, or null when none are
        /// occupied.
        /// </summary>
        public int? GetMaxQueueNumber()
        {
            var array = _voiceWorkPlaces.Where(x => !x.IsEmpty).ToArray();
            if (array.Any())
            {
                return array.Max(x => x.Queue);
            }
            return (int?)null;
        }

        /// <summary>
        /// Queue is the 1-based position of the exam in the work place's PlaceExams, so the second
        /// exam at a work place gets Queue 2.
        /// </summary>
        private IEnumerable<PlaceAppointEntity> GetVoiceWorkPlaces(IEnumerable<VoicePlaceEntity> voicePlaces)
        {
            var collection = new List<PlaceAppointEntity>();
            foreach (var workPlace in voicePlaces)
            {
                foreach (var voiceExam in workPlace.PlaceExams)
                {
                    collection.Add(new PlaceAppointEntity
                    {
                        ExamGlobalId = voiceExam.ExamGlobalId,
                        VoiceWorkPlace = workPlace,
                        Queue = workPlace.PlaceExams.IndexOf(voiceExam) + 1,
                        LimitPotencial = workPlace.Auditorium.LimitPotencial
                    });
                }
            }
            return collection;
        }

        private void AddPreparationPlaces(StationAuditoriumEntity auditorium)
        {
            // Places are handed out in order across the auditorium's appointments. Capacities 3
            // and 2 over 4 places throw on the fifth slot.
            var returnQueue = new Queue<PlaceEntity>(auditorium.GetAllPlaces());
            foreach (var appointment in auditorium.Appointments)
            {
                for (var i = 0; i<appointment.Capacity; ++i)
                {
                    if (returnQueue.Any() == false)
                    {
                        throw new ApplicationException("Закончились места для подготовки");
                    }
                    _preparationPlaces.Add(new PlaceAppointEntity
                            {
                                VoiceWorkPlace = returnQueue.Dequeue(),
                                ExamGlobalId = appointment.ExamGlobalId,
                                LimitPotencial = auditorium.LimitPotencial
                            });
                }
            }
        }

        public IEnumerable<PlaceAppointEntity> PreparationPlaces => _preparationPlaces.Where(x => !x.IsEmpty);

        public IEnumerable<PlaceAppointEntity> VoiceWorkPlaces => _voiceWorkPlaces.Where(x => !x.IsEmpty);

        public void RunSeatParticipants()
        {
            // Order matters. Manual participants go first, then those with LimitPotencial None.
            // Both groups use only slots whose LimitPotencial is None. Everyone else gets Special
            // slots. Each step removes its participants so no one is seated twice.
            var participantsOnExam = _participantsOnExam.ToList();
            var participantWithManualAuditorium = participantsOnExam.Where(x => x.IsManual).ToArray();
            SeatParticipantGroup(participantWithManualAuditorium, 
                p => p.LimitPotencial == LimitPotencial.None);
            participantsOnExam = participantsOnExam.Except(participantWithManualAuditorium).ToList();

            var participantWithMustVisualSupport = participantsOnExam.Where(x => x.LimitPotencial == LimitPotencial.None).ToArray();
            SeatParticipantGroup(participantWithMustVisualSupport,
                p => p.LimitPotencial == LimitPotencial.None);
            participantsOnExam = participantsOnExam.Except(participantWithMustVisualSupport).ToList();
            SeatParticipantGroup(participantsOnExam,
                p => p.LimitPotencial == LimitPotencial.Special);
            SeatToPreparation();
        }

        private void SeatParticipantGroup(IEnumerable<ParticipantOnExamDto> participants
            , Func<PlaceAppointEntity, bool> placeFilter)
        {
            foreach (var participant in participants)
            {
                // Candidates are empty slots for the participant's exam, limited to the
                // participant's auditorium when one is set. The lowest Queue wins.
                IEnumerable<PlaceAppointEntity> workPlaces = _voiceWorkPlaces.Where(placeFilter).Where(x => x.IsEmpty).Where(x => x.ExamGlobalId == participant.ExamGlobalId);
                var auditorium = participant.AuditoriumId;
                if (auditorium != null)
                {
                    workPlaces = workPlaces.Where(x => x.AuditoriumId == auditorium);
                }
                var workPlace = workPlaces.OrderBy(x => x.Queue).FirstOrDefault();
                if (workPlace == null)
                {
                    throw new ApplicationException("Нет свободных рабочих мест");
                }
                workPlace.SeatParticipant(participant);
            }
        }

        private void SeatToPreparation()
        {
            // Occupied voice slots are grouped per auditorium and exam. Smaller groups are seated
            // first, with ties broken by AuditoriumCode.
            var auditoriumGroups = 
                VoiceWorkPlaces
                .GroupBy(x => new { x.AuditoriumId, x.ExamGlobalId, x.VoiceWorkPlace.Auditorium.AuditoriumCode })
                .OrderBy(x => x.Count())
                .ThenBy(x => x.Key.AuditoriumCode);
            foreach (var group in auditoriumGroups)
            {
                var auditroiumId = group.Key.AuditoriumId;
                // All exams taken in the same voice auditorium, used by the preparation manager to
                // prefer an auditorium covering them all.
                var examIds =
                    VoiceWorkPlaces
                    .Where(x => x.AuditoriumId == auditroiumId)
                    .Select(x => x.ExamGlobalId).Distinct().ToArray();
                _preparaionSeatManager.Seat(group.ToArray(), examIds);
            }
        }

        public void Dispose()
        {
            
        }
    }
}
