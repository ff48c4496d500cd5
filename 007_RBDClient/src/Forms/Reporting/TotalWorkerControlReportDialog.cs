/*
 * Filter dialog for the K-08 report. The exam selector's OnSelect handler copies its choice into
 * SelectedExam, which TotalWorkerControlReportPresenter checks and then uses to build the report.
 */
using TORNETOR.Client.Dto.Interfaces;
using RBD.Client.Forms.Controls.Reporting;
using RBD.Client.Forms.FormCommon;
using RBD.Client.Forms.Reporting.MVP;
using RBD.Client.Forms.Reporting.Planing.MVP;
using System.ComponentModel;
using System.Windows.Forms;

namespace RBD.Client.Forms.Reporting
{
    public class TotalWorkerControlReportDialog : RbdReportForm, ITotalWorkerControlReport
    {
        private GroupBox groupBox1;
        private ExamSelectorControl examSelectorControl;
        private IContainer components = null;

        public TotalWorkerControlReportDialog()
        {
            InitializeComponent();

            examSelectorControl.Init();
            // SelectedExam stays null until the selector raises OnSelect, and that null is what
            // the presenter's pre-run check rejects.
            examSelectorControl.OnSelect += () => SelectedExam = examSelectorControl.SelectedExam;
        }

        #region Принадлежит назначениям интерфейса ITotalWorkerControlReport

        /// <summary>
        /// Holds the exam identifier taken from the selector, read later by the presenter.
        /// </summary>
        public int? SelectedExam { get; set; }

        #endregion

        // Лишь для упрощения доступа из билдера
        protected IKeyCode Key { get { return WinsdorContainer.GetContainer.Resolve<IKeyCode>(); } }

        #region Windows Form Designer generated code
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Places the exam selector inside the filter group and moves the inherited show and cancel
        /// buttons.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.examSelectorControl = new RBD.Client.Forms.Controls.Reporting.ExamSelectorControl();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.cancelSimpleButton.Location = new System.Drawing.Point(302, 10);
            // 
            // btnShow
            // 
            this.showSimpleButton.Location = new System.Drawing.Point(227, 10);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.examSelectorControl);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(363, 182);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Фильтр";
            // 
            // examSelectorControl
            // 
            this.examSelectorControl.Location = new System.Drawing.Point(10, 19);
            this.examSelectorControl.Name = "examSelectorControl";
            this.examSelectorControl.SelectedSubject = null;
            this.examSelectorControl.SelectedWave = null;
            this.examSelectorControl.Size = new System.Drawing.Size(342, 142);
            this.examSelectorControl.TabIndex = 27;
            // 
            // TotalWorkerControlReportDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(387, 243);
            this.ControlBox = false;
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "TotalWorkerControlReportDialog";
            this.Text = "К-08 Общий контроль назначения работников ППЭ";
            this.Controls.SetChildIndex(this.groupBox1, 0);
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
