/*
 * Edits and lists worker records: a grid shows the rows, and the detail card maps each view
 * property onto text boxes, a gender combo, the documentInfo sub-control and the certificate and
 * login panels. The grid's Choose column marks rows, and the toolbar group action opens a logins
 * report dialog for the marked rows only when at least one is marked. SwitchToMode and ApplyLocks
 * together decide what is editable: view mode disables the main panel, and the two lock flags
 * further disable the panel or the three name boxes. Editing any name box rebuilds the combined
 * name text in cb_fio.
 */
using System; 
using System.Collections.Generic; 
using System.ComponentModel; 
using System.Linq; 
using System.Windows.Forms; 
using DevExpress.Utils; 
using DevExpress.XtraEditors; 
using DevExpress.XtraGrid; 
using DevExpress.XtraGrid.Views.Base; 
using DevExpress.XtraGrid.Views.Grid.ViewInfo; 
using RBD.Client.Common; 
using RBD.Client.Common.Entity; 
using RBD.Client.Common.Enums; 
using RBD.Client.Forms.Controls.ControlCommon; 
using RBD.Client.Forms.Controls.MVP; 
using RBD.Client.Forms.Reporting; 
using RBD.Client.Forms.Reporting.MVP; 
using RBD.Common.Enums; 
using RBD.Common.EventArgs; 

namespace RBD.Client.Forms.Controls
{
    [SecureAccess(ObjectType = SecureObjectType.ValnorenStationWorker, AvailablePermissions = Permissions.View| Permissions.Managing, CanRestore = true)]
    public partial class ValnorenWorkersCardControl : UserControlSbor, IValnorenWorkerCard
    {
        public ValnorenWorkersCardControl()
        {
            InitializeComponent();
            SetupControls(cardButtonsControl1, gridStationWorkers, tabonExam);
            // All three name boxes share one handler, so a change in any of them rebuilds the
            // combined text.
            tb_Name.TextChanged += tb_Fio_TextChanged;
            tb_SecondName.TextChanged += tb_Fio_TextChanged;
            tb_Fio.TextChanged += tb_Fio_TextChanged;
            // ShowLocks starts with an empty delegate, so raising it here needs no null check.
            Buttons.OnLocksClick += (s, e) => ShowLocks(s, e);
            // Choose cells are toggled by hand through a hit test in gridControl1_Click rather
            // than by in-place editing.
            gridViewStationWorkers.Click += gridControl1_Click;
        }

        private void tb_Fio_TextChanged(object sender, EventArgs e)
        {
            // Uses the trimmed property values, so surname "A", name "B" and an empty second name
            // give "A B " with a trailing space.
            cb_fio.Text =  string.Format("{0} {1} {2}", Surname, Name, SecondName);
            cb_fio.Refresh();
        }

        public List<ValnorenWorkerDto> SelectedItems
        {
            get
            {
                // Reads the checked rows from the bound collection. It casts directly, unlike
                // GetSelectedItems, which tolerates another source type.
                return ((RbdBinding<ValnorenWorkerDto>) gridViewStationWorkers.DataSource).Where(p => p.Choose).ToList();
            }
        }

        public event EventHandler Refresh;

        /// <summary>
        /// Returns an empty list when the data source is null or is not an RbdBinding of worker
        /// rows. Otherwise it returns the Ids of checked rows in source order.
        /// </summary>
        public List<Guid> GetSelectedItems()
        {
            var list = new List<Guid>();
            var source = gridViewStationWorkers.DataSource as RbdBinding<ValnorenWorkerDto>;
            if (source == null)
                return list;

            foreach (var row in source)
            {
                if (row.Choose)
                    list.Add(row.Id);
            }
            
            return list;
        }

        protected override void GridSelectAll(bool select)
        {
            // RowCount and the handles 0..RowCount-1 cover the rows the view currently shows, so
            // rows hidden by a filter keep their Choose value.
            for (int i = 0; i < gridViewStationWorkers.RowCount; i++)
            {
                gridViewStationWorkers.SetRowCellValue(i, "Choose", select);
            }
        }

        public Guid? RowFocus
        {
            set
            {
                // A null value leaves focus unchanged, and so does an Id that matches no row.
                if (value.HasValue)
                {
                    for (int i = 0; i < gridViewStationWorkers.RowCount; i++)
                    {
                        var row = gridViewStationWorkers.GetRowCellValue(i, "Id");
                        // row is a boxed Guid and value is a Guid? with a value, which boxes to
                        // the same Guid, so Equals compares the ids.
                        if (row.Equals(value))
                        {
                            gridViewStationWorkers.FocusedRowHandle = i;
                            // A match at row 5 focuses row 5 and scrolls so row 4 is on top,
                            // keeping one row of context above it. A match at row 0 leaves the
                            // scroll position alone.
                            if (i > 0)
                                gridViewStationWorkers.TopRowIndex = i - 1;
                            return;
                        }
                    }
                }
            }
        }

