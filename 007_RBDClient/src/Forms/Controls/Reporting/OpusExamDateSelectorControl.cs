/*
 * Two linked lookups choose a stage and then one of that stage's essay exam dates. Init must run
 * first: it records whether an empty-date entry is wanted and binds the stage list. Each stage
 * change reloads the dates through LoadDates, which also clears the date choice. Each date change
 * raises OnSelect. GetSelectedExams and GetExamIds then filter all essay exams by the chosen date,
 * or return every essay exam when no date is chosen.
 */
using System;
using System.ComponentModel;
using System.Linq;
using DevExpress.XtraEditors;
using RBD.Client.Common.Entity;
using RBD.Client.Domain;
using RBD.Common.Enums;
using RBD.Common.Extensions;

namespace RBD.Client.Forms.Controls.Reporting
{
    /// <summary>
    /// Picker of an exam date of the final essay (exposition): stage, then one of its essay
    /// dates; OnSelect is raised when a date is chosen, GetExamIds gives the essay exams of that
    /// date. Works as ExamDateSelectorControl for essay exams (DatExams.IsOpusExam), without the
    /// GIA form choice.
    /// </summary>
    public class OpusExamDateSelectorControl : XtraUserControl, Reporting.MVP.IOpusExamDateSelectorControl
    {
        public delegate void OnExamDateSelect();

        /// <summary>
        /// A date was chosen
        /// </summary>
        public event OnExamDateSelect OnSelect = delegate { };

        /// <summary>
        /// Set by Init and read on each LoadDates.
        /// </summary>
        private bool HasEmptyDate { get; set; }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int? SelectedWave
        {
            // The stage values must be ints or null, otherwise this cast throws.
            get { return (int?)cbWaves.EditValue; }
            set { cbWaves.EditValue = value; }
        }

        [Browsable(false)]
        public string SelectedExamDate
        {
            // Null before any choice and also when the "Дата не задана" item is chosen, because
            // that item's ID is null. Otherwise it returns the raw date string from the item's ID.
            get { return cbDates.EditValue != null ? cbDates.EditValue.ToString() : null; }
        }

        public OpusExamDateSelectorControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Call this before use; with hasEmptyDate the list starts with "Дата не задана".
        /// </summary>
        public void Init(bool hasEmptyDate)
        {
            HasEmptyDate = hasEmptyDate;
            cbWaves.Bind(DatWaves.FindNameEntityAll());
        }

        public DatExams[] GetSelectedExams()
        {
            // Only the date filters here. The stage matters only through which dates it offered.
            var exams = DatExams.FindAll().Where(DatExams.IsOpusExam);
            if (SelectedExamDate != null)
                exams = exams.Where(x => x.ExamDate == SelectedExamDate);
            return exams.ToArray();
        }

        public int[] GetExamIds()
        {
            return GetSelectedExams().Select(x => x.ExamGlobalID).ToArray();
        }

        private void LoadDates()
        {
            // Until a stage is chosen nothing is loaded, and any earlier date list stays as it is.
            if (SelectedWave == null)
                return;

            // Asks for the dates of essay exams in the chosen stage, passing Gia.None and null for
            // the remaining criteria.
            var dates = DatExams.FindDates(DatExams.IsOpusExam, SelectedWave, Gia.None, null);
            if (HasEmptyDate)
            {
                dates.Insert(0, new NameEntity<string>(null, "Дата не задана"));
            }
            // Only real dates are reformatted, and the placeholder keeps its text. IDs keep the
            // raw date string, so matching in GetSelectedExams uses the original form while the
            // user sees a short date.
            foreach (var item in dates.Where(x => x.ID != null))
            {
                item.Name = Convert.ToDateTime(item.Name).ToShortDate();
            }
            cbDates.Bind(dates);
            // Clears the old choice so a date from the previous stage cannot stay selected.
            cbDates.EditValue = null;
        }

        void cbWaves_EditValueChanged(object sender, EventArgs e)
        {
            LoadDates();
        }

        void cbDates_EditValueChanged(object sender, EventArgs e)
        {
            OnSelect();
        }

        #region Component Designer generated code

        private IContainer components = null;
        private LookUpEdit cbWaves;
        private LookUpEdit cbDates;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.cbWaves = new DevExpress.XtraEditors.LookUpEdit();
            this.cbDates = new DevExpress.XtraEditors.LookUpEdit();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.cbWaves.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbDates.Properties)).BeginInit();
            this.SuspendLayout();
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(8, 11);
            this.label1.Name = "label1";
            this.label1.TabIndex = 0;
            this.label1.Text = "Этап:";
            this.cbWaves.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.cbWaves.Location = new System.Drawing.Point(100, 8);
            this.cbWaves.Name = "cbWaves";
            this.cbWaves.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.cbWaves.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbWaves.Properties.NullText = "Выберите из списка";
            this.cbWaves.Properties.ShowHeader = false;
            this.cbWaves.Size = new System.Drawing.Size(189, 20);
            this.cbWaves.TabIndex = 1;
            this.cbWaves.EditValueChanged += new System.EventHandler(this.cbWaves_EditValueChanged);
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(8, 37);
            this.label2.Name = "label2";
            this.label2.TabIndex = 2;
            this.label2.Text = "Дата экзамена:";
            this.cbDates.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.cbDates.Location = new System.Drawing.Point(100, 34);
            this.cbDates.Name = "cbDates";
            this.cbDates.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.cbDates.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbDates.Properties.NullText = "Выберите из списка";
            this.cbDates.Properties.ShowHeader = false;
            this.cbDates.Size = new System.Drawing.Size(189, 20);
            this.cbDates.TabIndex = 3;
            this.cbDates.EditValueChanged += new System.EventHandler(this.cbDates_EditValueChanged);
            this.Controls.Add(this.cbDates);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.cbWaves);
            this.Controls.Add(this.label1);
            this.Name = "OpusExamDateSelectorControl";
            this.Size = new System.Drawing.Size(300, 62);
            ((System.ComponentModel.ISupportInitialize)(this.cbWaves.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbDates.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
