/*
 * Shows a per-date exam workload summary in a read-only pivot grid. SetDataSource turns the
 * incoming dictionaries into a DataTable and, after each date's subject rows, adds a total row
 * whose Subject reads "Итого: " plus the subject count. The numeric fields use Max summaries, so
 * each cell shows its single source value, and the custom sort keeps total rows under their date's
 * subjects.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using System.Collections;

namespace RBD.Client.Forms.Controls.Planning
{
    public class PPESceduleWorkScheduleControl : UserControl
    {
        private System.ComponentModel.IContainer components = null;

        DevExpress.XtraPivotGrid.PivotGridControl pivotGridControl1;
        DevExpress.XtraPivotGrid.PivotGridField pivotGridField1;
        DevExpress.XtraPivotGrid.PivotGridField pivotGridField2;
        DevExpress.XtraPivotGrid.PivotGridField pivotGridField3;
        DevExpress.XtraPivotGrid.PivotGridField pivotGridField4;
        DevExpress.XtraPivotGrid.PivotGridField pivotGridField5;
        DevExpress.XtraPivotGrid.PivotGridField pivotGridField6;

        public PPESceduleWorkScheduleControl()
        {
            InitializeComponent();
        }

        private DataTable CreateTable()
        {
            // Columns without a type default to string, so Classrooms can hold a count in detail
            // rows and a joined list in total rows.
            return new DataTable { Columns = { "ExamDate", "Subject", { "Participants", typeof(int) }, { "Seats", typeof(int) }, "Classrooms", { "Experts", typeof(int) } } };
        }

        public void SetDataSource(IEnumerable<IDictionary> subjects)
        {
            var table = CreateTable();
            // Groups come out in the order in which each date first appears in the input.
            foreach (var subj in subjects.GroupBy(g => g["ExamDate"]))
            {
                long seatsTotal = 0;
                foreach (IDictionary item in subj)
                {
                    // A null value becomes 0, so every detail row has a number in each count
                    // column.
                    table.Rows.Add(item["ExamDate"], item["Subject"],
                        item["Participants"] != null ? (int)item["Participants"] : 0,
                        item["Seats"] != null ? Convert.ToInt64(item["Seats"]) : 0,
                        item["Classrooms"] != null ? (int)item["Classrooms"] : 0,
                        item["Experts"] != null ? (int)item["Experts"] : 0);
                }
                // Seats are read through Convert.ToInt64 and summed as long, skipping nulls.
                var sum = subj.Where(s => s["Seats"] != null).Sum(s => Convert.ToInt64(s["Seats"]));
                seatsTotal += sum;
                // Example: a date with Math (3 classrooms) and Physics (2) gives Subject "Итого:
                // 2" and Classrooms "Math: 3, Physics: 2", with Trim removing the trailing
                // separator.
                table.Rows.Add(subj.First()["ExamDate"], "Итого: " + subj.Count(),
                    subj.Where(x => x["Participants"] != null).Sum(s => (int)s["Participants"]),
                    seatsTotal,
                    subj.Where(x => x["Classrooms"] != null).Aggregate(string.Empty, (total, next) => string.Format("{0}{1}: {2}, ", total, next["Subject"], next["Classrooms"])).Trim(',', ' '),
                    subj.Where(x => x["Experts"] != null).Sum(s => (int)s["Experts"]));
            }
            pivotGridControl1.DataSource = table;
        }

        private void pivotGridControl1_CustomFieldSort(object sender, DevExpress.XtraPivotGrid.PivotGridCustomFieldSortEventArgs e)
        {
            // Handled makes the grid use this result instead of its own comparison; rows 3 and 5
            // give -2, so row 3 comes first and subjects keep their DataTable order.
            e.Handled = true;
            e.Result = e.ListSourceRowIndex1 - e.ListSourceRowIndex2;
        }

        private void pivotGridControl1_Resize(object sender, EventArgs e)
        {
            pivotGridControl1.SetWidth();
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            DevExpress.XtraPivotGrid.PivotGridCustomTotal pivotGridCustomTotal1 = new DevExpress.XtraPivotGrid.PivotGridCustomTotal();
            this.pivotGridControl1 = new DevExpress.XtraPivotGrid.PivotGridControl();
            this.pivotGridField1 = new DevExpress.XtraPivotGrid.PivotGridField();
            this.pivotGridField2 = new DevExpress.XtraPivotGrid.PivotGridField();
            this.pivotGridField3 = new DevExpress.XtraPivotGrid.PivotGridField();
            this.pivotGridField4 = new DevExpress.XtraPivotGrid.PivotGridField();
            this.pivotGridField5 = new DevExpress.XtraPivotGrid.PivotGridField();
            this.pivotGridField6 = new DevExpress.XtraPivotGrid.PivotGridField();
            ((System.ComponentModel.ISupportInitialize)(this.pivotGridControl1)).BeginInit();
            this.SuspendLayout();
            // 
            // pivotGridControl1
            // 
            this.pivotGridControl1.Cursor = System.Windows.Forms.Cursors.Default;
            this.pivotGridControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pivotGridControl1.Fields.Add(this.pivotGridField1);
            this.pivotGridControl1.Fields.Add(this.pivotGridField2);
            this.pivotGridControl1.Fields.Add(this.pivotGridField3);
            this.pivotGridControl1.Fields.Add(this.pivotGridField4);
            this.pivotGridControl1.Fields.Add(this.pivotGridField5);
            this.pivotGridControl1.Fields.Add(this.pivotGridField6);
            this.pivotGridControl1.Location = new System.Drawing.Point(0, 0);
            this.pivotGridControl1.Name = "pivotGridControl1";
            this.pivotGridControl1.OptionsCustomization.AllowDrag = false;
            this.pivotGridControl1.OptionsCustomization.AllowEdit = false;
            this.pivotGridControl1.OptionsCustomization.AllowFilter = false;
            this.pivotGridControl1.OptionsCustomization.AllowSort = false;
            this.pivotGridControl1.OptionsCustomization.AllowSortBySummary = false;
            this.pivotGridControl1.OptionsDataField.Area = DevExpress.XtraPivotGrid.PivotDataArea.ColumnArea;
            this.pivotGridControl1.OptionsDataField.AreaIndex = 0;
            this.pivotGridControl1.OptionsMenu.EnableFieldValueMenu = false;
            this.pivotGridControl1.OptionsMenu.EnableHeaderAreaMenu = false;
            this.pivotGridControl1.OptionsMenu.EnableHeaderMenu = false;
            this.pivotGridControl1.OptionsView.ShowColumnGrandTotals = false;
            this.pivotGridControl1.OptionsView.ShowColumnHeaders = false;
            this.pivotGridControl1.OptionsView.ShowColumnTotals = false;
            this.pivotGridControl1.OptionsView.ShowCustomTotalsForSingleValues = true;
            this.pivotGridControl1.OptionsView.ShowDataHeaders = false;
            this.pivotGridControl1.OptionsView.ShowFilterHeaders = false;
            this.pivotGridControl1.OptionsView.ShowRowGrandTotals = false;
            this.pivotGridControl1.OptionsView.ShowRowTotals = false;
            this.pivotGridControl1.OptionsView.ShowTotalsForSingleValues = true;
            this.pivotGridControl1.Size = new System.Drawing.Size(867, 422);
            this.pivotGridControl1.TabIndex = 2;
            this.pivotGridControl1.CustomFieldSort += new DevExpress.XtraPivotGrid.PivotGridCustomFieldSortEventHandler(this.pivotGridControl1_CustomFieldSort);
            this.pivotGridControl1.Resize += new System.EventHandler(this.pivotGridControl1_Resize);
            // 
            // pivotGridField1
            // 
            this.pivotGridField1.Area = DevExpress.XtraPivotGrid.PivotArea.RowArea;
            this.pivotGridField1.AreaIndex = 0;
            this.pivotGridField1.Caption = "Дата работы ППЭ";
            this.pivotGridField1.FieldName = "ExamDate";
            this.pivotGridField1.Name = "pivotGridField1";
            this.pivotGridField1.Options.AllowDrag = DevExpress.Utils.DefaultBoolean.False;
            this.pivotGridField1.Options.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.pivotGridField1.Options.AllowSortBySummary = DevExpress.Utils.DefaultBoolean.False;
            this.pivotGridField1.Options.ShowCustomTotals = false;
            this.pivotGridField1.Options.ShowGrandTotal = false;
            this.pivotGridField1.Options.ShowTotals = false;
            this.pivotGridField1.SortMode = DevExpress.XtraPivotGrid.PivotSortMode.ID;
            // 
            // pivotGridField2
            // 
            this.pivotGridField2.Area = DevExpress.XtraPivotGrid.PivotArea.RowArea;
            this.pivotGridField2.AreaIndex = 1;
            this.pivotGridField2.Caption = "Предметы";
            pivotGridCustomTotal1.SummaryType = DevExpress.Data.PivotGrid.PivotSummaryType.Count;
            this.pivotGridField2.CustomTotals.AddRange(new DevExpress.XtraPivotGrid.PivotGridCustomTotal[] {
            pivotGridCustomTotal1});
            this.pivotGridField2.FieldName = "Subject";
            this.pivotGridField2.Name = "pivotGridField2";
            this.pivotGridField2.Options.AllowDrag = DevExpress.Utils.DefaultBoolean.False;
            this.pivotGridField2.Options.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.pivotGridField2.Options.AllowSortBySummary = DevExpress.Utils.DefaultBoolean.False;
            this.pivotGridField2.Options.ShowGrandTotal = false;
            this.pivotGridField2.Options.ShowTotals = false;
            this.pivotGridField2.SortMode = DevExpress.XtraPivotGrid.PivotSortMode.Custom;
            this.pivotGridField2.TotalsVisibility = DevExpress.XtraPivotGrid.PivotTotalsVisibility.CustomTotals;
            // 
            // pivotGridField3
            // 
            this.pivotGridField3.Area = DevExpress.XtraPivotGrid.PivotArea.DataArea;
            this.pivotGridField3.AreaIndex = 0;
            this.pivotGridField3.Caption = "Участников";
            this.pivotGridField3.FieldName = "Participants";
            this.pivotGridField3.Name = "pivotGridField3";
            this.pivotGridField3.Options.AllowDrag = DevExpress.Utils.DefaultBoolean.False;
            this.pivotGridField3.Options.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.pivotGridField3.Options.AllowSortBySummary = DevExpress.Utils.DefaultBoolean.False;
            this.pivotGridField3.Options.ShowCustomTotals = false;
            this.pivotGridField3.Options.ShowGrandTotal = false;
            this.pivotGridField3.Options.ShowTotals = false;
            this.pivotGridField3.SortMode = DevExpress.XtraPivotGrid.PivotSortMode.ID;
            this.pivotGridField3.SummaryType = DevExpress.Data.PivotGrid.PivotSummaryType.Max;
            this.pivotGridField3.TotalCellFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.pivotGridField3.TotalsVisibility = DevExpress.XtraPivotGrid.PivotTotalsVisibility.None;
            this.pivotGridField3.ValueFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.pivotGridField3.Width = 183;
            // 
            // pivotGridField4
            // 
            this.pivotGridField4.Area = DevExpress.XtraPivotGrid.PivotArea.DataArea;
            this.pivotGridField4.AreaIndex = 1;
            this.pivotGridField4.Caption = "Кол-во мест";
            this.pivotGridField4.FieldName = "Seats";
            this.pivotGridField4.Name = "pivotGridField4";
            this.pivotGridField4.Options.AllowDrag = DevExpress.Utils.DefaultBoolean.False;
            this.pivotGridField4.Options.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.pivotGridField4.Options.AllowSortBySummary = DevExpress.Utils.DefaultBoolean.False;
            this.pivotGridField4.Options.ShowCustomTotals = false;
            this.pivotGridField4.Options.ShowGrandTotal = false;
            this.pivotGridField4.Options.ShowTotals = false;
            this.pivotGridField4.SortMode = DevExpress.XtraPivotGrid.PivotSortMode.ID;
            this.pivotGridField4.SummaryType = DevExpress.Data.PivotGrid.PivotSummaryType.Max;
            this.pivotGridField4.TotalCellFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.pivotGridField4.TotalsVisibility = DevExpress.XtraPivotGrid.PivotTotalsVisibility.None;
            this.pivotGridField4.ValueFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.pivotGridField4.Width = 168;
            // 
            // pivotGridField5
            // 
            this.pivotGridField5.Area = DevExpress.XtraPivotGrid.PivotArea.DataArea;
            this.pivotGridField5.AreaIndex = 2;
            this.pivotGridField5.Caption = "Аудиторий";
            this.pivotGridField5.FieldName = "Classrooms";
            this.pivotGridField5.Name = "pivotGridField5";
            this.pivotGridField5.Options.AllowDrag = DevExpress.Utils.DefaultBoolean.False;
            this.pivotGridField5.Options.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.pivotGridField5.Options.AllowSortBySummary = DevExpress.Utils.DefaultBoolean.False;
            this.pivotGridField5.Options.ShowCustomTotals = false;
            this.pivotGridField5.Options.ShowGrandTotal = false;
            this.pivotGridField5.Options.ShowTotals = false;
            this.pivotGridField5.SortMode = DevExpress.XtraPivotGrid.PivotSortMode.ID;
            this.pivotGridField5.SummaryType = DevExpress.Data.PivotGrid.PivotSummaryType.Max;
            this.pivotGridField5.TotalCellFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.pivotGridField5.TotalsVisibility = DevExpress.XtraPivotGrid.PivotTotalsVisibility.None;
            this.pivotGridField5.ValueFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.pivotGridField5.Width = 156;
            // 
            // pivotGridField6
            // 
            this.pivotGridField6.Area = DevExpress.XtraPivotGrid.PivotArea.DataArea;
            this.pivotGridField6.AreaIndex = 3;
            this.pivotGridField6.Caption = "Работников";
            this.pivotGridField6.FieldName = "Experts";
            this.pivotGridField6.Name = "pivotGridField6";
            this.pivotGridField6.Options.AllowDrag = DevExpress.Utils.DefaultBoolean.False;
            this.pivotGridField6.Options.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.pivotGridField6.Options.AllowSortBySummary = DevExpress.Utils.DefaultBoolean.False;
            this.pivotGridField6.Options.ShowCustomTotals = false;
            this.pivotGridField6.Options.ShowGrandTotal = false;
            this.pivotGridField6.Options.ShowTotals = false;
            this.pivotGridField6.SortMode = DevExpress.XtraPivotGrid.PivotSortMode.ID;
            this.pivotGridField6.SummaryType = DevExpress.Data.PivotGrid.PivotSummaryType.Max;
            this.pivotGridField6.TotalCellFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.pivotGridField6.TotalsVisibility = DevExpress.XtraPivotGrid.PivotTotalsVisibility.None;
            this.pivotGridField6.ValueFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.pivotGridField6.Width = 138;
            // 
            // PPESceduleWorkScheduleControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pivotGridControl1);
            this.Name = "PPESceduleWorkScheduleControl";
            this.Size = new System.Drawing.Size(867, 422);
            ((System.ComponentModel.ISupportInitialize)(this.pivotGridControl1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