        public int? SelectedDocumentType
        {
            set { documentInfo.DocumentTypeSelected = value; }
            get { return documentInfo.DocumentTypeSelected; }
        }

        public string Surname
        {
            get { return tb_Fio.Text.Trim(); }
            set { tb_Fio.Text = value; }
        }

        public string Name
        {
            get { return tb_Name.Text.Trim(); }
            set { tb_Name.Text = value; }
        }

        public string SecondName
        {
            get { return tb_SecondName.Text.Trim(); }
            set { tb_SecondName.Text = value; }
        }

        public string DocumentSeries
        {
            get{return documentInfo.DocumentSeries;}
            set { documentInfo.DocumentSeries = value; }
        }

        public string DocumentNumber
        {
            get { return documentInfo.DocumentNumber; }
            set { documentInfo.DocumentNumber = value; }
        }

        public bool FioEnabled
        {
            set { tb_Fio.Enabled = tb_Name.Enabled = tb_SecondName.Enabled = value; }
        }

        public Gender? Sex
        {
            // The combo holds the gender as a nullable int (see the setter). A null EditValue
            // reads back as null, and anything else is cast to Gender.
            get { return cb_gender.EditValue != null ? (Gender?)(Gender)cb_gender.EditValue : null; }
            set { cb_gender.EditValue = (int?)value; }
        }

        public int BirthYear
        {
            get { return tb_BirthYear.Text.Trim().To<int>(); }
            // Zero is shown as an empty box. The getter converts the trimmed text back with
            // To<int>.
            set { tb_BirthYear.Text = value == 0 ? string.Empty : value.ToString(); }
        }

        public ValnorenWorkerDto SelectedRow
        {
            // Falls back to the shared NullObject, so callers get a non-null row when nothing is
            // selected.
            get { return SelectedObject as ValnorenWorkerDto ?? ValnorenWorkerDto.NullObject; }
        }

        public override void SetSource<T>(RbdBinding<T> source, Guid? rowId)
        {
            base.SetSource(source, rowId);
            gridStationWorkers.EmbeddedNavigator.Enabled = true;
            // Recomputes grid summaries after the new source is bound, so totals match the new
            // rows.
            gridViewStationWorkers.UpdateSummary();
        }

        public List<EnumDescription> GenderTypes
        {
            set
            {
                cb_gender.Bind(value, "Value", "Description");
            }
        }

        public List<INameEntity<int>> DocumentTypes
        {
            get { return documentInfo.DocumentType; }
            set
            {
                documentInfo.DocumentType = value;
            }
        }

        public event EventHandler ShowLocks = delegate { };
        public event EventHandler<CustomEventArgs<Guid[]>> OnCertificatesIssuance;

        private void PanelMainEnabled(bool enabled)
        {
            // These controls are passed as exclusions to DisableControls. tbPhones, tbMails,
            // tbSnils and valnorenPositionTextEdit get their Enabled state set directly in
            // SwitchToMode instead.
            var exclude = GetExcludeControls();
            pnl_main.DisableControls(!enabled, exclude);
        }

        private Control[] GetExcludeControls()
        {
            // These panels and editors are left out of the bulk enable/disable of pnl_main.
            return new Control[]{panelWork, panelDopInfo, panelDopInfo, pnl_main, tbPhones, tbMails, tbSnils, valnorenPositionTextEdit};
        }

        public override void SwitchToMode(ControlMode mode)
        {
            // The base call sets CurrentMode first, and IsViewMode and documentInfo.CurrentMode
            // below depend on it.
            base.SwitchToMode(mode);
            PanelMainEnabled(!IsViewMode);
            tbPhones.Enabled = !IsViewMode;
            tbMails.Enabled = !IsViewMode;
            tbSnils.Enabled = !IsViewMode;
            valnorenPositionTextEdit.Enabled = !IsViewMode;
            documentInfo.CurrentMode = CurrentMode;
            if (!IsViewMode)
            {
                // Runs after the mode-based enable, so the lock overrides it and the main panel
                // stays disabled in edit mode. The four editors enabled above remain enabled.
                if (IsStationWorkerLockedToChange)
                {
                    PanelMainEnabled(false);
                }
                // The name boxes are re-enabled from the FIO lock flag, because PanelMainEnabled
                // may have changed them.
                FioEnabled = !IsWorkerFioLocked;
            }
        }

        public void UpdateRowGrid(ValnorenWorkerDto row)
        {
            GridController.AddOrUpdateRow(row);
        }

