/*
 * A read-only dialog that reports the result of automatic seating. It has a grid bound to the
 * report items and, below it, a memo combining report lines and then error lines. NotSeatReport
 * appends one line per assignment, while CustomErrorText replaces the whole error block, and both
 * redraw the memo. Setup switches the column set between the oral and the written layout.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using RBD.Client.Forms.Controls.Planning.MVP;
using RBD.Client.Forms.FormCommon;

namespace RBD.Client.Forms.Controls.Planning
{
    /// <summary>
    /// Отчет об автоматической рассадке в ППЭ: аудитории с участниками и работниками, ниже —
    /// сообщения о нерассаженных участниках и ошибках. Для устной части показываются тип аудитории
    /// и аудитории подготовки, для письменной — комплектность и уже рассаженные.
    /// </summary>
    public class AutomaticSeatingReportControl : RbdForm, IAutomaticSeatingReport
    {
        private System.ComponentModel.IContainer components = null;
        private SplitContainerControl splitContainerControl;
        private DevExpress.XtraGrid.GridControl gridControl;
        private GridView gridView;
        private MemoEdit reportMemoEdit;
        private PanelControl bottomPanelControl;
        private SimpleButton closeButton;

        /// <summary>
        /// These columns are kept as fields so that Setup can show or hide them later.
        /// </summary>
        private GridColumn auditoryTypeColumn;
        private GridColumn preparationColumn;
        private GridColumn completeColumn;
        private GridColumn alreadySeatColumn;

        /// <summary>
        /// Report lines only ever grow; error lines are replaced as a block.
        /// </summary>
        private readonly List<string> reportLines = new List<string>();
        private readonly List<string> errorLines = new List<string>();

        public AutomaticSeatingReportControl()
        {
            InitializeComponent();

            AddColumn("AuditoryName", "Аудитория", 120);
            auditoryTypeColumn = AddColumn("AuditoryTypeName", "Тип аудитории", 120);
            AddColumn("Subject", "Предметы", 200);
            AddColumn("ParticipantCount", "Участников", 80);
            alreadySeatColumn = AddColumn("AlreadySeat", "Уже рассажено", 80);
            completeColumn = AddColumn("IsComplete", "Комплектна", 80);
            AddColumn("WorkerCount", "Организаторов", 90);
            AddColumn("WorkerNead", "Не хватает организаторов", 110);
            preparationColumn = AddColumn("PreparationAuditoriumCodes", "Аудитории подготовки", 150);
            // Starts in the written layout until Setup(true) is called.
            Setup(false);
        }

        private GridColumn AddColumn(string field, string caption, int width)
        {
            // AddVisible binds the column to the given field; editing is turned off on every
            // column.
            var column = gridView.Columns.AddVisible(field, caption);
            column.Width = width;
            column.OptionsColumn.AllowEdit = false;
            return column;
        }

        private void ShowText()
        {
            // Report lines come first, then errors. For example, report lines "A", "B" and error
            // "E" give "A", "B", "E" on three lines.
            reportMemoEdit.Text = string.Join(Environment.NewLine, reportLines.Concat(errorLines).ToArray());
        }

        #region IAutomaticSeatingReport

        public IEnumerable<AutomaticSeatingReportPresenter.ReportItems> SeatResult
        {
            // Null unbinds the grid; otherwise the sequence is materialized into a list before
            // binding.
            set { gridControl.DataSource = value == null ? null : value.ToList(); }
        }

        /// <summary>
        /// Each value is one more line of the report: the presenter writes the lines one by one.
        /// </summary>
        public string NotSeatReport
        {
            set
            {
                // There is no clearing, so every assignment adds a line; a null value becomes an
                // empty line when joined.
                reportLines.Add(value);
                ShowText();
            }
        }

        public IEnumerable<string> CustomErrorText
        {
            set
            {
                // Null clears the error block.
                errorLines.Clear();
                if (value != null) errorLines.AddRange(value);
                ShowText();
            }
        }

        public void Setup(bool isVoice)
        {
            // Oral (true) shows the auditorium type and preparation columns and hides completeness
            // and already-seated; written (false) does the reverse.
            auditoryTypeColumn.Visible = preparationColumn.Visible = isVoice;
            completeColumn.Visible = alreadySeatColumn.Visible = !isVoice;
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// closeButton has DialogResult.OK and is the AcceptButton, so Enter closes the report.
        /// </summary>
        private void InitializeComponent()
        {
            this.splitContainerControl = new SplitContainerControl();
            this.gridControl = new DevExpress.XtraGrid.GridControl();
            this.gridView = new GridView();
            this.reportMemoEdit = new MemoEdit();
            this.bottomPanelControl = new PanelControl();
            this.closeButton = new SimpleButton();
            this.SuspendLayout();
            // 
            // splitContainerControl
            // 
            this.splitContainerControl.Dock = DockStyle.Fill;
            this.splitContainerControl.Horizontal = false;
            this.splitContainerControl.Name = "splitContainerControl";
            this.splitContainerControl.Panel1.Controls.Add(this.gridControl);
            this.splitContainerControl.Panel2.Controls.Add(this.reportMemoEdit);
            this.splitContainerControl.Size = new System.Drawing.Size(800, 460);
            this.splitContainerControl.SplitterPosition = 300;
            // 
            // gridControl
            // 
            this.gridControl.Dock = DockStyle.Fill;
            this.gridControl.MainView = this.gridView;
            this.gridControl.Name = "gridControl";
            this.gridView.GridControl = this.gridControl;
            this.gridView.Name = "gridView";
            this.gridView.OptionsView.ShowGroupPanel = false;
            // 
            // reportMemoEdit
            // 
            this.reportMemoEdit.Dock = DockStyle.Fill;
            this.reportMemoEdit.Name = "reportMemoEdit";
            this.reportMemoEdit.Properties.ReadOnly = true;
            // 
            // bottomPanelControl
            // 
            this.bottomPanelControl.Controls.Add(this.closeButton);
            this.bottomPanelControl.Dock = DockStyle.Bottom;
            this.bottomPanelControl.Name = "bottomPanelControl";
            this.bottomPanelControl.Size = new System.Drawing.Size(800, 36);
            // 
            // closeButton
            // 
            this.closeButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.closeButton.DialogResult = DialogResult.OK;
            this.closeButton.Location = new System.Drawing.Point(692, 6);
            this.closeButton.Name = "closeButton";
            this.closeButton.Size = new System.Drawing.Size(100, 23);
            this.closeButton.Text = "Закрыть";
            // 
            // AutomaticSeatingReportControl
            // 
            this.AcceptButton = this.closeButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 496);
            this.Controls.Add(this.splitContainerControl);
            this.Controls.Add(this.bottomPanelControl);
            this.Name = "AutomaticSeatingReportControl";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Отчет об автоматической рассадке";
            this.ResumeLayout(false);
        }
    }
}
