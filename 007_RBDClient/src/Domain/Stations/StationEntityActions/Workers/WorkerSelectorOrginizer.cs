/*
 * Handles organizer slots. It keeps workers with the same position and role, then picks the first
 * one that the specialization filter passes for the auditorium's exams. Other slots go on to the
 * next selector.
 */
using System.Collections.Generic;
using System.Linq;
using RBD.Client.Services.SeatingServices.Entity;
using RBD.Common.Enums;

namespace RBD.Client.Domain.Stations.StationEntityActions.Workers
{
    #region WorkerSelectorOrginizer

    public class WorkerSelectorOrginizer : WorkerSelectorBase
    {
        public override WorkerEntitySeating GetWorker(IEnumerable<WorkerEntitySeating> workers, WorkerRequiredEntity workerRequired)
        {
            if (workerRequired.Position == WorkerPositionCode.Organizer)
            {
                workers =
                    workers.Where(x => x.Position == workerRequired.Position).Where(x => x.WorkerRole == workerRequired.Role);

                // Duplicates are removed so that the coverage check compares distinct exam counts.
                var examExamGlobalIds =
                    workerRequired.Auditorium.AppointmentExamGlobalIds.Distinct().ToArray();

                // When no worker fits, this returns null without asking the next selector.
                return workers.GetWorkersSpectialization(examExamGlobalIds).FirstOrDefault();
            }

            return base.GetWorker(workers, workerRequired);
        }
    }

    #endregion
}
