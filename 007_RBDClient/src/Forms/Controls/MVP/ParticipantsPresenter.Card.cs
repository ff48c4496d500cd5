using System;
using System.Collections.Generic;
using System.Linq;
using RBD.Client.Common.Entity;
using RBD.Client.Domain;
using RBD.Client.Forms.Controls.MVP.ParticipantExecutor;
using RBD.Client.Forms.Controls.SearchControls;
using RBD.Client.MVP;
using RBD.Common.Enums;
using RBD.Common.EventArgs;

namespace RBD.Client.Forms.Controls.MVP
{
    /// <summary>
    /// The participant card's own part: the view's events, the list's executors, the general and
    /// parameter tabs, the exam list, and the record operations the base presenter asks for.
    /// </summary>
    public partial class ParticipantsPresenter
    {
        private readonly string _еxamBlockInfo = "Срок внесений сведений в РИС истёк.\n\n" + "Новые регистрации участника на экзамены будут заблокированы.\n\n" + "Вы можете ввести реквизиты письма и комментарий.";
        private readonly string _participantExamBlockInfo = "Срок внесений сведений в РИС истёк.\n\n" + "Участник и его новые регистрации на экзамены будут заблокированы.\n\n" + "Вы можете ввести реквизиты письма и комментарий.";
        private readonly string _participantBlockInfo = "Срок внесений сведений в РИС истёк.\n\n" + "Участник будет заблокирован.\n\n" + "Вы можете ввести реквизиты письма и комментарий.";

        public ParticipantsPresenter(Type form)
            : base(form)
        {
            View.OnCheckCompare += View_OnCheckCompare;
            View.OnCancelStationAppoint += View_OnCancelStationAppoint;
            View.OnGiaAcceptChanged += View_OnGiaAcceptChanged;
            View.ParticipantCategoyChanged += View_ParticipantCategoyChanged;
            View.OnDeleteGroup += View_OnDeleteGroup;
            View.OnDublicateFilter += View_OnDublicateFilter;
            View.OnFindByCSVFilter += View_OnFindByCSVFilter;
            View.OnPrintPass += View_OnPrintPass;
            View.OnPrintOpusPass += View_OnPrintOpusPass;
            View.OnCancelAppointment += View_OnCancelAppointment;
            View.OnOpenCard += View_OnOpenCard;
            View.ShowLocks += View_ShowLocks;
            View.Refresh += View_OnRefresh;
            View.OnGiaTypeChanged += (s, e) => View.ChangeExamType(View.Gia);
            View.OnRestore += (s, e) => RestoreParticipants(new[] { e.Argument });
            View.OnRestoreItems += (s, e) => RestoreParticipants(e.Argument);
            View.OnCheckUnblockedParticipants += (s, e) =>
            {
                // The ten-minute pause is for the automatic check only; the button asks at once.
                _lastChekLockStatus = DateTime.MinValue;
                CheckUnblokedParticipants(true);
                BuildList();
            };
        }

        /// <summary>
        /// Date blocking applies: it is switched on, the key is the regional centre's and the
        /// participants' entry date has passed.
        /// </summary>
        private bool NeedBlockedByDate
        {
            get
            {
                return ConfigService.BlockByDateEnabled && Key.IsValnoren &&
                       DatLockDates.IsDateLock(ObjectTypeCode.Participant);
            }
        }

        /// <summary>
        /// The mass input window may close once the row being edited is saved or given up (the
        /// same question as when the row loses focus).
        /// </summary>
        public bool TryCloseDialog()
        {
            return SaveRecordWhenFocusLost();
        }

        protected override RbdParticipants SelectedRow
        {
            get { return View.SelectedRow; }
        }

        /// <summary>
        /// The row the card shows while a participant is being added: registered in the school
        /// chosen in the tree, with the defaults of a new participant.
        /// </summary>
        protected override RbdParticipants CreateNewRow()
        {
            var row = new RbdParticipants();
            if (View.OYNumber.HasValue)
                row.SchoolRegistration = RbdSchools.TryFind(View.OYNumber);
            return row;
        }

        protected override bool Validate()
        {
            return View.IsValid(CurrentView);
        }

        protected override bool SaveRecord()
        {
            return SaveRecord(SelectedRow);
        }

        /// <summary>
        /// A participant that is locked, seated or holds blanks is not deleted; otherwise it is
        /// marked deleted like the group delete does, and the tree recounts its school.
        /// </summary>
        protected override bool DeleteRecord()
        {
            var participant = SelectedRow;
            if (Locker.IsParticipantLockedToDelete(participant.Id).AsBool())
            {
                View.ShowWarningMessage("Участник имеет блокировки и не может быть удален.");
                return false;
            }
            if (RbdParticipants.GetParticipantsWithBlanksOrSeat(new[] { participant.Id }).Contains(participant.Id))
            {
                View.ShowWarningMessage("Участник участвует в рассадке или имеет бланки и не может быть удален.\n\rЕсли Вы хотите его удалить, то предварительно его необходимо снять с рассадки");
                return false;
            }
            if (!ConfirmDelete())
                return false;
            using (new Castle.ActiveRecord.TransactionScope())
            {
                // The loaded participant leaves the session, so the scope's end writes no stale row over the mark;
                // the list's other rows stay in it, as the card shows the next one.
                SessionFactory.Session.Evict(participant);
                UpdateDelParticipantData(new HashSet<Guid> { participant.Id }, DeleteType.Participants);
                RbdStationExamAuditory.DeleteAllEmptyRelations();
                RbdStationsExams.DeleteAllEmptyRelations();
            }
            if (participant.SchoolRegistration != null)
                MessagesService.CallMainTreeUpdate(RbdSchools.Find(participant.SchoolRegistration.Id));
            return true;
        }

