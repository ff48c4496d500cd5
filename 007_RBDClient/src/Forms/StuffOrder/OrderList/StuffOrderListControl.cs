/*
 * A list view of orders: a filter panel (wave, exam date, subjects, technologies, statuses), a
 * grid of StuffOrderListEntity rows, and a strip of per-status counts. User actions are turned
 * into events (OnWaveChanged, OnExamDateChanged, OnSearch, OnCreate, OnOpenDetail, OnExport), and
 * a subscriber reads the filter back through the properties and pushes lists, counts and data in.
 * Pack-volume columns are built at run time by SetupPackVolumeColumns; their cells and footer
 * totals are computed from the volume stored in each column's Tag. The planning columns show a
 * placeholder from each search until PlanningDataLoaded is called.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Views.Base;
using RBD.Client.Common.Entity;
using RBD.Client.Domain.StuffOrder;
using RBD.Client.Domain.StuffOrder.Entities;
using RBD.Client.Forms.Controls.ControlCommon;
using RBD.Common.Interfaces;
using RBD.Client.Forms.Controls.MVP;
using RBD.Client.MVP;

namespace RBD.Client.Forms.StuffOrder.OrderList
{
    [IgnoreSaveSettings]
    public partial class StuffOrderListControl : UserControlBasePager, IStuffOrderList
    {
        /// <summary>
        /// Read by gridView2_CustomDrawCell to decide whether the registered and distributed
        /// columns show a placeholder; reset to false on each search and set to true only by
        /// PlanningDataLoaded.
        /// </summary>
        private bool _isPlanningDataLoaded;

        public StuffOrderListControl()
        {
            InitializeComponent();
            SetupControls(gridControl1);
            // Wave and exam date changes are only forwarded as events; the subscriber is expected
            // to reload whatever depends on them.
            cb_Waves.EditValueChanged += cb_Waves_EditValueChanged;
            cb_ExamDates.EditValueChanged += cb_ExamDates_EditValueChanged;
        }

        public event EventHandler OnWaveChanged;

        public event EventHandler OnExamDateChanged;

        public event EventHandler OnSearch;

        public event EventHandler OnCreate;

        public event EventHandler OnExport;

        /// <summary>
        /// Null when no row is focused or the focused row is not a StuffOrderListEntity.
        /// </summary>
        public StuffOrderListEntity SelectedRow { get { return gridView2.GetFocusedRow() as StuffOrderListEntity; } }

        public event EventHandler OnOpenDetail;

        /// <summary>
        /// Обновить данные
        /// </summary>
        public void RefreshData()
        {
            gridView2.RefreshData();
        }

        #region IStuffOrderList Members

        public List<INameEntity<int>> WavesList
        {
            set
            {
                cb_Waves.Bind(value);
            }
        }

        /// <summary>
        /// A null EditValue gives null; a boxed value of a type other than int makes the cast
        /// throw.
        /// </summary>
        public int? SelectedWave
        {
            get { return (int?)cb_Waves.EditValue; }
            set { cb_Waves.EditValue = value; }
        }

        void cb_Waves_EditValueChanged(object sender, EventArgs e)
        {
            if (OnWaveChanged != null) OnWaveChanged(this, EventArgs.Empty);
        }

        void cb_ExamDates_EditValueChanged(object sender, EventArgs e)
        {
            if (OnExamDateChanged != null) OnExamDateChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// OnExamDateChanged is raised after each bind whether or not the selected value changed,
        /// so every new date list reaches the subscriber.
        /// </summary>
        public List<INameEntity<string>> ExamDates
        {
            set
            {
                cb_ExamDates.Bind(value);
                if (OnExamDateChanged != null) OnExamDateChanged(this, EventArgs.Empty);
            }
        }

        public string SelectedDate
        {
            // A null or non-string EditValue is read as an empty string, the same value
            // FilterClear writes.
            get { return cb_ExamDates.EditValue as string ?? string.Empty; }
            set { cb_ExamDates.EditValue = value; }
        }

        public List<INameEntity<int>> SubjectsList
        {
            set
            {
                // Clearing first makes each assignment replace the list; null leaves it empty.
                // Subjects are added checked, while technologies and statuses are added without a
                // check state.
                cb_Subjects.Properties.Items.Clear();
                if (value == null)
                    return;
                foreach (var item in value)
                {
                    cb_Subjects.Properties.Items.Add(new CheckedListBoxItem(item.ID, item.Name, System.Windows.Forms.CheckState.Checked));
                }
            }
        }

        public int[] SelectedSubject
        {
            get
            {
                return cb_Subjects.GetCobmoSelected();
            }
            set
            {
                cb_Subjects.SetCobmoSelected(value);
            }
        }

        private void searchSimpleButton_Click(object sender, EventArgs e)
        {
            if (OnSearch != null)
            {
                // The flag is reset before OnSearch so the planning columns show "загрузка..."
                // until PlanningDataLoaded runs; with no subscriber nothing changes.
                _isPlanningDataLoaded = false;
                OnSearch(this, EventArgs.Empty);
            }
        }

        public void SetExam(int[] examGlobalIds)
        {
            // Null becomes an empty array; before the first call SelectedExams is still null.
            SelectedExams = examGlobalIds ?? new int[0];
        }

        public int[] SelectedExams { get; private set; }

        public void SetTechnologies(IEnumerable<INameEntity<int>> data)
        {
            technologyCheckedComboBoxEdit.Properties.Items.Clear();
            if (data == null)
                return;
            foreach (var item in data)
            {
                technologyCheckedComboBoxEdit.Properties.Items.Add(new CheckedListBoxItem(item.ID, item.Name));
            }
        }

        private IEnumerable<int> GetSelecteTechnologies()
        {
            // Checked values are read as strings and parsed, so "12" becomes 12; int.Parse throws
            // FormatException for text that is not an integer.
            foreach (var i in technologyCheckedComboBoxEdit.GetCobmoSelected<string>())
            {
                yield return int.Parse(i);
            }
        }

        public int[] SelectedTechnologies
        {
            get
            {
                return GetSelecteTechnologies().ToArray();
            }
            set
            {
                technologyCheckedComboBoxEdit.SetCobmoSelected(value);
            }
        }

        public void SetStuffOrderStatus(IEnumerable<INameEntity<OrderStatusCode>> data)
        {
            orderStatusCheckedComboBoxEdit.Properties.Items.Clear();
            if (data == null)
                return;
            foreach (var item in data)
            {
                orderStatusCheckedComboBoxEdit.Properties.Items.Add(new CheckedListBoxItem(item.ID, item.Name));
            }
        }

        private IEnumerable<OrderStatusCode> GetStuffOrderStatus()
        {
            foreach (var i in orderStatusCheckedComboBoxEdit.GetCobmoSelected<string>())
            {
                // Enum.Parse accepts the member name or its numeric text and throws
                // ArgumentException for anything else.
                yield return (OrderStatusCode)Enum.Parse(typeof(OrderStatusCode), i);
            }
        }

        public OrderStatusCode[] SelectedStuffOrderStatus
        {
            get
            {
                return GetStuffOrderStatus().ToArray();
            }
            set
            {
                orderStatusCheckedComboBoxEdit.SetCobmoSelected(value);
            }
        }

        #endregion

        public IList<StuffOrderListEntity> DataSource
        {
            get
            {
                // Null when the grid is not bound to an IList<StuffOrderListEntity>.
                return gridControl1.DataSource as IList<StuffOrderListEntity>;
            }
        }

        private void gridView2_CustomDrawCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
        {
            StuffOrderListEntity row = gridView2.GetRow(e.RowHandle) as StuffOrderListEntity;
            // The focused row is skipped so its focus colour stays visible; closed, rejected and
            // waiting rows get green, pink and light orange backgrounds, matching the colours of
            // the count strip.
            if (row != null && gridView2.FocusedRowHandle != e.RowHandle)
            {
                if (row.OrderStatusCode == OrderStatusCode.Closed)
                {
                    e.Appearance.SetBackColor(Color.LightGreen);
                }
                else if (row.OrderStatusCode == OrderStatusCode.Rejected)
                {
                    e.Appearance.SetBackColor(Color.LightPink);
                }
                else if (row.OrderStatusCode == OrderStatusCode.WaitingForConfirmation)
                {
                    e.Appearance.SetBackColor(Color.Moccasin);
                }
            }
            // Set for every cell before the column branches, one of which overrides it to gray.
            e.Appearance.ForeColor = Color.Black;
            if (e.Column == compactDiskGridColumn)
            {
                row = gridView2.GetRow(e.RowHandle) as StuffOrderListEntity;
                if (row != null)
                {
                    // The CD count is blanked for rows that are not additional data; only the
                    // displayed text changes, not the value.
                    if (!row.IsAdditionalData)
                    {
                        e.DisplayText = string.Empty;
                    }
                }
            }
            else if (e.Column == registeredPeopleGridColumn || e.Column == distributedGridColumn)
            {
                if (!_isPlanningDataLoaded)
                {
                    // Until planning data arrives the real numbers are hidden behind centred gray
                    // "загрузка..." text.
                    e.Appearance.TextOptions.HAlignment = HorzAlignment.Center;
                    e.Appearance.ForeColor = Color.DarkGray;
                    e.DisplayText = "загрузка...";
                }
            }
            else if (e.Column.Tag != null)
            {
                row = gridView2.GetRow(e.RowHandle) as StuffOrderListEntity;
                // The Tag is the pack volume set by SetupPackVolumeColumns. The cell shows
                // Quantity1 if PackVolume1 matches, otherwise Quantity2 if PackVolume2 matches,
                // otherwise its default text: Tag 15 with PackVolume1 = 5, PackVolume2 = 15,
                // Quantity2 = 3 displays "3".
                int volume = Convert.ToInt32(e.Column.Tag);
                if (row != null)
                {
                    if (row.PackVolume1 == volume)
                    {
                        e.DisplayText = row.Quantity1.ToString();
                    }
                    else if (row.PackVolume2 == volume)
                    {
                        e.DisplayText = row.Quantity2.ToString();
                    }
                }
            }
        }

        public void PlanningDataLoaded()
        {
            // Invoke runs the update on the control's UI thread and waits for it;
            // RefreshDataSource redraws the grid so the placeholder text is replaced by the loaded
            // values.
            Action action = () =>
                {
                    this._isPlanningDataLoaded = true;
                    this.gridControl1.RefreshDataSource();
                };
            this.Invoke(action);
        }

        private void clearFilterSimpleButton_Click(object sender, EventArgs e)
        {
            FilterClear();
        }

        private void FilterClear()
        {
            // Subjects and SelectedExams are left as they are; clearing the wave and date can
            // raise OnWaveChanged and OnExamDateChanged through EditValueChanged.
            SelectedWave = null;
            SelectedStuffOrderStatus = new OrderStatusCode[0];
            SelectedTechnologies = new int[] { };
            SelectedDate = string.Empty;
        }

        private void gridView2_RowClick(object sender, DevExpress.XtraGrid.Views.Grid.RowClickEventArgs e)
        {
            // Only a left double-click opens the detail, the same event the Open button raises.
            if (e.Clicks == 2 && e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                if (OnOpenDetail != null)
                {
                    OnOpenDetail(this, EventArgs.Empty);
                }
            }
        }

        private void opneSimpleButton_Click(object sender, EventArgs e)
        {
            if (OnOpenDetail != null)
            {
                OnOpenDetail(this, EventArgs.Empty);
            }
        }

        private void createSimpleButton_Click(object sender, EventArgs e)
        {
            if (OnCreate != null)
            {
                OnCreate(this, EventArgs.Empty);
            }
        }

        public void SetupPackVolumeColumns(int[] volumes)
        {
            // The new columns follow the total-pack-volume column and the CD column is re-added
            // after them. With volumes {15, 5} and the total at index 9: volume 5 gets 10, volume
            // 15 gets 11, and CD gets 12.
            int visibleIndex = totalPackVolumeGridColumn.VisibleIndex;
            this.gridView2.Columns.Remove(this.quantity1GridColumn);
            this.gridView2.Columns.Remove(this.quantity2GridColumn);
            this.gridView2.Columns.Remove(this.compactDiskGridColumn);
            // Sorted ascending so smaller volumes sit to the left.
            foreach (var packVolume in volumes.OrderBy(x => x))
            {
                var col = new DevExpress.XtraGrid.Columns.GridColumn
                {
                    Name = string.Format("packVolume{0}GridColumn", packVolume),
                    Tag = packVolume,
                    Caption = string.Format("По {0} ИК", packVolume),
                    VisibleIndex = ++visibleIndex,
                    FieldName = string.Format("packVolume{0}", packVolume)
                };
                col.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
                col.AppearanceCell.Options.UseTextOptions = true;
                // A custom summary tagged with the volume lets gridView2_CustomSummaryCalculate
                // compute the footer total for this volume.
                col.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Custom;
                col.SummaryItem.DisplayFormat = "{0:# ##0}";
                col.SummaryItem.FieldName = col.FieldName;
                col.SummaryItem.Tag = packVolume;
                this.gridView2.Columns.Add(col);
            }
            this.compactDiskGridColumn.VisibleIndex = ++visibleIndex;
            this.gridView2.Columns.Add(this.compactDiskGridColumn);
        }

        public bool IsDistribGia9
        {
            set
            {
                // True hides the technology filter and its label.
                this.technologyLabelControl.Visible = !value;
                this.technologyCheckedComboBoxEdit.Visible = !value;
            }
        }

        private void gridView2_CustomSummaryCalculate(object sender, DevExpress.Data.CustomSummaryEventArgs e)
        {
            // Only the final pass of a total summary is handled. The total is computed from
            // DataSource in one step instead of row by row, and summary items without a Tag get no
            // value here.
            if (e.SummaryProcess == DevExpress.Data.CustomSummaryProcess.Finalize)
            {
                if (e.IsTotalSummary)
                {
                    var summaryItem = e.Item as DevExpress.XtraGrid.GridColumnSummaryItem;
                    if (summaryItem != null)
                    {
                        if (summaryItem.Tag != null)
                        {
                            int packVolume = Convert.ToInt32(summaryItem.Tag);
                            // Both quantity slots count toward a volume. For rows (PackVolume1 15,
                            // Quantity1 2, PackVolume2 5, Quantity2 4) and (PackVolume1 5,
                            // Quantity1 1, PackVolume2 15, Quantity2 3), volume 15 totals 2 + 3 =
                            // 5 and volume 5 totals 4 + 1 = 5.
                            e.TotalValue = DataSource.Where(x => x.PackVolume1 == packVolume).Sum(x => x.Quantity1) + DataSource.Where(x => x.PackVolume2 == packVolume).Sum(x => x.Quantity2);
                        }
                    }
                }
            }
        }


        public int RejectedOrdersCount
        {
            set
            {
                // The panel is hidden for zero or less, but the text is updated either way.
                rejectedPanelControl.Visible = value > 0;
                rejectedLabelControl.Text = value.ToString();
            }
        }

        public int ClosedOrdersCount
        {
            set
            {
                closedPanelControl.Visible = value > 0;
                closedLabelControl.Text = value.ToString();
            }
        }

        public int WaitingForConfirmationOrdersCount
        {
            set
            {
                waitingForConfirmationPanelControl.Visible = value > 0;
                waitingForConfirmationLabelControl.Text = value.ToString();
            }
        }

        private void LoadDataByStatus(OrderStatusCode statusCode)
        {
            // The filter is cleared, then reduced to a single status. PerformClick sends the
            // search through searchSimpleButton_Click, so the planning flag is reset and OnSearch
            // is raised; the subject selection is kept.
            FilterClear();
            SelectedStuffOrderStatus = new[] { statusCode };
            searchSimpleButton.PerformClick();
        }

        private void linkLabel3_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            LoadDataByStatus(OrderStatusCode.Rejected);
        }

        private void linkLabel1_LinkClicked_1(object sender, LinkLabelLinkClickedEventArgs e)
        {
            OnExport(this, EventArgs.Empty);
        }

        private void waitingForConfirmationLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            LoadDataByStatus(OrderStatusCode.WaitingForConfirmation);
        }

        private void closedLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            LoadDataByStatus(OrderStatusCode.Closed);
        }
    }
}
