/*
 * WinForms view of a print-run order card, driven by the presenter through IStuffOrderDetail. The
 * presenter pushes in the header figures, totals, rows and address list, reads back the filters,
 * comment, status and chosen consignee, and reacts to the events raised by the buttons and the
 * grid. Rows are edited in a DevExpress grid whose visible columns SetupView picks from the
 * technology, the order type and the region query type. The consignee is a single choice held in
 * the Selected flag of the AddressSelectedEntity objects; Addresses_ItemCheck and
 * AdressListUpdateState keep the check marks in step with those flags. Editability comes from
 * CanWrite and SwitchToMode together.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using RBD.Client.Common.Entity;
using RBD.Client.Domain.StuffOrder;
using RBD.Client.Domain.StuffOrder.Entities;
using RBD.Client.Forms.Controls.ControlCommon;
using RBD.Common.Enums;
using RBD.Common.Extensions;

namespace RBD.Client.Forms.StuffOrder.Detail
{
    /// <summary>
    /// Карточка заявки на тиражирование (IStuffOrderDetail): шапка заявки, фильтр строк (ППЭ),
    /// строки по пунктам назначения с количеством упаковок, итоги объёма упаковки, адрес
    /// грузополучателя и команды заявки (сохранить и закрыть, отправить на обработку, отчёт,
    /// выгрузка, удалить, пересчитать рекомендуемый заказ).
    /// </summary>
    public class StuffOrderDetailControl : UserControlBase, IStuffOrderDetail
    {
        /// <summary>
        /// Header and totals are rebuilt as whole texts from the cached fields below each time one
        /// of their write-only properties is set.
        /// </summary>
        private readonly Label _header = new Label { Dock = DockStyle.Top, Height = 40, Padding = new Padding(4) };
        private readonly Label _totals = new Label { Dock = DockStyle.Bottom, Height = 40, Padding = new Padding(4) };
        private readonly Label _status = new Label { AutoSize = true, Anchor = AnchorStyles.Left };
        private readonly TextBox _comment = new TextBox { Width = 300 };
        private readonly CheckBox _onlyAppointed = new CheckBox { Text = "Только закреплённые", AutoSize = true };
        private readonly CheckBox _onlyDistributed = new CheckBox { Text = "Только с распределёнными", AutoSize = true };
        private readonly CheckBox _onlyWithPack = new CheckBox { Text = "Только с упаковками", AutoSize = true };
        private readonly CheckBox _onlyTom = new CheckBox { Text = "Только ТОМ", AutoSize = true };
        private readonly CheckBox _onlyEge = new CheckBox { Text = "Только ЕГЭ", AutoSize = true };
        private readonly CheckedListBox _stationFlags = new CheckedListBox { Width = 220, Height = 60, CheckOnClick = true, DisplayMember = "Name" };
        private readonly CheckedListBox _addresses = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true, DisplayMember = "FullName" };
        private readonly Panel _addressPanel = new Panel { Dock = DockStyle.Right, Width = 260, Visible = false };
        private readonly Button _addressButton = new Button { Text = "Адрес грузополучателя…", AutoSize = true };
        private readonly Button _saveAndClose = new Button { Text = "Сохранить и закрыть", AutoSize = true };
        private readonly Button _approval = new Button { Text = "Отправить на обработку", AutoSize = true };
        private readonly Button _delete = new Button { Text = "Удалить", AutoSize = true };
        private readonly Button _calcRecom = new Button { Text = "Рассчитать рекомендуемый заказ", AutoSize = true };
        private readonly GridControl _grid = new GridControl { Dock = DockStyle.Fill };
        /// <summary>
        /// Assigned in the constructor before any column is added, because AddColumn adds columns
        /// through this view.
        /// </summary>
        private readonly GridView _view;
        /// <summary>
        /// The columns are kept in fields so SetupView can rename and show or hide them after
        /// construction.
        /// </summary>
        private readonly GridColumn _quantity1;
        private readonly GridColumn _quantity2;
        private readonly GridColumn _quantity1Reserved;
        private readonly GridColumn _quantity2Reserved;
        private readonly GridColumn _totalPackVolume;
        private readonly GridColumn _totalPackVolumeWithReserved;
        private readonly GridColumn _recomQuery;
        private readonly GridColumn _manualQuery;
        private readonly GridColumn _networkVolume;
        private readonly GridColumn _distributedPeople;
        private readonly GridColumn _consignee;
        private string _stuffOrderTypeName, _technologyName, _subjectName, _examDate;
        private int _registered, _distributed;
        private int _pack5Technology, _pack15Technology, _totalTechnology, _pack15All, _pack5All, _totalAll;
        private OrderStatusCode _orderStatusCode;
        /// <summary>
        /// Holds the address entities themselves; their Selected flags, not the list's check marks,
        /// are what CheckedAdressList reports.
        /// </summary>
        private List<AddressSelectedEntity> _regionAddresses = new List<AddressSelectedEntity>();
        private ControlMode _mode = ControlMode.Edit;
        /// <summary>
        /// Last value given to CanWrite; SwitchToMode combines it with the mode.
        /// </summary>
        private bool _canWrite = true;

        /// <summary>
        /// Every event starts with an empty handler, so the button lambdas can raise it even when
        /// the presenter has not subscribed.
        /// </summary>
        public event EventHandler OnClose = delegate { };
        public event EventHandler OnSaveAndClose = delegate { };
        public event EventHandler OnReport = delegate { };
        public event EventHandler OnDelete = delegate { };
        public event EventHandler OnPackValueChanged = delegate { };
        public event EventHandler OnChangeParameters = delegate { };
        public event EventHandler OnApproval = delegate { };
        public event EventHandler OnExport = delegate { };
        public event EventHandler AdressesListQueryPopUp = delegate { };
        public event EventHandler OnPopupAdressList = delegate { };
        public event EventHandler OnCloseUpAdressList = delegate { };
        public event EventHandler OnCalcRecomQuery = delegate { };

        public StuffOrderDetailControl()
        {
            // Start as empty arrays, so a reader gets no null before the presenter assigns them.
            GovernmentIds = new Guid[0];
            AreaIds = new Guid[0];

            // The view must be the grid's MainView before columns are added, otherwise the grid
            // would not display them.
            _view = new GridView(_grid);
            _grid.MainView = _view;
            AddColumn("StationCode", "Код");
            AddColumn("StationName", "Пункт назначения");
            AddColumn("StationTypeName", "Тип");
            AddColumn("RegionName", "Расположение");
            _distributedPeople = AddColumn("DistributedPeople", "Распределено");
            // Only the two pack quantities and the manual order are created editable; CanWrite can
            // still lock the whole grid.
            _quantity1 = AddColumn("Quantity1", "Упаковок I", true);
            _quantity2 = AddColumn("Quantity2", "Упаковок II", true);
            _quantity1Reserved = AddColumn("Quantity1Reserved", "Резерв I");
            _quantity2Reserved = AddColumn("Quantity2Reserved", "Резерв II");
            _recomQuery = AddColumn("RecomQuery", "Рекомендуемый заказ");
            _manualQuery = AddColumn("ManualQuery", "Ручной заказ", true);
            // Two columns share the caption «Объём»: SetupView shows this one for non-network
            // technology and the network delivery volume otherwise, so they never appear together.
            _totalPackVolume = AddColumn("TotalPackVolume", "Объём");
            _totalPackVolumeWithReserved = AddColumn("TotalPackVolumeWithRezerved", "Объём с резервом");
            _networkVolume = AddColumn("TotalPackNetworkDeliveryVolume", "Объём");
            _consignee = AddColumn("ConsigneeFullAdress", "Адрес грузополучателя");
            // Any cell edit raises OnPackValueChanged; the base presenter's handler does nothing
            // unless a derived presenter overrides it.
            _view.CellValueChanged += (s, e) => OnPackValueChanged(this, EventArgs.Empty);

            var filter = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 70, Padding = new Padding(2) };
            var apply = new Button { Text = "Применить", AutoSize = true };
            // The filter check boxes raise nothing themselves; only «Применить» raises
            // OnChangeParameters, and the base presenter answers it with FillData.
            apply.Click += (s, e) => OnChangeParameters(this, EventArgs.Empty);
            filter.Controls.AddRange(new Control[] { _onlyAppointed, _onlyDistributed, _onlyWithPack, _onlyTom, _onlyEge, _stationFlags, apply });

            var addressButtons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 32, FlowDirection = FlowDirection.RightToLeft };
            var addressOk = new Button { Text = "Выбрать", AutoSize = true };
            // Hides the panel before raising OnCloseUpAdressList, so the presenter takes the
            // chosen address and then redraws the check marks.
            addressOk.Click += (s, e) => CloseAddressList();
            addressButtons.Controls.Add(addressOk);
            _addresses.ItemCheck += Addresses_ItemCheck;
            _addressPanel.Controls.Add(_addresses);
            _addressPanel.Controls.Add(addressButtons);
            // OpenAddressList raises AdressesListQueryPopUp before showing the panel, so the
            // presenter fills the list first.
            _addressButton.Click += (s, e) => OpenAddressList();

            var commands = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 34, Padding = new Padding(2) };
            var report = new Button { Text = "Отчёт", AutoSize = true };
            var export = new Button { Text = "Выгрузить", AutoSize = true };
            var close = new Button { Text = "Закрыть", AutoSize = true };
            _saveAndClose.Click += (s, e) => OnSaveAndClose(this, EventArgs.Empty);
            _approval.Click += (s, e) => OnApproval(this, EventArgs.Empty);
            report.Click += (s, e) => OnReport(this, EventArgs.Empty);
            export.Click += (s, e) => OnExport(this, EventArgs.Empty);
            _delete.Click += (s, e) => OnDelete(this, EventArgs.Empty);
            _calcRecom.Click += (s, e) => OnCalcRecomQuery(this, EventArgs.Empty);
            close.Click += (s, e) => OnClose(this, EventArgs.Empty);
            commands.Controls.AddRange(new Control[] { _saveAndClose, _approval, report, export, _delete, _calcRecom, _addressButton, new Label { Text = "Статус:", AutoSize = true }, _status, new Label { Text = "Комментарий:", AutoSize = true }, _comment, close });

            // The fill grid is added first and the docked bars after it; WinForms docks the
            // last-added control first, so the command bar is lowest with the totals above it, the
            // header on top with the filter below it, the address panel at the right, and the grid
            // in the rest.
            Controls.Add(_grid);
            Controls.Add(_addressPanel);
            Controls.Add(filter);
            Controls.Add(_header);
            Controls.Add(_totals);
            Controls.Add(commands);
        }

        /// <summary>
        /// AddVisible creates the column bound to the named row property and shows it; AllowEdit
        /// stays false unless editable is passed.
        /// </summary>
        private GridColumn AddColumn(string field, string caption, bool editable = false)
        {
            var column = _view.Columns.AddVisible(field, caption);
            column.OptionsColumn.AllowEdit = editable;
            return column;
        }

        private void OpenAddressList()
        {
            AdressesListQueryPopUp(this, EventArgs.Empty);
            _addressPanel.Visible = true;
        }

        private void CloseAddressList()
        {
            _addressPanel.Visible = false;
            OnCloseUpAdressList(this, EventArgs.Empty);
        }

        /// <summary>
        /// ItemCheck fires before the check state changes, so the new state is read from
        /// e.NewValue. Example: row 0 is checked and the user checks row 2; row 2's entity gets
        /// Selected true, every other region address gets false, and row 0 is unchecked.
        /// </summary>
        private void Addresses_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            // Грузополучатель один: отмеченный адрес снимает отметку с остальных.
            var item = _addresses.Items[e.Index] as AddressSelectedEntity;
            // Rows that are not AddressSelectedEntity are ignored.
            if (item == null) return;
            item.Selected = e.NewValue == CheckState.Checked;
            // Unchecking clears only that entity, which can leave no consignee at all.
            if (!item.Selected) return;
            foreach (var other in _regionAddresses.Where(x => x != item)) other.Selected = false;
            UncheckOthers(e.Index);
        }

        private void UncheckOthers(int keep)
        {
            for (var i = 0; i < _addresses.Items.Count; i++)
            {
                if (i != keep && _addresses.GetItemChecked(i))
                {
                    // Detached around the programmatic uncheck so that change does not run
                    // Addresses_ItemCheck again.
                    _addresses.ItemCheck -= Addresses_ItemCheck;
                    _addresses.SetItemChecked(i, false);
                    _addresses.ItemCheck += Addresses_ItemCheck;
                }
            }
        }

        private void UpdateHeader()
        {
            // The "\n" splits the header into an order line and a people-count line; a field not
            // yet set shows as empty text or 0.
            _header.Text = string.Format("{0}. Технология: {1}. Экзамен: {2}, {3}.\nЗарегистрировано: {4}, распределено: {5}",
                _stuffOrderTypeName, _technologyName, _subjectName, _examDate, _registered, _distributed);
        }

        private void UpdateTotals()
        {
            _totals.Text = string.Format("Объём по технологии: по 5 — {0}, по 15 — {1}, всего — {2}.\nОбъём по всем технологиям: по 5 — {3}, по 15 — {4}, всего — {5}",
                _pack5Technology, _pack15Technology, _totalTechnology, _pack5All, _pack15All, _totalAll);
        }

        public void SetDataSource(IEnumerable<StuffOrderDetailEntity> obj)
        {
            // A null source binds an empty list; otherwise the sequence is copied into a List, so
            // a deferred query runs once and the grid binds to a list.
            _grid.DataSource = obj == null ? new List<StuffOrderDetailEntity>() : obj.ToList();
        }

        public void RefreshData()
        {
            // Re-reads the bound rows after the presenter has changed their values in place.
            _view.RefreshData();
        }

        public void SetupView(RegionQueryTypeCode regionQueryType, OrderTypeCode orderType, int technology, int packVolume1, int packVolume2, bool withAdditionalData)
        {
            var network = TechnologyHelper.IsNetworkDelivery(technology);
            var reserved = orderType == OrderTypeCode.Additional;
            // With packVolume1 of 5 the first quantity column reads «Упаковок по 5».
            _quantity1.Caption = string.Format("Упаковок по {0}", packVolume1);
            _quantity2.Caption = string.Format("Упаковок по {0}", packVolume2);
            _quantity1.Visible = !network;
            _quantity2.Visible = !network;
            _totalPackVolume.Visible = !network;
            _quantity1Reserved.Visible = reserved && !network;
            _quantity2Reserved.Visible = reserved;
            _totalPackVolumeWithReserved.Visible = reserved && !network;
            _recomQuery.Visible = _manualQuery.Visible = _networkVolume.Visible = network;
            _distributedPeople.Visible = withAdditionalData;
            _consignee.Visible = regionQueryType == RegionQueryTypeCode.ByRegion;
            _addressButton.Visible = regionQueryType == RegionQueryTypeCode.ByRegion;
            _stationFlags.Visible = regionQueryType == RegionQueryTypeCode.ByStation;
        }

        /// <summary>
        /// Write-only setters: each stores its value and rebuilds the whole header, so they can be
        /// set in any order.
        /// </summary>
        public string StuffOrderTypeName { set { _stuffOrderTypeName = value; UpdateHeader(); } }
        public string TechnologyName { set { _technologyName = value; UpdateHeader(); } }
        public string SubjectName { set { _subjectName = value; UpdateHeader(); } }
        public string ExamDate { set { _examDate = value; UpdateHeader(); } }
        public int RegisteredPeople { set { _registered = value; UpdateHeader(); } }
        public int DistributedPeople { set { _distributed = value; UpdateHeader(); } }
        /// <summary>
        /// Same pattern for the pack-volume totals line.
        /// </summary>
        public int PackVolume5Technology { set { _pack5Technology = value; UpdateTotals(); } }
        public int PackVolume15Technology { set { _pack15Technology = value; UpdateTotals(); } }
        public int TotalPackVolumeTechnology { set { _totalTechnology = value; UpdateTotals(); } }
        public int PackVolume15All { set { _pack15All = value; UpdateTotals(); } }
        public int PackVolume5All { set { _pack5All = value; UpdateTotals(); } }
        public int TotalPackVolumeAll { set { _totalAll = value; UpdateTotals(); } }

        /// <summary>
        /// The filter flags read the check boxes directly, so they reflect the user's ticks even
        /// before «Применить» is pressed.
        /// </summary>
        public bool OnlyAppointed { get { return _onlyAppointed.Checked; } set { _onlyAppointed.Checked = value; } }
        public bool OnlyDistributedStations { get { return _onlyDistributed.Checked; } set { _onlyDistributed.Checked = value; } }
        public bool OnlyStationsWithPack { get { return _onlyWithPack.Checked; } set { _onlyWithPack.Checked = value; } }
        public bool OnlyStationsIsTom { get { return _onlyTom.Checked; } set { _onlyTom.Checked = value; } }
        public bool OnlyStationsWithEge { get { return _onlyEge.Checked; } set { _onlyEge.Checked = value; } }
        public Guid[] GovernmentIds { get; set; }
        public Guid[] AreaIds { get; set; }

        public void SetStationFlags(IEnumerable<INameEntity<StationFlags>> data)
        {
            _stationFlags.Items.Clear();
            // A null list leaves the flag list empty.
            foreach (var item in data ?? new INameEntity<StationFlags>[0]) _stationFlags.Items.Add(item);
        }

        public StationFlags[] SelecteStationFlags
        {
            // Returns the IDs of the checked items, in list order.
            get { return _stationFlags.CheckedItems.OfType<INameEntity<StationFlags>>().Select(x => x.ID).ToArray(); }
            set
            {
                // Example: a value holding only the second item's ID checks that item and unchecks
                // all others; null unchecks every item.
                var selected = value ?? new StationFlags[0];
                for (var i = 0; i < _stationFlags.Items.Count; i++)
                {
                    var item = (INameEntity<StationFlags>)_stationFlags.Items[i];
                    _stationFlags.SetItemChecked(i, selected.Contains(item.ID));
                }
            }
        }

        public bool CalcRecomQueryAvailable { set { _calcRecom.Visible = value; } }

        /// <summary>
        /// Write-only; it does not touch the delete button, which has its own DeleteAvailable.
        /// </summary>
        public bool CanWrite
        {
            set
            {
                _canWrite = value;
                _view.OptionsBehavior.Editable = value;
                _saveAndClose.Enabled = _approval.Enabled = _addressButton.Enabled = value;
                _comment.ReadOnly = !value;
            }
        }

        public bool DeleteAvailable { set { _delete.Enabled = value; } }

        public OrderStatusCode OrderStatusCode
        {
            get { return _orderStatusCode; }
            set { _orderStatusCode = value; _status.Text = value.GetDescription(); }
        }

        public string Comment
        {
            get { return _comment.Text; }
            set { _comment.Text = value; }
        }

        /// <summary>
        /// Redraws the check marks from each entity's Selected flag, with the handler detached so
        /// these changes do not run the single-choice logic.
        /// </summary>
        public void AdressListUpdateState()
        {
            _addresses.ItemCheck -= Addresses_ItemCheck;
            for (var i = 0; i < _addresses.Items.Count; i++)
            {
                var item = (AddressSelectedEntity)_addresses.Items[i];
                _addresses.SetItemChecked(i, item.Selected);
            }
            _addresses.ItemCheck += Addresses_ItemCheck;
        }

        public IEnumerable<AddressSelectedEntity> CheckedAdressList
        {
            // Returns a copy of the selected entities at the moment of the call.
            get { return _regionAddresses.Where(x => x.Selected).ToList(); }
        }

        public IEnumerable<AddressSelectedEntity> RegionAdresses
        {
            set
            {
                // Replaces both the entity list and the list items; the check marks are applied
                // only when AdressListUpdateState is called afterwards.
                _regionAddresses = value == null ? new List<AddressSelectedEntity>() : value.ToList();
                _addresses.Items.Clear();
                foreach (var address in _regionAddresses) _addresses.Items.Add(address);
            }
        }

        /// <summary>
        /// View mode always makes the card read-only; any other mode keeps the last CanWrite value,
        /// and the result is written back through CanWrite.
        /// </summary>
        public void SwitchToMode(ControlMode mode)
        {
            _mode = mode;
            CanWrite = mode != ControlMode.View && _canWrite;
        }

        /// <summary>
        /// Unlike SwitchToMode, the setter only records the mode and changes no editability.
        /// </summary>
        public ControlMode CurrentMode
        {
            get { return _mode; }
            set { _mode = value; }
        }
    }
}
