/*
 * Keeps every check of AppointWorkerCheckerLaborant and overrides only LaborantErrorCode, so that
 * it returns LaborantExpertNotNeed.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace RBD.Client.Domain.StationWorkers
{
    public class AppointWorkerCheckerLaborantExpert : AppointWorkerCheckerLaborant
    {
        public AppointWorkerCheckerLaborantExpert(IEnumerable<int> workerSubjects, int subjectCode) : base(workerSubjects, subjectCode)
        {
        }

        protected override WorkerAppointErrorCode LaborantErrorCode
        {
            get { return WorkerAppointErrorCode.LaborantExpertNotNeed; }
        }
    }
}