        public bool IsStationWorkerLockedToChange { get; set; }
        public bool IsWorkerFioLocked { get; set; }
        public override void ApplyLocks()
        {
            base.ApplyLocks();
            // A new record has no stored locks, so both flags are cleared before they are applied.
            if (IsNewMode)
            {
                IsStationWorkerLockedToChange = false;
                IsWorkerFioLocked = false;
            }
            // Unlike SwitchToMode, this checks CurrentMode against View directly when it decides
            // whether the name boxes are editable.
            FioEnabled = !IsWorkerFioLocked && CurrentMode != ControlMode.View;
            if (IsStationWorkerLockedToChange && !IsViewMode)
            {
                PanelMainEnabled(false);
            }
        }


        public bool CertificateExist
        {
            // Reads only panelControl1, while the setter shows or hides all three panels together.
            get { return panelControl1.Visible; }
            set
            {
                panelControl2.Visible = panelControl3.Visible = panelControl1.Visible = value;
            }
        }

        public string LoginStatus 
        { 
            set
            {
                // A null or empty status hides the whole login panel. The label text is still
                // assigned.
                loginStatusPanelControl.Visible = !string.IsNullOrEmpty(value);
                loginStatusLabelControl.Text = value;
            }
        }

        public string CertificateSubject
        {
            get { return certificateSujbectLabelControl.Text; }
            set { certificateSujbectLabelControl.Text = value; }
        }

        public string TokenSerial
        {
            get { return tokenSerialLabelControl.Text; }
            set { tokenSerialLabelControl.Text = value; }
        }

        public string Mails
        {
            get
            {
                return tbMails.Text;
            }
            set { tbMails.Text = value; }
        }

        public string Phones
        {
            get
            {
                return tbPhones.Text;
            }
            set { tbPhones.Text = value; }
        }

        public string Snils
        {
            get {
                // The getter returns tbSnils.Text passed through GetNumericSymbols. The setter
                // passes the value through ToSnilsFormat before showing it.
                return tbSnils.Text.GetNumericSymbols();
            }
            set {
                tbSnils.Text = value.ToSnilsFormat();
            }
        }

        public string ValnorenPosition
        {
            get { return valnorenPositionTextEdit.Text; }
            set { valnorenPositionTextEdit.Text = value; }
        }

        public string CertificateStatusName
        {
            get => certificateStatusNameLabelControl.Text;
            set { certificateStatusNameLabelControl.Text = value; }
        }

        public override void SubscribeToEvents()
        {
            base.SubscribeToEvents();
            // Registers the logins print action. The lambda runs the worker only after the
            // selection check in RunGroupAction.
            Toolbar.AddGroupAction(ContentToolbarActions.ValnorenWorkersLoginsPrint, (o, e) => RunGroupAction(WorkerMassLogins));
        }

        private void RunGroupAction(System.Action action) 
        {
            // With no checked rows, a message box asks the user to choose at least one worker, and
            // the action does not run.
            if (SelectedItems.Count > 0)
            {
                action.Invoke();
            }
            else
            {
                XtraMessageBox.Show(this, "Необходимо выбрать хотя бы одного сотрудника РЦОИ");
            }
        }

        private void WorkerMassLogins() 
        {
            // The presenter gets the list of checked rows built by SelectedItems when the dialog
            // is opened.
            var report = new ValnorenWorkerLoginsReportDialogPresenter(typeof(ValnorenWorkerLoginsReportDialog), SelectedItems);
            // Adds the handlers subscribed to this control's Refresh at this moment, so the dialog
            // can trigger the same refresh. Handlers added later are not forwarded.
            report.Refresh += Refresh;
            // The dialog is modal and owned by this control.
            report.CurrentView.ShowDialog(this);
        }

        private void gridControl1_Click(object sender, EventArgs e)
        {
            // MousePosition is in screen coordinates, so it is converted to grid-client
            // coordinates before the hit test.
            var point = gridStationWorkers.PointToClient(MousePosition);

            var hitInfo = gridViewStationWorkers.CalcHitInfo(point);

            // Only a click inside a row cell of the Choose column toggles anything. Clicks on
            // headers or other cells are ignored.
            if (hitInfo != null && hitInfo.InRowCell && hitInfo.Column.FieldName == nameof(ValnorenWorkerDto.Choose))
            {
                var valnorenWorkerDto = gridViewStationWorkers.GetRow(hitInfo.RowHandle) as ValnorenWorkerDto;
                gridViewStationWorkers.SetRowCellValue(hitInfo.RowHandle, nameof(ValnorenWorkerDto.Choose),
                    !valnorenWorkerDto.Choose);
                // Summaries are recomputed after each toggle so any totals over Choose stay
                // current.
                gridViewStationWorkers.UpdateSummary();
            }
        }
    }
}
