/*
 * Cancels the merging of duplicate participants for the records chosen in the list. On load the
 * window shows three counts: the chosen records, those that have duplicates pointing at them, and
 * the duplicates themselves. Restore runs in a wait window inside one transaction scope. For each
 * chosen record that has duplicates, it can remove the school links and exam registrations that
 * match the duplicates'. A single SQL update then detaches every duplicate. The session is cleared
 * afterwards, and listeners are told to refresh.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Castle.ActiveRecord;
using Castle.ActiveRecord.Queries;
using NHibernate.Criterion;
using RBD.Client.Domain;
using RBD.Client.MVP;
using RBD.Client.Services.Lockers;
using RBD.Common.Enums;

namespace RBD.Client.Forms.Controls.MVP
{
    /// <summary>
    /// Отмена объединения дублей: у дублей выбранных участников (основных записей) снимается
    /// ссылка на основную запись (ParticipantDouble) и отметка «удалён как дубль», они снова
    /// становятся отдельными участниками.
    /// По выбору у основной записи удаляются и перенесённые с дублей связи с ОО и регистрации на
    /// экзамены, которые есть у дублей.
    /// </summary>
    public class ParticipantsMergeCancelPresenter : Presenter<IParticipantsMergeCancel, Form>
    {
        /// <summary>
        /// Ids of the records whose ParticipantDouble points at one of the chosen records; its
        /// length is the duplicates count.
        /// </summary>
        private const string DoublesQuery = @"select p.ParticipantID from rbd_Participants p where p.ParticipantDouble in (:ids)";
        /// <summary>
        /// Distinct, so a record with several duplicates counts once. If A and B are chosen and A
        /// has two duplicates, this gives 1 and the query above gives 2.
        /// </summary>
        private const string WithDoublesQuery = @"select distinct p.ParticipantDouble from rbd_Participants p where p.ParticipantDouble in (:ids)";
        /// <summary>
        /// DeleteType goes back to None only when it was MarkLikeDouble; any other delete type
        /// stays as it is.
        /// </summary>
        private const string UnlinkQuery = @"update rbd_Participants set ParticipantDouble = null, UpdateDate = :now, DeleteType = case when DeleteType = :markLikeDouble then :none else DeleteType end where ParticipantDouble in (:ids)";

        public event EventHandler Refresh;

        private readonly Guid[] _participants;

        public ParticipantsMergeCancelPresenter(Type form, IEnumerable<RbdParticipants> participants)
            : base(form)
        {
            // The ids are taken once, when the presenter is built; every query and the final
            // update use this array.
            _participants = participants.Select(x => x.Id).ToArray();
            View.Load += View_Load;
            View.OnRestore += View_OnRestore;
        }

        private Guid[] Query(string sql)
        {
            // With nothing chosen, no query is sent and every count is zero.
            if (_participants.Length == 0) return new Guid[0];
            var query = new SimpleQuery<Guid>(typeof(RbdParticipants), QueryLanguage.Sql, sql);
            query.SetParameterList("ids", _participants);
            return query.Execute();
        }

        private void View_Load(object sender, EventArgs e)
        {
            View.TotalCount = _participants.Length;
            // This count also decides whether restore does anything, and it is the number shown in
            // the final message.
            View.WithDoublesCount = Query(WithDoublesQuery).Length;
            View.DoublesCount = Query(DoublesQuery).Length;
        }

        private void View_OnRestore(object sender, EventArgs e)
        {
            // Nothing is merged among the chosen participants: nothing to cancel.
            if (View.WithDoublesCount == 0)
                return;
            // The checkbox values are read now, before the action runs inside the wait window.
            var schools = View.IsSchoolsDelete;
            var exams = View.IsExamsDelete;
            EventHandler action = (a, b) =>
            {
                using (new TransactionScope())
                {
                    // The duplicates are loaded before the unlink update, because afterwards their
                    // ParticipantDouble is null and this query would find none.
                    var doubles = RbdParticipants.FindAll(Query(DoublesQuery));
                    foreach (var general in RbdParticipants.FindAll(_participants))
                    {
                        // Duplicates are matched to their main record by Id.
                        var own = doubles.Where(x => x.ParticipantDouble != null && x.ParticipantDouble.Id == general.Id).ToArray();
                        if (own.Length == 0) continue;
                        if (schools) DeleteDoublesSchools(general, own);
                        if (exams) DeleteDoublesExams(general, own);
                    }
                    // The unlink runs after the deletions, inside the same transaction scope. The
                    // ids parameter holds the main records, so every duplicate pointing at them is
                    // detached.
                    var unlink = SessionFactory.Session.CreateSQLQuery(UnlinkQuery);
                    unlink.SetParameter("now", DateTimeService.Now);
                    unlink.SetParameter("markLikeDouble", (int)DeleteType.MarkLikeDouble);
                    unlink.SetParameter("none", (int)DeleteType.None);
                    unlink.SetParameterList("ids", _participants);
                    unlink.ExecuteUpdate();
                }
                // The raw SQL update bypasses the session's cached entities, so these are dropped
                // to avoid showing stale links.
                SessionFactory.Session.Clear();
            };
            ShowDialog(new WaitWindow().Add(WaitWindow.CallDelegateMethod.Synh, action));
            XtraMessageBoxShow(string.Format("Объединение отменено для {0} участников.", View.WithDoublesCount));
            if (Refresh != null) Refresh(this, EventArgs.Empty);
            CurrentView.Close();
        }

        /// <summary>
        /// The general record's links to the schools its doubles are registered in.
        /// </summary>
        private static void DeleteDoublesSchools(RbdParticipants general, IEnumerable<RbdParticipants> doubles)
        {
            // The main record's own registration school is excluded. With the main record in S1
            // and duplicates in S1 and S2, only the link to S2 is removed.
            var schoolIds = doubles.Where(x => x.SchoolRegistration != null && (general.SchoolRegistration == null || x.SchoolRegistration.Id != general.SchoolRegistration.Id))
                .Select(x => x.SchoolRegistration.Id).Distinct().ToArray();
            if (schoolIds.Length == 0) return;
            var links = ActiveRecordBase<RbdSchoolParticipant>.FindAll(
                Restrictions.Eq("Participant.Id", general.Id), Restrictions.In("School.Id", schoolIds));
            foreach (var link in links)
            {
                general.SchoolParticipants.Remove(link);
                link.Delete();
            }
        }

        /// <summary>
        /// The general record's registrations on the exams its doubles are registered on;
        /// locked registrations stay. Station appointments of a removed registration go first.
        /// </summary>
        private static void DeleteDoublesExams(RbdParticipants general, IEnumerable<RbdParticipants> doubles)
        {
            // The exam ids of all duplicates together, gathered into a set.
            var doublesExams = new HashSet<int>(doubles
                .SelectMany(x => RbdParticipantsExams.FindAllByParticipant(x.Id))
                .Select(x => x.Exam.ExamGlobalID));
            var toDelete = RbdParticipantsExams.FindAllByParticipant(general.Id)
                .Where(x => doublesExams.Contains(x.Exam.ExamGlobalID))
                .Where(x => !Locker.IsParticipantExamLocked(general.Id, x.Exam.ExamGlobalID, x.Exam.ExamDate).AsBool())
                .ToArray();
            if (toDelete.Length == 0) return;
            // Station appointments for the chosen exams are removed before the registrations
            // themselves.
            RbdParticipantsExamsOnStation.DeleteByParticipantAndExam(new[] { general.Id }, toDelete.Select(x => x.Exam.ExamGlobalID).ToArray());
            foreach (var exam in toDelete)
                exam.DeleteAndFlush();
        }

        private void XtraMessageBoxShow(string message)
        {
            DevExpress.XtraEditors.XtraMessageBox.Show(CurrentView, message);
        }
    }
}
