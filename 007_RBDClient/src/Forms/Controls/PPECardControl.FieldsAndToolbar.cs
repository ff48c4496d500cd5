/*
 * Binds the PPE card's IPPECard properties to its editors and wires the card's event handlers and
 * group toolbar actions. Numeric fields are parsed from text with To<int>, and flags map to check
 * boxes or a radio group. Clicking the "Choose" cell marks stations in the grid, and
 * GetSelectedItems collects the marked ids for the group delete and cancel-block actions, which
 * hand them to subscribers through events. The area, MSU and OO selectors store the chosen ids;
 * choosing an OO also fills the station's name, contacts and government and then offers that OO's
 * addresses. Key flags (IsSchool, IsValnoren, IsMoyo, IsZoo) hide tabs, restrict toggling and
 * decide which toolbar actions exist.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraTab;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using RBD.Client.Common;
using RBD.Client.Common.Entity;
using RBD.Client.Common.Enums;
using RBD.Client.Domain;
using RBD.Client.Forms.Controls.ControlCommon;
using RBD.Client.Forms.Controls.MVP;
using RBD.Client.Forms.Controls.Planning;
using RBD.Client.Forms.Dialogs;
using RBD.Client.Forms.Dialogs.MVP;
using RBD.Client.Forms.MVP;
using RBD.Client.MVP;
using RBD.Common.Enums;
using RBD.Common.EventArgs;
using RBD.Common.Interfaces;
using DevExpress.XtraBars;

namespace RBD.Client.Forms.Controls
{
	public partial class PPECardControl : UserControlSbor, IPPECard
	{
		#region Реализация интерфейса IPPECard
		/// <summary>
		/// Код ППЭ
		/// </summary>
		public int StationCode
		{
			get { return tbStationCode.Text.To<int>(); }
			// Zero is written as an empty box so an unset code shows blank; any other value uses
			// ToString, e.g. 512 becomes "512".
			set { tbStationCode.Text = value == 0 ? String.Empty : value.ToString(); }
		}

		/// <summary>
		/// Имя ППЭ
		/// </summary>
		public string StationName
		{
			get { return tbStationName.Text.Trim(); }
			set { tbStationName.Text = value; }
		}

		public bool ShowBlockedByDate
		{
			// The getter reads the toolbar button's checked state; the setter passes !value to
			// ButtonUp, so true leaves the button pressed.
			get { return Toolbar.IsElementChecked(ContentToolbarActions.ShowBlockedByDate); }
			set { Toolbar.ButtonUp(ContentToolbarActions.ShowBlockedByDate, !value); }
		}

		/// <summary>
		/// Адрес ППЭ
		/// </summary>
		public string StationAddress
		{
			get { return addressButtonEdit.Text.Trim(); }
			set { addressButtonEdit.Text = value; }
		}

		public string StaffAuditoryName
		{
			get { return textStaffAuditoryName.Text; }
			set { textStaffAuditoryName.Text = value; }
		}

		/// <summary>
		/// Код станционной аудитории
		/// </summary>
		public int StaffAuditoryCode
		{
			get { return textStaffAuditoryCode.Text.To<int>(); }
			// Unlike StationCode, zero is written as "0", not as an empty box.
			set { textStaffAuditoryCode.Text = value.ToString(); }
		}

		/// <summary>
		/// Телефоны ППЭ
		/// </summary>
		public string Phones
		{
			get { return tbPhones.Text.Trim(); }
			set { tbPhones.Text = value; }
		}

		/// <summary>
		/// E-mail ППЭ
		/// </summary>
		public string Mails
		{
			get { return tbMails.Text.Trim(); }
			set { tbMails.Text = value; }
		}

		public int Volume
		{
			get { return tbSize.Text.To<int>(); }
			set { tbSize.Text = value.ToString(); }
		}

		public int VerbalVolume
		{
			// Write-only: the card shows this capacity, but the interface never reads it back.
			set { tbPPEVerbalCapacity.Text = value.ToString(); }
		}

        /// <summary>
        /// Количество мест в аудитории для устного тестирования
        /// </summary>
        public int VerbalPlaceCount
	    {
            set { voicePlaceCountTextEdit.Text = value.ToString(); }
	    }

		/// <summary>
		/// Количество записей в кэше грида ППЭ
		/// </summary>
		public int RowCount
		{
			// Counts rows held by the grid view, not the items in the bound list.
			get { return gridViewStations.RowCount; }
		}

		public int AuditoriumsCountNeeded
		{
			get { return tb_AuditoriumsCount.Text.To<int>(); }
			set { tb_AuditoriumsCount.Text = value.ToString(); }
		}

		public int VerbalAuditoriumsCountNeeded
		{
			set { tbVerbalRoomNumber.Text = value.ToString(); }
		}

		public int LimitPotencialAuditoriumsCountNeeded
		{
			set { tbLimitPotencialAuditoriums.Text = value.ToString(); }
		}

        public bool IsHomePPE
        {
            get { return ebPPEatHome.Checked; }
            set { ebPPEatHome.Checked = value; }
        }

        public bool IsTOM
        {
            get { return ebPPEisTOM.Checked; }
            set { ebPPEisTOM.Checked = value; }
        }

        public bool IsNCP
        {
            get { return ebNCP.Checked; }
            set { ebNCP.Checked = value; }
        }

        /// <summary>
        /// Признак использования видео-контроля ЕГЭ
        /// </summary>
        public bool VideoControl
        {
            get { return ebVideoControl.Checked; }
            set { ebVideoControl.Checked = value; }
        }

        /// <summary>
        /// Признак доп. парвил проведения ЕГЭ в станционной аудитории
        /// </summary>
        public bool IsOfflineStaffAuditory
        {
            // Only index 1 reads as true; index 0 or no selection (-1) both read as false.
            get { return rgStuffVidecontrol.SelectedIndex == 1; }
            set { rgStuffVidecontrol.SelectedIndex = value ? 1 : 0; }
        }

        public bool IsStandardVerbal
        {
            set { ebRoomForVerbalExam.Checked = value; }
        }

        public bool IsLab
        {
            set { cb_Lab.Checked = value; }
        }

        public bool IsFarawayPPE
        {
            get { return chFarAwayPPE.Checked; }
            set { chFarAwayPPE.Checked = value; }
        }

        public bool IsBackingPPe
        {
            get { return chBackingPPE.Checked; }
            set { chBackingPPE.Checked = value; }
        }

        public bool IsJailPpe
        {
            get { return chJailPpe.Checked; }
            set { chJailPpe.Checked = value; }
        }

        public bool IsHospitalPpe
        {
            get { return chHospitalPpe.Checked; }
            set { chHospitalPpe.Checked = value; }
        }

        /// <summary>
        /// Plain storage, not tied to any editor on the card.
        /// </summary>
        public Guid StationId { get; set; }

        #region Events

        /// <summary>
        /// Each event starts with an empty delegate, so it can be raised without a null check,
        /// unlike OnAddressEdit, OnDeleteGroup and OnCancelExport, which are checked before
        /// raising.
        /// </summary>
        public event EventHandler<CustomEventArgs<Guid>> OnSelectSchoolAddress = delegate { };

        public event EventHandler<CustomEventArgs<Guid>> OnRefreshAuditoriums = delegate { };
        
		public event Action<StationsEntity> OnUnappointWorkers = delegate { };

		public event EventHandler ShowLocks = delegate { };

		public event EventHandler<CustomEventArgs<StationFlags>> OnChangeHomeNCP = delegate { };
        public event EventHandler OnSetFarawayPPE = delegate { };
	    public event EventHandler OnCheckUnblockedStations = delegate { };

        public event EventHandler<System.ComponentModel.CancelEventArgs> OnChangingPPEatHome = delegate { };
        public event EventHandler<System.ComponentModel.CancelEventArgs> OnChangingOO = delegate { };

        #endregion
        #endregion

		public PPECardControl()
		{
			InitializeComponent();

			swosAppointmentControl.OnAddClick += swosAppointmentControl_OnAddClick;
			swosAppointmentControl.OnDeleteClick += swosAppointmentControl_OnDeleteClick;
			swoeAppointmentControl.OnAppointWorkersClick += swoeAppointmentControl_OnAppointWorkersClick;
			swoeAppointmentControl.OnAppointWorkersCommonClick += swoeAppointmentControl_OnAppointWorkersCommonClick;
			swoeAppointmentControl.OnWaveChanged += swoeAppointmentControl_OnWaveChanged;
			swoeAppointmentControl.OnExamDateChanged += swoeAppointmentControl_OnExamDateChanged;
			swoeAppointmentControl.OnFindOnExamClick += swoeAppointmentControl_OnFindOnExamClick;
			swoeAppointmentControl.OnUnappointFromExamClick += swoeAppointmentControl_OnUnappointFromExamClick;

			gridViewStations.Click += gridControl1_Click;
		    ebNCP.CheckedChanged += new EventHandler(ebNCP_CheckedChanged);
            ebPPEatHome.CheckedChanged += new EventHandler(ebPPEatHome_CheckedChanged);
            ebPPEatHome.EditValueChanging += new ChangingEventHandler(ebPPEatHome_CheckedChanging);
            chFarAwayPPE.CheckedChanged += ChFarAwayPPEOnCheckedChanged;
            // The TOM check box shares the far-away handler, so toggling either raises
            // OnSetFarawayPPE.
            ebPPEisTOM.CheckedChanged += ChFarAwayPPEOnCheckedChanged;

			// Chained assignment: both worker-appointment tabs get the same visibility from
			// configuration.
			xtraTabPage4.PageVisible = tab_SWOE.PageVisible = ConfigService.IsWorkersAppointmentEnabled;

			SetupControls(tab_SWOS, cardButtonsControl1, gridStations);

			Buttons.OnAddStationOUClick += btnAddStationOU_Click;

			oySelector.Title = "Справочник ОО";
			oySelector.AllowMultiselect = false;
			oySelector.OnSelect += oySelector_OnSelect;
			// A new presenter is built on every click, scoped to the user's own MSU when the key
			// is MOYO, else to SelectedGovernment, and to the user's own OO only when the key is
			// School.
			oySelector.OnClick += (a, b) => oySelector.Presenter = new SchoolsDictionaryDialogPresenter(typeof(SchoolDictionaryDialog), Key.IsMoyo ? Key.MOYOId : this.SelectedGovernment, Key.IsSchool ? Key.OYId : (Guid?)null);

			moyoSelector.Title = "Справочник МСУ";
			moyoSelector.AllowMultiselect = false;
			moyoSelector.OnSelect += moyoSelector_OnSelect;
            moyoSelector.OnClick += (a, b) => moyoSelector.Presenter = new GovernmentsDictionaryDialogPresenter(typeof(CommonDictionaryDialog), RegionNumber, MOYONumber);

			areaSelector.Title = "Справочник АТЕ";
			areaSelector.AllowMultiselect = false;
			areaSelector.OnSelect += areaSelector_OnSelect;
			areaSelector.OnClick += (a, b) => areaSelector.Presenter = new AreasDictionaryDialogPresenter(typeof(CommonDictionaryDialog), RegionNumber);

			gridView3.RowClick += new RowClickEventHandler(gridView3_RowClick);

			// School users lose both worker tabs entirely, whatever visibility the configuration
			// set above.
			if (Key.IsSchool)
			{
				tab_SWOS.TabPages.Remove(tab_SWOE);
				tab_SWOS.TabPages.Remove(xtraTabPage4);
			}

			cbTimeZone.Visible = Key.IsZoo;
			lbTimeZone.Visible = Key.IsZoo;

			btnAddAuditorium.Click += btnAddAuditorium_Click;
			btnSaveEditAuditorium.Click += btnSaveEditAuditorium_Click;
			btnView.Click += btnView_Click;
			btnDeleteAuditorium.Click += btnDeleteAuditorium_Click;
			btnReportAuditorium.Click += btnReportAuditorium_Click;
			tab_SWOS.SelectedPageChanged += tab_SWOS_SelectedPageChanged;

			StationParticipantView.RowClick += StationParticipantView_RowClick;

			Buttons.OnLocksClick += (s, e) => ShowLocks(s, e);

			// These editors start hidden here; nothing in this constructor shows them again.
			cb_Lab.Visible = false;
            verbalPlaceCountGridColumn.Visible = false;
            voicePlaceCountPanelControl.Visible = false;

			// Starts hidden; toolbar_showBlockedByDate makes it visible when the toggle is
			// pressed.
			columnDeleteType.Visible = false;

			addressButtonEdit.ButtonClick += AddressButtonEditAddressButtonClick;
		}

        private void ChFarAwayPPEOnCheckedChanged(object sender, EventArgs eventArgs)
        {
            // Raised only in edit or new mode, so filling the check boxes while just viewing a
            // card does not trigger the far-away logic.
            if (IsEditMode || IsNewMode)
                OnSetFarawayPPE(sender, eventArgs);
        }

        private void AddressButtonEditAddressButtonClick(object sender, ButtonPressedEventArgs e)
        {
            if (OnAddressEdit != null) OnAddressEdit(this, System.EventArgs.Empty);
        }

		private void gridControl1_Click(object sender, EventArgs e)
		{
			// Hit testing uses the cursor position mapped to the grid control's client area, so only a
			// click on the "Choose" cell of a data row flips the flag; clicks on headers or other
			// cells do nothing.
			Point pt = gridViewStations.GridControl.PointToClient(Control.MousePosition);
			GridHitInfo info = gridViewStations.CalcHitInfo(pt);
			if (info != null && info.InRowCell)
			{
				if (info.Column.FieldName == "Choose")
				{
                    // Outside Valnoren, School users and users on a blocked tree node cannot
                    // toggle the mark.
                    if (!Key.IsValnoren && (Key.IsSchool || IsActiveTreeNodeBlocked))
						return;

					StationsEntity stationItem = gridViewStations.GetRow(info.RowHandle) as StationsEntity;

					// Written through the view rather than the entity so the grid sees the change;
					// UpdateSummary then recounts the marked rows in the footer.
					gridViewStations.SetRowCellValue(info.RowHandle, "Choose", !stationItem.Choose);

					gridViewStations.UpdateSummary();
				}
			}
		}

		public override void SubscribeToEvents()
		{
			// Base subscriptions run first; the actions below add to the toolbar the base set up.
			base.SubscribeToEvents();

			if (ConfigService.BlockByDateEnabled)
			{
				Toolbar.SetAction(ContentToolbarActions.ShowBlockedByDate, toolbar_showBlockedByDate);
				// Sets the toggle's starting state to unpressed, so blocked-by-date rows are not
				// shown at first.
				ShowBlockedByDate = false;
			}

            // Group selection, cancel-block and group delete exist only for Valnoren and MOYO
            // keys, and the last two also need permissions.
            if (Key.IsValnoren || Key.IsMoyo)
            {
			    Toolbar.AddGroupAction(ContentToolbarActions.SelectAll, "Выделить все", (o, e) => GridSelectAll(true));
                Toolbar.AddGroupAction(ContentToolbarActions.UnselectAll, "Отменить выделение", (o, e) => GridSelectAll(false));

			    if ((AccessAllowed(Permissions.Add) || AccessAllowed(Permissions.Restore)))
			    {
                    if (ConfigService.IsPlanningStage)
						Toolbar.AddGroupAction(ContentToolbarActions.CancelDateForStations, "Отменить блокировку", (o, e) => GroupCancelExport());
					
			    }

				if (AccessAllowed(Permissions.Delete))
                    Toolbar.AddGroupAction(ContentToolbarActions.DeleteAll, "Удалить выделенные", (o, e) => GridDeleteAll());
            }

			// The unblocked-stations check needs both the Valnoren key and block-by-date to be
			// enabled.
			if (Key.IsValnoren && ConfigService.BlockByDateEnabled)
				Toolbar.AddGroupAction(ContentToolbarActions.CheckUnblockedStations, (o, e) => CheckUnblockedStations());

			Toolbar.SetAction(ContentToolbarActions.Search, ToolbarSearch);
			Toolbar.SetAction(ContentToolbarActions.FilterClear, ToolbarClearFilter);
		}

		private void CheckUnblockedStations()
		{
			OnCheckUnblockedStations(this, EventArgs.Empty);
		}

		private void toolbar_showBlockedByDate(object sender, EventArgs eventArgs)
		{
			columnDeleteType.Visible = ShowBlockedByDate;
			// The column is placed right after the phones column, e.g. phones at index 4 puts it
			// at 5.
			if (columnDeleteType.Visible) columnDeleteType.VisibleIndex = FPhones.VisibleIndex + 1;

			if (onShowBlockedByDate != null) onShowBlockedByDate(ShowBlockedByDate);
		}

		private void GroupCancelExport()
		{
			// Uses every marked station in the bound list; with none marked the user is warned and
			// nothing is raised.
			List<Guid> items = GetSelectedItems();
			if (items.Count == 0)
			{
				XtraMessageBox.Show(this, "Для отмены блокировки необходимо выбрать хотя бы одно ППЭ");
				return;
			}

			ExamDateMainPresenter presenter = new ExamDateMainPresenter(typeof(ExamDateMainControlMulti)){DisplayButtonVisible = false};

			presenter.CurrentView.ShowDialog(this);

			// Dates are read after the dialog closes whatever the dialog result, then passed with
			// the ids to OnCancelExport.
			var dates = presenter.DisplayDates;

			if (OnCancelExport != null)
				OnCancelExport(items.ToArray(), dates);
		}

		private void GridDeleteAll()
		{
			List<Guid> items = GetSelectedItems();
			if (items.Count == 0)
			{
				XtraMessageBox.Show(this, "Для удаления необходимо выбрать хотя бы одно ППЭ");
				return;
			}

			// The finally block re-enables the control on every exit: after a "No" answer, after
			// the handlers finish, or if they throw.
			try
			{
				if (XtraMessageBox.Show(this, "Вы действительно хотите удалить выбранные ППЭ?", "Запрос на удаление", System.Windows.Forms.MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.No)
					return;

				// Disabled while OnDeleteGroup handlers run, so the card takes no more input until
				// they return.
				Enabled = false;
				if (OnDeleteGroup != null)
					OnDeleteGroup(this, new CustomEventArgs<Guid[]>(items.ToArray()));
			}
			finally
			{
				Enabled = true;
			}
		}

		public List<Guid> GetSelectedItems()
		{
			List<Guid> result = new List<Guid>();
			// Any other data source yields an empty list, which the group actions treat as nothing
			// marked.
			RbdBinding<StationsEntity> bindingList = gridViewStations.DataSource as RbdBinding<StationsEntity>;
			if (bindingList == null)
				return result;

			// Walks the whole bound list, not just rows passing the grid filter, so a station
			// marked earlier and now filtered out is still returned.
			foreach (StationsEntity item in bindingList)
			{
				if (item.Choose)
					result.Add(item.Id);
			}

			return result;
		}

		protected override void GridSelectAll(Boolean select)
		{
            // Non-Valnoren users on a blocked tree node cannot change marks in bulk.
            if (!Key.IsValnoren && IsActiveTreeNodeBlocked)
                return;

			RbdBinding<StationsEntity> helper = gridViewStations.DataSource as RbdBinding<StationsEntity>;
			if (helper != null)
			{
				// Only rows passing the current filter change, e.g. with 3 of 10 rows visible
				// select-all marks those 3; RefreshDataSource then redraws the check boxes.
				GridController.GetFilteredData<StationsEntity>().Do(a => a.Choose = select);
                GridController.Grid.GridControl.RefreshDataSource();
			}
		}

		public bool AllowDeleteAuditory
		{
			get { return btnDeleteAuditorium.Visible; }
			set { btnDeleteAuditorium.Visible = value; }
		}

		private void areaSelector_OnSelect(object sender, EventArgs e)
		{
			SelectedArea = (Guid)areaSelector.SingleSelection;
		}

		private void moyoSelector_OnSelect(object sender, EventArgs e)
		{
			// The government id is stored first so the OO check below compares against the new
			// value.
			SelectedGovernment = (Guid)moyoSelector.SingleSelection;

            //При выборе из другого мсу - сброс выбранной ОО
            if (SelectedSchool != null)
            {
                // An OO that belongs to a different MSU is cleared, so the card never keeps an OO
                // outside its MSU; an OO not found is left as is.
                RbdSchools school = RbdSchools.Find((Guid)SelectedSchool);
                if (school != null && school.Government.Id != SelectedGovernment)
                {
                    SelectedSchool = null;
                    SchoolName = null;
                }
            }
		}

		private void oySelector_OnSelect(object sender, EventArgs e)
		{
			// School-level users cannot change the OO; they get a message and nothing is stored.
			if (Key.IsSchool)
				XtraMessageBox.Show(this, "Изменение школы у ППЭ на уровне ОО невозможно.");
			else
			{
				Guid? inputValue = (Guid?)oySelector.SingleSelection;
				if (inputValue == null)
					return;

				// Subscribers to OnChangingOO can set Cancel to veto the change before anything on
				// the card is touched.
				CancelEventArgs cea = new CancelEventArgs();
				OnChangingOO(sender, cea);
				if (cea.Cancel) 
					return;

				SelectedSchool = inputValue;

				RbdSchools school = RbdSchools.Find((Guid)SelectedSchool);

				if (school != null)
				{
					StationName = school.ShortName;
					Mails = school.Mails;
					Phones = school.Phones;
					SelectedGovernment = school.Government.Id;
					// Display text is "code-name", e.g. code 12 and name "Central" give
					// "12-Central".
					GovernmentName = new NameEntity<Guid>(school.Government.Id, string.Format("{0}-{1}", school.Government.GovernmentCode, school.Government.GovernmentName));

                    // The address dialog opens only after a found OO has filled the fields above.
                    SelectSchoolAdress(school);
				}
			}
		}

        private void SelectSchoolAdress(RbdSchools school)
        {
            // Lists the chosen OO's addresses in a single-selection dictionary dialog.
            AdressDictionaryDialogPresenter presenter = new AdressDictionaryDialogPresenter(typeof(CommonDictionaryDialog), school);
            presenter.View.FormTitle = "Выбор адреса для создаваемого ППЭ из адресов ОО";
            presenter.View.AllowMultiselect = false;

            // Raised only when the dialog returns OK with a selection; only the first selection is
            // passed on.
            if (presenter.CurrentView.ShowDialog() == DialogResult.OK && presenter.Selections.Any())
                OnSelectSchoolAddress(this, new CustomEventArgs<Guid>((Guid)presenter.Selections[0]));
        }

		// The toggle's other name: one event with OnShowBlockedByDate (IPPECard).
		public event Action<Boolean> OnChangeShowByDate
		{
			// Subscribers share the onShowBlockedByDate delegate, which toolbar_showBlockedByDate
			// raises with the toggle state.
			add { onShowBlockedByDate += value; }
			remove { onShowBlockedByDate -= value; }
		}

		/// <summary>
		/// Starts with an empty delegate, so it can be raised without a null check.
		/// </summary>
		public event Action<KeyValuePair<DatExams[], StationsEntity>> OnSetExamDates = delegate { };
	}
}
