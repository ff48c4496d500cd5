/*
 * Shows one wave order as a card: a header built from four setters, a grid with one row whose
 * edited cells raise OnPackValueChanged, a side panel for choosing a consignee address, and a
 * command bar whose buttons only raise events. The presenter pushes data in through SetDataSource,
 * RegionAdresses and the status, comment and access setters. It reads results back through
 * EditedEntity, CheckedAdressList and Comment. The address choice is held in the Selected flags of
 * the same AddressSelectedEntity objects that _regionAddresses holds and the checked list shows.
 * Write access is the CanWrite value combined with the current ControlMode.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using RBD.Client.Domain.StuffOrder;
using RBD.Client.Domain.StuffOrder.Entities;
using RBD.Client.Forms.Controls.ControlCommon;
using RBD.Client.Forms.StuffOrder.Detail;
using RBD.Common.Enums;
using RBD.Common.Extensions;

namespace RBD.Client.Forms.WaveOrder
{
    /// <summary>
    /// Карточка заявки на сейф-пакеты и ВДП на этап (IWaveOrderDetail): шапка заявки, строка
    /// заявки с количеством сейф-пакетов и возвратных пакетов, адрес грузополучателя и команды
    /// заявки (сохранить и закрыть, отправить на обработку, отчёт, выгрузка, удалить).
    /// </summary>
    public class WaveOrderCardlControl : UserControlBase, IWaveOrderDetail
    {
        private readonly Label _header = new Label { Dock = DockStyle.Top, Height = 40, Padding = new Padding(4) };
        private readonly Label _status = new Label { AutoSize = true };
        private readonly TextBox _comment = new TextBox { Width = 300 };
        /// <summary>
        /// Items are the AddressSelectedEntity objects from _regionAddresses themselves, not
        /// copies, so a check mark and the object's Selected flag describe the same address.
        /// </summary>
        private readonly CheckedListBox _addresses = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true, DisplayMember = "FullName" };
        /// <summary>
        /// Stays hidden until the address button is clicked, and the Выбрать button inside it hides
        /// it again.
        /// </summary>
        private readonly Panel _addressPanel = new Panel { Dock = DockStyle.Right, Width = 260, Visible = false };
        private readonly Button _addressButton = new Button { Text = "Адрес грузополучателя…", AutoSize = true };
        private readonly Button _saveAndClose = new Button { Text = "Сохранить и закрыть", AutoSize = true };
        private readonly Button _approval = new Button { Text = "Отправить на обработку", AutoSize = true };
        private readonly Button _delete = new Button { Text = "Удалить", AutoSize = true };
        private readonly GridControl _grid = new GridControl { Dock = DockStyle.Fill };
        private readonly GridView _view;
        private string _waveName, _orderTypeName;
        private int _registered, _distributed;
        private OrderStatusCode _orderStatusCode;
        /// <summary>
        /// Never null, because the RegionAdresses setter turns null into an empty list;
        /// ExistAddresses and CheckedAdressList read this list, not the list box.
        /// </summary>
        private List<AddressSelectedEntity> _regionAddresses = new List<AddressSelectedEntity>();
        private ControlMode _mode = ControlMode.Edit;
        /// <summary>
        /// Write access as last given to CanWrite; SwitchToMode combines it with the mode.
        /// </summary>
        private bool _canWrite = true;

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

        public WaveOrderCardlControl()
        {
            _view = new GridView(_grid);
            _grid.MainView = _view;
            AddColumn("WaveName", "Этап", false);
            AddColumn("SecurePacks", "Сейф-пакеты", true);
            AddColumn("SecurePacks1", "Сейф-пакеты (малые)", true);
            AddColumn("ReturnPacks", "ВДП", true);
            AddColumn("ReturnPacks200", "ВДП (200)", false);
            AddColumn("ConsigneeFullAdress", "Адрес грузополучателя", false);
            // Fires for any changed cell, but with AllowEdit only the three pack columns can be
            // typed into, so in practice it reports changed pack counts.
            _view.CellValueChanged += (s, e) => OnPackValueChanged(this, EventArgs.Empty);

            var addressButtons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 32, FlowDirection = FlowDirection.RightToLeft };
            var addressOk = new Button { Text = "Выбрать", AutoSize = true };
            addressOk.Click += (s, e) =>
                {
                    _addressPanel.Visible = false;
                    OnCloseUpAdressList(this, EventArgs.Empty);
                    // Repaints the rows from their current values after OnCloseUpAdressList
                    // subscribers have run, so a consignee address they set shows in the grid.
                    _view.RefreshData();
                };
            addressButtons.Controls.Add(addressOk);
            _addresses.ItemCheck += Addresses_ItemCheck;
            _addressPanel.Controls.Add(_addresses);
            _addressPanel.Controls.Add(addressButtons);
            _addressButton.Click += (s, e) =>
                {
                    // Raised before the panel becomes visible, so subscribers can refill
                    // RegionAdresses and call AdressListUpdateState first.
                    OnPopupAdressList(this, EventArgs.Empty);
                    _addressPanel.Visible = true;
                };

            var commands = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 34, Padding = new Padding(2) };
            var report = new Button { Text = "Отчёт", AutoSize = true };
            var export = new Button { Text = "Выгрузить", AutoSize = true };
            var close = new Button { Text = "Закрыть", AutoSize = true };
            _saveAndClose.Click += (s, e) => OnSaveAndClose(this, EventArgs.Empty);
            _approval.Click += (s, e) => OnApproval(this, EventArgs.Empty);
            report.Click += (s, e) => OnReport(this, EventArgs.Empty);
            export.Click += (s, e) => OnExport(this, EventArgs.Empty);
            _delete.Click += (s, e) => OnDelete(this, EventArgs.Empty);
            close.Click += (s, e) => OnClose(this, EventArgs.Empty);
            commands.Controls.AddRange(new Control[] { _saveAndClose, _approval, report, export, _delete, _addressButton, new Label { Text = "Статус:", AutoSize = true }, _status, new Label { Text = "Комментарий:", AutoSize = true }, _comment, close });

            // The Fill grid is added first so that the panels added after it take their edges and
            // the grid fills what is left.
            Controls.Add(_grid);
            Controls.Add(_addressPanel);
            Controls.Add(_header);
            Controls.Add(commands);

            // Список адресов нужен уже при сохранении (есть ли адреса у субъекта), поэтому он
            // запрашивается при загрузке карточки.
            Load += (s, e) => AdressesListQueryPopUp(this, EventArgs.Empty);
        }

        private void AddColumn(string field, string caption, bool editable)
        {
            // Sets editability per column; CanWrite switches editing for the whole view on or off
            // on top of this.
            _view.Columns.AddVisible(field, caption).OptionsColumn.AllowEdit = editable;
        }

        /// <summary>
        /// Keeps at most one address checked; ItemCheck fires before the box changes its state, so
        /// the new state comes from e.NewValue.
        /// </summary>
        private void Addresses_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            // Грузополучатель один: отмеченный адрес снимает отметку с остальных.
            var item = _addresses.Items[e.Index] as AddressSelectedEntity;
            if (item == null) return;
            item.Selected = e.NewValue == CheckState.Checked;
            // Unchecking only clears this item's flag and leaves the others as they are.
            if (!item.Selected) return;
            foreach (var other in _regionAddresses.Where(x => x != item)) other.Selected = false;
            // Detached while the other boxes are unchecked, because each SetItemChecked would
            // raise ItemCheck and re-enter this method.
            _addresses.ItemCheck -= Addresses_ItemCheck;
            for (var i = 0; i < _addresses.Items.Count; i++)
            {
                if (i != e.Index) _addresses.SetItemChecked(i, false);
            }
            _addresses.ItemCheck += Addresses_ItemCheck;
        }

        private void UpdateHeader()
        {
            // With a type name, a wave name, registered 120 and distributed 100, the first line
            // shows the type and wave and the second shows 120 and 100; fields not yet set show as
            // empty text or 0.
            _header.Text = string.Format("{0}. Этап: {1}.\nЗарегистрировано: {2}, распределено: {3}",
                _orderTypeName, _waveName, _registered, _distributed);
        }

        public void SetDataSource(IEnumerable<WaveOrderEntity> obj)
        {
            // Always stores a List, so EditedEntity's cast succeeds after any call; null becomes
            // an empty grid.
            _grid.DataSource = obj == null ? new List<WaveOrderEntity>() : obj.ToList();
        }

        public WaveOrderEntity EditedEntity
        {
            get
            {
                var rows = _grid.DataSource as List<WaveOrderEntity>;
                // Returns the first row, or null if no rows have been set.
                return rows == null ? null : rows.FirstOrDefault();
            }
        }

        public void SetupView(OrderTypeCode orderType)
        {
            // Заявка на этап — одна строка; вид заявки (основная/дополнительная) колонок не меняет.
        }

        public bool ExistAddresses()
        {
            // False until RegionAdresses has supplied at least one address.
            return _regionAddresses.Any();
        }

        public string WaveName { set { _waveName = value; UpdateHeader(); } }
        public string OrderTypeName { set { _orderTypeName = value; UpdateHeader(); } }
        public int RegisteredPeople { set { _registered = value; UpdateHeader(); } }
        public int DistributedPeople { set { _distributed = value; UpdateHeader(); } }

        public bool CanWrite
        {
            set
            {
                _canWrite = value;
                _view.OptionsBehavior.Editable = value;
                // The address button is tied to write access, so in read-only mode the consignee
                // address cannot be changed.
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

        public void AdressListUpdateState()
        {
            // Copies the Selected flags onto the check marks with the handler detached, so that
            // setting several marks does not trigger the one-address rule.
            _addresses.ItemCheck -= Addresses_ItemCheck;
            for (var i = 0; i < _addresses.Items.Count; i++)
            {
                _addresses.SetItemChecked(i, ((AddressSelectedEntity)_addresses.Items[i]).Selected);
            }
            _addresses.ItemCheck += Addresses_ItemCheck;
        }

        public IEnumerable<AddressSelectedEntity> CheckedAdressList
        {
            // Returns a list of the currently selected addresses, read from the flags rather than
            // from the list box.
            get { return _regionAddresses.Where(x => x.Selected).ToList(); }
        }

        public IEnumerable<AddressSelectedEntity> RegionAdresses
        {
            set
            {
                // Refills the list box from the new objects; their existing Selected flags are not
                // applied until AdressListUpdateState is called.
                _regionAddresses = value == null ? new List<AddressSelectedEntity>() : value.ToList();
                _addresses.Items.Clear();
                foreach (var address in _regionAddresses) _addresses.Items.Add(address);
            }
        }

        public void SwitchToMode(ControlMode mode)
        {
            _mode = mode;
            // The setter also stores the result in _canWrite, so after View the card stays
            // read-only on a later switch to Edit until CanWrite is set to true again.
            CanWrite = mode != ControlMode.View && _canWrite;
        }

        public ControlMode CurrentMode
        {
            get { return _mode; }
            // Only records the mode; unlike SwitchToMode it does not change editability.
            set { _mode = value; }
        }
    }
}
