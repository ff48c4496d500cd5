/*
 * Cascading exam picker: the exam form, attestation form and wave decide which subjects are
 * listed, the wave and subject decide which exam dates are listed, and a date change raises
 * OnSelect. Changing the wave or attestation form rebinds subjects through the ReloadExams filter
 * and clears subject and date. Changing the subject reloads the dates and preselects the first
 * one. One Init overload must run after construction, because it fills the upper three editors and
 * attaches their handlers; the subject and date handlers are attached in InitializeComponent.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using TORNETOR.Client.Dto.Interfaces;
using RBD.Client.Common.Entity;
using RBD.Client.Domain;
using RBD.Common.Enums;
using RBD.Common.Extensions;

namespace RBD.Client.Forms.Controls.Reporting
{
    public class ExamSelectorControl : XtraUserControl, Reporting.MVP.IExamSelectorControl
    {
        /// <summary>
        /// Takes no arguments; subscribers read SelectedExam and the other properties to learn what
        /// was chosen.
        /// </summary>
        public delegate void OnExamSelect();

        private int SelectedGia
        {
            get { return ((NameEntity<int>)cbGiaForm.EditValue).ID; }
            set { cbGiaForm.EditValue = value; }
        }        

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int? SelectedWave
        {
            get { return (int?) cbWaves.EditValue; }
            set { cbWaves.EditValue = value; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int? SelectedSubject
        {
            get { return (int?) cbSubjects.EditValue; }
            set { cbSubjects.EditValue = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public int? SelectedForm
        {
            get { return ((NameEntity<int>) cbExamForm.EditValue).ID; }
            set
            {
                // Stores a NameEntity whose ID is the form number and whose name is its GiaForm
                // description, the shape that the getter and ReloadExams cast back; null clears
                // the editor.
                cbExamForm.EditValue = value == null
                                           ? null
                                           : new NameEntity<int>(value.Value, ((GiaForm) value.Value).GetDescription());
            } 
        }

        public GiaForm? GiaFormSelected
        {
            get { return this.SelectedForm == null ? (GiaForm?)null : (GiaForm)this.SelectedForm; }
        }

        protected IKeyCode Key
        {
            get
            {
                // Resolved from the container on every read, not cached.
                return WinsdorContainer.GetContainer.Resolve<IKeyCode>();
            }
        }
        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public int? SelectedExam
        {
            // Read-only; the value comes from the user or from the preselection in
            // cbSubjects_EditValueChanged.
            get { return (int?) cbDates.EditValue; }
        }
        

        public ExamSelectorControl()
        {
            InitializeComponent();
        }

        public void Init()
        {
            cbWaves.Bind(DatWaves.FindNameEntityAll());
            cbExamForm.Bind(GiaForm.Written, x => x != GiaForm.StandardAndVoice);
            cbGiaForm.Bind(TestTypeCode.Ege, x => x != TestTypeCode.Opus && x != TestTypeCode.Other);
             
            // Handlers are attached after binding, so values placed during binding raise none of
            // them. The exam form goes through cbExamForm_EditGia, which adjusts the attestation
            // form and resets the wave, while the wave and attestation form rebind subjects
            // directly.
            cbExamForm.EditValueChanged += cbExamForm_EditGia;
            cbWaves.EditValueChanged += cbExamForm_EditValueChanged;
            cbGiaForm.EditValueChanged +=cbExamForm_EditValueChanged;

            
            SetExamFormVisible(true);
        }
        /// <summary>
        /// This overload fixes the form to the oral one (ЕГЭ) and hides both form selectors; the exam
        /// form editor gets the plain rebinding handler instead of cbExamForm_EditGia.
        /// </summary>
        public void Init(bool flOnlyVerbal)
        {
            cbWaves.Bind(DatWaves.FindNameEntityAll());
            cbExamForm.Bind(GiaForm.Verbal);
            cbGiaForm.Bind(TestTypeCode.Ege);
             
            cbExamForm.EditValueChanged += cbExamForm_EditValueChanged;
            cbWaves.EditValueChanged += cbExamForm_EditValueChanged;
            cbGiaForm.EditValueChanged += cbExamForm_EditValueChanged;

            
            SetExamFormVisible(false);
            SetGiaFormVisible(false);
        }

        private void SetExamFormVisible(bool val)
        {
            cbExamForm.Visible = val;
            lbExamForm.Visible = val;
        }

        private void SetGiaFormVisible(bool value)
        {
            cbGiaForm.Visible = lbGiaForm.Visible = value;
        }

        /// <summary>
        /// Clears subject and date so no stale choice survives a change higher up; when a date was
        /// chosen, clearing it raises OnSelect through cbDates_EditValueChanged.
        /// </summary>
        void cbExamForm_EditValueChanged(object sender, EventArgs e)
        {
            var subjects = DatSubjects.FindNameEntityAll(ReloadExams);
            cbSubjects.Bind(subjects);
            cbSubjects.EditValue = null;
            cbDates.EditValue = null;
        }

        void cbExamForm_EditGia(object sender, EventArgs e)
        {
            // For the oral form the attestation form is fixed to Ege and hidden, so subjects
            // are filtered by Ege without user input.
            bool flEge = SelectedForm != null && SelectedForm == (int) GiaForm.Verbal;
            if (flEge)
            {
                SetGiaFormVisible(false);
                cbGiaForm.EditValue = new NameEntity<int>((int) TestTypeCode.Ege,
                                                          TestTypeCode.Ege.GetDescription());
                  
            } else
            {
                SetGiaFormVisible(true);
            } 
            
            // When a wave was set, resetting it raises cbWaves' EditValueChanged and so rebinds
            // subjects for the new form; a changed cbGiaForm value above does the same.
            SelectedWave = null;
        }

        public event OnExamSelect OnSelect;

        /// <summary>
        /// The subject's test type must equal the selected attestation form, and IsVoice must be
        /// false for Written and true for any other form. E.g. Written with Ege keeps Ege subjects
        /// with IsVoice false, and Verbal with Ege keeps only Ege voice subjects.
        /// </summary>
        private bool ReloadExams(DatSubjects subject)
        {
            return ((NameEntity<int>)cbExamForm.EditValue).ID == (int)GiaForm.Written
                       ? subject.TestTypeCode == SelectedGia && subject.IsVoice == false
                       : subject.TestTypeCode == SelectedGia && subject.IsVoice;

        }

       

        void cbSubjects_EditValueChanged(object sender, EventArgs e)
        {
            // Dates depend on both wave and subject, so nothing loads until both are set, and a
            // cleared subject leaves the date list as it was.
            if (!(SelectedWave.HasValue && SelectedSubject.HasValue))
                return;

            var exams = DatExams.FindNameEntityAll(SelectedWave, SelectedSubject);
           
            foreach (var exam in exams)
            {
                // Each exam name holds date text that is parsed and rewritten in short form; text
                // Convert.ToDateTime cannot parse throws.
                exam.Name = Convert.ToDateTime(exam.Name).ToShortDate();
            }

            cbDates.Bind(exams);


            // Preselects the first exam only when no date is shown, which in turn raises OnSelect;
            // an existing choice is kept.
            if (exams.Count > 0 && (cbDates.EditValue==null || cbDates.Text==""))
            { 
                cbDates.EditValue = exams[0].ID;
            }
        }


        void cbDates_EditValueChanged(object sender, EventArgs e)
        {
            // Raised on every date change, including the null written by
            // cbExamForm_EditValueChanged, so handlers may see SelectedExam as null.
            if (OnSelect != null) OnSelect();
        }

        #region Component Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components holds designer-created components; child editors are disposed with the
            // Controls collection by base.Dispose.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.cbDates = new DevExpress.XtraEditors.LookUpEdit();
            this.label3 = new System.Windows.Forms.Label();
            this.cbSubjects = new DevExpress.XtraEditors.LookUpEdit();
            this.label2 = new System.Windows.Forms.Label();
            this.cbWaves = new DevExpress.XtraEditors.LookUpEdit();
            this.label1 = new System.Windows.Forms.Label();
            this.cbExamForm = new DevExpress.XtraEditors.ComboBoxEdit();
            this.lbExamForm = new System.Windows.Forms.Label();
            this.lbGiaForm = new System.Windows.Forms.Label();
            this.cbGiaForm = new DevExpress.XtraEditors.ComboBoxEdit();
            ((System.ComponentModel.ISupportInitialize)(this.cbDates.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbSubjects.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbWaves.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbExamForm.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbGiaForm.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // cbDates
            // 
            this.cbDates.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbDates.Location = new System.Drawing.Point(100, 111);
            this.cbDates.Name = "cbDates";
            this.cbDates.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.cbDates.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbDates.Properties.NullText = "Выберите из списка";
            this.cbDates.Properties.SearchMode = DevExpress.XtraEditors.Controls.SearchMode.AutoComplete;
            this.cbDates.Properties.ShowHeader = false;
            this.cbDates.Size = new System.Drawing.Size(189, 20);
            this.cbDates.TabIndex = 12;
            this.cbDates.EditValueChanged += new System.EventHandler(this.cbDates_EditValueChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(8, 114);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(86, 13);
            this.label3.TabIndex = 11;
            this.label3.Text = "Дата экзамена:";
            // 
            // cbSubjects
            // 
            this.cbSubjects.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbSubjects.Location = new System.Drawing.Point(100, 85);
            this.cbSubjects.Name = "cbSubjects";
            this.cbSubjects.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.cbSubjects.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbSubjects.Properties.NullText = "Выберите из списка";
            this.cbSubjects.Properties.SearchMode = DevExpress.XtraEditors.Controls.SearchMode.AutoComplete;
            this.cbSubjects.Properties.ShowHeader = false;
            this.cbSubjects.Size = new System.Drawing.Size(189, 20);
            this.cbSubjects.TabIndex = 10;
            this.cbSubjects.EditValueChanged += new System.EventHandler(this.cbSubjects_EditValueChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(39, 88);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(55, 13);
            this.label2.TabIndex = 9;
            this.label2.Text = "Предмет:";
            // 
            // cbWaves
            // 
            this.cbWaves.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbWaves.Location = new System.Drawing.Point(100, 60);
            this.cbWaves.Name = "cbWaves";
            this.cbWaves.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.cbWaves.Properties.Appearance.BackColor = System.Drawing.Color.White;
            this.cbWaves.Properties.Appearance.Options.UseBackColor = true;
            this.cbWaves.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbWaves.Properties.NullText = "Выберите из списка";
            this.cbWaves.Properties.SearchMode = DevExpress.XtraEditors.Controls.SearchMode.AutoComplete;
            this.cbWaves.Properties.ShowHeader = false;
            this.cbWaves.Size = new System.Drawing.Size(189, 20);
            this.cbWaves.TabIndex = 8;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(58, 63);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(36, 13);
            this.label1.TabIndex = 7;
            this.label1.Text = "Этап:";
            // 
            // cbExamForm
            // 
            this.cbExamForm.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbExamForm.Location = new System.Drawing.Point(100, 9);
            this.cbExamForm.Name = "cbExamForm";
            this.cbExamForm.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.cbExamForm.Properties.Appearance.BackColor = System.Drawing.Color.White;
            this.cbExamForm.Properties.Appearance.Options.UseBackColor = true;
            this.cbExamForm.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbExamForm.Properties.NullText = "Выберите из списка";
            this.cbExamForm.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbExamForm.Size = new System.Drawing.Size(189, 20);
            this.cbExamForm.TabIndex = 13;
            // 
            // lbExamForm
            // 
            this.lbExamForm.AutoSize = true;
            this.lbExamForm.Location = new System.Drawing.Point(2, 11);
            this.lbExamForm.Name = "lbExamForm";
            this.lbExamForm.Size = new System.Drawing.Size(92, 13);
            this.lbExamForm.TabIndex = 14;
            this.lbExamForm.Text = "Форма экзамена:";
            // 
            // lbGiaForm
            // 
            this.lbGiaForm.AutoSize = true;
            this.lbGiaForm.Location = new System.Drawing.Point(28, 38);
            this.lbGiaForm.Name = "lbGiaForm";
            this.lbGiaForm.Size = new System.Drawing.Size(66, 13);
            this.lbGiaForm.TabIndex = 15;
            this.lbGiaForm.Text = "Форма ГИА:";
            // 
            // cbGiaForm
            // 
            this.cbGiaForm.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbGiaForm.Location = new System.Drawing.Point(100, 35);
            this.cbGiaForm.Name = "cbGiaForm";
            this.cbGiaForm.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.cbGiaForm.Properties.Appearance.BackColor = System.Drawing.Color.White;
            this.cbGiaForm.Properties.Appearance.Options.UseBackColor = true;
            this.cbGiaForm.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbGiaForm.Properties.NullText = "Выберите из списка";
            this.cbGiaForm.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbGiaForm.Size = new System.Drawing.Size(189, 20);
            this.cbGiaForm.TabIndex = 16;
            // 
            // ExamSelectorControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cbGiaForm);
            this.Controls.Add(this.lbGiaForm);
            this.Controls.Add(this.lbExamForm);
            this.Controls.Add(this.cbExamForm);
            this.Controls.Add(this.cbDates);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.cbSubjects);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.cbWaves);
            this.Controls.Add(this.label1);
            this.Name = "ExamSelectorControl";
            this.Size = new System.Drawing.Size(304, 149);
            ((System.ComponentModel.ISupportInitialize)(this.cbDates.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbSubjects.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbWaves.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbExamForm.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbGiaForm.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion


        /// <summary>
        /// Exam form editor and its label, shown or hidden together by SetExamFormVisible.
        /// </summary>
        Label lbExamForm;
        DevExpress.XtraEditors.ComboBoxEdit cbExamForm;
    
        /// <summary>
        /// Protected, so derived controls can reach the date, subject and wave editors and their
        /// labels.
        /// </summary>
        protected DevExpress.XtraEditors.LookUpEdit cbDates;
        protected Label label3;
        protected DevExpress.XtraEditors.LookUpEdit cbSubjects;
        protected Label label2;
        protected DevExpress.XtraEditors.LookUpEdit cbWaves;
        protected Label label1;
        /// <summary>
        /// Attestation form editor and label, hidden for the oral form by cbExamForm_EditGia and by
        /// the Init overload taking a flag.
        /// </summary>
        private Label lbGiaForm;
        private DevExpress.XtraEditors.ComboBoxEdit cbGiaForm;
        private System.ComponentModel.IContainer components = null;
    }
}
