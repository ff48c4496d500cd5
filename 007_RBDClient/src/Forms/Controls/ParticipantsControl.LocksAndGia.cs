/*
 * Part of the participants control that turns permission and lock flags into enabled, read-only or
 * hidden states, and wires the participant grid and the per-exam station grid to those rules. Lock
 * values are set from outside through the lock properties, and ApplyLocks then pushes them into
 * paramInfo, _shortSubjects, _profilingSubjectsInfo and the toolbars. Grid handlers compare the
 * user's Key against the MOYONumber and OYNumber of the open tree node, and only show the
 * distribution button while a wizard edit is open. Many properties and events only forward to or
 * from the child controls mainInfo, paramInfo, examsInfo and opusInfo.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraBars.Alerter;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using TORNETOR.Client.Dto;
using NHibernate.Linq;
using RBD.Client.Common.Entity;
using RBD.Client.Forms.Controls.CardReportHelpers;
using RBD.Client.Forms.Controls.ControlCommon;
using RBD.Client.Forms.Controls.MVP;
using RBD.Client.Forms.Controls.ParticipantControls;
using RBD.Client.Domain;
using RBD.Client.Forms.FormCommon;
using RBD.Client.Forms.MVP;
using RBD.Client.MVP;
using RBD.Common;
using RBD.Common.Enums;
using RBD.Common.EventArgs;
using RBD.Common.Extensions;
using RBD.Common.Interfaces;
using RBD.Resources;
using RbdParticipants = RBD.Client.Domain.RbdParticipants;

namespace RBD.Client.Forms.Controls
{
    /// <summary>
    ///     Контрол для отображения участников ГИА
    /// </summary>
    public partial class ParticipantsControl : UserControlBasePager, IParticipants, IParticipantOpus, IParticipantOpusInfo
    {
        #region Поля контрола

        private bool _isLoading;

        public bool IsLoading
        {
            get { return _isLoading; }
            // The setter mirrors the flag into paramInfo, so the child panel always sees the same
            // loading state as this control.
            set
            {
                _isLoading = value;
                paramInfo.IsLoading = value;
            }
        }

        #endregion // Поля контрола

        #region Обработчики событий контролов

        /// <summary>
        /// Hides the context menu before asking the parent form to expand the tree, and does
        /// nothing unless the parent implements IContentForm and a row is selected.
        /// </summary>
        private void открвтьОУВДеревеToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Закрываем меню
            contextMenuStrip1.Hide();
            IContentForm parentForm = ParentForm as IContentForm;
            if (parentForm != null && IsRowSelected)
                parentForm.ExpandParticipantItem(SelectedRow.SchoolRegistration.Id);
        }        

        #endregion // Обработчики событий контролов

        #region Групповые операции в таблице

        /// <summary>
        /// For users other than Key.IsValnoren, the "Choose" cell gets an image item in place of
        /// its normal editor whenever the open tree node belongs to another unit, so the row cannot
        /// be ticked for a group operation.
        /// </summary>
        private void participantView_CustomRowCellEdit(object sender, CustomRowCellEditEventArgs e)
        {
            if (Key.IsValnoren) return;

            var row = participantView.GetRow(e.RowHandle) as RbdParticipants;
            if (e.Column.FieldName == "Choose" && row != null)
            {
                if (IsActiveTreeNodeBlocked)
                    e.RepositoryItem = RepositoryItems.GetImage(RbdImages.ete_cheked);
            }
        }

        /// <summary>
        /// Shows a hint over the "Choose" cell explaining why group operations are unavailable, and
        /// hides it once the pointer leaves the row cells; with no column under the pointer the
        /// hint is left unchanged.
        /// </summary>
        private void participantView_MouseMove(object sender, MouseEventArgs e)
        {
            if (Key.IsValnoren) return;

            GridHitInfo info = participantView.CalcHitInfo(e.Location);
            if (info.Column == null)
            {
                return;
            }

            if (info.InRowCell)
            {
                var row = participantView.GetRow(info.RowHandle) as RbdParticipants;
                if (row != null)
                {
                    switch (info.Column.FieldName)
                    {
                        case "Choose":
                            // A null MOYONumber is compared as Guid.Empty, so a user whose MOYOId
                            // is set still gets the hint on a node with no number.
                            if ((MOYONumber ?? Guid.Empty) != Key.MOYOId)
                            {
                                toolTipExamInfo.ShowHint("Для проведения групповых операций перейдите на вкладку своего МСУ", MousePosition);
                            }
                            // Both checks run independently, so a school user on a foreign node
                            // may get both hints in turn.
                            if (Key.IsSchool && OYNumber != Key.OYId)
                            {
                                toolTipExamInfo.ShowHint("Для проведения групповых операций перейдите на вкладку своей ОО", MousePosition);
                            }
                            break;
                    }
                }
            }
            else
            {
                toolTipExamInfo.HideHint();
            }
        }

        #endregion //Групповые операции в таблице

        #region Глобальные замки и режимы работы контрола
        /// <summary>
        /// Признак возможности редактирования данных участника
        /// </summary>
        private EventHandler _refresh;
        /// <summary>
        /// Backing delegates for the OnGiaChanged and OnGiaAcceptChanged events, which re-raise
        /// notifications from examsInfo and paramInfo.
        /// </summary>
        private EventHandler<GiaEventArgs> _onGiaChanged;
        private Action<GiaAccept> _onGiaAcceptChanged;
        private bool _isParticipantLockedToChange;
        private LockType _isParticipantSubjectsLocked;
        private LockType _isParticipantProfSubjectsLocked;
        private bool _isParticipantSchoolLockedToChange;
        private bool _isChangeGiaLock;

        public bool IsParticipantLockedToChange
        {
            get { return _isParticipantLockedToChange; }
            set { _isParticipantLockedToChange = value; }
        }
        /// <summary>
        /// Признак возможности редактирования списка сдаваемых предметов участника
        /// </summary>
        public LockType IsParticipantSubjectsLocked
        {
            get { return _isParticipantSubjectsLocked; }
            set { _isParticipantSubjectsLocked = value; }
        }
        /// <summary>
        /// Признак возможности редактирования списка профильных предметов участника
        /// </summary>
        public LockType IsParticipantProfSubjectsLocked
        {
            get { return _isParticipantProfSubjectsLocked; }
            set { _isParticipantProfSubjectsLocked = value; }
        }
        /// <summary>
        /// Признак возможности изменить ОО обучения участника
        /// </summary>
        public bool IsParticipantSchoolLockedToChange
        {
            private get { return _isParticipantSchoolLockedToChange; }
            set { _isParticipantSchoolLockedToChange = value; }
        }

        /// <summary>
        /// Признак возможности изменения типа ГИА
        /// </summary>
        public bool IsChangeGiaLock
        {
            get { return _isChangeGiaLock; }
            set { _isChangeGiaLock = value; }
        }

        /// <summary>
        /// In new mode the GIA, participant and subject locks are cleared before base.ApplyLocks
        /// runs, so the base class and every later step see an unlocked record; the school lock is
        /// not reset here and still applies.
        /// </summary>
        public override void ApplyLocks()
        {
            if (IsNewMode)
            {
                IsChangeGiaLock = false;
                IsParticipantLockedToChange = false;
                IsParticipantSubjectsLocked = LockType.NotLocked;
                IsParticipantProfSubjectsLocked = LockType.NotLocked;
            }

            base.ApplyLocks();

            // Set readonly for controls
            paramInfo.ChangeGiaEnabled = !IsChangeGiaLock;

            // The school selector needs both the school lock to be off and a mode other than
            // NewRowReadOnly.
            paramInfo.SchoolSelectorEnabled = !IsParticipantSchoolLockedToChange && CurrentMode != ControlMode.NewRowReadOnly;

            // Subject lists take the LockType values as they are, so a partial lock level reaches
            // the child controls unchanged.
            _shortSubjects.IsLocked = IsParticipantSubjectsLocked;
            _profilingSubjectsInfo.IsLocked = IsParticipantProfSubjectsLocked;

            //Управление видимостью кнопки "Восстановить"
            Buttons.RestoreVisible = DeletedOnly && Key.IsValnoren;


            IContentForm parentForm = ParentForm as IContentForm;
            if (parentForm != null)
            {
                // Group actions on the parent toolbar follow the same tree-node rule used for the
                // "Choose" column.
                parentForm.Toolbar.DisableGroupActions(IsActiveTreeNodeBlocked);
            }

            // The mass input button stays enabled when a row is selected, even if creation is not
            // allowed.
            Toolbar.ButtonEnabled(ContentToolbarActions.MassInput, AllowCreate || IsRowSelected);
        }

        /// <summary>
        /// True only for restricted users viewing a node that is not theirs. Example: a Key.IsMoyo
        /// user with MOYOId A on a node whose MOYONumber is B gets true, while a Key.IsValnoren
        /// user always gets false.
        /// </summary>
        private bool IsActiveTreeNodeBlocked
        {
            get { return !Key.IsValnoren && ((Key.IsMoyo && Key.MOYOId != (MOYONumber ?? Guid.Empty)) || (Key.IsSchool && Key.OYId != (OYNumber ?? Guid.Empty))); }
        }
        #endregion

        public void ChangeExamType(Gia examType)
        {
            examsInfo.InitializeExamTypeChanger(examType);
        }

        private void RefreshSelectedTabPage()
        {
            ClearCacheAndPopulateInfo();
        }

        #region Properties

        #region Participant controls proxy

        /// <summary>
        /// Proxy properties pass straight through to mainInfo; BlockedDate and BlockedDisable can
        /// only be written.
        /// </summary>
        public bool Blocked
        {
            get { return mainInfo.Blocked; }
            set { mainInfo.Blocked = value; }
        }

        public DateTime? BlockedDate
        {
            set { mainInfo.BlockedDate = value; }
        }

        public string BlockedReason
        {
            get { return mainInfo.BlockedReason; }
            set { mainInfo.BlockedReason = value; }
        }

        public bool BlockedDisable
        {
            set { mainInfo.BlockedDisable = value; }
        }

        #endregion

        #endregion

        #region Внутренние методы событий

        /// <summary>
        /// Вызывает событие Refresh.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
		public void RaiseEventRefresh(object sender, EventArgs e)
		{
			// The delegate is called without a null check, so at least one handler must be
			// attached to Refresh before this is called.
			_refresh(sender, e);
		}

		#endregion Внутренние методы событий

        #region Методы событий

        /// <summary>
        ///  Возникает после успешного обновления данных
        /// </summary>
        public event EventHandler Refresh
        {
            add { _refresh += value; }
            remove { _refresh -= value; }
        }

        #endregion

        #region Печать карточки

        /// <summary>
        /// Clears the cache and fills every page, not only the visible one, so the card report
        /// reads current data from all tabs; the report is built only when the parameter dialog
        /// returns OK.
        /// </summary>
        protected override void OnPrintCardReport()
        {
            if (IsRowSelected)
            {
                ClearCache();
                PopulateInfoAllPages();

                ParticipantCardReportParamsForm printForm = new ParticipantCardReportParamsForm();
                if (printForm.ShowDialog(this) == DialogResult.OK)
                    ParticipantCardReportHelper
                        .Prepare(this, printForm)
                        .ShowReport(ReportName, ParentForm);
            }
        }

        #endregion

        /// <summary>
        /// Chooses editors for the station grid row by row. The issue-date cell is read-only unless
        /// a wizard edit is open and the row has a station; the station cell gets a button only
        /// during a wizard edit and when CanDistributedParticipants allows it.
        /// </summary>
        private void gridViewStationWorkers_CustomRowCellEdit(object sender, CustomRowCellEditEventArgs e)
        {
            var entity = gridViewStationWorkers.GetRow(e.RowHandle) as StationExamSubjectEntity;
            if (entity == null) return;

            if (e.Column.FieldName == "ExamPassIssueDate")
            {
                if (CurrentMode != ControlMode.EditRowWizard || entity.StationId == Guid.Empty)
                {
                    var styleDate = new RepositoryItemTextEdit { ReadOnly = true };
                    if (entity.ExamPassIssueDate.HasValue)
                        styleDate.CustomDisplayText += (hyp, ev) =>
                        {
                            if (entity.ExamPassIssueSubject != null)
                                ev.DisplayText = String.Format("{0} ({1})", entity.ExamPassIssueDate.Value.Date.ToShortDate(),
                                  entity.ExamPassIssueSubject.FullName);
                            else
                                ev.DisplayText = String.Format("{0}", entity.ExamPassIssueDate.Value.Date.ToShortDate());
                        };

                    e.RepositoryItem = styleDate;
                }
            }

            // Outside the wizard no further editors are replaced, so the station cell keeps its
            // default editor.
            if (CurrentMode != ControlMode.EditRowWizard) return;

            if (e.Column.FieldName == "StationCodeString")
            {
                if (CanDistributedParticipants(entity))
                {
                    // The entity is kept in the item's Tag so that ButtonEdit_Click can find the
                    // row the button belongs to; a new item is created each time the event fires.
                    var hyperEdit = new RepositoryItemButtonEdit { Tag = entity };
                    hyperEdit.Click += ButtonEdit_Click;
                    hyperEdit.CustomDisplayText += (hyp, ev) => { ev.DisplayText = "Выбрать в ППЭ"; };

                    e.RepositoryItem = hyperEdit;
                }
            }
        }

        /// <summary>
        /// Checks run in order and the first rule that matches returns false; true only when none
        /// of them applies.
        /// </summary>
        private bool CanDistributedParticipants(StationExamSubjectEntity entity)
        {
            //ОО не имеет возможности запускать групповое распределение
            if (Key.IsSchool)
                return false;

            // The number 3 is compared as it stands; only Key.IsMoyo users are refused for that
            // wave code.
            if(Key.IsMoyo && entity.WaveCode == 3)
                return false;

            //Данные уже сформированы в пэ и выгружены
            if (Locker.IsPPEExportLock(entity.StationId, entity.ExamDate))
                return false;

            //Данные уже загружены в пэ
            if(Locker.IsParticipantInSeatOnExam(SelectedRow.Id, entity.ExamGlobalID))
                return false;

            //Дата распределения закрыта дальнейший запуск бессмысленен
            if (Locker.IsDateLocked(entity.ExamDate))
                return false;

            //Для устного экзамена распределение не требуется
            var subject = DatSubjects.FindByCode(entity.SubjectCode);
            // The subject is looked up by code and its IsVoice flag is read directly, so the code
            // must resolve to a subject.
            if (subject.IsVoice)
                return false;

            //Для устной формы распределение не требуется
            if (entity.GiaForm == GiaForm.Verbal)
                return false;

            return true;
        }

        /// <summary>
        /// Opens the single-appointment dialog for the station row whose button was pressed, and
        /// ignores clicks from anything that is not a ButtonEdit.
        /// </summary>
        private void ButtonEdit_Click(object sender, EventArgs e)
        {
            var btnEdit = sender as ButtonEdit;
            if (btnEdit == null)
                return;

            // The code expects the editor's Tag to hold the repository item, whose own Tag is the
            // entity stored when the editor was created.
            var entity = (((Control) sender).Tag as RepositoryItemButtonEdit).Tag;
            var examEntity = entity as StationExamSubjectEntity;
            if (examEntity == null) return;

            OpenSingleAppoint(this, new CustomEventArgs<StationExamSubjectEntity>(examEntity));
        }

        public bool SecondWaveControlVisible
        {
            // mainInfo follows the given value while the paramInfo copy is always hidden, whatever
            // value is passed.
            set
            {
                mainInfo.SecondWaveControlVisible = value;
                paramInfo.SecondWaveControlVisible = false;
            }
        }

        /// <summary>
        /// Never returns null: without a selected participant it returns
        /// RbdParticipants.NullObject, so callers can read members without a null check.
        /// </summary>
        public RbdParticipants SelectedRow
        {
            get
            {
                return (SelectedObject as RbdParticipants) ?? RbdParticipants.NullObject;
            }
        }

        /// <summary>
        ///     Возвращает объект участника по его внутреннему коду
        /// </summary>
        /// <param name="handle">внутренний код</param>
        /// <returns></returns>
        private RbdParticipants GetRowByHandle(int handle)
        {
            // Like SelectedRow, an invalid handle or a non-participant row gives NullObject
            // instead of null.
            return (participantView.GetRow(handle) as RbdParticipants) ?? RbdParticipants.NullObject;
        }

        /// <summary>
        /// Limits repositoryItemDateEdit1 to the focused row's ExamDate, so no later date can be
        /// picked in that editor.
        /// </summary>
        private void gridViewStationWorkers_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            var focusedRow = gridViewStationWorkers.GetFocusedRow() as StationExamSubjectEntity;
            if (focusedRow != null)
            {
                repositoryItemDateEdit1.MaxValue = Convert.ToDateTime(focusedRow.ExamDate);
            }
        }

        #region шаг 2

        public bool GiaAllowed
        {
            get { return paramInfo.GiaAllowed; }

            // One value is written to both paramInfo and examsInfo, while the getter reads only
            // paramInfo.
            set
            {
                paramInfo.GiaAllowed = value;
                examsInfo.GiaAllowed = value;
            }
        }

        public event EventHandler<GiaEventArgs> OnGiaChanged
        {
            add { _onGiaChanged += value; }
            remove { _onGiaChanged -= value; }
        }

        /// <summary>
        /// Re-raises the child's event with this control as sender, so subscribers see the
        /// participants control rather than examsInfo.
        /// </summary>
        private void examsInfo_OnGiaChanged(object sender, GiaEventArgs e)
        {
            if (_onGiaChanged != null)
            {
                _onGiaChanged(this, e);
            }
        }

        public event Action<GiaAccept> OnGiaAcceptChanged
        {
            add { _onGiaAcceptChanged += value; }
            remove { _onGiaAcceptChanged -= value; }
        }

        /// <summary>
        /// Passes paramInfo's GiaAccept value on unchanged, and only when a handler is attached.
        /// </summary>
        private void paramInfo_OnGiaAcceptChanged(GiaAccept obj)
        {
            if (_onGiaAcceptChanged != null)
            {
                _onGiaAcceptChanged(obj);
            }
        }

        public void ApplyAnotherSchoolLogic()
        {
            paramInfo.ApplyAnotherSchoolLogic();
        }

        public bool ParticipantExamDecisionsVisible
        {
            get { return mainInfo.ParticipantExamDecisionsVisible; }
            set { mainInfo.ParticipantExamDecisionsVisible = value; }
        }

        /// <summary>
        /// The cache is always cleared, but data is reloaded at once only when the station exam
        /// page is the one shown.
        /// </summary>
        public void AfterSingleAppoint()
        {
            ClearCache();
            if (SelectedTabPage == ParticipantCardPages.ExamOnStation)
            {
                PopulateInfo();
            }
        }

        public bool FormationForeignState
        {
            get { return paramInfo.FormationForeignState; }
            set { paramInfo.FormationForeignState = value; }
        }

        public bool ClosedEducation
        {
            get { return paramInfo.ClosedEducation; }
            set { paramInfo.ClosedEducation = value; }
        }

        public bool Disability
        {
            get { return paramInfo.Disability; }
            set { paramInfo.Disability = value; }
        }

        public bool TwoSubjects
        {
            get { return paramInfo.TwoSubjects; }
            set { paramInfo.TwoSubjects = value; }
        }

        public bool Refugee
        {
            get { return paramInfo.Refugee; }
            set { paramInfo.Refugee = value; }
        }

        /// <summary>
        /// Opus lists are kept by opusInfo; the selected list can only be read.
        /// </summary>
        public List<SchoolExamSubjectEntity> ParticipantsOpusOnSchool
        {
            get { return opusInfo.ParticipantsOpusOnSchool; }
            set { opusInfo.ParticipantsOpusOnSchool = value; }
        }

        public List<SchoolExamSubjectEntity> SelectedParticipantOpusOnSchool
        {
            get { return opusInfo.SelectedParticipantOpusOnSchool; }
        }

        #endregion

        #region Designer code

        /// <summary>
        /// Standard disposal: the designer's components are released only on explicit disposal,
        /// then the base class finishes.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
