/*
 * Checks whether one subject of a station worker can be changed, keyed by the worker id and a
 * subject code. Three checks query RbdStationWorkersSubjects for auto-seating, PPE export and
 * blanks on that subject. The last asks RbdStationWorkerOnExam whether the worker is appointed to
 * that subject.
 */
using System;
using RBD.Client.Domain;
using RBD.Client.Services.Lockers.Common;
using RBD.Common.Enums;

namespace RBD.Client.Services.Lockers.StationWorkers
{
    /// <summary>
    /// Проверки на сдачу предметов
    /// </summary>
    internal class SubjectsToChange : StationWorkerLockedBase
    {
        /// <summary>
        /// Set at construction and passed to every check together with WorkerId.
        /// </summary>
        private readonly int _subjectCode;

        public SubjectsToChange(Guid workerId, int subjectCode)
            : base(workerId)
        {
            _subjectCode = subjectCode;
        }

        [CheckMethod ]
        public LockType IsStationWorkerSubjectInAutoSeating()
        {
            return RbdStationWorkersSubjects.IsStationWorkerSubjectInAutoSeating(WorkerId, _subjectCode);
        }

        [CheckMethod ]
        public LockType IsStationWorkerSubjectExportedToPpe()
        {
            return RbdStationWorkersSubjects.IsStationWorkerSubjectExportedToPPE(WorkerId, _subjectCode);
        }

        [CheckMethod ]
        public LockType IsStationWorkerSubjectHasBlanks()
        {
            return RbdStationWorkersSubjects.IsStationWorkerSubjectHasBlanks(WorkerId, _subjectCode);
        }

        /// <summary>
        /// Unlike the other three checks, this one goes through RbdStationWorkerOnExam.
        /// </summary>
        [CheckMethod ]
        public LockType IsStationWorkerHasAppoitmentAtSubject()
        {
            return RbdStationWorkerOnExam.IsStationWorkerHasAppoitmentAtSubject(WorkerId, _subjectCode);
        }
    }
}
