/*
 * Filters candidate workers down to those fit for an auditorium's exams, yielding them lazily with
 * the least-appointed first. A worker passes only if its subject profile does not overlap the
 * subjects of those exams and its first station appointment covers every exam id asked for.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RBD.Client.Services.SeatingServices.Entity;

namespace RBD.Client.Domain.Stations.StationEntityActions.Workers
{
    #region WorkerEntitySeatingExtensions

    public static class WorkerEntitySeatingExtensions
    {
        #region Специализация

        public static IEnumerable<WorkerEntitySeating> GetWorkersSpectialization(
            this IEnumerable<WorkerEntitySeating> workers,
            ICollection<int> auditoriumExamIds)
        {
            // Ascending sort by appointment count, so a caller taking FirstOrDefault gets the
            // fitting worker with the fewest appointments.
            WorkerEntitySeating[] tempWorkers = workers.OrderBy(x => x.StationExams.Count).ToArray();

            foreach (WorkerEntitySeating workerEntitySeating in tempWorkers)
            {
                int[] subjCodes = DatExams.FindAll(auditoriumExamIds.ToArray()).Select(x => x.SubjectCode.SubjectCode).ToArray();
                // A worker whose profile shares any subject code with the auditorium's exams is
                // skipped; this runs before the empty-appointment check, so such a worker never
                // throws.
                if (workerEntitySeating.SubjectCodeProfile.Intersect(subjCodes).Any())
                    continue;

                // Because the method is an iterator, this exception surfaces only when enumeration
                // reaches that worker.
                if (!workerEntitySeating.StationExams.Any())
                    throw new ApplicationException("Работник не имеет назначения в ППЭ");

                WorkerAppoinEntitySeating workerAppoinEntitySeating =
                    workerEntitySeating.StationExams.First();

                var examAppointments =
                    workerAppoinEntitySeating.ExamGlobalIds.ToArray();

                // Intersect removes duplicates, so the count is of distinct shared ids. Example:
                // auditorium {10, 11} and appointment {10, 12} give 1 < 2, so the worker is
                // skipped.
                if (examAppointments.Intersect(auditoriumExamIds).Count() < auditoriumExamIds.Count)
                    continue;

                yield return workerEntitySeating;
            }
        }

        #endregion
    }

    #endregion
}
