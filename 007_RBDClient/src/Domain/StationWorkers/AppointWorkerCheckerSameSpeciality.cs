/*
 * Stops a worker from being appointed to a position when their Specialization already contains the
 * exam's subject code. For example, with Specialization {2, 7} and subject 7, CanAppoint sets
 * SameSpecialization and returns false; with subject 5 it returns true.
 */
using System.Collections.Generic;

namespace RBD.Client.Domain.StationWorkers
{
    /// <summary>
    /// Проверка <see cref="WorkerApper"/> возможности назначения <see cref="Common.StationWorker"/> организатором/организатором вне аудитории
    /// </summary>
    public class AppointWorkerCheckerSameSpeciality : AppointWorkerChecker
    {
        public AppointWorkerCheckerSameSpeciality(IEnumerable<int> workerSubjects, int subjectCode)
            : base(workerSubjects, subjectCode)
        { }


        public override bool CanAppoint()
        {
            if (this.Specialization.Contains(SubjectCode))
            {
                this.ErrorCode = WorkerAppointErrorCode.SameSpecialization;
                return false;
            }

            return true;
        }
    }
}
