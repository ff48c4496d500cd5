/*
 * Lists exam stations as AutomaticAppointmentEntity rows in a grid and lets the user pick the
 * seating parameters that match the exam's GIA form. It raises events that an outside handler acts
 * on to run, try, cancel or inspect automatic and manual seating. Rows come in through
 * AppointmentEntities, and the user ticks Choose on rows that are not locked;
 * SelectedAppointmentEntities and GetParameters hand the choice back. After a run,
 * ShowGridResultSeat, GridResultSeatNotAppointed and ClearStatusSelectedItems write IsComplete,
 * Status and counts back into the rows, and gridViewAppointing_CustomDrawCell colours cells from
 * those values. The exam filter is reached through the parent form, so wiring happens in OnLoad,
 * and SetupVisibilityControls must pick a parameters panel before GetParameters, ClearFilter or
 * the height setup can use it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using RBD.Client.Common.Entity;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using RBD.Client.Common;
using RBD.Client.Common.Enums;
using RBD.Client.Forms.Controls.ControlCommon;
using DevExpress.XtraGrid.Views.Base;
using RBD.Common;
using RBD.Common.Enums;
using System.Data;
using System.Drawing;
using DevExpress.Utils.Menu;
using RBD.Client.Services.SeatingServices.Entity;
using RBD.Client.Forms.Controls.Planning.MVP;
using RBD.Client.Forms.MVP;
using DevExpress.XtraGrid.Views.Grid;
using RBD.Common.Interfaces;

namespace RBD.Client.Forms.Controls.Planning
{
    [SecureAccess(ObjectType = SecureObjectType.Seating, AvailablePermissions = Permissions.Execute)]
    public partial class AutomaticSeatingControl : UserControlBase, IAutomaticSeating, ILockPlanning
    {
        /// <summary>
        /// Same list the grid is bound to; it is only assigned through AppointmentEntities.
        /// </summary>
        private IList<AutomaticAppointmentEntity> dataSource;
        /// <summary>
        /// Stored by LockExamDate and read by the double-click handler, which refuses manual
        /// seating while it is true.
        /// </summary>
        private bool lockExamDate;
        private DXMenuItem _cancelManualSeatingMenuItem;
        /// <summary>
        /// The parameters panel for the current GIA form, chosen in SetupVisibilityControls; it
        /// stays null until that method has seen Verbal, Written or StandardAndVoice.
        /// </summary>
        private IParametersControlBase _parametersControl;

        /// <summary>
        /// ShowAppointment and ApplySeating start with an empty handler, so raising them works even
        /// when nobody has subscribed.
        /// </summary>
        public event EventHandler ShowAppointment = (a, b) => { };
        /// <summary>
        /// The argument is true only from the "cancel manual seating" drop-down item; every other
        /// cancel command passes false.
        /// </summary>
        public event Action<bool> CancelSeating;
        public event EventHandler ApplySeating = (a, b) => { };
        public event Action TrySeating;
        public event EventHandler OnShowUnappointParticipants;
        public event Action<Guid> OnShowReport;
        /// <summary>
        /// Receives the ids of chosen stations that fail the seated-count check in
        /// GridResultSeatNotAppointed, all in one call.
        /// </summary>
        public event Action<Guid[]> CancelErrorSeating;
        public event EventHandler OnExecuteManualSeating;

        /// <summary>
        /// The caption change and the hidden actions depend on Key.IsValnoren, so they are skipped in
        /// the designer, where that check is not run. Non-VALNOREN users lose the action panel and the
        /// seating menu items.
        /// </summary>
        public AutomaticSeatingControl()
        {
            InitializeComponent();
            if (DesignMode == false)
            {
                if (Key.IsValnoren) fParticipantsAppointed.Caption = "Распределено участников (без допуска к ГИА) (нет решения)";
            }
            // The drop-down on bt_CancelAppointing offers both cancel variants; the plain item
            // raises CancelSeating(false), the manual one CancelSeating(true).
            var menu = new DXPopupMenu();
            menu.Items.Add(new DXMenuItem("Отменить рассадку", (s, a) => CancelSeating(false)));
            _cancelManualSeatingMenuItem = new DXMenuItem("Отменить ручную рассадку", (s, a) => CancelSeating(true));
            menu.Items.Add(_cancelManualSeatingMenuItem);
            bt_CancelAppointing.DropDownControl = menu;
            // Wired in code; this handler only reacts to double clicks, while single-click cell
            // actions live in gridViewAppointing_RowClick_1.
            gridViewAppointing.RowClick += new DevExpress.XtraGrid.Views.Grid.RowClickEventHandler(gridViewAppointing_RowClick);
            if (DesignMode == false)
            {
                if (Key.IsValnoren == false)
                {
                    pnAction.Visible =
                    bt_cancelAppointParticipant.Visible =
                    ApplayToolStripMenuItem.Visible =
                    toolStripMenuItem2.Visible =
                    отменитьРассадкуВыбранныхППЭToolStripMenuItem.Visible = false;
                }
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // ExamFilter is read through ParentForm, which is only set once the control sits on a
            // form, so the filter is wired here and not in the constructor. If the parent is not
            // an IPlanningForm, nothing is subscribed and no parameters panel is chosen.
            if (ExamFilter != null)
            {
                ExamFilter.OnClear += ClearFilter;
                ExamFilter.OnSearch += Show;
                // Changing the subject can change the GIA form, so panels, the queue column and
                // the tab height are set up again.
                ExamFilter.OnSubjectChange += (s, args) => SetupVisibilityControls();
                
                SetupVisibilityControls();
            }
        }

        /// <summary>
        /// Runs once on load and again after every subject change in the filter.
        /// </summary>
        public void SetupVisibilityControls()
        {
            var isVerbalExam = ExamFilter != null && ExamFilter.IsVerbalExam;
            toolStripMenuItem2.Visible = Key.IsValnoren;
            // The queue-number column is shown only for verbal exams; with no filter it is hidden.
            maxQueueNumberGridColumn.Visible = isVerbalExam;

            // Selects the panel whose parameters GetParameters will return; a GiaForm outside
            // these three cases keeps the previous selection.
            switch (ExamFilter.GiaForm)
            {
                case GiaForm.Verbal:
                    _parametersControl = automaticSeatingParametersVoiceControl1;
                    break;
                case GiaForm.Written:
                    _parametersControl = automaticSeatingParametersControl1;
                    break;
                case GiaForm.StandardAndVoice:
                    _parametersControl = automaticSeatingParametersStandardAndVoiceControl1;
                    break;
            }

            // At most one panel is visible, the one matching the GIA form; for any other form all
            // three are hidden.
            automaticSeatingParametersControl1.Visible = ExamFilter.GiaForm == GiaForm.Written;
            automaticSeatingParametersVoiceControl1.Visible = ExamFilter.GiaForm == GiaForm.Verbal;
            automaticSeatingParametersStandardAndVoiceControl1.Visible = ExamFilter.GiaForm == GiaForm.StandardAndVoice;

            ParameterControlHeightSetup();
        }

        private void ParameterControlHeightSetup()
        {
            // The tab control is sized from the selected panel's own height plus a fixed 35; a
            // panel reporting 120 gives a height of 155.
            xtraTabControl2.Height = _parametersControl.CalculateHeight() + 35;
        }

        public IExamMainControl ExamFilter
        {
            get
            {
                // Returns null when the control is not hosted on an IPlanningForm.
                IPlanningForm planningForm = ParentForm as IPlanningForm;
                if (planningForm != null) return planningForm.ExamFilter;
                return null;
            }
        }

        public override string Text
        {
            get
            {
                // Reading Text always gives this fixed caption; assignments, including the one in
                // LockExamDate, go to base.Text.
                return "Автоматическая рассадка";
            }
            set
            {
                base.Text = value;
            }
        }

        public bool SeatButtonEnable
        {
            // Write-only; AppointmentEntities enables the apply button when rows exist, and
            // LockExamDate can disable it again.
            set
            {
                bt_ApplyAppointing.Enabled = value;
            }
        }

        public bool ShowWithUnappointedOnly
        {
            get { return cb_ShowWithUnappointedOnly.Checked; }
        }

        public T GetParameters<T>()
        {
            // Casts the selected panel to T, so the caller must ask for a type the current GIA
            // form's panel implements, or the cast throws.
            return (T)_parametersControl;
        }

        public IList<AutomaticAppointmentEntity> AppointmentEntities
        {
            get { return dataSource; }
            // The value must not be null, since its Count is read; an empty list binds the grid
            // but disables the apply button.
            set
            {
                dataSource = value;
                gridControlAppointing.DataSource = value;
                SeatButtonEnable = value.Count > 0;
            }            
        }

        public List<AutomaticAppointmentEntity> SelectedAppointmentEntities
        {
            get
            {
                // Reads the grid's current data source rather than the field and returns a new
                // list of rows with Choose set; it is empty when the grid is not bound to such a
                // list.
                var entities = gridControlAppointing.DataSource as IList<AutomaticAppointmentEntity>;
                return entities != null 
                    ? entities.Where(x => x.Choose).ToList() 
                    : new List<AutomaticAppointmentEntity>();
            }
        }

        /// <summary>
        /// A double-click opens manual seating only for VALNOREN users, only when the exam date is not
        /// locked and only on a row that is not locked on the station.
        /// </summary>
        private void gridViewAppointing_RowClick(object sender, DevExpress.XtraGrid.Views.Grid.RowClickEventArgs e)
        {
            if (e.Clicks == 2 && Key.IsValnoren)
            {
                if (!lockExamDate)
                {
                    var entity = gridViewAppointing.GetRow(e.RowHandle) as AutomaticAppointmentEntity;
                    if (entity != null)
                    {
                        if (!entity.LockOnStation)
                        {
                            if (OnExecuteManualSeating != null)
                            {
                                OnExecuteManualSeating(this, EventArgs.Empty);
                            }
                        }
                    }
                }                
            }
        }

        private void Show(object sender, EventArgs e)
        {
            // Triggered by the filter's search; an exam date is required, otherwise only a notice
            // is shown. ShowAppointment is raised with null event arguments.
            if (ExamFilter != null && ExamFilter.ExamDate.HasValue)
                ShowAppointment(this, null);
            else
                XtraMessageBox.Show(this, "Необходимо выбрать дату экзамена", "Внимание",
                                              MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void ClearFilter(object sender, EventArgs e)
        {
            // Resets the "unappointed only" box and the selected parameters panel when the filter
            // is cleared.
            cb_ShowWithUnappointedOnly.Checked = false;
            _parametersControl.Clear();
        }

        private void bt_ApplyAppointing_Click(object sender, EventArgs e)
        {
            if (ApplySeating != null)
            {
                ApplySeating(this, EventArgs.Empty);
            }
        }
        /// <summary>
        /// Sets Choose on every row not locked on the station, so locked rows keep their value;
        /// RefreshDataSource makes the grid show the changed flags.
        /// </summary>
        static void ChangeGridSelection(DevExpress.XtraGrid.GridControl gcontrol, bool selection)
        {
            var data = gcontrol.DataSource as IList<AutomaticAppointmentEntity>;
            if (data != null) data.Where(x=>x.LockOnStation == false).ToList().ForEach(x => x.Choose = selection);
            gcontrol.RefreshDataSource();
        }

        private void bt_SelectAll_Click(object sender, EventArgs e)
        {
            ChangeGridSelection(gridControlAppointing, true);
        }

        private void bt_UnselectAll_Click(object sender, EventArgs e)
        {
            ChangeGridSelection(gridControlAppointing, false);
        }

        private void bt_unappointedparticipants_Click(object sender, EventArgs e)
        {
            // Does nothing without a chosen exam date; no message is shown here, unlike Show.
            if (ExamFilter != null && ExamFilter.ExamDate.HasValue)
            {
                if (OnShowUnappointParticipants != null)
                {
                    OnShowUnappointParticipants(this, EventArgs.Empty);
                }
            }                
        }

        public AutomaticAppointmentEntity SelectedItem
        {
            // The focused row, or null when no row is focused.
            get { return gridViewAppointing.GetFocusedRow() as AutomaticAppointmentEntity; }
        }


        private void gridViewAppointing_RowClick_1(object sender, DevExpress.XtraGrid.Views.Grid.RowClickEventArgs e)
        {
            // Finds the column under the pointer so one click can act per cell; clicks outside a
            // column or on a non-entity row are ignored.
            var info = gridViewAppointing.CalcHitInfo(e.X, e.Y);
            if (info.Column == null) return;
            var entity = gridViewAppointing.GetRow(e.RowHandle) as AutomaticAppointmentEntity;
            if (entity == null) return;
            switch (info.Column.FieldName)
            {
                case "Choose":
                    {
                        if (!entity.LockOnStation)
                        {
                            // Goes through SetRowCellValue so the grid registers the toggle; rows
                            // locked on the station cannot be chosen.
                            gridViewAppointing.SetRowCellValue(e.RowHandle, gridViewAppointing.Columns["Choose"], !entity.Choose);
                        }
                        break;
                    }
                case "Status":
                    {
                        // A report opens only after the station has a seating status other than
                        // None.
                        if (entity.SeatStatus != AutomoticSeatStatus.None) OnShowReport(entity.StationId);
                        break;
                    }
                case "StationCode":
                    {
                        CardCaller.OpenStation(entity.StationId);
                        break;
                    }
            }
        }

        private void gridViewAppointing_CustomRowCellEdit(object sender, DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventArgs e)
        {
            // In the Choose column a locked row shows a lock image instead of the normal editor,
            // which is why clicks there are also ignored.
            if (e.Column == choose)
            {
                var rowItem = gridViewAppointing.GetRow(e.RowHandle) as AutomaticAppointmentEntity;
                if (rowItem != null && rowItem.LockOnStation)
                {
                    e.RepositoryItem = RepositoryItems.GetImage(RbdImages.Lock);
                }
            }
        }

        private void gridViewAppointing_CustomDrawCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
        {
            // The colour is decided in steps: a base colour from IsComplete, then per-column
            // overrides, then an IsAppoint row colour for cells that no earlier step returned
            // from.
            var item = gridViewAppointing.GetRow(e.RowHandle) as AutomaticAppointmentEntity;
            if (item != null)
            {
                Color color;
                // IsComplete is null for rows not yet seated in this run, true or false once a
                // result has been written back.
                if (item.IsComplete.HasValue)
                {
                    if (item.IsComplete.Value)
                    {
                        // A complete row turns LightCoral rather than green if it has participants
                        // without admission or worker specialization warnings.
                        color = item.ParticipantNotHaveGiaAllowed > 0 || item.IsWorkersSpecializationWarnings>0
							? Color.LightCoral //Выбранные для рассадки ППЭ, в которых есть участники без допуска к ГИА
                            : Color.Green; //Выбранные для рассадки ППЭ, в которых рассадка закончилась корректно
                        e.Appearance.BackColor = color;
                        e.Appearance.BackColor2 = color;
                    }
                    else
                    {
                        e.Appearance.BackColor = Color.Red; //Выбранные для рассадки ППЭ, в которых рассадка закончилась некорректно
                        e.Appearance.BackColor2 = Color.Red;
                        // A failed row is red in every cell; returning here skips the column and
                        // IsAppoint overrides.
                        return;
                    }
                }
                else
                {
                    // For rows without a result, LightCoral needs some but not all participants
                    // unseated: 3 of 20 unseated gives LightCoral, while 0 of 20 or 20 of 20 gives
                    // Gainsboro.
                    color = item.ParticipantsUnseated > 0 && item.ParticipantsUnseated != item.ParticipantsAppointed 
                        ? Color.LightCoral //Не выбранные для рассадки ППЭ в которых есть не рассаженные участники
                        : Color.Gainsboro; //Не выбранные для рассадки ППЭ без участников либо рассаженные полностью                    
                    e.Appearance.BackColor = color;
                    e.Appearance.BackColor2 = color;
                }
                if (e.Column != null)
                {
                    // For ЕГЭ (Ege), a station with a seating status and worker specialization warnings
                    // shows LightCoral in the Status cell. This check runs before the orange
                    // readiness check, so it wins over orange.
                    if (e.Column.FieldName == "Status" && 
	                    item.IsWorkersSpecializationWarnings > 0 &&
	                    ExamFilter.TestType == TestTypeCode.Ege &&
	                    item.SeatStatus > AutomoticSeatStatus.None)
                    {
                        e.Appearance.BackColor = Color.LightCoral;
                        e.Appearance.BackColor2 = Color.LightCoral;
                        return;
                    }
                    // Orange marks the Status cell when the station is not ready: no GEK member or
                    // no manager appointed, fewer than 15 participants on a station that is not
                    // StationIsTom, or a single GEK member where ЕГЭ with print/scan or a verbal
                    // exam needs two. Keep these conditions in step with the tooltip checks in
                    // gridViewAppointing_MouseMove.
                    if (e.Column.FieldName == "Status" && !(
                        item.IsWorkerGekAppointed != 0 && 
                        item.IsWorkerManagerAppointed != 0 && 
                        (item.ParticipantsAppointed>=15 || item.StationIsTom) &&
                        !((item.PrintEvvetiaOrScanTechnology>0 || ExamFilter.IsVerbalExam) && 
                        !ConfigService.IsDistribGia9 &&
                        ExamFilter.TestType == TestTypeCode.Ege &&
                        item.IsWorkerGekAppointed == 1)))
                    {
                        // For example, an ЕГЭ station with print technology, one GEK member, a
                        // manager and 20 participants, outside the GIA-9 setup, turns orange only
                        // because of the single GEK member.
                        e.Appearance.BackColor = Color.Orange;
                        e.Appearance.BackColor2 = Color.Orange;
                        return;
                    }
                    // In the appointed-participants column the two appearance colours are set
                    // independently, so both the admission state and the count without a decision
                    // show at once.
                    if (e.Column.FieldName == fParticipantsAppointed.FieldName)
                    {
                        e.Appearance.BackColor =
                            item.ParticipantNotHaveGiaAllowed > 0
                                ? Color.LightCoral //Есть участники без допуска
                                : Color.Gainsboro; //Нет участника без допуска
                        e.Appearance.BackColor2 = item.NotRespectfulParticipantWithoutDecision > 0 ? Color.Orchid : Color.Gainsboro;
                        return;
                    }                    
                }
                // Seated rows recolour every cell that reached this point, replacing the base
                // colour chosen above.
                if (item.IsAppoint)
                {
                    color =
                    item.ParticipantNotHaveGiaAllowed > 0
                        ? Color.LightCoral //Есть участники без допуска
                        : Color.LightSteelBlue; //Нет участника без допуска
                    e.Appearance.BackColor = color;
                    e.Appearance.BackColor2 = color;
                }
            }
        }

        private void simpleButton1_Click(object sender, EventArgs e)
        {
            // Manual seating from the button needs only a focused row; the handler can read it
            // through SelectedItem.
            var entity = gridViewAppointing.GetFocusedRow() as AutomaticAppointmentEntity;
            if (entity != null)
            {
                if (OnExecuteManualSeating != null)
                {
                    OnExecuteManualSeating(this, EventArgs.Empty);
                }
            }
            
        }

        private void toolStripMenuItem1_Click(object sender, EventArgs e)
        {
            if (TrySeating != null)
            {
                // Raised only when someone has subscribed.
                TrySeating();
            }                   
        }

        /// <summary>
        /// Menu version of the apply button, raising the same event.
        /// </summary>
        private void выполнитьРассадкуToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (ApplySeating != null)
            {
                ApplySeating(this, EventArgs.Empty);
            }
        }

        private void toolStripMenuItem2_Click(object sender, EventArgs e)
        {
            // Reuses the manual seating button logic, including its focused-row check.
            simpleButton1_Click(sender, e);
        }

        private void отменитьРассадкуВыбранныхППЭToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The context menu and the panel button both cancel ordinary seating, never only the
            // manual part.
            CancelSeating(false);
        }

        private void bt_cancelAppointParticipant_Click(object sender, EventArgs e)
        {
            CancelSeating(false);
        }

        /// <summary>
        /// Builds one tooltip line per problem on the hovered row; the GEK, manager, 15-participant
        /// and two-GEK checks match the orange rule in gridViewAppointing_CustomDrawCell. A row
        /// that is locked, already seated and has no manager shows three lines.
        /// </summary>
        private void gridViewAppointing_MouseMove(object sender, MouseEventArgs e)
        {
            var grid = sender as GridView;
            var info = grid.CalcHitInfo(new Point(e.X, e.Y));
            if (info.InRowCell)
            {
                var rowItem = grid.GetRow(info.RowHandle) as AutomaticAppointmentEntity;
                if (rowItem == null) return;
                var builder = new StringBuilder();
                if (rowItem.LockOnStation)
                {
                    builder.AppendLine("ППЭ заблокирован экспортом");
                }
                if (rowItem.IsAppoint)
                {
                    builder.AppendLine("Рассадка проведена");
                }
                if (rowItem.ParticipantsAppointed < 15 && !rowItem.StationIsTom)
                {
                    builder.AppendLine("В ППЭ распределено меньше 15 человек");
                }
                if (rowItem.IsWorkerManagerAppointed == 0)
                {
                    builder.AppendLine("Руководитель ППЭ не назначен");
                }
                if (rowItem.ParticipantNotHaveGiaAllowed > 0)
                {
                    builder.AppendLine("Участники без допуска к ГИА");
                }
                if (rowItem.IsWorkerGekAppointed == 0)
                {
                    builder.AppendLine(string.Format("Член {0} не назначен", Resource.GEK));
                }
                if ((rowItem.PrintEvvetiaOrScanTechnology > 0 || ExamFilter.IsVerbalExam) && !ConfigService.IsDistribGia9 &&
                    ExamFilter.TestType == TestTypeCode.Ege && rowItem.IsWorkerGekAppointed == 1)
                {
                    builder.AppendLine(string.Format("В ППЭ назначено меньше двух членов {0}",Resource.GEK));
                }
                // With no problems the hint is hidden; moving over anything other than a row cell
                // leaves the current hint unchanged until MouseLeave.
                if (builder.Length > 0)
                {
                    toolTipExamInfo.ShowHint(builder.ToString(), MousePosition);
                }
                else
                {
                    toolTipExamInfo.HideHint();
                }
            }
        }

        private void gridViewAppointing_MouseLeave(object sender, EventArgs e)
        {
            toolTipExamInfo.HideHint();
        }

        private void dropDownButton1_Click(object sender, EventArgs e)
        {
            // Opens the cancel menu built in the constructor.
            bt_CancelAppointing.ShowDropDown();
        }

        /// <summary>
        /// Raised from pnAction_Click only.
        /// </summary>
        public event EventHandler OnShowSeatLog;
        
        private void pnAction_Click(object sender, EventArgs e)
        {
            // The modifiers must be exactly Ctrl and Alt; holding Shift as well fails the equality
            // check.
            if (Control.ModifierKeys == (Keys.Control | Keys.Alt))
            {
                if (OnShowSeatLog != null)
                {
                    OnShowSeatLog(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Walks row handles 0 to RowCount-1. Rows already seated keep their result; the others
        /// lose IsComplete and Status, so drawing falls back to the not-yet-seated colours.
        /// </summary>
        public void ClearStatusSelectedItems()
        {
            for (var i = 0; i < gridViewAppointing.RowCount; i++)
            {
                var item = gridViewAppointing.GetRow(i) as AutomaticAppointmentEntity;
                if (item == null) continue;
                if (item.IsAppoint) continue;
                item.IsComplete = null;                
                gridViewAppointing.SetRowCellValue(i, gridViewAppointing.Columns["Status"], null);
                gridViewAppointing.RefreshRow(i);
            }            
        }

        /// <summary>
        /// Only chosen rows are updated. A row the report marks as seated gets IsAppoint set and
        /// keeps its IsComplete. A row already seated before is skipped. Every other chosen row is
        /// complete exactly when its station is not among the report's bad stations, and it gets
        /// the warning count and the "Отчет" status.
        /// </summary>
        public void ShowGridResultSeat(SeatingReport report, AutomaticAppointmentEntity[] selectedItems)
        {
            var badStations = report.GetBadStations();
            for (int i = 0; i < gridViewAppointing.RowCount; i++)
            {
                var item = gridViewAppointing.GetRow(i) as AutomaticAppointmentEntity;
                if (item == null) continue;
                if (!item.Choose) continue;
                if (report.StationInfo(item.StationId) != null && report.StationInfo(item.StationId).IsAppoint)
                {
                    gridViewAppointing.SetRowCellValue(i, gridViewAppointing.Columns["IsAppoint"], 1);
                    gridViewAppointing.SetRowCellValue(i, gridViewAppointing.Columns["IsComplete"], item.IsComplete);
                    gridViewAppointing.RefreshRow(i);
                    continue;
                }
                if (item.IsAppoint) continue;
                item.IsComplete = !badStations.Contains(item.StationId);
                item.IsReportPrepared = true;
                // The warning count is only copied when the report has an entry for the station;
                // otherwise the old value stays.
                if (report.StationInfo(item.StationId)!=null)item.IsWorkersSpecializationWarnings = report.StationInfo(item.StationId).WorkersSpecializationWarnings.Count;
                gridViewAppointing.SetRowCellValue(i, gridViewAppointing.Columns["IsComplete"], item.IsComplete);
                gridViewAppointing.SetRowCellValue(i, gridViewAppointing.Columns["Status"], "Отчет");
                gridViewAppointing.RefreshRow(i);
            }
        }

        public void RefreshGridData()
        {
            // Re-reads the bound rows so values changed outside the grid show up.
            gridViewAppointing.RefreshData();
        }

        /// <summary>
        /// Показывает, в каких ППЭ не осталось не рассаженых участников после рассадки
        /// </summary>
        /// <param name="stationNotAppointed"></param>
        public void GridResultSeatNotAppointed(IList<RBD.Client.Common.Entity.Tuple<Guid, int, int>> stationNotAppointed)
        {
            var stationIds = new List<Guid>();
            for (int i = 0; i < gridViewAppointing.RowCount; i++)
            {
                var item = gridViewAppointing.GetRow(i) as AutomaticAppointmentEntity;
                if (item == null) continue;
                if (!item.Choose) continue;
                if (stationNotAppointed.Any(z => z.X1 == item.StationId))
                {
                    item.ParticipantsSeated = stationNotAppointed.First(z=>z.X1 == item.StationId).X2;
                    item.WorkerAppointCount = stationNotAppointed.First(z => z.X1 == item.StationId).X3;
                    // Seating is complete when admitted participants equal seated plus negative
                    // decisions: 30 admitted, 28 seated and 2 negative passes, while 27 seated
                    // fails and the station id is collected.
                    if (item.Choose && item.ParticipantsWithGiaAllowed != (item.ParticipantsSeated + item.NegativeDesionCount))
                    {
                        item.IsComplete = false;
                        stationIds.Add(item.StationId);
                    }
                    else item.IsComplete = true;                        
                    gridViewAppointing.SetRowCellValue(i, gridViewAppointing.Columns["IsComplete"], item.IsComplete);
                    gridViewAppointing.RefreshRow(i);
                }
            }
            // Failures are reported together after the loop: one CancelErrorSeating call with
            // every failing id, then one error message.
            if (stationIds.Count > 0)
            {
                CancelErrorSeating(stationIds.ToArray());
                XtraMessageBox.Show(this, "В некоторых ППЭ рассадка завершилась некорректно", "Ошибка в рассадке",
                        MessageBoxButtons.OK, MessageBoxIcon.Error); 
            }
        }

        public bool LockExamDate
        {
            // Write-only; true disables every seating command listed below and, through
            // lockExamDate, blocks double-click manual seating. False enables them all again,
            // including the apply button, whatever the row count.
            set
            {
                lockExamDate = value;
                Text =
                    value
                        ? "Назначение ППЭ на экзамены [На данную дату есть бланки. Редактирование невозможно]"
                        : "Назначение ППЭ на экзамены";
                ApplayToolStripMenuItem.Enabled =
                bt_cancelAppointParticipant.Enabled =
                bt_ApplyAppointing.Enabled =
                bt_CancelAppointing.Enabled =
                toolStripMenuItem1.Enabled =
                manualSeatingSimpleButton.Enabled =
                toolStripMenuItem2.Enabled =
                отменитьРассадкуВыбранныхППЭToolStripMenuItem.Enabled = !value;
            }
        }
    }
}
