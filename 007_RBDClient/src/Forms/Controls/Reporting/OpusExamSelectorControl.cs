/*
 * Lets the user pick an exam for a report in three steps: a stage, then a subject of the kind set
 * by OpusInit or GveInit, then an exam date. Init loads the stage and subject lists. Each change
 * of stage or subject reloads the dates for that pair through LoadDates, which also picks the
 * first date when none is shown. Every change of the date raises OnSelect. Init must run before
 * use, because the stage handler is attached there.
 */
using System;
using System.ComponentModel;
using DevExpress.XtraEditors;
using RBD.Client.Domain;
using RBD.Common.Enums;
using RBD.Common.Extensions;

namespace RBD.Client.Forms.Controls.Reporting
{
    /// <summary>
    /// Exam picker of the final essay (OpusInit) or GVE (GveInit) reports: stage, subject of that
    /// kind, exam date; OnSelect is raised when a date is chosen. Works as ExamSelectorControl
    /// without the exam form and GIA form choice.
    /// </summary>
    public class OpusExamSelectorControl : XtraUserControl, Reporting.MVP.IExamSelectorControl
    {
        public delegate void OnExamSelect();

        /// <summary>
        /// Kind of subjects to load; it stays Opus until Init sets it.
        /// </summary>
        private TestTypeCode _testType = TestTypeCode.Opus;

        /// <summary>
        /// A date was chosen
        /// </summary>
        public event OnExamSelect OnSelect = delegate { };

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int? SelectedWave
        {
            get { return (int?)cbWaves.EditValue; }
            set { cbWaves.EditValue = value; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int? SelectedSubject
        {
            get { return (int?)cbSubjects.EditValue; }
            set { cbSubjects.EditValue = value; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int? SelectedExam
        {
            // Read-only: the date is set only from the list or by LoadDates picking the first one.
            get { return (int?)cbDates.EditValue; }
        }

        public OpusExamSelectorControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Subjects of the final essay (exposition)
        /// </summary>
        public void OpusInit()
        {
            Init(TestTypeCode.Opus);
        }

        /// <summary>
        /// Subjects of the state final exam (GVE)
        /// </summary>
        public void GveInit()
        {
            Init(TestTypeCode.Gve);
        }

        private void Init(TestTypeCode testType)
        {
            _testType = testType;
            cbWaves.Bind(DatWaves.FindNameEntityAll());
            cbSubjects.Bind(DatSubjects.FindNameEntityAll(_testType));
            // The stage handler is attached here, not in InitializeComponent like the subject and
            // date handlers, so stage changes made before Init load no dates.
            cbWaves.EditValueChanged += cbWaves_EditValueChanged;
        }

        void cbWaves_EditValueChanged(object sender, EventArgs e)
        {
            // Clearing first makes LoadDates pick the first date of the new list. This clear also
            // raises OnSelect, so subscribers can see SelectedExam as null before the new date is
            // set.
            cbDates.EditValue = null;
            LoadDates();
        }

        void cbSubjects_EditValueChanged(object sender, EventArgs e)
        {
            // Unlike a stage change, the date is not cleared here; LoadDates replaces it only when
            // it is null or shows no text in the new list.
            LoadDates();
        }

        private void LoadDates()
        {
            // No dates load until both a stage and a subject are chosen, and until then the
            // previously bound date list stays in place.
            if (!(SelectedWave.HasValue && SelectedSubject.HasValue))
                return;

            var exams = DatExams.FindNameEntityAll(SelectedWave, SelectedSubject);
            foreach (var exam in exams)
            {
                // Exam names hold dates as text; each is parsed and shortened for display, so a
                // name with a time part shows only the date. A name that isn't a date makes
                // Convert.ToDateTime throw.
                exam.Name = Convert.ToDateTime(exam.Name).ToShortDate();
            }
            cbDates.Bind(exams);

            // The first date is chosen when none is, as in ExamSelectorControl.
            if (exams.Count > 0 && (cbDates.EditValue == null || cbDates.Text == ""))
            {
                cbDates.EditValue = exams[0].ID;
            }
        }

        void cbDates_EditValueChanged(object sender, EventArgs e)
        {
            // Raised on every change of the date, whether it comes from the user, from the clear
            // in the stage handler or from LoadDates picking the first exam.
            OnSelect();
        }

        #region Component Designer generated code

        private IContainer components = null;
        private LookUpEdit cbWaves;
        private LookUpEdit cbSubjects;
        private LookUpEdit cbDates;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private static void SetupLookUp(LookUpEdit lookUp, int top, int tabIndex, string name)
        {
            lookUp.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            lookUp.Location = new System.Drawing.Point(100, top);
            lookUp.Name = name;
            // The user can't clear a lookup back to empty; NullText shows only until a value is
            // set.
            lookUp.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            lookUp.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            lookUp.Properties.NullText = "Выберите из списка";
            lookUp.Properties.SearchMode = DevExpress.XtraEditors.Controls.SearchMode.AutoComplete;
            lookUp.Properties.ShowHeader = false;
            lookUp.Size = new System.Drawing.Size(189, 20);
            lookUp.TabIndex = tabIndex;
        }

        /// <summary>
        /// Labels sit 3 px below their editor's top so the texts line up. Tab indices alternate
        /// label and editor, 0 to 5, down the form.
        /// </summary>
        private static System.Windows.Forms.Label CreateLabel(string text, int top, int tabIndex)
        {
            return new System.Windows.Forms.Label
                       {
                           AutoSize = true,
                           Location = new System.Drawing.Point(8, top + 3),
                           TabIndex = tabIndex,
                           Text = text
                       };
        }

        private void InitializeComponent()
        {
            this.cbWaves = new DevExpress.XtraEditors.LookUpEdit();
            this.cbSubjects = new DevExpress.XtraEditors.LookUpEdit();
            this.cbDates = new DevExpress.XtraEditors.LookUpEdit();
            this.label1 = CreateLabel("Этап:", 8, 0);
            this.label2 = CreateLabel("Предмет:", 34, 2);
            this.label3 = CreateLabel("Дата экзамена:", 60, 4);
            ((System.ComponentModel.ISupportInitialize)(this.cbWaves.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbSubjects.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbDates.Properties)).BeginInit();
            this.SuspendLayout();
            SetupLookUp(this.cbWaves, 8, 1, "cbWaves");
            SetupLookUp(this.cbSubjects, 34, 3, "cbSubjects");
            SetupLookUp(this.cbDates, 60, 5, "cbDates");
            this.cbSubjects.EditValueChanged += new System.EventHandler(this.cbSubjects_EditValueChanged);
            this.cbDates.EditValueChanged += new System.EventHandler(this.cbDates_EditValueChanged);
            this.Controls.Add(this.cbDates);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.cbSubjects);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.cbWaves);
            this.Controls.Add(this.label1);
            this.Name = "OpusExamSelectorControl";
            this.Size = new System.Drawing.Size(300, 89);
            ((System.ComponentModel.ISupportInitialize)(this.cbWaves.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbSubjects.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbDates.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