        /// <summary>
        /// Search by the participant search dialog; a cancelled search keeps the list as it was.
        /// </summary>
        protected override void ShowFilter()
        {
            var saveExecutor = Executor;
            Executor = new ParticipantsFilter(View.RegionNumber, View.MOYONumber, View.OYNumber, FilterType.Search);
            Executor.EmptyResult += (s, arg) => View.ShowInfoMessage(arg.Argument);

            var res = ParticipantExecutor.FilterForm<ParticipantSearchDialog>()
                .Show(CurrentView, new TreeParams(Executor as ISearchRequest, View.OYNumber));
            if (res != System.Windows.Forms.DialogResult.OK)
            {
                Executor = saveExecutor;
                return;
            }
            ParticipantExecutor.FilterForm<ParticipantSearchDialog>().Hide();
            Pager.GotoFirstPage();
        }

        protected override void ClearFilter()
        {
            Executor = new ParticipantsStandart(View.RegionNumber, View.MOYONumber, View.OYNumber);
            Pager.GotoFirstPage();
        }

        private void RestoreParticipants(IEnumerable<Guid> ids)
        {
            using (new Castle.ActiveRecord.TransactionScope())
            {
                foreach (var participant in RbdParticipants.FindAll(ids.ToArray()))
                    participant.TryRestore(participant.DeleteType);
            }
            RebuildMainTree();
        }

        /// <summary>
        /// Общие сведения: ФИО, документ, пол, дата рождения, класс, категория, форма обучения,
        /// ОО регистрации и выпуска, регион окончания.
        /// </summary>
        private void FillGeneralPage(ITabPageController pageController)
        {
            if (!pageController.IsNeedLoadPage((int)ParticipantCardPages.General))
                return;
            var row = SelectedRow;
            View.ParticipantCode = row.ParticipantCode;
            View.Surname = row.Fio.Surname ?? string.Empty;
            View.ParticipantName = row.Fio.Name ?? string.Empty;
            View.SecondName = row.Fio.SecondName ?? string.Empty;
            View.DocumentSeries = row.Document.DocumentSeries ?? string.Empty;
            View.DocumentNumber = row.Document.DocumentNumber ?? string.Empty;
            if (row.Document.DocumentType != null)
                View.DocumentTypeSelected = row.Document.DocumentType.DocumentTypeCode;
            else
                PopulateDocumentTypeDefaults();
            View.Sex = row.Sex;
            View.BirthDay = row.BirthDay;
            View.PClass = row.PClass;
            View.CitizenshipSelected = row.Citizenship != null ? row.Citizenship.CitizenshipID : RbdcCitizenship.Rf.CitizenshipID;
            View.SelectedRegion = row.FinishRegion != null ? row.FinishRegion.REGION : (int?)null;
            View.ParticipiantCategorySelected = row.ParticipantCategory != null ? row.ParticipantCategory.CategoryID : (int?)null;
            View.EducationFormSelected = row.Study != null ? row.Study.Code : (int?)null;
            View.SchoolsSelected = row.SchoolRegistration != null ? row.SchoolRegistration.Id : View.OYNumber;
            View.OutcomingSchool = row.SchoolOutcoming != null ? row.SchoolOutcoming.Id : (Guid?)null;
            View.SchoolOutcomingName = row.SchoolOutcomingName;
            View.Gia = row.Gia;
            View.GiaLastYearEnabled = GiaLastYearEnabled;
            View.IsParticipantLockedToChange = Locker.IsParticipantLockedToChange(row.Id).AsBool();
        }

        /// <summary>
        /// Параметры: ОВЗ, результат ГИА прошлых лет, допуск, признаки, СНИЛС, комментарий,
        /// блокировка.
        /// </summary>
        private void FillParamsPage(ITabPageController pageController)
        {
            if (!pageController.IsNeedLoadPage((int)ParticipantCardPages.Params))
                return;
            var row = SelectedRow;
            View.LimitPotencialTypeSelected = row.LimitPotencial;
            View.GiaResultSelected = row.GiaAccept;
            View.GiaAllowed = row.GiaAllowed;
            View.HaveValidTest = row.HasValidTest;
            View.FormationForeignState = row.FormationForeignState;
            View.ClosedEducation = row.ClosedEducation;
            View.Disability = row.Disability;
            View.TwoSubjects = row.TwoSubjects;
            View.Refugee = row.Refugee;
            View.SnilsNumber = row.SnilsNumber;
            View.Comment = row.Comment;
            View.Blocked = row.Blocked;
            View.BlockedDate = row.BlockedDate;
            View.BlockedReason = row.BlockedReason;
            View.OvzInfo = GetOvzInfo(row);
            GiaLastYearAvailabilityRefresh();
            HasValidTestRefresh();
        }

