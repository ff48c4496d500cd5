/*
 * Finds groups of likely duplicate participants for the chosen MSU or school, lets the user pick
 * one main record and the doubles in each group, and merges them. FindDoubles runs a SQL query for
 * candidates in scope, then loads every record sharing their document numbers. It groups these by
 * a normalized key of name, document and birthday into ParticipantMergeNode trees that become the
 * view's data source. The click handlers only change flags on those nodes. DoublesMerge reads the
 * flags, writes all selected groups in one transaction and remembers the main records, which
 * CancelLastDoublesMerge uses to unlink their doubles. Both writes end by searching again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Castle.ActiveRecord;
using Castle.ActiveRecord.Queries;
using DevExpress.XtraEditors;
using RBD.Client.Domain;
using RBD.Client.Forms.Dialogs.MVP;
using RBD.Client.MVP;
using RBD.Client.Services.Lockers;
using RBD.Common.Enums;

namespace RBD.Client.Forms.Controls.MVP
{
    /// <summary>
    /// Поиск и объединение дублей участников МСУ/ОО: группы участников с одинаковыми ФИО,
    /// документом и датой рождения; в группе выбирается основная запись и отмечаются дубли.
    /// Объединение делает дубли записями-дублями основной (ParticipantDouble, удаление «как
    /// дубль»), переносит на основную запись их ОО и регистрации на экзамены; последнее
    /// объединение можно отменить.
    /// </summary>
    public class ParticipantsDoublesMergePresenter : Presenter<IParticipantDoublesMerge, UserControl>
    {
        /// <summary>
        /// Participants of the MSU/school that have a namesake (same name, document number and
        /// birthday) anywhere in the region and are not doubles already; {0} the scope, {1} the
        /// delete types shown.
        /// </summary>
        private const string CandidatesQuery = @"
            select distinct p.ParticipantID
            from rbd_Participants p
                join rbd_Schools s on s.SchoolID = p.SchoolRegistration
                join rbd_Participants d on d.ParticipantID <> p.ParticipantID
                    and d.ParticipantDouble is null and d.DocumentNumber = p.DocumentNumber and d.BirthDay = p.BirthDay
                    and d.DeleteType in (:deleteTypes)
            where p.ParticipantDouble is null and p.DeleteType in (:deleteTypes) {0}";

        /// <summary>
        /// The scope set by SetParameters. When a school is set, it takes precedence over the MSU
        /// in the search.
        /// </summary>
        private Guid? _governmentId;
        private Guid? _schoolId;
        /// <summary>
        /// Main record ids of the latest merge only. Each merge replaces this list and a cancel
        /// empties it.
        /// </summary>
        private List<Guid> _lastMerged = new List<Guid>();

        public ParticipantsDoublesMergePresenter(Type form)
            : base(form)
        {
            View.OnFindDoubles += FindDoubles;
            View.OnAutoGeneral += AutoGeneral;
            View.OnDoublesMerge += DoublesMerge;
            View.OnCancelLastDoublesMerge += CancelLastDoublesMerge;
            View.OnGeneralRecordClick += GeneralRecordClick;
            View.OnMergeClick += MergeClick;
            // Clicking a group row toggles that group's selection for merging; record rows are
            // ignored here.
            View.OnGroupClick += node => { if (node.IsGroup) { node.GroupSelected = !node.GroupSelected; View.RefreshData(); } };
            View.OnSelectAllGroup += SelectAllGroup;
            View.OnSelectAllRecordToMerge += SelectAllRecordToMerge;
            View.OnSchoolsClick += ShowSchools;
            View.OnExamsClick += ShowExams;
            // Clicking a record's name opens that participant with its registration school. Group
            // rows have no participant.
            View.OnFioClick += node =>
            {
                if (node.IsGroup) return;
                MessagesService.CallOpenParticipantInfo(node.Participant.Id, node.Participant.SchoolRegistration.Id);
            };
            // There is nothing to cancel until a merge has completed.
            View.AllowCancelLastMerged = false;
        }

        /// <summary>
        /// The MSU/school chosen in the tree; the doubles are searched again for them.
        /// </summary>
        public void SetParameters(Guid? governmentId, Guid? schoolId)
        {
            _governmentId = governmentId;
            _schoolId = schoolId;
            // The previous groups are replaced by an empty list, which FindDoubles fills.
            View.DataSource = new ParticipantMergeNodes();
            View.RefreshData();
        }

        private string Normalize(string value)
        {
            // The options are read on every call. Example: with both options on, " Ёлкина-Иванова
            // " becomes "ЕЛКИНАИВАНОВА". A null value becomes an empty string.
            value = (value ?? string.Empty).Trim().ToUpperInvariant();
            if (View.CharMergeOption) value = value.Replace('Ё', 'Е');
            if (View.WithoutSpacesOption) value = value.Replace(" ", string.Empty).Replace("-", string.Empty);
            return value;
        }

        private string GroupKey(RbdParticipants p)
        {
            // Records share a group only when all six parts match after normalization. The
            // birthday part is the date alone, formatted by the current culture.
            return string.Join("|", new[]
            {
                Normalize(p.Fio.Surname), Normalize(p.Fio.Name), Normalize(p.Fio.SecondName),
                Normalize(p.Document.DocumentSeries), Normalize(p.Document.DocumentNumber),
                p.BirthDay.ToShortDateString()
            });
        }

        private void FindDoubles()
        {
            var nodes = new ParticipantMergeNodes();
            EventHandler action = (a, b) =>
            {
                // Annulled records take part only when dropouts are shown. The same list filters
                // both the SQL query and the load of namesakes.
                var deleteTypes = View.IsParticipantDropout
                    ? new[] { DeleteType.None, DeleteType.Locked, DeleteType.ManualSetAnnulled }
                    : new[] { DeleteType.None, DeleteType.Locked };
                // A school filter takes precedence over an MSU filter. With neither set, no scope
                // clause is added.
                var sql = string.Format(CandidatesQuery,
                    _schoolId.HasValue ? " and s.SchoolID = :oy" : _governmentId.HasValue ? " and s.GovernmentID = :moyo" : string.Empty);
                var query = new SimpleQuery<Guid>(typeof(RbdParticipants), QueryLanguage.Sql, sql);
                query.SetParameterList("deleteTypes", deleteTypes);
                if (_schoolId.HasValue) query.SetParameter("oy", _schoolId.Value);
                else if (_governmentId.HasValue) query.SetParameter("moyo", _governmentId.Value);
                // The SQL query pairs records only by document number and birthday. Names and
                // document series are compared later, through GroupKey.
                var ids = query.Execute();
                // Returning here leaves nodes empty, so the "not found" message is shown.
                if (ids.Length == 0) return;

                // The namesakes of the found participants, wherever they are registered.
                var found = RbdParticipants.FindAll(ids);
                // Loading by document number brings in namesakes registered outside the scope, so
                // a group can mix schools.
                var numbers = found.Select(x => x.Document.DocumentNumber).Distinct().ToArray();
                var all = ActiveRecordBase<RbdParticipants>.FindAll(
                        NHibernate.Criterion.Restrictions.In("Document.DocumentNumber", numbers),
                        NHibernate.Criterion.Restrictions.IsNull("ParticipantDouble"),
                        NHibernate.Criterion.Restrictions.In("DeleteType", deleteTypes))
                    .ToList();
                // A group needs at least two records, at least one of them from the candidate set;
                // groups lying wholly outside the scope are dropped.
                foreach (var group in all.GroupBy(GroupKey).Where(g => g.Count() > 1 && g.Any(x => ids.Contains(x.Id))))
                {
                    // The header shows the first record in load order, which is not necessarily
                    // the earliest created.
                    var first = group.First();
                    var groupNode = new ParticipantMergeNode(nodes);
                    groupNode.GroupProp.Fio = first.Fio.ToString();
                    groupNode.GroupProp.DocNumber = first.Document.ToString();
                    groupNode.GroupProp.DocType = first.Document.DocumentType == null ? string.Empty : first.Document.DocumentType.DocumentTypeName;
                    groupNode.GroupProp.Code = first.ParticipantCode;
                    groupNode.GroupProp.Birthday = first.BirthDay.ToShortDateString();
                    // Children are ordered by creation date. AutoGeneral's "earliest" relies on
                    // this order.
                    foreach (var participant in group.OrderBy(x => x.CreateDate))
                    {
                        var node = new ParticipantMergeNode(groupNode.MergeNodes, participant)
                        {
                            LockType = Locker.IsParticipantLockedToChange(participant.Id),
                            ParticipantBlocked = participant.Blocked,
                            DoublesCount = RbdParticipants.DoublesCount(participant.Id),
                            AdditionalExamsCount = participant.ParticipantsExams.Count,
                            ExamsOnStationCount = participant.ParticipantsExams.Sum(x => x.ParticipantsExamsOnStation.Count)
                        };
                        // DifferentFields names the fields in which a record differs from the
                        // record the header was taken from.
                        if (node.Participant.Fio.ToString() != first.Fio.ToString()) node.DifferentFields.Add("FIO");
                        if (node.Participant.Document.ToString() != first.Document.ToString()) node.DifferentFields.Add("Document");
                        if (node.Participant.SchoolRegistration != first.SchoolRegistration) node.DifferentFields.Add("SchoolCode");
                        groupNode.MergeNodes.Add(node);
                    }
                    nodes.Add(groupNode);
                }
            };
            // The action fills nodes; the view is bound to them only after the wait window
            // returns.
            ShowDialog(new WaitWindow().Add(WaitWindow.CallDelegateMethod.Synh, action));
            View.DataSource = nodes;
            View.AllowSelectAllForMerge = nodes.Any();
            View.ExpandAll();
            View.RefreshData();
            if (!nodes.Any())
                XtraMessageBox.Show(CurrentView, "Дубли не найдены", "Поиск дублей");
        }

        /// <summary>
        /// In every group without a main record, the earliest record with a passport (by the
        /// document type's name) that may be a main record becomes it; without a passport, the
        /// earliest such record.
        /// </summary>
        private void AutoGeneral()
        {
            foreach (var group in View.DataSource.Where(x => x.IsGroup && !x.IsGeneralSelected))
            {
                // Only records allowed to be main are considered, in the creation-date order set
                // by FindDoubles. A group with no such record keeps no main record.
                var candidates = group.MergeNodes.Where(x => x.CanGeneral).ToList();
                var general = candidates.FirstOrDefault(x => x.Participant.Document.DocumentType != null &&
                                                             (x.Participant.Document.DocumentType.DocumentTypeName ?? string.Empty)
                                                             .IndexOf("паспорт", StringComparison.OrdinalIgnoreCase) >= 0)
                              ?? candidates.FirstOrDefault();
                if (general != null) SetGeneral(general);
            }
            View.RefreshData();
        }

        private static void SetGeneral(ParticipantMergeNode node)
        {
            // Owner is the collection the node was created in (the group's children in
            // FindDoubles), so each group keeps only one main record. The main record is also
            // taken out of the merge.
            foreach (var sibling in node.Owner)
                sibling.GeneralRecord = false;
            node.GeneralRecord = true;
            node.Merge = false;
        }

        private void GeneralRecordClick(ParticipantMergeNode node)
        {
            // Group rows, and records that cannot be main, ignore the click.
            if (node.IsGroup || !node.CanGeneral) return;
            SetGeneral(node);
            View.RefreshData();
        }

        private void MergeClick(ParticipantMergeNode node)
        {
            if (node.IsGroup)
            {
                // If every eligible double is already marked, the click clears them; otherwise it
                // marks them all. The main record and records that cannot be doubles are never
                // marked.
                var select = !node.IsAllDoublesSelected;
                foreach (var child in node.MergeNodes.Where(x => x.CanDouble && !x.GeneralRecord))
                    child.Merge = select;
            }
            else if (node.CanDouble && !node.GeneralRecord)
            {
                node.Merge = !node.Merge;
            }
            View.RefreshData();
        }

        private void SelectAllGroup(bool select)
        {
            foreach (var group in View.DataSource.Where(x => x.IsGroup))
                group.GroupSelected = select;
            View.RefreshData();
        }

        private void SelectAllRecordToMerge(bool select)
        {
            foreach (var node in View.DataSource.Where(x => x.IsGroup).SelectMany(x => x.MergeNodes))
                node.Merge = select && node.CanDouble && !node.GeneralRecord;
            View.RefreshData();
        }

        private void ShowSchools(ParticipantMergeNode node)
        {
            if (node.IsGroup) return;
            // For the main record, the list adds the schools GetAllDoubleRegSchool returns to its
            // own. Null schools are dropped and each school appears once.
            var schools = node.GeneralRecord
                ? node.Participant.AllSchoolRegistration.Union(node.GetAllDoubleRegSchool())
                : node.Participant.AllSchoolRegistration;
            XtraMessageBox.Show(CurrentView, "ОО регистрации участника:\n" + string.Join("\n",
                schools.Where(x => x != null).Distinct().Select(x => string.Format("{0} {1}", x.SchoolCode, x.ShortName)).ToArray()), "ОО");
        }

        private void ShowExams(ParticipantMergeNode node)
        {
            if (node.IsGroup) return;
            // The main record lists AdditionalMergedExams, other records their own additional
            // exams. Identical lines appear once.
            var exams = node.GeneralRecord ? node.AdditionalMergedExams() : ParticipantMergeNode.GetAdditionalExams(node);
            XtraMessageBox.Show(CurrentView, "Регистрации участника на экзамены:\n" + string.Join("\n",
                exams.Select(x => string.Format("{0} {1}", x.Exam.SubjectCode.SubjectName, x.Exam.ExamDate)).Distinct().ToArray()), "Экзамены");
        }

        /// <summary>
        /// The selected groups with a main record and marked doubles are merged: a group whose
        /// merged exams repeat a subject on a coming date or share a date is skipped and named.
        /// </summary>
        private void DoublesMerge()
        {
            // Only groups that are selected and have both a main record and marked doubles are
            // merged; all other groups are left unchanged.
            var groups = View.DataSource.Where(x => x.IsGroup && x.GroupSelected && x.IsGeneralSelected && x.IsAnyDoublesSelected).ToList();
            if (!groups.Any())
            {
                XtraMessageBox.Show(CurrentView, "Отметьте группы, выберите в них основную запись и дубли", "Объединение дублей");
                return;
            }
            var skipped = new StringBuilder();
            var merged = new List<Guid>();
            EventHandler action = (a, b) =>
            {
                // All groups are written in one transaction.
                using (new TransactionScope())
                {
                    foreach (var group in groups)
                    {
                        var general = group.GetGeneralRecord();
                        // The doubles' exams are attached to the main node so the two checks can
                        // see them. A skipped group clears them again so they do not stay on the
                        // node.
                        general.DoubleExams = group.GetAllDoubleAdditionalExams().ToList();
                        if (general.ExistsDoublExams() || general.ExistsDoublExamsOnDate())
                        {
                            skipped.AppendLine(string.Format("{0}: регистрации дублей на экзамены совпадают по предмету или дате", general.Participant.Fio));
                            general.DoubleExams.Clear();
                            continue;
                        }
                        var participant = general.Participant;
                        // The main record keeps its school links and gains its doubles'
                        // registration schools. Its own registration school is not repeated as an
                        // extra link.
                        var schoolIds = participant.SchoolParticipants.Select(x => x.School.Id)
                            .Union(group.GetAllDoubleRegSchool().Where(x => x.Id != participant.SchoolRegistration.Id).Select(x => x.Id))
                            .ToArray();
                        participant.UpdateSchoolParticipants(schoolIds);
                        // HashSet.Add returns false for an ExamGlobalID already held, so an exam
                        // the main record already has, or one several doubles share, is added only
                        // once.
                        var held = new HashSet<int>(participant.ParticipantsExams.Select(x => x.Exam.ExamGlobalID));
                        foreach (var exam in general.DoubleExams.Select(x => x.Exam).Where(x => held.Add(x.ExamGlobalID)))
                            participant.AddExam(exam);
                        participant.Save();
                        // Each marked double becomes a double of the main record and is saved.
                        // This happens after the main record itself has been saved.
                        foreach (var node in group.GetGeneralRecord().SelectedDoubles.ToList())
                        {
                            node.Participant.ConvertToDublicate(participant);
                            node.Participant.Save();
                        }
                        // Only merged groups are recorded, so skipped groups cannot be cancelled.
                        merged.Add(participant.Id);
                    }
                }
                // Clears the session so later loads read the merged state from the database.
                SessionFactory.Session.Clear();
            };
            ShowDialog(new WaitWindow().Add(WaitWindow.CallDelegateMethod.Synh, action));
            // Replacing the list means a cancel reaches only this merge's main records. A merge in
            // which no group was merged disables cancel.
            _lastMerged = merged;
            View.AllowCancelLastMerged = merged.Any();
            var message = string.Format("Объединено групп: {0}.", merged.Count);
            if (skipped.Length > 0) message += "\n\nНе объединены:\n" + skipped;
            XtraMessageBox.Show(CurrentView, message, "Объединение дублей");
            MessagesService.CallMainTreeUpdateAll();
            // The groups are rebuilt from the database after the merge.
            FindDoubles();
        }

        /// <summary>
        /// The doubles of the main records of the last merge become separate participants again.
        /// </summary>
        private void CancelLastDoublesMerge()
        {
            if (!_lastMerged.Any()) return;
            EventHandler action = (a, b) =>
            {
                // Every record whose ParticipantDouble points to one of these main records is
                // unlinked. DeleteType goes back to None only where it was MarkLikeDouble. Only
                // rbd_Participants is updated, so the schools and exams added to main records
                // stay.
                var unlink = SessionFactory.Session.CreateSQLQuery(
                    @"update rbd_Participants set ParticipantDouble = null, UpdateDate = :now,
                        DeleteType = case when DeleteType = :markLikeDouble then :none else DeleteType end
                      where ParticipantDouble in (:ids)");
                unlink.SetParameter("now", DateTimeService.Now);
                unlink.SetParameter("markLikeDouble", (int)DeleteType.MarkLikeDouble);
                unlink.SetParameter("none", (int)DeleteType.None);
                unlink.SetParameterList("ids", _lastMerged.ToArray());
                unlink.ExecuteUpdate();
                // The SQL update bypasses the entities already loaded in the session, so the
                // session is cleared to stop them showing the old links.
                SessionFactory.Session.Clear();
            };
            ShowDialog(new WaitWindow().Add(WaitWindow.CallDelegateMethod.Synh, action));
            // The list is emptied so the same merge cannot be cancelled twice.
            _lastMerged = new List<Guid>();
            View.AllowCancelLastMerged = false;
            MessagesService.CallMainTreeUpdateAll();
            FindDoubles();
        }
    }
}
