/*
 * Builds a DevExpress participant card control that wires the events of its parameter, exam, opus,
 * main-info and grid sub-controls to its own handlers and public events. The constructor
 * subscribes every handler and sets which tabs, columns and buttons are visible, using
 * ConfigService flags, the Key type and user permissions. Most handlers raise one of the control's
 * own events, mostly with this control as sender, or copy a value into a property such as
 * GiaAllowed or Comment. Switching tabs repopulates the shown information.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Xml.Serialization;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using RBD.Client.Common.Entity;
using RBD.Client.Forms.Dialogs;
using RBD.Client.Forms.Controls.MVP;
using RBD.Client.Common;
using RBD.Client.Common.Enums;
using RBD.Client.Domain;
using System.Windows.Forms;
using RBD.Client.Forms.Controls.ControlCommon;
using RBD.Client.Forms.Controls.ParticipantControls;
using RBD.Client.Forms.Controls.ParticipantControls.MVP;
using RBD.Client.Services;
using RBD.Common.EventArgs;
using DevExpress.Data;
using System.Transactions;
using RBD.Common.Enums;
namespace RBD.Client.Forms.Controls
{
    [SecureAccess(ObjectType = SecureObjectType.Participants, CanRestore = true, AvailablePermissions = Client.Common.Enums.Permissions.ViewAndModify)]
    public partial class ParticipantsControl : UserControlBasePager, IParticipants
    {
        #region Обработчики событий
        /// <summary>
        /// Re-raised by paramInfo_OnGiaTypeChanged with this control as sender; it has no default
        /// handler, so it can be null.
        /// </summary>
        public event EventHandler OnGiaTypeChanged;

        #endregion

        /// <summary>
        /// Created once in the constructor and bound to the examsInfo sub-control.
        /// </summary>
        private readonly ParticipantExamsInfoControlPresenter _examControlPresenter;

        public ParticipantsControl()
        {
            
            // Must run first: every later statement reads or subscribes to designer-created
            // controls.
            InitializeComponent();

            _examControlPresenter = ParticipantExamsInfoControlPresenter.Create(examsInfo);

            SetupControls(xtraTabControl1, cardButtonsControl1, gridControl1);

            gridControl1.Click += gridControl1Choose_Click;
            // привязываю обработчик на изменение школы
            paramInfo.OnSchoolChanged += paramInfo_OnSchoolChanged;
            // Unchecking a GIA type in the parameter panel is passed to examsInfo, which decides
            // whether the uncheck can happen.
            paramInfo.OnGiaTypeUnchecking += gia => examsInfo.TryToGiaTypeUnchecking(gia);
            opusInfo.OnSelectParticipantOpusSchool += opusInfo_OnSelectParticipantOpusSchool;
            opusInfo.OnSelectingParticipantOpusSchool += OpusInfoOnOnSelectingParticipantOpusSchool;

            simpleButton1.Visible = Key.IsValnoren; // Изменение поискового адреса возта только РЦОЗу 

            gridViewStationWorkers.CellValueChanging += gridViewStationWorkers_CellValueChanging;

            // IsViewMode is read each time a value changes, not at construction, so these check
            // boxes follow the current mode.
            repositoryItemCheckEdit3.EditValueChanging += (o, e) => e.Cancel = IsViewMode;
            repositoryItemCheckEdit4.EditValueChanging += (o, e) => e.Cancel = IsViewMode;

            // Appeals, results and blanks tabs share one flag; IsConsolidationEnabled is virtual,
            // so a derived control can change all three at once.
            AppealsTab.PageVisible = ResultsTab.PageVisible = BlanksTab.PageVisible = IsConsolidationEnabled;
            
            // The certificate tab needs both consolidation and the separate certificate setting.
            CertificateTab.PageVisible = IsConsolidationEnabled && ConfigService.CertificateEnabled;

            xtraTabPage6.Visible = false; //Дубликаты

            xtraTabPage5.PageVisible = ConfigService.IsPlanningStage;

            if (!ConfigService.IsPlanningStage)
            {
                // The duplicates column is removed from the view, not just hidden, outside the
                // planning stage.
                participantView.Columns.Remove(DublicatesCountColumn);
            }
            paramInfo.ParticipantCategoyChanged += paramInfo_ParticipantCategoyChanged;

            // School keys get neither the select/unselect buttons nor cancelling of station
            // appointments.
            cancelAppointment.Visible = bt_UnselectAll.Visible = bt_SelectAll.Visible = (!Key.IsSchool);
            

            this.Buttons.OnResoreClick += btRestore_Click;
            simpleButton1.Click += simpleButton1_Click;
            simpleButton2.Click += simpleButton2_Click;
            xtraTabControl1.SelectedPageChanged += xtraTabControl1_SelectedPageChanged;
            bt_SelectAll.Click += bt_SelectAll_Click;
            bt_UnselectAll.Click += bt_UnselectAll_Click;
            cancelAppointment.Click += cancelAppointment_Click;
            btPrintPass.Click += btPrintPass_Click;
            btPrintOpusPass.Click += btPrintOpusPass_Click;
            Buttons.OnLocksClick += (s, e) => ShowLocks(s, e);
            // The doubles dialog request carries whether the participant is locked against change.
            mainInfo.ParticipantDoublesClick += (s, e) => OnParticipantDoublesOpen(this, new CustomEventArgs<Boolean>(IsParticipantLockedToChange));
            // Restore depends on Modify permission for participant exams, not on the Participants
            // object this control is secured by.
            Buttons.RestoreEnabled = UserPrincipal.UserPermissions.AllowAccess(SecureObjectType.ParticipantExam, RBD.Client.Common.Enums.Permissions.Modify);

            examsInfo.OnGiaChanged += examsInfo_OnGiaChanged;
            paramInfo.OnGiaAcceptChanged += paramInfo_OnGiaAcceptChanged;
            paramInfo.OnGiaTypeChanged += paramInfo_OnGiaTypeChanged;

            paramInfo.OnGiaAllowedChaged += paramInfo_OnGiaAllowedChaged;
            paramInfo.OnGiaAllowedChanging += ParamInfoOnOnGiaAllowedChanging;

            mainInfo.OnShowCommentDialog += ShowCommentDialog;
            mainInfo.OnShowExamDecisions += mainInfo_OnShowExamDecisions;

            paramInfo.OnShowCommentDialog += ShowCommentDialog;

            this.Load += ParticipantsControl_Load;
            
            opusTabPage.Text = Resource.OpusName;
            btPrintOpusPass.Text = $"Уведомление на {Resource.OpusAltName}";
        }

        void mainInfo_OnShowExamDecisions(object sender, EventArgs e)
        {
            OnShowExamDecisions(this, EventArgs.Empty);
        }

        /// <summary>
        /// Subject count column visibility is set once on Load, so a later change of IsDistribGia9
        /// is not reflected until the control loads again.
        /// </summary>
        private void ParticipantsControl_Load(object sender, EventArgs e)
        {
            //оставил только при загрузке 
            SubjectCountColumn.Visible = ConfigService.IsDistribGia9;
        }

        private void ShowCommentDialog(object sender, EventArgs eventArgs)
        {
            // The third argument makes the dialog read-only in view mode or when the key is not
            // Valnoren.
            var commentDlg = new TextEditDialog($"Комментарий к участнику {SelectedRow.Fio}", Comment, IsViewMode || !Key.IsValnoren);

            // The dialog is read-only in view mode or for non-VALNOREN keys; the mode is checked again
            // here so a Yes result never writes the comment in view mode.
            if (commentDlg.ShowDialog() == DialogResult.Yes && !IsViewMode)
            {
                Comment = commentDlg.TextValue;
            }
        }
        private void ParamInfoOnOnGiaAllowedChanging(object sender, ChangingEventArgs changingEventArgs)
        {
            // Outside Edit and Add modes the changing event is not forwarded, so nothing outside
            // handles it.
            if(CurrentMode == ControlMode.Edit || CurrentMode == ControlMode.Add)
                OnChangingGiaAllowed(sender, changingEventArgs);
        }

        private void paramInfo_OnGiaAllowedChaged(object sender, CustomEventArgs<bool> eventArgs)
        {
            // Copies the checked state reported by the parameter panel into this control's
            // GiaAllowed.
            GiaAllowed = eventArgs.Argument;
        }

        private void OpusInfoOnOnSelectingParticipantOpusSchool(object sender, CustomEventArgs<ChoosingOpusDate> customEventArgs)
        {
            OnChoosingParticipantOpusSchool(sender, customEventArgs);
        }

        private void paramInfo_OnGiaTypeChanged(object sender, EventArgs e)
        {
            // Checked for null because, unlike ParticipantCategoyChanged, this event starts with
            // no handler.
            if (OnGiaTypeChanged != null)
            {
                OnGiaTypeChanged(this, EventArgs.Empty);
            }
        }

        protected virtual bool IsConsolidationEnabled
        {
            get
            {
                return ConfigService.IsConsolidationEnabled;
            }
        }
        

        private void xtraTabControl1_SelectedPageChanged(object sender, DevExpress.XtraTab.TabPageChangedEventArgs e)
        {
            // Any tab switch reloads the participant information, whichever page is selected.
            PopulateInfo();
        }

        private void paramInfo_ParticipantCategoyChanged(object sender, EventArgs e)
        {
             // Passes the sub-control as sender and null event args; the event starts with an
             // empty delegate, so it is invoked without a null check.
             ParticipantCategoyChanged(sender, null);
        }

        /// <summary>
        /// Событие отмены записей выбранных участников на станции
        /// </summary>
        public event Action<Guid[],int[]> OnCancelStationAppoint;

        /// <summary>
        /// Событие смены категории участника
        /// </summary>
        public event EventHandler ParticipantCategoyChanged = delegate { };
        /// <summary>
        /// Raised by the Locks button handler set in the constructor; starts with an empty
        /// delegate.
        /// </summary>
        public event EventHandler ShowLocks = delegate { };
        /// <summary>
        /// Reads the value live from the parameter panel on each access.
        /// </summary>
        public bool IsSchoolChange { get { return paramInfo.IsSchoolChange; } }
    }
}
