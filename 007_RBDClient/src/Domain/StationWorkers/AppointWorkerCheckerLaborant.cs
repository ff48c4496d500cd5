using System.Collections.Generic;
using RBD.Client.Services;

namespace RBD.Client.Domain.StationWorkers
{
    /// <summary>
    /// Проверка <see cref="WorkerApper"/> возможности назначения <see cref="Common.StationWorker"/> лаборантом
    /// </summary>
    public class AppointWorkerCheckerLaborant : AppointWorkerChecker
    {
        public AppointWorkerCheckerLaborant(IEnumerable<int> workerSubjects, int subjectCode)
            : base(workerSubjects, subjectCode)
        { }


        /// <summary>
        /// A laborant is allowed only for subject codes 3, 4 and 5. Any other subject fails with
        /// LaborantErrorCode (LaborantNotNeed here, the expert's own code in the expert checker).
        /// </summary>
        public override bool CanAppoint()

        {
            if (this.SubjectCode != 4 && this.SubjectCode != 5 && this.SubjectCode != 3)
            {
                this.ErrorCode = LaborantErrorCode;
                return false;
            }

            // Only in this mode does the laborant's specialization have to include the subject.
            // Elsewhere any laborant passes for those subjects.
            if (RBD.Client.Services.Modules.IsUltimateGia9)
            {//в SpecializationId лаборанта заносится код предмета, поэтому сравниваем код текущего предмета и level-а
                if (!this.Specialization.Contains(this.SubjectCode))
                {
                    this.ErrorCode = WorkerAppointErrorCode.NotSameSpecialization;
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Код ошибки, когда лаборант на предмете не нужен
        /// </summary>
        protected virtual WorkerAppointErrorCode LaborantErrorCode
        {
            get { return WorkerAppointErrorCode.LaborantNotNeed; }
        }
    }
}
