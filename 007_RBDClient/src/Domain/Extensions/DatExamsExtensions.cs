/*
 * Finds exams related to a given exam: its voice or written counterpart, and its linked exams. All
 * matches are limited to the same exam date and test type code. Counterpart subjects come from the
 * 20-code shift in DatSubjectsExtensions, and linked subjects come from
 * DatSubjects.GetLinkedSubjectCodesForGia9.
 */
using System.Linq;
using RBD.Common.Enums;

namespace RBD.Client.Domain.Extensions
{
    public static class DatExamsExtensions
    {
        public static DatExams TryFindVoiceExam(this DatExams exam)
        {
            var voiceSubject = exam.SubjectCode.TryFindVoiceSubject();
            // No subject exists at the shifted code, so there can be no counterpart exam.
            if (voiceSubject == null){ return null; }
            var defaultResult = DatExams.FindAll(x => x.ExamDate == exam.ExamDate && x.TestTypeCode == exam.TestTypeCode);
            defaultResult = defaultResult.Where(x => x.SubjectCode.Equals(voiceSubject)).ToList();
            // Returns null when no exam on that date and test type uses the voice subject. If
            // several do, the first one returned by FindAll wins.
            return defaultResult.FirstOrDefault();
        }

        public static DatExams TryFindWrittenExam(this DatExams exam)
        {
            var writtenSubject = exam.SubjectCode.TryFindWrittenSubject();
            if (writtenSubject == null) { return null; }
            // As in TryFindVoiceExam, the date, test type and subject are compared.
            return DatExams.FindAll(x => x.ExamDate == exam.ExamDate && x.TestTypeCode == exam.TestTypeCode).FirstOrDefault(x => x.SubjectCode.Equals(writtenSubject));
        }

        public static DatExams[] GetLinkedIds(this DatExams exam)
        {
            var linkedSubjectCodes = DatSubjects.GetLinkedSubjectCodesForGia9(exam.SubjectCode.SubjectCode);
            return DatExams.FindAll(x => x.ExamDate == exam.ExamDate)
                .Where(x => x.TestTypeCode == exam.TestTypeCode)
                .Where(x => linkedSubjectCodes.Contains(x.SubjectCode.SubjectCode)).ToArray();
        }

        /// <summary>
        /// This overload is for callers that hold only an ExamGlobalID. It looks the exam up and
        /// maps the linked exams back to their ids.
        /// </summary>
        public static int[] GetLinkedIds(int examGlobalId)
        {
            var exam = DatExams.Find(examGlobalId);
            return exam.GetLinkedIds().Select(x => x.ExamGlobalID).ToArray();
        }

        public static bool IsLingvo(this DatExams exam)
        {
            return exam.SubjectCode.IsLingvo();
        }

        public static GiaForm GetGiaFrom(this DatExams exam)
        {
            // The same-day written-and-voice check takes precedence over the subject's own IsVoice
            // flag.
            if (exam.ExamGlobalID.IsWrittenAndVoiceOneDay())
            {
                return GiaForm.StandardAndVoice;
            }

            return exam.SubjectCode.IsVoice ? GiaForm.Verbal : GiaForm.Written;
        }
    }        
}
