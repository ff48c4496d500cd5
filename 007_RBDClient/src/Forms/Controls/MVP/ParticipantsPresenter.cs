/*
 * Part of the participant list presenter: it loads the lookup lists for the participant edit form,
 * compares the form against the stored participant, decides when create, update and delete are
 * allowed, and keeps the GIA result field consistent with the chosen category. It also runs two
 * data-changing operations: cancelling station assignments and deleting a group of participants.
 * All members work through the shared View, SelectedRow, Executor and Locker and read mode flags
 * from ConfigService. Load fills the dictionaries before the base loading runs, so the lists exist
 * before rows are shown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Iesi.Collections.Generic;
using Castle.ActiveRecord;
using Castle.ActiveRecord.Queries;
using NHibernate.Criterion;
using NHibernate.Hql.Ast;
using NHibernate.Linq;
using NHibernate.SqlCommand;
using NHibernate.Transform;
using RBD.Client.Components;
using RBD.Client.Domain.Base;
using RBD.Client.Domain.Consolidation.MarksQueries;
using RBD.Client.Forms.Controls.ControlCommon;
using RBD.Client.MVP;
using RBD.Client.Domain;
using RBD.Client.Common.Entity;
using RBD.Client.Forms.Controls.MVP.ParticipantExecutor;
using RBD.Common;
using RBD.Common.EventArgs;
using Castle.ActiveRecord.Framework;
using DevExpress.XtraEditors;
using RBD.Resources;
using RBD.Common.Enums;
using RBD.Common.Extensions;
using RBD.Client.Forms.Controls.MVP;
using System.Configuration;
using RBD.Client.Services.Lockers;

namespace RBD.Client.Forms.Controls.MVP
{
    public partial class ParticipantsPresenter : PresenterSborPager<IParticipants, UserControlBase, RbdParticipants>
    {
        #region override Methods
        /// <summary>
        /// Checks that every edit field still matches the participant, or matches the defaults a
        /// new record would get when the argument is null. Each check is ANDed into e.Result, so
        /// one mismatch makes it false and the caller's starting value is kept only if all checks
        /// pass. In Add mode nothing is checked and e.Result is left as it came in.
        /// </summary>
        private void View_OnCheckCompare(CustomHandlerOutValue<RbdParticipants, bool> e)
        {
            if (View.CurrentMode != ControlMode.Add)
            {
                var participant = e.Argument;
                // A null name or document part on the participant counts as an empty string, so an
                // empty text box matches a missing value.
                e.Result &= View.Surname == (participant != null && participant.Fio.Surname != null ? participant.Fio.Surname : string.Empty);
                e.Result &= View.ParticipantName == (participant != null && participant.Fio.Name != null ? participant.Fio.Name : string.Empty);
                e.Result &= View.SecondName == (participant != null && participant.Fio.SecondName != null ? participant.Fio.SecondName : string.Empty);
                e.Result &= View.DocumentNumber == (participant != null && participant.Document.DocumentNumber != null ? participant.Document.DocumentNumber : string.Empty);
                e.Result &= View.DocumentSeries == (participant != null && participant.Document.DocumentSeries != null ? participant.Document.DocumentSeries : string.Empty);
                e.Result &= View.DocumentTypeSelected == (participant != null ? participant.Document.DocumentType.DocumentTypeCode : (int?) null);
                // With no participant the expected defaults are Rf citizenship, male sex, no
                // region and no document type.
                e.Result &= View.CitizenshipSelected == (participant != null ? participant.Citizenship.CitizenshipID : RbdcCitizenship.Rf.CitizenshipID);
                e.Result &= View.SelectedRegion == (participant != null && participant.FinishRegion!=null? participant.FinishRegion.REGION : (int?) null);
                e.Result &= View.Sex == (participant != null ? participant.Sex : Gender.Male);
                // The birth date is only compared when the form has one. The default is 1 January
                // of the current year minus 16; in a year 2030 that would be 1 January 2014. Both
                // sides are compared as short date text, so the time of day is ignored.
                if (View.BirthDay.HasValue)
                {
                    e.Result &=
                        View.BirthDay.Value.ToShortDate() ==
                        (participant != null
                             ? participant.BirthDay.ToShortDate()
                             : new DateTime(DateTimeService.Now.Year - 16, 1, 1).ToShortDate());
                }
                e.Result &= View.OutcomingSchool == (participant != null && participant.SchoolOutcoming != null ? participant.SchoolOutcoming.Id : (Guid?)null);
                // A pending school change always counts as a difference.
                e.Result &= !View.IsSchoolChange;
                e.Result &= View.ParticipiantCategorySelected == (participant != null && participant.ParticipantCategory != null ? participant.ParticipantCategory.CategoryID : (int?) null);
                e.Result &= View.EducationFormSelected == (participant != null && participant.Study != null ? participant.Study.Code : (int?) null);
                // The class defaults to "11" both for a null participant and for one whose Id is
                // still Guid.Empty.
                e.Result &= View.PClass == (
                     participant != null && participant.Id != Guid.Empty? participant.PClass : "11");
                e.Result &= (int)View.LimitPotencialTypeSelected == (participant != null ? (int)participant.LimitPotencial : 0);
                // The enum values are compared as integers, and the defaults are 0, 1 and 0 in
                // that order.
                e.Result &= (int)View.Gia == (participant != null ? (int)participant.Gia : 1);
                e.Result &= (int)View.GiaResultSelected == (participant != null ? (int)participant.GiaAccept : 0);
                if (participant != null && participant.ParticipantsExams != null)
                {
                    // Only the number of exam entries is compared. Building each SubjectExamEntity
                    // does not affect the count.
                    e.Result &= View.SubjectExamEntityList.Count() == participant.ParticipantsExams.Select(p => new SubjectExamEntity(p.Exam.WaveCode) { Choose = true, SubjectCode = p.Exam.SubjectCode.SubjectCode, WaveCode = p.Exam.WaveCode, WaveName = p.Exam.WaveObjectCode.WaveName, ExamDate = p.Exam.ExamDate, ExamTypeName = p.Exam.ExamType, TestTypeCode=p.Exam.TestTypeCode }).Count();
                }
                else
                    e.Result &= View.SubjectExamEntityList.Count() == 0;

                // Short and profiling subjects are compared as sets of subject codes through
                // IsCollectionsEquals. A null participant expects both sets to be empty.
                e.Result &= View.ShortSubjectsSelected.IsCollectionsEquals(participant!=null?participant.ParticipantsSubjects.Select(p => p.Subject.SubjectCode).ToArray():new int[0]);

                e.Result &= View.ProfilingSubjectsSelected.IsCollectionsEquals(participant != null ? participant.ParticipantsProfilingSubjects.Select(p => p.Subject.SubjectCode).ToArray() : new int[0]);
            }
        }
        /// <summary>
        /// Delete needs the base permission, the list not set to show deleted rows only, and a row
        /// that is either not deleted or only marked with StationAppointment. The Locker check runs
        /// last, so it is only queried when every other condition already holds.
        /// </summary>
        protected override bool IsDeleteAllowed
        {
            get
            {
                return base.IsDeleteAllowed && 
                       !View.DeletedOnly && (SelectedRow.DeleteType == DeleteType.None || SelectedRow.DeleteType == DeleteType.StationAppointment) &&
                       !Locker.IsParticipantLockedToDelete(SelectedRow.Id).AsBool();
            }
        }
        /// <summary>
        /// Uses the same rule as delete but ignores participant locks.
        /// </summary>
        protected override bool IsUpdateAllowed
        {
            get
            {
                return base.IsUpdateAllowed && !View.DeletedOnly && (SelectedRow.DeleteType == DeleteType.None || SelectedRow.DeleteType == DeleteType.StationAppointment);
            }
        }
        /// <summary>
        /// New participants cannot be added while only deleted rows are shown.
        /// </summary>
        protected override bool IsCreateAllowed
        {
            get
            {
                return base.IsCreateAllowed && !View.DeletedOnly;
            }
        }
        #endregion

        /// <summary>
        /// Marks the group links of the matching station assignments as deleted with the current
        /// operator. Then it calls DeleteExam on the exams of the participants that are listed in
        /// the exam filter. The work runs in the background behind a wait
        /// window, and nothing happens if no assignment matches.
        /// </summary>
        private void View_OnCancelStationAppoint(Guid[] participant, int[] exam)
        {
            var asynh = new EventHandler(
            delegate
            {
                // Two lookups narrow the participant-exam rows down to those of the given
                // participants before the station assignments are loaded.
                var Participant =
                    RbdParticipantsExams.FindAll(
                        RbdParticipantsExams.Columns.Participant,
                        new[] { participant });

                var exams =
                    RbdParticipantsExams.FindAll(
                        RbdParticipantsExams.Columns.ParticipantsExamsId,
                        Participant);


                // Only assignments whose exam has a global id in the exam filter are kept.
                var examStationAppoint =
                    RbdParticipantsExamsOnStation.FindAll(
                        RbdParticipantsExamsOnStation.Columns.ParticipantsExams,
                        exams.Where(p => exam.Contains(p.Exam.ExamGlobalID)).ToArray());

                if (examStationAppoint.Length == 0) return;

                // The group link updates and the DeleteExam calls share one ActiveRecord
                // transaction scope.
                using (new TransactionScope())
                {
                    foreach (var ppes in examStationAppoint)
                    {
                        var groupPats = ppes.GroupParticipants;
                        foreach (var pats in groupPats)
                        {
                            // DateTime.Now is local machine time, not DateTimeService.Now.
                            pats.DeleteTime = DateTime.Now;
                            pats.DeleteOperator = ConfigService.OperatorService.Operator;
                        }
                    }
                    // The same exam filter is run again here, so DeleteExam is applied only to the
                    // exams whose assignments were handled above.
                    Array.ForEach(exams.Where(p => exam.Contains(p.Exam.ExamGlobalID)).ToArray(), p => p.DeleteExam());
                }
            });
            // The delegate is registered in Asynh mode and the window is shown as a dialog while
            // it runs.
            var wait = new WaitWindow();
            wait.Add(WaitWindow.CallDelegateMethod.Asynh, asynh);
            ShowDialog(wait);

        }

        /// <summary>
        /// Chains to the non-mass constructor, which sets up a standard executor and fills the
        /// region fields. If a participant id is given, that executor is replaced by
        /// ParticipantsSingle, prepared with just that one id.
        /// </summary>
        public ParticipantsPresenter(Type form, int? regionNumber, Guid? moyo, Guid? oy, Guid? part)
            : this(form, regionNumber, moyo, oy, false)
        {
            if(part.HasValue)
            {
                Executor = new ParticipantsSingle(regionNumber, moyo, oy) { Prepare = new[] { part.Value } };
            }
        }

        /// <summary>
        /// Uses the given factory as is and does not set the region, MOYO or OY numbers on the
        /// view.
        /// </summary>
        public ParticipantsPresenter(Type form, ParticipantsFactory executor)
            : this(form)
        {

            Executor = executor;
        }

        public ParticipantsPresenter(Type form, int? regionNumber, Guid? moyo, Guid? oy, bool mass)
            : this(form)
        {
            // mass picks ParticipantsMass; otherwise ParticipantsStandart is used. Both get the
            // same region and organisation ids.
            AbstractFactory<RbdParticipants> temp = mass == false ? (AbstractFactory<RbdParticipants>)new ParticipantsStandart(regionNumber, moyo, oy) : new ParticipantsMass(regionNumber, moyo, oy);

            Executor = temp;

            // The executor is assigned before this check, but a null region still throws, so the
            // constructor never finishes without a region.
            if (regionNumber == null)
            {
                throw new Exception("Регион не определен");
            }
            View.RegionNumber = regionNumber;
            View.MOYONumber = moyo;
            View.OYNumber = oy;
        }
        /// <summary>
        /// The dictionaries must be in place before base.Load, which may bind rows and selected
        /// values to them.
        /// </summary>
        protected override void Load()
        {
            LoadDictionaries();
            base.Load();
        }

        private void LoadDictionaries()
        {
            // The second-wave control starts hidden.
            View.SecondWaveControlVisible = false;

            var _documentType = new List<INameEntity<int>>();
            var _regionList = new List<INameEntity<int>>();
            var _participiantCategories = new List<INameEntity<int>>();
            var _educationForms = new List<INameEntity<int>>();
            var citizenship = new List<INameEntity<int>>();

            // Reads every dictionary inside one transaction scope, then applies the filters and
            // only at the end assigns the finished lists to the view.
            var asynh = new EventHandler(delegate
            {
                using (new TransactionScope())
                {
                    // Document type code 13 gets ConfigService.FastQrLinkPrefix added to its
                    // display name.
                    _documentType = RbdcDocumentTypes.FindAll().Select(p => new NameEntity<int> { ID = p.DocumentTypeCode, Name = p.DocumentTypeCode == 13 ? p.DocumentTypeName + ConfigService.FastQrLinkPrefix : p.DocumentTypeName }).Cast<INameEntity<int>>().ToList();
                    _regionList = RbdRegions.FindAll().Select(p => new NameEntity<int> { ID = p.REGION, Name = p.RegionName }).Cast<INameEntity<int>>().ToList();
                    // Categories are sorted by SortBy before the removal below, so index 1 is the
                    // second category in that order.
                    _participiantCategories = RbdcParticipantCategories.FindAll().OrderBy(p => p.SortBy).Select(p => new NameEntity<int> { ID = p.CategoryID, Name = p.CategoryName }).Cast<INameEntity<int>>().ToList();
                    
                    // A missing W1withNoW2 app setting turns into false, because Convert.ToBoolean
                    // of a null string returns false.
                    var W1withNoW2 = Convert.ToBoolean(ConfigurationManager.AppSettings["W1withNoW2"]);
                    if (View.CurrentMode == ControlMode.Add && ConfigService.IsSecondWaveStage == true && W1withNoW2)
                    {
                        // When adding during the second-wave stage with W1withNoW2 on, the second
                        // sorted category is removed. RemoveAt throws if fewer than two categories
                        // exist.
                        _participiantCategories.RemoveAt(1);
                    }


                    _educationForms = RbdcStudy.FindAll().Select(p => new NameEntity<int> { ID = p.Code, Name = p.Name }).Cast<INameEntity<int>>().ToList();
                    citizenship = RbdcCitizenship.FindAll().Select(p => new NameEntity<int> { ID = p.CitizenshipID, Name = p.CitizenshipName }).Cast<INameEntity<int>>().ToList();

                    #region Фильтры

                    // The Rf and Rb document type codes must be set up, or loading stops with an
                    // exception.
                    if ((RbdcDocumentTypes.Rf.DocumentTypeCode == null) || (RbdcDocumentTypes.Rb.DocumentTypeCode == null))
                        throw new Exception("Не настроены справочники документов.");

                    // When the document type filter setting reports a change, only the Rf, Rb, Fuu
                    // and Ztr types plus codes 11 and 13 stay in the list.
                    if (!ConfigService.IsDocumentTypeFilterNotChanged)
                    {
                        _documentType = _documentType.FindAll(
                            p =>
                            p.ID == RbdcDocumentTypes.Rf.DocumentTypeCode || p.ID == RbdcDocumentTypes.Rb.DocumentTypeCode ||
                            p.ID == RbdcDocumentTypes.Fuu.DocumentTypeCode || p.ID == RbdcDocumentTypes.Ztr.DocumentTypeCode ||
                            p.ID == 11 || p.ID == 13);
                    }

                    #endregion

                    View.DocumentType = _documentType;
                    View.RegionList = _regionList;
                    View.ParticipiantCategories = _participiantCategories;
                    View.EducationForms = _educationForms;
                    View.CitizenshipParticipant = citizenship;
                    // New records default to Rf citizenship, which matches the default used in the
                    // change comparison.
                    View.CitizenshipSelected = RbdcCitizenship.Rf.CitizenshipID;


                }
            });
            var synh = new EventHandler(
                delegate
                {
                    RefreshGroupDistrib();
                }
                );
            // For the mass executor both delegates run straight away on the calling thread, with
            // no wait window: first the dictionaries, then RefreshGroupDistrib. Otherwise the wait
            // window runs the dictionary delegate in Asynh mode and RefreshGroupDistrib in Synh
            // mode.
            if (Executor is ParticipantsMass == false)
            {

                var wait = new WaitWindow();
                wait.Add(WaitWindow.CallDelegateMethod.Asynh, asynh);
                wait.Add(WaitWindow.CallDelegateMethod.Synh, synh);
                ShowDialog(wait);
            }
            else
            {
                asynh(this, null);
                synh(this, null);
            }
        }
        private bool GiaLastYearEnabled
        {
            // The trailing "|| true" makes this true in every case. The earlier terms are still
            // evaluated left to right until one is true.
            get { return  DatExams.TodayLessLastExamMainWave() || SelectedRow.CreateDate > DatExams.LastExamMainWave || SelectedRow.IsNew == true || true; }
        }

        /// <summary>
        /// For category 8 outside GIA9 distribution, the "passed last year" result cannot stay
        /// selected and is replaced with the value passed in.
        /// </summary>
        private void View_OnGiaAcceptChanged(GiaAccept giaAccept)
        {
            var category = View.ParticipiantCategorySelected;
            if (category == 8 && !ConfigService.IsDistribGia9)
            {
                if (View.GiaResultSelected == GiaAccept.PassedLastYear)
                {
                    View.GiaResultSelected = giaAccept;
                }
            }
        }
        /// <summary>
        /// When the category changes, the GIA result field is updated first and then the
        /// composition result.
        /// </summary>
        private void View_ParticipantCategoyChanged(object sender, EventArgs e)
        {
            GiaLastYearAvailabilityRefresh();

            HasValidTestRefresh();
        }
        private void HasValidTestRefresh()
        {
            // Only in GIA9 distribution mode: the view gets the composition result with the
            // highest Mark5, ties going to the latest ExamDate, or null if there is none.
            if (ConfigService.IsDistribGia9)
            {
                View.OpusExamResult = RbdParticipants.GetOpusResult(SelectedRow.Id).OrderByDescending(x => x.Mark5).ThenByDescending(x => x.ExamDate).FirstOrDefault();
            }
        }

        /// <summary>
        /// Does nothing in GIA9 mode. Otherwise category 1 keeps the field editable, category 3
        /// forces Unknown and locks it, and category 4 forces PassedLastYear and locks it.
        /// </summary>
        private void GiaLastYearAvailabilityRefresh()
        {
            if (GiaLastYearEnabled && !ConfigService.IsDistribGia9)
            {
                if (View.ParticipiantCategorySelected == 1)
                {
                    View.GiaResultReadonly = false;
                }
                else if (View.ParticipiantCategorySelected == 3)
                {
                    View.GiaResultSelected = GiaAccept.Unknown;
                    View.GiaResultReadonly = true;
                }
                else if (View.ParticipiantCategorySelected == 4)
                {
                    View.GiaResultSelected = GiaAccept.PassedLastYear;
                    View.GiaResultReadonly = true;
                }
                else
                {
                    // For any other category the field is editable, but PassedLastYear is not
                    // allowed and is reset to Unknown.
                    View.GiaResultReadonly = false;
                    if (View.GiaResultSelected == GiaAccept.PassedLastYear)
                    {
                        View.GiaResultSelected = GiaAccept.Unknown;
                    }
                }
            }
        }
        private void View_OnDeleteGroup(object sender, CustomEventArgs<Guid[]> e)
        {
            #region alfa

            // The working set starts with all selected ids and is narrowed step by step. Messages
            // about the excluded ids are collected in one text and shown in the next dialog.
            HashSet<Guid> participants = new HashSet<Guid>(e.Argument);

            StringBuilder message = new StringBuilder();

            //Отбор только тех участников, для которых нет блокировок
            foreach (Guid id in e.Argument)
            {
                if (Locker.IsParticipantLockedToDelete(id).AsBool())
                    participants.Remove(id);
            }
            // For example, with 10 selected and 2 locked, the message reports 2 of 10 and 8
            // remain.
            if (participants.Count != e.Argument.Length)
            {
                message.Append((string.Format("{0} из {1} участников имеют блокировки и не могут быть удалены.\n\r", e.Argument.Length - participants.Count, e.Argument.Length)));
            }

            // If nothing is left to delete, the collected message is shown and the operation ends.
            if (participants.Count == 0)
            {
                XtraMessageBox.Show(CurrentView, message.ToString());
                return;
            }

            // Joins participant, exam, station assignment and exam place to find the remaining
            // participants that are seated.
            var DelRelations = DetachedCriteria.For<RbdParticipants>()
                .Add(Restrictions.In("Id", participants.ToArray()))
                .CreateCriteria("ParticipantsExams")
                .CreateCriteria("ParticipantsExamsOnStation")
                .CreateCriteria("ParticipantsExamPlacesOnStation");

            // The projection returns the Id of each matched place row. Their count is reported,
            // and those ids are removed from the working set.
            ProjectionQuery<RbdParticipantsExamPlacesOnStation, Guid> existrelations = new ProjectionQuery<RbdParticipantsExamPlacesOnStation, Guid>(
                DelRelations,
                NHibernate.Criterion.Projections.ProjectionList()
                .Add(NHibernate.Criterion.Projections.Id())
                );
            IList<Guid> can_not_delete = existrelations.Execute();
            if (can_not_delete.Count > 0)
            {
                message.Append((string.Format("{0} из {1} участников участвуют в рассадке и не могут быть удалены.\n\rЕсли Вы хотите их удалить, то предварительно их необходимо снять с рассадки\n\r", can_not_delete.Count, e.Argument.Length)));
                participants.ExceptWith(can_not_delete);
            }
            if (participants.Count == 0)
            {
                XtraMessageBox.Show(CurrentView, message.ToString());
                return;
            }


            // Same join stopped at the station assignment: it finds the remaining participants
            // that are assigned to a PPE.
            var _DelRelations = DetachedCriteria.For<RbdParticipants>()
                .Add(Restrictions.In("Id", participants.ToArray()))
                .CreateCriteria("ParticipantsExams")
                .CreateCriteria("ParticipantsExamsOnStation");

            ProjectionQuery<RbdParticipantsExamsOnStation, Guid> existanceAudit = new ProjectionQuery<RbdParticipantsExamsOnStation, Guid>(
                _DelRelations,
                NHibernate.Criterion.Projections.ProjectionList()
                .Add(NHibernate.Criterion.Projections.Id())
                );

            // Duplicate assignment ids are removed before counting.
            List<Guid> relations = existanceAudit.Execute().Distinct().ToList();

            DialogResult Response = DialogResult.None;
            // With assignments present the user picks Yes (delete all and remove their
            // assignments), No (delete only those with no assignment) or Cancel. Without
            // assignments it is a plain Yes or No.
            if (relations.Count > 0)
            {
                message.Append((string.Format(
                    "{1} участников могут быть удалены, {0} из них назначены в ППЭ.\n\r\n\r" +
                    "Да - Удалить ВСЕХ выбранных участников, не участвующих в рассадке\n\r\n\r" +
                    "Нет - Удалить ТОЛЬКО участников, не назначенных в ППЭ\n\r\n\r" +
                    "Отмена - Отменить удаление",
                    relations.Count, participants.Count)));
                Response = XtraMessageBox.Show(CurrentView, message.ToString(), "Предупреждение", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                if (Response == DialogResult.Cancel)
                    return;
            }
            else
            {
                message.Append(string.Format("{0} участников могут быть удалены.\n\rУдалить этих участников?", participants.Count));
                Response = XtraMessageBox.Show(CurrentView, message.ToString(), "Предупреждение", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (Response == DialogResult.No)
                    return;
            }


            #region расчеты для не москвы
            DialogResult Response2 = DialogResult.None;
            HashSet<Guid> HasOPUS = new HashSet<Guid>();

            // Participants with composition blanks are only looked up outside GIA9 mode. Otherwise
            // the set stays empty and the next step is skipped.
            if (!ConfigService.IsDistribGia9)
            {
                HasOPUS = new HashSet<Guid>(RbdParticipants.ParticipantsHasOpusBlanksIds());
            }

            HasOPUS.IntersectWith(participants);
            // If the user chose to skip assigned participants, those ids are not asked about here
            // either.
            if (Response == DialogResult.No)
                HasOPUS.ExceptWith(relations);

            if (HasOPUS.Count > 0)
            {
                // These participants leave the delete set at once. Yes marks them with
                // ManualSetAnnulled, No leaves them unchanged, and Cancel ends the whole
                // operation.
                participants.ExceptWith(HasOPUS);
                var message2 =
                    (string.Format(
                    "{0} участников имеют результаты по сочинению(изложению). Продолжить операцию?\n\r\n\r" +
                        "Да - Пометить их выбывшыми, а остальных удалить\n\r\n\r" +
                        "Нет - Только удалить участников, не имеющих результатов по сочинению(изложению)\n\r\n\r" +
                        "Отмена - Отменить всё",
                        HasOPUS.Count));
                Response2 = XtraMessageBox.Show(CurrentView, message2, "Предупреждение", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                if (Response2 == DialogResult.Cancel)
                    return;
            }
            #endregion


            using (new TransactionScope())
            {
                string sql = "";
                if (relations.Count > 0)
                {
                    if (Response == DialogResult.Yes)
                    {
                        // Assignments are removed for the participants being deleted and, if Yes
                        // was chosen, also for those being annulled.
                        var ToDel = new HashSet<Guid>(participants);
                        if(Response2 == DialogResult.Yes)
                            ToDel.UnionWith(HasOPUS);

                        // An HQL bulk delete on the entity name RbdParticipantsExamsOnStation,
                        // with the participant ids bound as a parameter list. It runs straight
                        // against the database, not through loaded objects.
                        sql = @"delete from RbdParticipantsExamsOnStation
                                where Id in 
                                (
                                    select pes.Id from RbdParticipantsExams pe
                                    join pe.ParticipantsExamsOnStation pes
                                    join pe.Participant p
                                    where p.Id in (:id)
                                )";

                        NHibernate.IQuery query = SessionFactory.Session.CreateQuery(sql);

                        query.SetParameterList("id", ToDel.ToArray());

                        query.ExecuteUpdate();
                    }
                    else
                    {
                        // With No, the assignment ids are removed from the working set. If it ends
                        // up empty, the method returns inside the transaction scope, and the tree
                        // is not rebuilt.
                        participants.ExceptWith(relations);
                        if (participants.Count == 0)
                            return;
                    }
                }

                // Delete marks are written for the remaining participants, and annul marks only
                // for the composition holders when Yes was chosen.
                UpdateDelParticipantData(participants, DeleteType.Participants);
                if (Response2 == DialogResult.Yes && HasOPUS.Count > 0)
                    UpdateDelParticipantData(HasOPUS, DeleteType.ManualSetAnnulled);


                // Auditory links are cleaned up before station-exam links, after the assignments
                // above have been removed.
                RbdStationExamAuditory.DeleteAllEmptyRelations();
                RbdStationsExams.DeleteAllEmptyRelations();

                // Clears the session so that objects loaded before the bulk delete are not used or
                // flushed afterwards.
                SessionFactory.Session.Clear();
            }


            #endregion
            // Runs after the transaction scope is disposed, so the tree is rebuilt from the saved
            // state.
            RebuildMainTree();

        }
    }
}
