/*
 * Rejects appointing a worker whose subjects overlap a given list of subjects and records
 * SameSpecialization as the reason. ErrorCode is set only on failure, so it means something only
 * after CanAppoint returns false.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace RBD.Client.Domain.StationWorkers
{
    class AppointOrganizerOutAuditoriumCheckerSameSpeciality : AppointWorkerChecker
    {
        private IEnumerable<Int32> subjectsForCheck;

        public AppointOrganizerOutAuditoriumCheckerSameSpeciality(
            IEnumerable<int> workerSubjects,
            IEnumerable<Int32> subjectsForCheck)
            : base(workerSubjects)
        {
            SubjectsForCheck = subjectsForCheck;
        }

        private IEnumerable<int> SubjectsForCheck
        {
            get { return subjectsForCheck; }
            set { subjectsForCheck = value; }
        }

        public override bool CanAppoint()
        {
            // A single shared subject code is enough to fail: with Specialization {3, 7} and
            // subjects to check {7}, the result is false.
            if (Specialization.Intersect(SubjectsForCheck).Any())
            {
                ErrorCode = WorkerAppointErrorCode.SameSpecialization;
                return false;
            }


            return true;
        }
    }
}
