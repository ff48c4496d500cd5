/*
 * Lists, lazily and one entry per person, the organizer posts a bunch needs: a sign and a
 * proctoring organizer for each voice auditorium, and for a full bunch also preparation staff and,
 * when there is a written part, written staff.
 */
using System.Collections.Generic;
using RBD.Client.Domain.Stations.Entities;
using RBD.Client.Domain.Stations.StationEntityActions.Workers;
using TELBETEC.Common.Enums;
using RBD.Common.Enums;

namespace RBD.Client.Domain.Stations.AuditoriumBunches.Collectors
{
    public class WorkerRequiredBunchCollector : IAuditoriumBunchCollector<IEnumerable<WorkerRequiredEntity>>
    {
        public IEnumerable<WorkerRequiredEntity> Execute(AuditoriumBunch bunch)
        {
            foreach (var voiceAuditorium in bunch.VoiceAuditoriums)
            {
                yield return
                    WorkerRequiredEntity.Organizer(WorkerRoleCode.SignOrganizer, voiceAuditorium);

                yield return
                    WorkerRequiredEntity.Organizer(WorkerRoleCode.ProctoringOrganizer, voiceAuditorium);
            }

            // The same written-organizer entry is yielded twice, so two people are requested for
            // the written auditorium.
            if (bunch.WithWritten)
            {
                yield return
                    WorkerRequiredEntity.Organizer(WorkerRoleCode.WrittenOrganizer, bunch.WrittenAuditorium);

                yield return
                    WorkerRequiredEntity.Organizer(WorkerRoleCode.WrittenOrganizer, bunch.WrittenAuditorium);
            }

            // Preparation staff are requested even without a written part; with two voice
            // auditoriums and a written part the sequence has eight entries.
            yield return
                WorkerRequiredEntity.Organizer(WorkerRoleCode.PreparationOrganizer, bunch.PreparationAuditorium);

            yield return
                WorkerRequiredEntity.Organizer(WorkerRoleCode.PreparationOrganizer, bunch.PreparationAuditorium);
        }

        public IEnumerable<WorkerRequiredEntity> Execute(AuditoriumBunchSingleton bunch)
        {
            yield return
                WorkerRequiredEntity.Organizer(WorkerRoleCode.SignOrganizer, bunch.Auditorium);

            yield return
                WorkerRequiredEntity.Organizer(WorkerRoleCode.ProctoringOrganizer, bunch.Auditorium);
        }
    }
}
