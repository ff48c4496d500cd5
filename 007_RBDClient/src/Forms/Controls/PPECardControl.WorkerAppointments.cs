/*
 * Handles the worker-appointment tabs and several grid, editor and lock events of the station
 * card. Most handlers act only when a station row is selected. They read it through SelectedRow
 * and open worker dialogs through presenters whose UpdateParentView callback calls RefreshTabPage.
 * RefreshTabPage clears the cache and reloads only if the affected tab is the one on screen; other
 * tabs reload when the user switches to them. Many properties just forward to the two child
 * appointment controls, and the lock properties and the group-operation hints depend on Key flags
 * through IsActiveTreeNodeBlocked.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;
using RBD.Client.Common.Entity;
using RBD.Client.Domain;
using RBD.Client.Forms.Controls.ControlCommon;
using RBD.Client.Forms.Controls.Planning.WorkersAppointmentControls;
using RBD.Client.Forms.Dialogs;
using RBD.Client.Forms.Dialogs.MVP;
using RBD.Client.Forms.MVP;
using RBD.Client.Forms.Controls.MVP;
using RBD.Common;
using RBD.Common.Enums;
using RBD.Common.EventArgs;
using RBD.Common.Interfaces;
using RBD.Client.Common;

namespace RBD.Client.Forms.Controls
{
    public partial class PPECardControl : UserControlSbor, IPPECard
    {
        #region properties

        /// <summary>
        /// Fills the new station from school SchoolId: its name, area, government, phones and
        /// mails. It then raises OnSelectSchoolAddress with exactly one address id. If the school is not found,
        /// nothing on the card changes.
        /// </summary>
        private void OnInsertByOY(Guid SchoolId)
        {
            // The lookup comes before any assignment, so a missing school leaves every card
            // property as it was.
            var sch = RbdSchools.TryFind(SchoolId);
            if (sch == null) return;
            StationName = sch.ShortName;
            SelectedSchool = SchoolId;
            SchoolName = new NameEntity<Guid>(sch.Id, sch.SchoolName);
            IsTOM = sch.IsTOM;
            SelectedArea = sch.Area.Id;
            AreaName = new NameEntity<Guid>(sch.Area.Id, sch.Area.AreaName);
            SelectedGovernment = sch.Government.Id;
            GovernmentName = new NameEntity<Guid>(sch.Government.Id, sch.Government.GovernmentName);
            //если адресов больше чем 1
            if (sch.Addresses.Count > 1)
            {
                AdressDictionaryDialogPresenter presenter;
                // The presenter is given the whole school object, so the dialog can offer that
                // school's addresses.
                presenter = new AdressDictionaryDialogPresenter(typeof(RBD.Client.Forms.Dialogs.CommonDictionaryDialog), sch);
                presenter.View.AllowMultiselect = false;
                // ShowDialog cannot be called on a form that is already visible, so the view is
                // hidden first.
                presenter.CurrentView.Visible = false;
                presenter.View.FormTitle = "Выбор адреса для создаваемого ППЭ из адресов ОО";
                // Cancelling, or any selection count other than one, falls through to the else
                // branch, which uses the school's first address.
                if (presenter.CurrentView.ShowDialog(this) == DialogResult.OK && presenter.Selections.Count == 1)
                {
                    // The selection is cast to Guid; if it is null, no address event is raised at
                    // all.
                    var selection = presenter.Selections.FirstOrDefault();
                    if (selection != null)
                    {
                        OnSelectSchoolAddress(this, new CustomEventArgs<Guid>((Guid)selection));
                    }
                }
                else
                {
                    SchoolAddressChoose(sch);
                }
            }
            //если адрес 1
            else if (sch.Addresses.Count == 1)
            {
                SchoolAddressChoose(sch);
            }
            else
            {
            //если адресов нет
            OnSelectSchoolAddress(this, new CustomEventArgs<Guid>(Guid.Empty));
            }
            // Phones and mails are copied after the address step, so every branch above gets them.
            Phones = sch.Phones;
            Mails = sch.Mails;
        }

        public void SchoolAddressChoose(RbdSchools sch)
        {
            // First() throws on an empty collection, so callers must pass a school with at least
            // one address, as both call sites here do.
            Guid adress = sch.Addresses.First().Address.Id;
            OnSelectSchoolAddress(this, new CustomEventArgs<Guid>(adress));
        }

        #endregion

        #region methods
        private void ddlPCenters_Properties_Closed(object sender, DevExpress.XtraEditors.Controls.ClosedEventArgs e)
        {
            // Only a cancel clears the choice; other close modes keep the value set by the popup.
            if (e.CloseMode == DevExpress.XtraEditors.PopupCloseMode.Cancel)
            {
                this.SelectedPCenter = null;
            }
        }
        private void gridView3_RowClick(object sender, MouseEventArgs e)
        {
            // Needs a double click and either update permission; a card in View mode opens the
            // dialog in View, any other mode opens it in Edit.
            if (e.Clicks == 2 && (AllowUpdate || AllowUpdateExceptCode))
            {
                ShowAuditoriumDialog(CurrentMode == ControlMode.View ? ControlMode.View : ControlMode.Edit);
            }
        }
        #endregion

        #region СВОС/ДОСВ
        private void swosAppointmentControl_OnAddClick()
        {
            if (IsRowSelected)
            {
                // The dialog works on the selected station's id; its refresh callback reloads the
                // worker tab only if that tab is on screen.
                var presenter = new SelectPPEWorkersPresenter(typeof(SelectPPEWorkersDialog), SelectedRow.Id);
                presenter.UpdateParentView += (a, b) => { RefreshTabPage(PPECardTabPages.WorkerAppointments); };
                presenter.ShowForm(this);
            }
        }

        private void swosAppointmentControl_OnDeleteClick()
        {
            // Does nothing when no station row is selected. With no workers chosen, the user gets
            // a message instead of OnUnappointWorkers firing.
            if (gridViewStations.GetSelectedRows().Length > 0)
            {
                if (SelectedStationWorkers.Count == 0)
                    XtraMessageBox.Show(this, "Выберите работников", "Внимание",
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                else OnUnappointWorkers(SelectedRow);
            }
        }

        /// <summary>
        /// These members keep no state here; each reads or writes the exam-appointment child
        /// control.
        /// </summary>
        public List<INameEntity<int>> WavesList { set { swoeAppointmentControl.WavesList = value; } }
        public DatExams ExamSelected { get { return swoeAppointmentControl.ExamSelected; } }
        public DatExams[] SelectedExams { get { return swoeAppointmentControl.SelectedExams; } }
        
        public string SelectedDate { get { return swoeAppointmentControl.SelectedDate; } }
        public int? SelectedWave { get { return swoeAppointmentControl.SelectedWave; } }

        //СВОС и ДОСВ == PPEWorkerEntity
        public List<PPEWorkerEntity> StationWorkers { set { swosAppointmentControl.StationWorkers = value; } }
        public List<PPEWorkerEntity> SelectedStationWorkers { get { return swosAppointmentControl.SelectedStationWorkers; } }
        /// <summary>
        /// Hidden keeps the designer from writing this list into the generated initialization code.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibility(
   System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public List<PPEWorkerEntity> StationWorkersOnExam
        {
            get { return swoeAppointmentControl.StationWorkersOnExam; }
            set { swoeAppointmentControl.StationWorkersOnExam = value; }
        }

        /// <summary>
        /// Subscribers are stored in the private delegate onUnappointWorkersOnExamCommon, which the
        /// unappoint handler below invokes.
        /// </summary>
        public event Action<KeyValuePair<DatExams[], StationsEntity>> OnUnappointWorkersOnExamCommon { add { onUnappointWorkersOnExamCommon += value; } remove { onUnappointWorkersOnExamCommon -= value; } }

        private void swoeAppointmentControl_OnAppointWorkersClick()
        {
            if (IsRowSelected)
            {
                // Without a current exam the user gets a message and no dialog opens.
                if (ExamSelected == null)
                {
                    XtraMessageBox.Show(this, "Не выбран экзамен");
                    return;
                }
                // A false result from the child control stops the whole operation before any
                // dialog is created.
                if (!swoeAppointmentControl.CanChangeDataPPE(SelectedRow.Id, SelectedRow.StationCode.ToString())) return;
                // Ids of all selected exams are sent, not only ExamSelected.
                var idsExams = SelectedExams.Select(x => x.ExamGlobalID).ToArray();
                var presenter = new SelectPPEWorkersOnExamPresenter(typeof(SelectPPEWorkersOnExamDialog), SelectedRow.Id, idsExams);
                presenter.UpdateParentView += (a, b) => { RefreshTabPage(PPECardTabPages.WorkerAppointments); };
                presenter.ShowForm(this);
                // Runs as soon as ShowForm returns, whatever the dialog does; the dialog's own
                // callback refreshes the worker tab instead.
                RefreshTabPage(PPECardTabPages.ExamAppointments);
            }
        }
        /// <summary>
        /// ClearCache always runs, so a tab that is not shown gets fresh data when
        /// tab_SWOS_SelectedPageChanged calls PopulateInfo.
        /// </summary>
        private void RefreshTabPage(PPECardTabPages page)
        {
            ClearCache();
            if (SelectedTabPage == page)
            {
                PopulateInfo();
            }
        }

        private PPECardTabPages SelectedTabPage
        {
            get
            {
                // Each tab page's Tag must hold a PPECardTabPages value, or this cast throws.
                return (PPECardTabPages)tab_SWOS.SelectedTabPage.Tag;
            }
        }

        private int[] SelectedExamIds
        {
            // With no selected exams this gives an empty array instead of a null.
            get { return SelectedExams.Any() ? SelectedExams.Select(x => x.ExamGlobalID).ToArray() : new int[0]; }
        }
        private void swoeAppointmentControl_OnAppointWorkersCommonClick()
        {
            if (IsRowSelected)
            {
                if (!swoeAppointmentControl.CanChangeDataPPE(SelectedRow.Id, SelectedRow.StationCode.ToString())) return;
                // Uses the same dialog type as the station worker list, but the shared presenter
                // gets the station id and the exam ids.
                var presenter = new SelectPPEWorkersOnExamSharedPresenter(typeof(SelectPPEWorkersDialog), SelectedRow.Id, SelectedExamIds);
                presenter.UpdateParentView += (a, b) => { RefreshTabPage(PPECardTabPages.ExamAppointments); };
                presenter.ShowForm(this);
            }
        }

        private void swoeAppointmentControl_OnWaveChanged()
        {
            if (IsRowSelected)
            {
                swoeAppointmentControl.ChangeWave(SelectedRow.Id);
            }
        }
        private void swoeAppointmentControl_OnExamDateChanged()
        {
            // A date change is passed on only once a wave has been chosen.
            if (IsRowSelected && SelectedWave.HasValue)
            {
                swoeAppointmentControl.ChangeExamDate(SelectedRow.Id);
            }
        }

        private void swoeAppointmentControl_OnFindOnExamClick()
        {
            if (IsRowSelected && ExamSelected != null)
            {
                RefreshTabPage(PPECardTabPages.ExamAppointments);
            }
        }

        private void swoeAppointmentControl_OnUnappointFromExamClick()
        {
            if (IsRowSelected && ExamSelected != null)
            {
                if (!swoeAppointmentControl.CanChangeDataPPE(SelectedRow.Id, SelectedRow.StationCode.ToString())) return;

                // All() is true for an empty list as well, so no assignments at all also shows the
                // message.
                if (swoeAppointmentControl.StationWorkersOnExam.All(x => !x.Choose))
                {
                    XtraMessageBox.Show(this, "Нет выбраных назначений на экзамен.", "Опрация невозможна");
                    return;
                }
                // The key is the selected exam array and the value is the selected station.
                onUnappointWorkersOnExamCommon(new KeyValuePair<DatExams[], StationsEntity>(SelectedExams, SelectedRow));
            }
        }

        public bool LockExamDate
        {
            set
            {
                // The single chained assignment gives all five buttons the same value: locking
                // disables them all, unlocking enables them all.
                var isUnlocked = !value;
                swosAppointmentControl.IsAddButtonEnabled = swosAppointmentControl.IsDeleteButtonEnabled =
                    swoeAppointmentControl.IsAppointWorkersEnabled = swoeAppointmentControl.IsUnappointWorkersEnabled =
                    swoeAppointmentControl.IsAppointFromCommonListEnabled = isUnlocked;
            }
        }

        #endregion

        #region IView

        public void UpdateRowGrid(StationsEntity row)
        {
            // The card is switched to View before the grid row is added or replaced.
            if (!IsViewMode)
            {
                SwitchToMode(ControlMode.View);
            }
            GridController.AddOrUpdateRow(row);
        }

        #endregion

        private void tab_SWOS_SelectedPageChanged(object sender, TabPageChangedEventArgs e)
        {
            PopulateInfo();
        }

        private void StationParticipantView_RowClick(object sender, DevExpress.XtraGrid.Views.Grid.RowClickEventArgs e)
        {
            var view = sender as DevExpress.XtraGrid.Views.Grid.GridView;
            var hitInfo = view.CalcHitInfo(e.X, e.Y);
            // Only clicks inside a data cell count, and only on the SchoolCode column do they open
            // the school card for the row's SchoolId.
            if (!hitInfo.InRowCell)
                return;
            StationParticipantEntity pg = view.GetRow(e.RowHandle) as StationParticipantEntity;
            if (pg == null)
                return;
            string fieldName = hitInfo.Column.FieldName;
            if (fieldName == nameof(StationParticipantEntity.SchoolCode))
            {
                CardCaller.OpenSchool(pg.SchoolId);
            }
        }

        private void gridViewStations_CustomRowCellEdit(object sender,
            DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventArgs e)
        {
            // With Key.IsValnoren the default editor is kept.
            if (Key.IsValnoren) return;
            if (e.Column.FieldName == "Choose")
            {
                // For a blocked node, the Choose cell shows an image item instead of the default
                // editor.
                if (IsActiveTreeNodeBlocked)
                    e.RepositoryItem = RepositoryItems.GetImage(RbdImages.Invisible);
            }
        }

        private void gridViewStations_MouseMove(object sender, MouseEventArgs e)
        {
            if (Key.IsValnoren) return;
            // Returns at once when the pointer is over no column.
            var hi = gridViewStations.CalcHitInfo(e.Location);
            if (hi.Column == null) return;

            if (hi.InRowCell)
            {
                switch (hi.Column.FieldName)
                {
                    case "Choose":
                        // IsActiveTreeNodeBlocked is false whenever Key.IsSchool is true, so at
                        // most one of these two hints is shown.
                        if (Key.IsSchool)
                        {
                            toolTipExamInfo.ShowHint("Групповые операции для ППЭ запрещены",
                                System.Windows.Forms.Control.MousePosition);
                        }
                        if (IsActiveTreeNodeBlocked)
                        {
                            toolTipExamInfo.ShowHint("Для проведения групповых операций перейдите на вкладку своего МСУ",
                                System.Windows.Forms.Control.MousePosition);
                        }
                        break;
                }
            }
            else
                toolTipExamInfo.HideHint();
        }

        private void gridViewStations_MouseLeave(object sender, EventArgs e)
        {
            toolTipExamInfo.HideHint();
        }

        public override void ApplyLocks()
        {
            base.ApplyLocks();
            // Group actions are toggled only when the parent form implements IContentForm.
            if (ParentForm is IContentForm fm)
                fm.Toolbar.DisableGroupActions(IsActiveTreeNodeBlocked);
        }

        /// <summary>
        /// Example: with IsValnoren and IsSchool both false, IsMoyo true and MOYOId 5, a MOYONumber
        /// of 5 gives false (not blocked) and 7 gives true.
        /// </summary>
        private bool IsActiveTreeNodeBlocked => !Key.IsValnoren && !(Key.IsMoyo && MOYONumber == Key.MOYOId) && !Key.IsSchool;


        public bool LockCode
        {
            get { return tbStationCode.Properties.ReadOnly; }
            set { tbStationCode.Properties.ReadOnly = value; }
        }
        public bool LockedToChange
        {
            get { return !pg_params.Enabled; }
            // The setter locks both the parameters page and the address page, but the getter reads
            // only the parameters page.
            set { pg_params.Enabled = page_address.Enabled = !value; }
        }

        private void gridView3_CustomColumnSort(object sender, DevExpress.XtraGrid.Views.Base.CustomColumnSortEventArgs e)
        {
            if (e.Column.Name == "FAuditoriumCode")
            {
                // Orders codes by length first, then by string comparison: "9" against "10" gives
                // 1 - 2 = -1, so "9" comes first; "12" against "10" has equal length and falls to
                // the string comparison, which puts "10" first.
                e.Result = e.Value1.ToString().Length - e.Value2.ToString().Length;
                if (e.Result == 0)
                    e.Result = string.Compare(e.Value1.ToString(), e.Value2.ToString());
                e.Handled = true;
            }

        }
        /// <summary>
        /// Falls back to StationsEntity.NullObject, so this property never yields null; handlers
        /// still test IsRowSelected before using it.
        /// </summary>
        public StationsEntity SelectedRow => SelectedObject as StationsEntity ?? StationsEntity.NullObject;

        private void ebNCP_CheckedChanged(object sender, EventArgs e)
        {
            // Both checkboxes raise the same event and tell the change apart only by the flag they
            // pass.
            OnChangeHomeNCP(sender, new CustomEventArgs<StationFlags>(StationFlags.IsNCP));
        }
        private void ebPPEatHome_CheckedChanged(object sender, EventArgs e)
        {
            OnChangeHomeNCP(sender, new CustomEventArgs<StationFlags>(StationFlags.IsPrivate));
        }

        private void ebPPEatHome_CheckedChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
        {
            // Outside New and Edit modes the change passes unchecked; unchecking never consults
            // subscribers.
            if (!IsNewMode && !IsEditMode) return;
            if ((bool)e.NewValue)
            {
                var eventArgs = new System.ComponentModel.CancelEventArgs();
                OnChangingPPEatHome(sender, eventArgs);
                // A subscriber to OnChangingPPEatHome can veto the check by setting Cancel.
                e.Cancel = eventArgs.Cancel;
                // oySelector is refreshed after the subscribers have run, even when the check was
                // vetoed.
                oySelector.Refresh();
            }
        }

        public void SetupRegionAttributes(TORNETOR.Client.Dto.Interfaces.IKeyCode key)
        {
            // Only when key.IsZoo is set does the address editor switch to plain text entry;
            // otherwise it stays as it is.
            if (key.IsZoo) this.addressButtonEdit.SwitchToTextEditControl();
        }

        private void rbdTextEdit2_EditValueChanged(object sender, EventArgs e)
        {

        }

        protected override void Dispose(bool disposing)
        {
            // Only the designer's components container is disposed here, and only on an explicit
            // dispose; the base class handles the rest.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
