/*
 * Builds arrays of exam global IDs from all DatExams records, narrowed by an IExamMainControl's
 * date, test type and form. Filters are chained as lazy Where calls and turned into IDs at the
 * end; only GetExamGlobalIds adds paired voice exams.
 */
using System.Collections.Generic;
using System.Linq;
using RBD.Common.Enums;
using RBD.Client.Domain;
using RBD.Client.Domain.Extensions;
namespace RBD.Client.Forms.Controls.Planning.MVP
{
    public static class ExamMainControlExtensions
    {
        public static int[] GetExamGlobalIds(this IExamMainControl examFilter)
        {
            IEnumerable<DatExams> examItems = DatExams.FindAll();

            // A null ExamDate or TestType means that field is not filtered; the date goes through
            // ToExamDateString before comparison.
            if (examFilter.ExamDate != null)
            {
                examItems = examItems.Where(x => x.ExamDate == examFilter.ExamDate.Value.ToExamDateString());
            }

            if (examFilter.TestType != null)
            {
                examItems = examItems.Where(x => x.TestTypeCode == (int)examFilter.TestType.Value);
            }
            
            // Written and Verbal run the same test, keeping exams whose IsVoice equals
            // IsVerbalExam; other forms skip it, so StandardAndVoice still sees both kinds.
            if (examFilter.GiaForm == GiaForm.Written)
            {
                examItems = examItems.Where(x => x.SubjectCode.IsVoice == examFilter.IsVerbalExam);
            }

            if (examFilter.GiaForm == GiaForm.Verbal)
            {
                examItems = examItems.Where(x => x.SubjectCode.IsVoice == examFilter.IsVerbalExam);
            }

            int[] examsIds;

            if (examFilter.GiaForm == GiaForm.StandardAndVoice)
            {
                // Keeps exams passing IsWrittenAndVoiceOneDay, lists their IDs, then appends each
                // one's voice exam, so two matches with one voice partner yield three IDs, written
                // first.
                examItems = examItems.Where(x => OrlExamsExtensions.IsWrittenAndVoiceOneDay(x.ExamGlobalID));

                var l = new List<int>(examItems.Select(x => x.ExamGlobalID));
                foreach (var exam in examItems)
                {
                    var voice = exam.TryFindVoiceExam();
                    if (voice != null)
                    {
                        l.Add(voice.ExamGlobalID);
                    }
                }
                examsIds = l.ToArray();
            }
            else
            {
                examsIds = examItems.Select(x => x.ExamGlobalID).ToArray();

            }

            return examsIds;
        }

        public static int[] GetExamBaseGlobalIds(this IExamMainControl examFilter)
        {
            IEnumerable<DatExams> examItems = DatExams.FindAll();

            if (examFilter.ExamDate != null)
            {
                examItems = examItems.Where(x => x.ExamDate == examFilter.ExamDate.Value.ToExamDateString());
            }

            if (examFilter.TestType != null)
            {
                examItems = examItems.Where(x => x.TestTypeCode == (int)examFilter.TestType.Value);
            }

            // Unlike GetExamGlobalIds, this voice-flag filter runs whatever the GiaForm.
            examItems = examItems.Where(x => x.SubjectCode.IsVoice == examFilter.IsVerbalExam);

            return examItems.Select(x => x.ExamGlobalID).ToArray();
        }
    }
}
