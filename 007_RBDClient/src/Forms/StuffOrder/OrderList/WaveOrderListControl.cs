/*
 * Shows the wave order journal: a read-only grid of WaveOrderEntity rows coloured by status, a
 * filter bar with a wave combo box and a checked list of statuses, and three counter links. The
 * buttons and the wave combo box only raise events, and the presenter reads SelectedWave and
 * SelectedStuffOrderStatus, loads the rows and sets the counters. Clicking a counter link replaces
 * the status filter with that single status and raises OnSearch. A double click raises
 * OnOpenDetail only when a row is focused.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using RBD.Client.Common.Entity;
using RBD.Client.Domain.StuffOrder;
using RBD.Client.Domain.StuffOrder.Entities;
using RBD.Client.Forms.Controls.ControlCommon;
using RBD.Client.Forms.StuffOrder.OrderList;

namespace RBD.Client.Forms.WaveOrder
{
    /// <summary>
    /// Журнал заявок на сейф-пакеты и ВДП (IWaveOrderList): отбор по этапу и статусам, список
    /// заявок постранично, счётчики отклонённых, закрытых и ожидающих подтверждения заявок
    /// (щелчок показывает заявки этого статуса), создание заявки и выгрузка журнала;
    /// двойной щелчок открывает заявку.
    /// </summary>
    public class WaveOrderListControl : UserControlBasePager, IWaveOrderList
    {
        private readonly GridControl _grid = new GridControl { Dock = DockStyle.Fill };
        private readonly GridView _view;
        private readonly ComboBox _waves = new ComboBox { Width = 200, DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = "Name", ValueMember = "ID" };
        private readonly CheckedListBox _statuses = new CheckedListBox { Width = 220, Height = 60, CheckOnClick = true, DisplayMember = "Name" };
        private readonly LinkLabel _rejected = new LinkLabel { AutoSize = true, Visible = false };
        private readonly LinkLabel _closed = new LinkLabel { AutoSize = true, Visible = false };
        private readonly LinkLabel _waiting = new LinkLabel { AutoSize = true, Visible = false };

        public event EventHandler OnOpenDetail = delegate { };
        public event EventHandler OnWaveChanged = delegate { };
        public event EventHandler OnSearch = delegate { };
        public event EventHandler OnCreate = delegate { };
        public event EventHandler OnExport = delegate { };

        public WaveOrderListControl()
        {
            _view = new GridView(_grid);
            _grid.MainView = _view;
            // Rows are only viewed here; an order is edited by opening it with a double click.
            _view.OptionsBehavior.Editable = false;
            _view.Columns.AddVisible("QueryCode", "Номер");
            _view.Columns.AddVisible("QueryCreateDate", "Дата создания");
            _view.Columns.AddVisible("WaveName", "Этап");
            _view.Columns.AddVisible("OrderTypeName", "Вид заявки");
            _view.Columns.AddVisible("OrderStatusName", "Статус");
            _view.Columns.AddVisible("SecurePacks", "Сейф-пакеты");
            _view.Columns.AddVisible("SecurePacks1", "Сейф-пакеты (малые)");
            _view.Columns.AddVisible("ReturnPacks", "ВДП");
            _view.Columns.AddVisible("ConsigneeFullAdress", "Адрес грузополучателя");
            // Ignores double clicks when no row is focused, so OnOpenDetail handlers can rely on
            // SelectedRow being set.
            _view.DoubleClick += (s, e) => { if (SelectedRow != null) OnOpenDetail(this, EventArgs.Empty); };
            _view.RowStyle += View_RowStyle;

            _waves.SelectedIndexChanged += (s, e) => OnWaveChanged(this, EventArgs.Empty);

            var search = new Button { Text = "Найти", AutoSize = true };
            var create = new Button { Text = "Создать заявку", AutoSize = true };
            var export = new Button { Text = "Выгрузить", AutoSize = true };
            search.Click += (s, e) => OnSearch(this, EventArgs.Empty);
            create.Click += (s, e) => OnCreate(this, EventArgs.Empty);
            export.Click += (s, e) => OnExport(this, EventArgs.Empty);
            _rejected.LinkClicked += (s, e) => ShowStatus(OrderStatusCode.Rejected);
            _closed.LinkClicked += (s, e) => ShowStatus(OrderStatusCode.Closed);
            _waiting.LinkClicked += (s, e) => ShowStatus(OrderStatusCode.WaitingForConfirmation);

            var filter = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 70, Padding = new Padding(2) };
            filter.Controls.AddRange(new Control[]
                {
                    new Label { Text = "Этап", AutoSize = true }, _waves,
                    new Label { Text = "Статус", AutoSize = true }, _statuses,
                    search, create, export, _waiting, _rejected, _closed
                });

            Controls.Add(_grid);
            Controls.Add(filter);
            SetupControls(_grid);
        }

        private void View_RowStyle(object sender, RowStyleEventArgs e)
        {
            var row = _view.GetRow(e.RowHandle) as WaveOrderEntity;
            // The focused row keeps the grid's own highlight; other rows are coloured green for
            // closed, pink for rejected and moccasin for waiting, and any other status keeps the
            // default colour.
            if (row == null || _view.FocusedRowHandle == e.RowHandle) return;
            if (row.OrderStatusCode == OrderStatusCode.Closed) e.Appearance.BackColor = Color.LightGreen;
            else if (row.OrderStatusCode == OrderStatusCode.Rejected) e.Appearance.BackColor = Color.LightPink;
            else if (row.OrderStatusCode == OrderStatusCode.WaitingForConfirmation) e.Appearance.BackColor = Color.Moccasin;
        }

        private void ShowStatus(OrderStatusCode status)
        {
            // Replaces the whole status filter with this one status and leaves the chosen wave as
            // it is.
            SelectedStuffOrderStatus = new[] { status };
            OnSearch(this, EventArgs.Empty);
        }

        public WaveOrderEntity SelectedRow
        {
            get { return _view.GetFocusedRow() as WaveOrderEntity; }
        }

        public new IList<WaveOrderEntity> DataSource
        {
            // Hides the base DataSource and returns null if the grid holds no IList of
            // WaveOrderEntity.
            get { return _grid.DataSource as IList<WaveOrderEntity>; }
        }

        public void RefreshData()
        {
            _view.RefreshData();
        }

        public List<INameEntity<int>> WavesList
        {
            set
            {
                // Clears the binding first so the display and value members are set again before
                // the new list is bound.
                _waves.DataSource = null;
                _waves.DisplayMember = "Name";
                _waves.ValueMember = "ID";
                _waves.DataSource = value ?? new List<INameEntity<int>>();
                // Leaves no wave selected after a reload, so SelectedWave is null until the user
                // or the setter picks one.
                _waves.SelectedIndex = -1;
            }
        }

        public int? SelectedWave
        {
            get
            {
                var wave = _waves.SelectedItem as INameEntity<int>;
                return wave == null ? (int?)null : wave.ID;
            }
            set
            {
                var waves = _waves.DataSource as List<INameEntity<int>>;
                // An ID not found in the list gives FindIndex -1, which clears the selection, the
                // same as null does.
                _waves.SelectedIndex = waves == null || !value.HasValue ? -1 : waves.FindIndex(x => x.ID == value.Value);
            }
        }

        public void SetStuffOrderStatus(IEnumerable<INameEntity<OrderStatusCode>> data)
        {
            // Replacing the items also clears every check mark, so the status filter starts empty.
            _statuses.Items.Clear();
            foreach (var item in data ?? new INameEntity<OrderStatusCode>[0]) _statuses.Items.Add(item);
        }

        public OrderStatusCode[] SelectedStuffOrderStatus
        {
            // Returns the IDs of the checked items in list order; with nothing checked it returns
            // an empty array.
            get { return _statuses.CheckedItems.OfType<INameEntity<OrderStatusCode>>().Select(x => x.ID).ToArray(); }
            set
            {
                var selected = value ?? new OrderStatusCode[0];
                for (var i = 0; i < _statuses.Items.Count; i++)
                {
                    // Checks exactly the items whose ID is in the array and unchecks all others,
                    // so null or empty clears the filter.
                    _statuses.SetItemChecked(i, selected.Contains(((INameEntity<OrderStatusCode>)_statuses.Items[i]).ID));
                }
            }
        }

        public int RejectedOrdersCount
        {
            set { SetCount(_rejected, "Отклонено", value); }
        }

        public int ClosedOrdersCount
        {
            set { SetCount(_closed, "Закрыто", value); }
        }

        public int WaitingForConfirmationOrdersCount
        {
            set { SetCount(_waiting, "Ожидают подтверждения", value); }
        }

        private static void SetCount(LinkLabel label, string caption, int count)
        {
            // Счётчик скрыт, пока заявок этого статуса нет.
            label.Visible = count > 0;
            // The text is refreshed even while the link is hidden; for a count of 3 it reads
            // "Отклонено: 3".
            label.Text = string.Format("{0}: {1}", caption, count);
        }
    }
}
