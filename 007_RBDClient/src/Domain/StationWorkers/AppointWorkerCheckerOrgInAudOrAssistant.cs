/*
 * Refuses the appointment when the exam's subject code, passed to the base checker with the worker
 * subject list, is found in Specialization.
 */
using System.Collections.Generic;
using System.Linq;

namespace RBD.Client.Domain.StationWorkers
{
    public class AppointWorkerCheckerOrgInAudOrAssistant : AppointWorkerChecker
    {
        public AppointWorkerCheckerOrgInAudOrAssistant(IEnumerable<int> workerSubjects, DatExams exam)
            : base(workerSubjects, exam.SubjectCode.SubjectCode)
        {
        }


        public override bool CanAppoint()
        {
            if (Specialization.Contains(SubjectCode))
            {
                // ErrorCode is set only on refusal, so read it after CanAppoint returns false.
                ErrorCode = WorkerAppointErrorCode.SameSpecialization;
                return false;
            }
            return true;
        }
    }
}
