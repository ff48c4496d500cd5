/*
 * Drives an expert card screen. It loads dictionary lists into the view, fetches pages of
 * RbdExperts through a swappable Executor, shows the focused expert in the view one tab page at a
 * time, and writes edits back through FillFromView when a record is saved or inserted. The
 * Executor decides which experts a page holds: ExpertStandart for the region, government, area and
 * subject list, ExpertSingle for one expert, and ExpertFilter after a search or duplicate dialog.
 * GetData hands the Pager to whichever executor is current. FilterSchool is shared state that
 * GetData copies into ExpertStandart.Yo on every fetch, so school filtering takes effect only when
 * the list is rebuilt.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Castle.ActiveRecord;
using Castle.ActiveRecord.Queries;
using DevExpress.XtraGrid;
using DevExpress.XtraPivotGrid;
using DevExpress.XtraTreeList.Nodes;
using NHibernate.Criterion;
using RBD.Client.Common;
using RBD.Client.Common.Entity;
using RBD.Client.Domain;
using RBD.Client.Domain.Base;
using RBD.Client.Domain.Dictionaries;
using RBD.Client.Domain.Nested;
using RBD.Client.Extensions;
using RBD.Client.Forms.Controls.ControlCommon;
using RBD.Client.Forms.Controls.SearchControls;
using RBD.Client.MVP;
using RBD.Client.Services;
using RBD.Common;
using RBD.Common.Enums;
using RBD.Client.Forms.Controls.MVP.ExpertExecutor;
using RBD.Common.EventArgs;
using System.Linq;
using RBD.Client.Domain.Extensions;
using TORNETOR.Client.Dto.Extensions;

namespace RBD.Client.Forms.Controls.MVP
{
    /// <summary>
    /// Presenter over IExpertsCard and RbdExperts; the base class supplies View, Pager, Executor
    /// and the save, insert and delete flow that the overrides below plug into.
    /// </summary>
    public class ExpertsCardPresenter : PresenterSborPager<IExpertsCard, UserControlBase, RbdExperts>
    {
        /// <summary>
        /// School used to narrow the standard list; null means no school filter, and GetData reads
        /// it before each fetch.
        /// </summary>
        private RbdSchools FilterSchool;
        /// <summary>
        /// Scope passed to every executor this class creates; with RegionNumber it bounds which
        /// experts a list can hold.
        /// </summary>
        private Guid? governmentId;
        private Guid? areaId;
        /// <summary>
        /// Фильтр для экзаменов
        /// </summary>
        private int? subject;
        /// <summary>
        /// Соответствующий регион
        /// </summary>
        private int regionNumber;

        /// <summary>
        /// Subscribes to view events only; the overloads that chain to it then choose the Executor.
        /// </summary>
        public ExpertsCardPresenter(Type form) : base(form)
        {
            View.OnDeleteGroup += new EventHandler<CustomEventArgs<Guid[]>>(View_OnDeleteGroup);
            View.ClearFilter += new EventHandler(View_ClearFilter);
            View.OnDublicateFilter += new EventHandler(View_OnDublicateFilter);
        }

        /// <summary>
        /// Fills the view's dictionary lists before base.Load runs, so they are in place before the
        /// base class does its own loading.
        /// </summary>
        protected override void Load()
        {
            View.DocumentType = RbdcDocumentTypes.FindNameEntityAll();
            View.EducationTypesList = RbdcEducationTypes.FindNameEntityAll();
            View.EducationKindsList = RbdcEducationKinds.FindNameEntityAll();
            View.ExpertCategoryList = RbdcExpertCategories.GetNameEntities();
            View.FistCategory = RbdcExpertCategories.FistCategory;

            View.SubjectList = RbdExpertsSubjects.FindAllSubjectsEntityWithoutOpus();
            // The plain voice subject code list is used unless the configuration is IsDistribGia9
            // and the key is not voice seating; only that combination switches to the quasi list.
            if (!ServicesPresenter.ConfigService.IsDistribGia9 || ServicesPresenter.Key.IsVoiceSeating())
            {
                View.VoiceSubjects = DatSubjectsExtensions.VoiceSubjectCodes;
            }
            else
            {
                View.VoiceSubjects = DatSubjectsExtensions.VoiceSubjectCodesQuasi;
            }
            base.Load();
        }

        /// <summary>
        /// Standard-list constructor: scope values must be assigned before
        /// InitializeStandardExecutor, because the executor copies them when it is built.
        /// </summary>
        public ExpertsCardPresenter(Type form, int regionNumber, int? subject, Guid? governmentId, Guid? areaId) : this(form)
        {
            this.RegionNumber = regionNumber;
            this.Subject = subject;
            this.GovernmentId = governmentId;
            this.AreaId = areaId;

            InitializeStandardExecutor();

        }

        public Guid? GovernmentId
        {
            get { return governmentId; }
            set { governmentId = value; }
        }

        public Guid? AreaId
        {
            get { return areaId; }
            set { areaId = value; }
        }

        /// <summary>
        /// Single-expert constructor: GovernmentId and AreaId are never set here, so they are still
        /// null when ExpertSingle receives them.
        /// </summary>
        public ExpertsCardPresenter(Type form, int regionNumber, Guid expertId)
            : this(form)
        {
            RegionNumber = regionNumber;
            FocusedRowId = expertId;
            // Prepare holds just the one id, so the executor is primed for this expert;
            // FocusedRowId asks for that row to be focused.
            Executor = new ExpertSingle(RegionNumber, GovernmentId, AreaId) { Prepare = new[] { expertId } };
        }



        /// <summary>
        /// Drops the school filter and rebuilds with the current executor; unlike the ClearFilter
        /// override, it does not reset the executor to the standard one.
        /// </summary>
        private void View_ClearFilter(object sender, EventArgs env)
        {
            FilterSchool = null;
            BuildList();
        }

        /// <summary>
        /// Runs the group delete inside a wait window and rebuilds the list only when DeleteExperts
        /// reports that it removed something.
        /// </summary>
        void View_OnDeleteGroup(object sender, CustomEventArgs<Guid[]> e)
        {
            WaitWindow wiat = new WaitWindow();
            wiat.Add(WaitWindow.CallDelegateMethod.Synh, (a, b) =>
                                                             {
                                                                 if (DeleteExperts(e.Argument))
                                                                 {
                                                                     BuildList();
                                                                 }
                                                             });
            ShowDialog(wiat);
        }

        /// <summary>
        /// Soft-deletes the experts whose ids are given, except those with exam assignments, and
        /// returns false when nothing was deleted.
        /// </summary>
        private bool DeleteExperts(Guid[] Ids)
        {
            // The inner join to ExpertsExams keeps only requested experts that have at least one
            // exam assignment, and the projection returns their ids.
            var detachedCriteria = DetachedCriteria.For<RbdExperts>().Add(Restrictions.In("Id", Ids))
                .CreateCriteria("ExpertsExams", NHibernate.SqlCommand.JoinType.InnerJoin);
            var query = new ProjectionQuery<RbdExperts, Guid>(detachedCriteria, Projections.ProjectionList().Add(Projections.Id()));
            // Distinct is needed because the join yields one row per assignment, so an expert with
            // three exams would otherwise be counted three times.
            var findedIds = query.Execute().Distinct().ToArray();
            if (findedIds.Length > 0)
            {
                var message = string.Format("Невозможно удалить {0} из {1} экспертов,\n\rт.к. они назначены на экзамены\n\rУдалить {2} экспертов", findedIds.Length,
                                    Ids.Length, Ids.Length - findedIds.Length);
                // Example: 5 ids, 2 assigned gives "cannot delete 2 of 5, delete 3"; declining
                // returns false. If all 5 are assigned, the method returns false even after the
                // user confirms.
                if (!View.ShowConfirmMessage(message, "Удаление экспертов") || Ids.Length == findedIds.Length)
                    return false;
            }
            // When no expert is assigned, findedIds is empty and every requested id is
            // soft-deleted without a prompt.
            var deletedIds = Ids.Except(findedIds);

            const string hqlExams =
                @"update RbdExperts set IsDeleted= :del, UpdateDate=:dateDel where Id in (:id)";
            // A bulk HQL update marks the rows IsDeleted and stamps UpdateDate from the date
            // service rather than the local clock.
            var qExam = ServicesPresenter.SessionFactory.Session.CreateQuery(hqlExams);
            qExam.SetParameter("dateDel", ServicesPresenter.DateTimeService.Now);
            qExam.SetParameter("del", true);
            qExam.SetParameterList("id", deletedIds.ToArray());
            qExam.ExecuteUpdate();
            // A bulk HQL update bypasses entities already in the session, so the session is
            // cleared to keep stale copies of the deleted experts from being reused.
            ServicesPresenter.SessionFactory.Session.Clear();
            return true;
        }

        /// <summary>
        /// Write-only from outside the class: the getter is private, and the value reaches
        /// ExpertStandart only through InitializeStandardExecutor.
        /// </summary>
        public int? Subject
        {
            private get { return subject; }
            set { subject = value; }
        }

        public int RegionNumber
        {
            private get { return regionNumber; }
            set { regionNumber = value; }
        }


        /// <summary>
        /// Builds the standard executor from the current RegionNumber, GovernmentId, AreaId and
        /// Subject, so it must run after those are assigned.
        /// </summary>
        private void InitializeStandardExecutor()
        {
            Executor = new ExpertStandart(RegionNumber, GovernmentId, AreaId) { Subject = Subject };
        }

        /// <summary>
        /// Re-targets an existing presenter: moyoCode becomes GovernmentId, the standard executor
        /// is rebuilt, the view returns to view mode and paging restarts at page one.
        /// </summary>
        public void ReInitialize(int regionNumber, int? subject, Guid? moyoCode, Guid? areaId)
        {
            RegionNumber = regionNumber;
            Subject = subject;
            GovernmentId = moyoCode;
            AreaId = areaId;

            InitializeStandardExecutor();
            View.SwitchToMode(ControlMode.View);
            Pager.GotoFirstPage();
        }


        /// <summary>
        /// Fetches one page through the current executor; the school filter applies only to
        /// ExpertStandart, and other executors ignore FilterSchool.
        /// </summary>
        protected override IEnumerable<RbdExperts> GetData()
        {
            if (Executor is ExpertStandart)
            {
                (Executor as ExpertStandart).Yo = FilterSchool == null ? (Guid?)null : FilterSchool.Id;
            }
            return Executor.Get(Pager);
        }

        /// <summary>
        /// After the base rebuild, Clear Filter is enabled only while a non-standard executor
        /// (single, search or duplicate) drives the list.
        /// </summary>
        protected override void BuildList()
        {
            base.BuildList();
            View.ClearFilterEnabled(!(Executor is ExpertStandart));
        }

        /// <summary>
        /// Copies the view's fields onto an entity, both new and existing, and syncs its subject
        /// links; the caller owns the transaction and the flush.
        /// </summary>
        private RbdExperts FillFromView(RbdExperts row)
        {
            row.ExpertCode = View.ExpertCode;
            row.Fio.Name = View.ExpertName;
            row.Fio.Surname = View.Surname;
            row.Fio.SecondName = View.SecondName;
            row.BirthYear = View.BirthYear;
            row.Document.DocumentType = !View.DocumentTypeSelected.HasValue ? null : RbdcDictionary<RbdcDocumentTypes>.Find(View.DocumentTypeSelected.Value);
            row.Qualification = View.Qualification;
            row.Document.DocumentSeries = View.DocumentSeries;
            row.Document.DocumentNumber = View.DocumentNumber;
            row.Sex = View.Sex;
            row.InConflictCommission = View.InConflictCommission;
            row.EducationType = !View.EducationTypeSelected.HasValue ? null : RbdcDictionary<RbdcEducationTypes>.Find(View.EducationTypeSelected.Value);
            row.EducationKind = !View.EducationKindSelected.HasValue ? null : RbdcDictionary<RbdcEducationKinds>.Find(View.EducationKindSelected.Value);
            row.Seniority = View.Seniority;
            row.PrecedingYear = View.PrecendingYear;
            row.Position = View.Position;

            // Subject codes now selected in the view; this set drives both the removal and the add
            // or update passes below.
            var newSubjectCodes = View.SubjectsSelected.Select(x => x.SubjectCode).ToArray();

            // Links whose subject is no longer selected are removed from the collection and
            // deleted at once. ToList copies them first, because the loop changes the collection
            // it reads.
            row.ExpertsSubjects.Where(x => !newSubjectCodes.Contains(x.Subject.SubjectCode))
                .ToList().ForEach(subject =>
                {
                    row.ExpertsSubjects.Remove(subject);
                    subject.DeleteAndFlush();
                });

            foreach (var item in View.SubjectsSelected)
            {

                // Reuses the existing link for a subject code, so reselecting a subject updates
                // its category and flags instead of creating a duplicate.
                var expSub = row.ExpertsSubjects.FirstOrDefault(x => x.Subject.SubjectCode == item.SubjectCode);
                if (expSub == null)
                {

                    expSub = new RbdExpertsSubjects();

                    row.ExpertsSubjects.Add(expSub);
                }
                expSub.Expert = row;
                expSub.Subject = DatSubjects.Find(item.SubjectCode);
                expSub.Category = RbdcDictionary<RbdcExpertCategories>.Find(item.ExpertCategoryId);
                expSub.ThirdVerifyAcc = item.ThirdCheckAcc;
                // Voice checking is stored only if the user allowed it and the subject code is in
                // the voice or quasi list; otherwise Regular is stored even when the flag is set.
                expSub.CheckForm = item.CheckVoiceAllowed &&
                    DatSubjectsExtensions.VoiceAndQuasiSubjectCodes.Contains(item.SubjectCode)
                    ? CheckForm.Voice
                    : CheckForm.Regular;
            }
            // School and NotSchoolJob are exclusive: working in a school clears the text job, and
            // the other branch clears the school reference.
            if (View.WorkedInSchool)
            {
                row.School = View.SelectedSchool.HasValue ? RbdSchools.Find(View.SelectedSchool.Value) : null;
                row.NotSchoolJob = string.Empty;
            }
            else
            {
                row.School = null;
                row.NotSchoolJob = View.NotSchoolJob;
            }

            return row;
        }

        /// <summary>
        /// Only stores the school; the list changes on the next GetData, that is, after the next
        /// rebuild.
        /// </summary>
        internal void FilterBySchool(RbdSchools school)
        {
            FilterSchool = school;
        }

        /// <summary>
        /// Runs the duplicate search dialog with a temporary ExpertFilter. On OK the filter stays
        /// as the executor and paging restarts; otherwise the previous executor is put back.
        /// </summary>
        private void View_OnDublicateFilter(object sender, EventArgs e)
        {
            var lastExecutor = Executor;
            Executor = new ExpertFilter(RegionNumber, GovernmentId, AreaId);
            // Empty search results are reported to the user as an info message with an empty
            // caption.
            Executor.EmptyResult += ((s, arg) => View.ShowInfoMessage(arg.Argument, string.Empty));
            var result = WinsdorContainer.GetContainer.Resolve<DublicationExDialog>().ShowExpert(CurrentView, new TreeParams(Executor as ISearchRequest));

            if (result != DialogResult.OK)
            {
                Executor = lastExecutor;
            }
            else
            {
                WinsdorContainer.GetContainer.Resolve<DublicationExDialog>().Hide();
                Pager.GotoFirstPage();
            }
        }

        /// <summary>
        /// Fills only the tab pages the controller asks for: 0 holds identity and document, 1 holds
        /// job and education, 2 holds subjects.
        /// </summary>
        protected override void PopulateInfo(ITabPageController pageController)
        {
            if (pageController.IsNeedLoadPage(0))
            {
                View.ExpertCode = SelectedRow.ExpertCode;
                View.ExpertName = SelectedRow.Fio.Name;
                View.Surname = SelectedRow.Fio.Surname;
                View.SecondName = SelectedRow.Fio.SecondName;
                View.BirthYear = SelectedRow.BirthYear;
                View.DocumentTypeSelected = SelectedRow.Document.DocumentType == null ? (int?)null : SelectedRow.Document.DocumentType.DocumentTypeCode;
                View.Sex = SelectedRow.Sex;
                View.DocumentNumber = SelectedRow.Document.DocumentNumber;
                View.DocumentSeries = SelectedRow.Document.DocumentSeries;
            }

            if (pageController.IsNeedLoadPage(1))
            {
                View.Position = SelectedRow.Position;
                // A missing education type is shown as id 1, while a missing education kind is
                // shown as no selection.
                View.EducationTypeSelected = SelectedRow.EducationType != null ? SelectedRow.EducationType.EduTypeID : 1;
                View.EducationKindSelected = SelectedRow.EducationKind == null ? (int?)null : SelectedRow.EducationKind.EduKindID;
                View.Seniority = SelectedRow.Seniority;
                // Preceding year is loaded only outside the IsDistribGia9 configuration, so in
                // that mode the view keeps whatever value it already had.
                if (!ServicesPresenter.ConfigService.IsDistribGia9)
                    View.PrecendingYear = SelectedRow.PrecedingYear;
                // Three cases: a linked school, a text job elsewhere, or neither, which is shown
                // as school mode with nothing selected, so Validate will ask for a workplace.
                if (SelectedRow.School != null)
                {
                    View.WorkedInSchool = true;
                    View.SelectedSchool = SelectedRow.School.Id;
                    View.SchoolName = String.Format("{0}-{1}", SelectedRow.School.SchoolCode, SelectedRow.School.SchoolName);
                }
                else if (!String.IsNullOrEmpty(SelectedRow.NotSchoolJob))
                {
                    View.WorkedInSchool = false;
                    View.NotSchoolJob = SelectedRow.NotSchoolJob;
                    View.SelectedSchool = null;
                }
                else
                {
                    View.WorkedInSchool = true;
                    View.SelectedSchool = null;
                    View.SchoolName = string.Empty;
                }

                View.InConflictCommission = SelectedRow.InConflictCommission;
                View.Qualification = SelectedRow.Qualification;


            }
            if (pageController.IsNeedLoadPage(2))
            {
                // Maps each subject link into a grid row; a missing category falls back to
                // FistCategory with an empty name.
                var subjectsSelected = SelectedRow.ExpertsSubjects.Select(item => new ExpertsSubjectsEntity
                {
                    SubjectCode = item.Subject.SubjectCode,
                    SubjectName = item.Subject.SubjectName,
                    ThirdCheckAcc = item.ThirdVerifyAcc,
                    CheckVoiceAllowed = item.CheckForm == CheckForm.Voice,
                    ExpertCategoryId =
                        item.Category == null ? RbdcExpertCategories.FistCategory : item.Category.Id,
                    ExpertCategoryName =
                        item.Category == null ? string.Empty : item.Category.Name
                }).ToList();
                View.SubjectsSelected = subjectsSelected;
            }
        }

        /// <summary>
        /// Selects the first document type whose ID is not -1; First throws if every entry is -1.
        /// </summary>
        private void PopulateDocumentTypeDefaults()
        {
            var list = View.DocumentType;
            if (list != null && list.Count > 0)
            {
                View.DocumentTypeSelected = list.Where(x => x.ID != -1).First().ID;
            }
        }

        /// <summary>
        /// Saves the selected expert inside one transaction, then refreshes the view and clears the
        /// main tree builder.
        /// </summary>
        protected override bool SaveRecord()
        {
            var expert = View.SelectedRow;
            using (TransactionScope scope = new TransactionScope())
            {
                FillFromView(expert);
                expert.UpdateAndFlush();
            }
            View.Rebuild(expert);
            ServicesPresenter.MainTreeBuilder.Clear();
            return true;
        }

        /// <summary>
        /// With a government key, the government is taken from the key's MOYOId before the view
        /// data is copied; TryFind may leave it null.
        /// </summary>
        protected override bool InsertRecord(RbdExperts record)
        {
            using (TransactionScope scope = new TransactionScope())
            {
                if (ServicesPresenter.Key.IsMoyo)
                {
                    record.Government = RbdGovernments.TryFind(ServicesPresenter.Key.MOYOId);
                }
                record = FillFromView(record);

                record.CreateAndFlush();
            }
            View.Rebuild(record);
            ServicesPresenter.MainTreeBuilder.Clear();
            return true;
        }

        /// <summary>
        /// Deletes the selected expert after one or two confirmations, removing exam assignments
        /// first and then setting IsDeleted instead of deleting the row.
        /// </summary>
        protected override bool DeleteRecord()
        {

            // Exam assignments are read once and reused for both the warning text and the removal
            // step.
            var findExams = RbdExpertsExams.FindByExpert(View.SelectedRow.Id);
            if (findExams.Length > 0)
            {
                // The warning lists each assignment as subject name and exam date, one per line,
                // built by Aggregate.
                if (!View.ShowConfirmMessage(string.Format("Эксперт назачен на экзамены:\r\n {0} .\nУдалить эксперта и его назначения?",
                    findExams.Aggregate(string.Empty,
                    (total, next) => string.Format("{0} {1} ({2})\r\n", total, next.Exam.SubjectCode.SubjectName,
                        next.Exam.ExamDate))), "Внимание"))
                {
                    return false;
                }
            }

            if (!View.ShowConfirmMessage("Вы уверены, что хотите удалить эксперта?", "Подтверждение удаления"))
            {

                return false;
            }

            // Assignments are removed in their own transaction, committed before the expert is
            // marked deleted in a second one.
            if (findExams.Length > 0)
            {
                using (TransactionScope scope = new TransactionScope())
                {
                    RbdExpertsExams.DeleteAll(findExams.Select(x => x.Id));
                }
            }

            using (TransactionScope scope = new TransactionScope())
            {
                View.SelectedRow.IsDeleted = true;
                View.SelectedRow.SaveAndFlush();
            }
            ServicesPresenter.MainTreeBuilder.Clear();
            return true;
        }

        /// <summary>
        /// Collects every problem into one message list and shows them together; returns false if
        /// any were added.
        /// </summary>
        protected override bool Validate()
        {
            MessageList message = new MessageList();
            // The uniqueness check runs only when the code differs from the stored one, so an
            // unchanged code on an existing expert passes.
            if (SelectedRow.ExpertCode != View.ExpertCode && RbdExperts.Exists(View.ExpertCode, ServicesPresenter.Key.RegionCode))
            {
                message.Add("Эксперт с таким кодом уже существует");
            }
            // CreateNewRow falls back to code 0 when generation fails, and this check then stops
            // such a record from being saved.
            if (View.ExpertCode <= 0)
                message.Add("Код эксперта должен быть больше нуля");
            if (string.IsNullOrEmpty(View.Surname))
            {
                message.Add("Фамилия не заполнена");
            }

            if (View.Seniority < 0)
            {
                message.Add("Поле стаж не заполнено");
            }
            if (string.IsNullOrEmpty(View.ExpertName))
            {
                message.Add("Имя не заполнено");
            }
            if (!View.ExpertName.IsFullNameCyrillic() || !View.SecondName.IsFullNameCyrillic() || !View.Surname.IsFullNameCyrillic())
            {
                message.Add("ФИО может содержать только символы кириллицы, пробел и дефис");
            }
            message.AddRange(View.DocumentTypeSelected.CheckDocument(View.DocumentSeries, View.DocumentNumber));

            // With Y the current year, the birth year must fall between Y-100 and Y-18 inclusive;
            // a year of Y-17 fails the first test.
            if (string.IsNullOrEmpty(View.BirthYear))
            {
                message.Add("Год рождения не указан");
            }
            else if (View.BirthYear.To<int>() > DateTime.Today.Year - 18)
            {
                message.Add("Год рождения должен быть не более {0}", DateTime.Today.Year - 18);
            }
            else if (View.BirthYear.To<int>() < DateTime.Today.Year - 100)
                message.Add("Год рождения должен быть не менее {0}", DateTime.Today.Year - 100);

            // Example: born Y-30 with seniority 30 fails, since 30 >= 30; seniority must be
            // strictly less than the age worked out from the year.
            if (!string.IsNullOrEmpty(View.BirthYear) && View.Seniority >= DateTime.Today.Year - View.BirthYear.To<int>())
            {
                message.Add("Стаж эксперта не может быть больше его возраста");
            }
            // The passport check leaves out the expert's own id when editing; in new mode no id is
            // left out.
            if (View.DocumentTypeSelected.HasValue && RbdExperts.ExistsByPassport(View.DocumentTypeSelected.Value,
                 View.DocumentSeries, View.DocumentNumber, IsNewMode ? (Guid?)null : SelectedRow.Id))
            {
                message.Add("Эксперт с такими паспортными данными уже существует");
            }
            // A school must be chosen in school mode; in the other mode a text job is needed
            // instead. The empty first branch is the accepted case.
            if (View.WorkedInSchool && View.SelectedSchool != null && View.SelectedSchool != Guid.Empty)
            {
                //Ok
            }
            else if (View.WorkedInSchool)
            {
                message.Add("Необходимо выбрать место работы");
            }
            else if (!View.WorkedInSchool && String.IsNullOrEmpty(View.NotSchoolJob))
            {
                message.Add("Необходимо выбрать место работы");
            }

            if (string.IsNullOrEmpty(View.Position))
            {
                message.Add("Необходимо выбрать должность");
            }

            if (message.HasMessages)
            {
                View.ShowWarningMessage(message.ToString());
                return false;
            }
            return true;
        }

        /// <summary>
        /// The selected row always comes from the view, so the base class and this presenter share
        /// the same entity.
        /// </summary>
        protected override RbdExperts SelectedRow
        {
            get { return View.SelectedRow; }
        }

        /// <summary>
        /// Builds a blank expert with the next free code and document type code 1; if code
        /// generation throws, the error is logged and the code stays 0.
        /// </summary>
        protected override RbdExperts CreateNewRow()
        {
            int expertCode = 0;
            try
            {
                expertCode = ExpertCodeGeneratorFactory.Create().NextFreeCode();
            }
            catch (Exception ex)
            {
                Components.Logger.GetLogger().Error(ex);
            }
            var newRow = new RbdExperts() { ExpertCode = expertCode, Document = new Document() { DocumentType = RbdcDictionary<RbdcDocumentTypes>.FindAll().FirstOrDefault(x => x.DocumentTypeCode == 1) } };
            return newRow;
        }

        /// <summary>
        /// Returns false only when every listed field equals the stored value, and true otherwise.
        /// </summary>
        protected override bool IsDataRowChanged()
        {
            // The && chain binds tighter than ?:, so the whole chain is the condition. A null
            // stored document type always counts as changed, and subjects are compared by code
            // only.
            return View.ExpertCode == SelectedRow.ExpertCode &&
                   View.ExpertName == SelectedRow.Fio.Name &&
                   View.SecondName == SelectedRow.Fio.SecondName &&
                   View.Surname == SelectedRow.Fio.Surname &&
                   View.BirthYear == SelectedRow.BirthYear &&
                   SelectedRow.Document.DocumentType != null &&
                   View.DocumentTypeSelected == SelectedRow.Document.DocumentType.DocumentTypeCode &&
                   String.Equals(View.Qualification, SelectedRow.Qualification ?? string.Empty) &&
                   View.Sex == SelectedRow.Sex &&
                   View.InConflictCommission == SelectedRow.InConflictCommission &&
                   View.DocumentNumber == SelectedRow.Document.DocumentNumber &&
                   View.DocumentSeries == SelectedRow.Document.DocumentSeries &&
                   View.Position == SelectedRow.Position &&
                   (SelectedRow.EducationType == null || View.EducationTypeSelected == SelectedRow.EducationType.EduTypeID) &&
                   (SelectedRow.EducationKind == null || View.EducationKindSelected == SelectedRow.EducationKind.EduKindID) &&
                   View.Seniority == SelectedRow.Seniority && View.PrecendingYear == SelectedRow.PrecedingYear &&
                   EntityExtentions.IsCollectionsEquals(View.SubjectsSelected.Select(x => x.SubjectCode), SelectedRow.ExpertsSubjects.Select(c => c.Subject.SubjectCode)) &&
                   View.NotSchoolJob == SelectedRow.NotSchoolJob &&
                   (SelectedRow.School == null || View.SelectedSchool == SelectedRow.School.Id) ? false : true;
        }

        /// <summary>
        /// Unlike the view's clear-filter handler, this override rebuilds the standard executor,
        /// which discards any search or single-expert executor, and restarts paging.
        /// </summary>
        protected override void ClearFilter()
        {
            InitializeStandardExecutor();
            Pager.GotoFirstPage();
        }

        /// <summary>
        /// Same flow as the duplicate search, but with the expert search dialog; empty results are
        /// shown without a caption argument.
        /// </summary>
        protected override void ShowFilter()
        {
            var lastExecutor = Executor;
            Executor = new ExpertFilter(RegionNumber, GovernmentId, AreaId);
            Executor.EmptyResult += ((s, arg) => View.ShowInfoMessage(arg.Argument));

            var result = WinsdorContainer.GetContainer.Resolve<ExpertsSearchDialog>().Show(CurrentView, new TreeParams(Executor as ISearchRequest));

            // After a cancelled search, the earlier executor is restored, so the list keeps its
            // earlier contents.
            if (result != DialogResult.OK)
            {
                Executor = lastExecutor;
            }
            else
            {
                WinsdorContainer.GetContainer.Resolve<ExpertsSearchDialog>().Hide();
                Pager.GotoFirstPage();
            }
        }
    }
}
