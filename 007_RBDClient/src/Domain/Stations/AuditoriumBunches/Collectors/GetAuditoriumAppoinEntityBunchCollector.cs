/*
 * Turns the auditoriums of a bunch into AuditoriumAppoinEntity rows, one per auditorium, each
 * carrying its code, type, worker count, exam ids and two figures computed from the shared seating
 * results. Both Execute overloads are iterators, so nothing is built until the caller enumerates.
 * The counts are read from _seatResults at that moment, so later changes to the seating results
 * show up in later enumerations. Participant counts come from the seated places and the worker
 * need from the workers list, each matched to the auditorium by id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RBD.Client.Domain.Stations.AuditoriumEntityActions;
using RBD.Client.Domain.Stations.Entities;
using RBD.Client.Domain.Stations.StationEntityActions;
using RBD.Client.Forms.Controls.Planning.MVP.TrainingAuditoriumAppointments;
using RBD.Common.Enums;

namespace RBD.Client.Domain.Stations.AuditoriumBunches.Collectors
{
    public class GetAuditoriumAppoinEntityBunchCollector : IAuditoriumBunchCollector<IEnumerable<AuditoriumAppoinEntity>>
    {
        /// <summary>
        /// Seating outcome shared with the caller; both private counters scan its Places or Workers
        /// in full for every auditorium row produced.
        /// </summary>
        private readonly SeatExecutorResults _seatResults;

        public GetAuditoriumAppoinEntityBunchCollector(SeatExecutorResults seatResults)
        {
            _seatResults = seatResults;
        }

        /// <summary>
        /// Rows come out in a fixed order: every voice auditorium in the bunch's order, then the
        /// preparation auditorium, then the written one only when the bunch uses it. For example,
        /// two voice rooms with WithWritten false give three rows.
        /// </summary>
        public IEnumerable<AuditoriumAppoinEntity> Execute(AuditoriumBunch bunch)
        {
            foreach (StationAuditoriumEntity auditorium in bunch.VoiceAuditoriums)
            {
                yield return new AuditoriumAppoinEntity
                                 {
                                     AuditoriumId = auditorium.AuditoriumId,
                                     AuditoryName = auditorium.AuditoriumCode,
                                     AuditoryType = AuditoriumTypes.Voice,
                                     WorkerCount = auditorium.WorkersInAuditoriumCount,
                                     ParticipantCount = GetParticipantCountInAuditorium(auditorium.AuditoriumId),
                                     WorkerNeed = GetWorkerDeficit(auditorium.AuditoriumId),
                                     ExamGlobalIds = auditorium.AppointmentExamGlobalIds.ToArray()
                                 };
            }
            // The preparation row is produced unconditionally, after all voice rows.
            yield return new AuditoriumAppoinEntity
                             {
                                 AuditoriumId = bunch.PreparationAuditorium.AuditoriumId,
                                 AuditoryName = bunch.PreparationAuditorium.AuditoriumCode,
                                 AuditoryType = AuditoriumTypes.Preparation,
                                 WorkerCount = bunch.PreparationAuditorium.WorkersInAuditoriumCount,
                                 ParticipantCount = GetParticipantCountInAuditorium(bunch.PreparationAuditorium.AuditoriumId),
                                 WorkerNeed = GetWorkerDeficit(bunch.PreparationAuditorium.AuditoriumId),
                                 ExamGlobalIds = bunch.PreparationAuditorium.AppointmentExamGlobalIds.ToArray()
                             };
            // Stopping here means a bunch without written work never touches WrittenAuditorium.
            if (!bunch.WithWritten)
            {
                yield break;
            }
            yield return new AuditoriumAppoinEntity
                             {
                                 AuditoriumId = bunch.WrittenAuditorium.AuditoriumId,
                                 AuditoryName = bunch.WrittenAuditorium.AuditoriumCode,
                                 AuditoryType = AuditoriumTypes.Written,
                                 WorkerCount = bunch.WrittenAuditorium.WorkersInAuditoriumCount,
                                 ParticipantCount = GetParticipantCountInAuditorium(bunch.WrittenAuditorium.AuditoriumId),
                                 WorkerNeed = GetWorkerDeficit(bunch.WrittenAuditorium.AuditoriumId),
                                 ExamGlobalIds = bunch.WrittenAuditorium.AppointmentExamGlobalIds.ToArray()
                             };
        }

        /// <summary>
        /// A singleton bunch has a single auditorium, so it yields exactly one row, always typed as
        /// Voice.
        /// </summary>
        public IEnumerable<AuditoriumAppoinEntity> Execute(AuditoriumBunchSingleton bunch)
        {
            yield return new AuditoriumAppoinEntity
                             {
                                 AuditoriumId = bunch.Auditorium.AuditoriumId,
                                 AuditoryName = bunch.Auditorium.AuditoriumCode,
                                 AuditoryType = AuditoriumTypes.Voice,
                                 WorkerCount = bunch.Auditorium.WorkersInAuditoriumCount,
                                 ParticipantCount = GetParticipantCountInAuditorium(bunch.Auditorium.AuditoriumId),
                                 WorkerNeed = GetWorkerDeficit(bunch.Auditorium.AuditoriumId),
                                 ExamGlobalIds = bunch.Auditorium.AppointmentExamGlobalIds.ToArray()
                             };
        }

        /// <summary>
        /// Counts seat assignments touching the auditorium, not distinct people. Each place adds
        /// one for its voice auditorium, one if its preparation place is there and one if its
        /// written place is there. A place whose voice seat is in A, preparation seat in P and
        /// written seat in W adds one to each of A, P and W.
        /// </summary>
        private int GetParticipantCountInAuditorium(Guid auditoriumId)
        {
            int count = 0;
            foreach (BunchPlaceAppointEntity place in _seatResults.Places)
            {
                if (place.AuditoriumId == auditoriumId)
                    count++;
                // Preparation and written places are optional on a seated place, so they are
                // checked for null before their auditorium is read.
                if (place.PreparationWorkPlace != null)
                {
                    if (place.PreparationWorkPlace.Auditorium.AuditoriumId == auditoriumId)
                        count++;
                }
                if (place.WrittentWorkPlace != null)
                {
                    if (place.WrittentWorkPlace.Auditorium.AuditoriumId == auditoriumId)
                        count++;
                }
            }
            return count;
        }

        /// <summary>
        /// The need is the number of required workers with position Kip assigned to this
        /// auditorium. Workers of other positions, or ones not marked required, are not counted.
        /// </summary>
        private int GetWorkerDeficit(Guid auditoriumId)
        {
            return
                _seatResults.Workers.Where(x => x.Position == WorkerPositionCode.Kip)
                    .Where(x => x.Auditorium.AuditoriumId == auditoriumId)
                    .Where(x => x.IsRequired)
                    .Count();
        }
    }
}