        private static ParticipantOvzInfo GetOvzInfo(RbdParticipants row)
        {
            var info = new ParticipantOvzInfo();
            var pmpk = row.Documents.FirstOrDefault(x => x.DocumentType == ParticipantDocumentType.Pmpk);
            if (pmpk != null)
            {
                info.Pmpk = true;
                info.PmpkNumber = pmpk.DocumentName;
                info.PmpkIssueDate = pmpk.DateFrom;
                info.PmpkFinishingDate = pmpk.DateTo;
            }
            var invalid = row.Documents.FirstOrDefault(x => x.DocumentType == ParticipantDocumentType.Invalid);
            if (invalid != null)
            {
                info.Invalidnost = true;
                info.InvalidnostNumber = invalid.DocumentName;
                info.InvalidnostIssueDate = invalid.DateFrom;
                info.InvalidnostFinishingDate = invalid.DateTo;
            }
            return info;
        }

        /// <summary>
        /// The exams of a stored participant, read from the database.
        /// </summary>
        private void UpdateExamsList(RbdParticipants participant)
        {
            UpdateExamsList(RbdParticipantsExams.FindAllByParticipant(participant.Id));
        }

        /// <summary>
        /// The exam tab's chosen dates; essays (Opus) have their own tab and are left out.
        /// </summary>
        private void UpdateExamsList(IEnumerable<RbdParticipantsExams> exams)
        {
            View.SubjectExamEntityList = (exams ?? new RbdParticipantsExams[0])
                .Where(RbdParticipantsExams.NotOpusExamsFilter)
                .Select(p => new SubjectExamEntity(p.Exam.WaveCode)
                {
                    Choose = true,
                    SubjectCode = p.Exam.SubjectCode.SubjectCode,
                    SubjectName = p.Exam.SubjectCode.SubjectName,
                    WaveCode = p.Exam.WaveCode,
                    WaveName = p.Exam.WaveObjectCode.WaveName,
                    ExamDate = p.Exam.ExamDate,
                    ExamId = p.Exam.ExamGlobalID,
                    ExamTypeName = p.Exam.ExamType,
                    TestTypeCode = p.Exam.TestTypeCode,
                    ExamFormatCode = (int)p.ExamFormatCode
                }).ToList();
        }

        /// <summary>
        /// Admission (GiaAllowed) may be withdrawn only from a participant that is not locked to
        /// change; the change is cancelled otherwise.
        /// </summary>
        private void ViewOnOnChangingGiaAllowed(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
        {
            if (View.IsLoading || SelectedRow == null || SelectedRow.IsNew)
                return;
            if (Locker.IsParticipantLockedToChange(SelectedRow.Id).AsBool())
            {
                View.ShowWarningMessage("Участник заблокирован: допуск к ГИА изменить нельзя.");
                e.Cancel = true;
            }
        }

        private void BlockBySelectData(RbdParticipants participant)
        {
            ParticipantsBlock.Block(View.BlockedReason, new HashSet<Guid> { participant.Id });
        }

        private void UnblockBySelectData(RbdParticipants participant)
        {
            ParticipantsBlock.Release(new HashSet<Guid> { participant.Id });
        }

        /// <summary>
        /// What the distributive (ГИА-9 or ГИА-11) shows on the card: the GIA form and the
        /// last-year result belong to ГИА-11 only.
        /// </summary>
        private void RefreshGroupDistrib()
        {
            View.GiaVisible = !ConfigService.IsDistribGia9;
            View.SecondWaveControlVisible = ConfigService.IsSecondWaveStage;
        }

        /// <summary>
        /// The participant list's helpers: the search dialogs (one instance each, hidden rather
        /// than closed, so a search keeps its values) and the tree's participant counts.
        /// </summary>
        private static class ParticipantExecutor
        {
            private static readonly Dictionary<Type, System.Windows.Forms.Form> Forms = new Dictionary<Type, System.Windows.Forms.Form>();

            public static T FilterForm<T>() where T : System.Windows.Forms.Form, new()
            {
                System.Windows.Forms.Form form;
                if (!Forms.TryGetValue(typeof(T), out form) || form.IsDisposed)
                {
                    form = new T();
                    Forms[typeof(T)] = form;
                }
                return (T)form;
            }

            /// <summary>
            /// The tree shows participant counts per school: after an insert they are counted
            /// again.
            /// </summary>
            public static void ParticipantRecountCount()
            {
                ServicesPresenter.MessagesService.CallMainTreeUpdateAll();
            }
        }
    }
}
