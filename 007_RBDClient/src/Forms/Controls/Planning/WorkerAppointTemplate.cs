/*
 * Lets the user pick a subject and then one of that subject's exam dates, whose appointments serve
 * as the template. SubjectsBind fills and clears the subject list. Each change of subject rebinds
 * the date list from the exams of that subject. The caller reads the picks through SelectedSubject
 * and SelectedExamWave.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraEditors;
using RBD.Client.Common.Entity;
using RBD.Client.Domain;
using RBD.Client.Forms.Controls.Planning.MVP;

namespace RBD.Client.Forms.Controls.Planning
{
    /// <summary>
    /// Параметры назначения работников ППЭ с учетом назначения на другой экзамен: предмет и дата
    /// экзамена, назначения которого берутся за образец.
    /// </summary>
    public class WorkerAppointTemplate : XtraUserControl, IWorkerAppointTemplate
    {
        private LabelControl subjectLabelControl;
        private LookUpEdit subjectLookUpEdit;
        private LabelControl examDateLabelControl;
        private LookUpEdit examDateLookUpEdit;

        public WorkerAppointTemplate()
        {
            InitializeComponent();
            // Clearing the subject in SubjectsBind after an earlier pick raises this handler too,
            // so the date list is emptied along with it.
            subjectLookUpEdit.EditValueChanged += (s, e) => BindExamDates();
        }

        /// <summary>
        /// Предметы, из которых выбирается экзамен-образец
        /// </summary>
        public void SubjectsBind(List<INameEntity<int>> subjects)
        {
            subjectLookUpEdit.Bind(subjects);
            subjectLookUpEdit.EditValue = null;
        }

        /// <summary>
        /// Dates of the chosen subject's exams, as the exams store them ("yyyy.MM.dd"); shown in
        /// date order.
        /// </summary>
        private void BindExamDates()
        {
            var dates = new List<INameEntity<string>>();
            // With no subject the date list is bound empty instead of keeping the previous
            // subject's dates.
            if (SelectedSubject.HasValue)
            {
                // Distinct merges several exams on one day into one entry, e.g. three exams on two
                // days give two rows; each entry uses the date string as both ID and name.
                dates = DatExams.FindAll()
                    .Where(x => x.SubjectCode.SubjectCode == SelectedSubject.Value)
                    .Select(x => x.ExamDate).Distinct().OrderBy(x => x)
                    .Select(x => (INameEntity<string>)new NameEntity<string> { ID = x, Name = x })
                    .ToList();
            }
            examDateLookUpEdit.Bind(dates);
            examDateLookUpEdit.EditValue = null;
        }

        public int? SelectedSubject
        {
            // Convert.ToInt32 takes the bound ID whatever numeric type it comes back as; null
            // means no subject is chosen.
            get { return subjectLookUpEdit.EditValue == null ? (int?)null : Convert.ToInt32(subjectLookUpEdit.EditValue); }
        }

        public string SelectedExamWave
        {
            // The chosen date string, or null when no date is picked.
            get { return examDateLookUpEdit.EditValue as string; }
        }

        private void InitializeComponent()
        {
            this.subjectLabelControl = new LabelControl();
            this.subjectLookUpEdit = new LookUpEdit();
            this.examDateLabelControl = new LabelControl();
            this.examDateLookUpEdit = new LookUpEdit();
            ((System.ComponentModel.ISupportInitialize)(this.subjectLookUpEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.examDateLookUpEdit.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // subjectLabelControl
            // 
            this.subjectLabelControl.Location = new System.Drawing.Point(3, 6);
            this.subjectLabelControl.Name = "subjectLabelControl";
            this.subjectLabelControl.Text = "Предмет:";
            // 
            // subjectLookUpEdit
            // 
            this.subjectLookUpEdit.Location = new System.Drawing.Point(90, 3);
            this.subjectLookUpEdit.Name = "subjectLookUpEdit";
            this.subjectLookUpEdit.Properties.NullText = "";
            this.subjectLookUpEdit.Size = new System.Drawing.Size(240, 20);
            this.subjectLookUpEdit.TabIndex = 0;
            // 
            // examDateLabelControl
            // 
            this.examDateLabelControl.Location = new System.Drawing.Point(3, 32);
            this.examDateLabelControl.Name = "examDateLabelControl";
            this.examDateLabelControl.Text = "Дата экзамена:";
            // 
            // examDateLookUpEdit
            // 
            this.examDateLookUpEdit.Location = new System.Drawing.Point(90, 29);
            this.examDateLookUpEdit.Name = "examDateLookUpEdit";
            this.examDateLookUpEdit.Properties.NullText = "";
            this.examDateLookUpEdit.Size = new System.Drawing.Size(240, 20);
            this.examDateLookUpEdit.TabIndex = 1;
            // 
            // WorkerAppointTemplate
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.examDateLookUpEdit);
            this.Controls.Add(this.examDateLabelControl);
            this.Controls.Add(this.subjectLookUpEdit);
            this.Controls.Add(this.subjectLabelControl);
            this.Name = "WorkerAppointTemplate";
            this.Size = new System.Drawing.Size(340, 54);
            ((System.ComponentModel.ISupportInitialize)(this.subjectLookUpEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.examDateLookUpEdit.Properties)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
