/*
 * Presenter variant that never locks exams past a limit date and passes each add or remove through
 * a selection helper to the base class. It reports clashes as listed exams on the same date whose
 * subject is not linked to the chosen one.
 */
using System.Collections.Generic;
using System.Linq;
using RBD.Client.Common.Entity;
using RBD.Client.Domain;

namespace RBD.Client.Forms.Controls.ParticipantControls.MVP
{
    public class ParticipantExamsInfoControlPresenterGia : ParticipantExamsInfoControlPresenter
    {
        public ParticipantExamsInfoControlPresenterGia(IParticipantExamsInfoControl view) : base(view)
        {
        }

        protected override bool ExamLockBecauseAfterLimitDate(ExamInfoEntity exam)
        {
            // Returning false means the date-limit lock never applies here.
            return false;
        }

        protected override void AddExam(ExamInfoEntity exam)
        {
            foreach (var e in GetSelectedExams(exam))
                base.AddExam(e);
        }

        protected override void RemoveExam(ExamInfoEntity exam)
        {
            foreach (var e in GetSelectedExams(exam))
                base.RemoveExam(e);
        }

        private IEnumerable<ExamInfoEntity> GetSelectedExams(ExamInfoEntity exam)
        {
            // One-element array, so each add or remove reaches the base class exactly once.
            return new[] { exam } ;
        }

        protected override IEnumerable<ExamInfoEntity> ExamDateAlreadySelected(ExamInfoEntity exam) {
            // Subjects in this linked set are skipped, so sharing a date with a linked subject is
            // not a clash.
            var subjectCodes = DatSubjects.GetLinkedSubjectCodesForGia9(exam.SubjectCode);
            return
                from subj in SubjectExamEntityList
                where !subjectCodes.Contains(subj.SubjectCode)
                where subj.ExamDate == exam.ExamDate
                select new ExamInfoEntity { SubjectName = subj.SubjectCodeName, TestTypeCode = subj.TestTypeCode };
        }
    }
}
