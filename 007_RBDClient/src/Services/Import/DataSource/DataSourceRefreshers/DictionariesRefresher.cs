/*
 * Spreads bad dictionary records down two levels, each mark carrying the parent type's
 * description. First, subjects that are broken or hidden mark their non-broken exams broken. Then
 * broken or hidden exams mark broken the non-broken, not permanently deleted records that rest on
 * them.
 */
using System.Collections.Generic;
using System.Linq;
using TORNETOR.Client.Dto;
using TORNETOR.Client.Dto.Interfaces;
using RBD.Client.Services.Import.DataSource.DataSourceRefreshers.Base;

namespace RBD.Client.Services.Import.DataSource.DataSourceRefreshers
{
    /// <summary>
    /// Propagates broken or hidden dictionary records onto what rests on them: a subject onto its
    /// exams, an exam onto the registrations and appointments on it.
    /// </summary>
    public class DictionariesRefresher : DataSourceRefresherBase
    {
        public override void ProcessDeletedBlockedHidden()
        {
            var badSubjects = new HashSet<int>(DataSource.Subjects.Where(c => c.IsBroken || c.IsHidden).Select(c => c.Item.SubjectCode));
            var subjectName = typeof(SubjectsDto).GetDescription();
            foreach (var exam in DataSource.Exams.Where(c => !c.IsBroken && badSubjects.Contains(c.Item.SubjectCode)))
                RefreshActions.MarkBroken(exam, subjectName);

            // This set is read after the subject pass, which may have changed the exams' flags, so
            // the two passes must keep this order.
            var badExams = new HashSet<int>(DataSource.Exams.Where(c => c.IsBroken || c.IsHidden).Select(c => c.Item.ExamGlobalID));
            if (badExams.Count == 0)
                return;

            var examName = typeof(ExamsDto).GetDescription();
            var onExams = new IEnumerable<IImportEntity>[]
            {
                DataSource.ParticipantsExams, DataSource.StationsExams, DataSource.StationExamAuditory,
                DataSource.ParticipantsExamsOnStation
            };
            // Every item of the four collections must implement IDtoWithExam for the cast. ToArray
            // fixes the selection before any item is marked, so marking cannot change what the
            // query yields.
            foreach (var item in onExams.SelectMany(c => c)
                .Where(c => !c.IsBroken && !c.IsDeletedPermanently && badExams.Contains(((IDtoWithExam)c.IItem).Exam)).ToArray())
            {
                RefreshActions.MarkBroken(item, examName);
            }
        }
    }
}
