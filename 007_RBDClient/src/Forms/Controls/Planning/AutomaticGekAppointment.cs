/*
 * Hosts an exam selector and a government selector for automatic appointment of members to exam
 * points, and forwards the user's actions as events. The constructor wires the buttons and the
 * exam date change to the Appoint, Unappoint and Recount events. Subscribers then read the
 * selection through SelectedGovernments, SelectedDate and AppointGekFromYourGov. They write
 * results back through the write-only count properties, which only reformat label text. The exam
 * filter members pass straight through to the embedded exam control, and SetGovernment can lock
 * the government selector to a single government.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using RBD.Client.Common.Entity;
using RBD.Client.Domain;
using RBD.Client.Forms.Controls.Planning.FilterControls;
using RBD.Client.Forms.Controls.Planning.MVP;
using RBD.Client.Forms.FormCommon;
using RBD.Common.EventArgs;
using TORNETOR.Client.Dto.Interfaces;

namespace RBD.Client.Forms.Controls.Planning
{
    /// <summary>
    /// Автоматическое назначение членов ГЭК в ППЭ на дату экзамена: выбор экзамена (этап, предмет,
    /// дата), МСУ, расчет потребности и назначение или отмена назначения.
    /// </summary>
    public class AutomaticGekAppointment : RbdForm, IAutomaitGekAppointment
    {
        private System.ComponentModel.IContainer components = null;
        private ExamsControl examsControl;
        private PPEControl ppeControl;
        private CheckEdit fromYourGovCheckEdit;
        private GroupControl countsGroupControl;
        private LabelControl ppeCountLabelControl;
        private LabelControl needAppointLabelControl;
        private LabelControl appointedLabelControl;
        private LabelControl availableLabelControl;
        private SimpleButton recountButton;
        private SimpleButton appointButton;
        private SimpleButton unappointButton;
        private SimpleButton closeButton;

        public AutomaticGekAppointment()
        {
            InitializeComponent();
            // Lets the user choose several governments at once; SelectedGovernments returns all of
            // them.
            ppeControl.MultySelect = true;
            // Changing the exam date raises Recount at once, so the counts follow the date without
            // pressing the recount button.
            examsControl.OnExamDateChanged += (s, e) => RaiseRecount();
            recountButton.Click += (s, e) => RaiseRecount();
            appointButton.Click += (s, e) =>
            {
                // CheckDate runs first, so a missing date is reported even when nothing is
                // subscribed to Appoint.
                if (CheckDate() && Appoint != null)
                    Appoint(this, EventArgs.Empty);
            };
            unappointButton.Click += (s, e) =>
            {
                if (CheckDate() && Unappoint != null)
                    Unappoint(this, EventArgs.Empty);
            };
            closeButton.Click += (s, e) => Close();
        }

        /// <summary>
        /// The presenter's load handler runs inside base.OnLoad and may fix the government first,
        /// so the region is given to the selector only afterwards.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            ppeControl.RegionNumber = RBD.WinsdorContainer.GetContainer.Resolve<IKeyCode>().RegionCode;
        }

        /// <summary>
        /// Gates both appoint and unappoint. A null or empty date shows a prompt and returns false,
        /// so no event is raised.
        /// </summary>
        private bool CheckDate()
        {
            if (string.IsNullOrEmpty(SelectedDate))
            {
                ShowInfoMessage("Выберите дату экзамена");
                return false;
            }
            return true;
        }

        private void RaiseRecount()
        {
            if (Recount != null)
                Recount(this, EventArgs.Empty);
        }

        #region IAutomaitGekAppointment

        /// <summary>
        /// ToArray hands out a new array, so callers keep a snapshot that does not change if the
        /// selection changes later.
        /// </summary>
        public Guid[] SelectedGovernments
        {
            get { return ppeControl.SelectedGovernmentsList.ToArray(); }
        }

        /// <summary>
        /// Reads the same exam control value as DateSelected, under the name this interface uses.
        /// </summary>
        public string SelectedDate
        {
            get { return examsControl.DateSelected; }
        }

        public bool AppointGekFromYourGov
        {
            get { return fromYourGovCheckEdit.Checked; }
        }

        /// <summary>
        /// The count setters only format label text; for example, PPECount = 5 shows "ППЭ на дату:
        /// 5". No value is stored, so the counts cannot be read back.
        /// </summary>
        public int PPECount
        {
            set { ppeCountLabelControl.Text = string.Format("ППЭ на дату: {0}", value); }
        }

        public int NeedAppoint
        {
            set { needAppointLabelControl.Text = string.Format("Требуется назначить членов ГЭК: {0}", value); }
        }

        public int Appointed
        {
            set { appointedLabelControl.Text = string.Format("Назначено членов ГЭК: {0}", value); }
        }

        public int Available
        {
            set { availableLabelControl.Text = string.Format("Доступно членов ГЭК: {0}", value); }
        }

        public event EventHandler Appoint;
        public event EventHandler Unappoint;
        public event EventHandler Recount;

        /// <summary>
        /// Fixes the selector to the given government (a municipal user appoints in his own only).
        /// </summary>
        public void SetGovernment(Guid Government)
        {
            ppeControl.GovernmentConstraint = Government;
            ppeControl.SelectedGovernment = Government;
        }

        #endregion

        #region IFilterExamsControl

        public List<INameEntity<int>> WavesList
        {
            set { examsControl.WavesList = value; }
        }

        public List<INameEntity<int>> SubjectsList
        {
            set { examsControl.SubjectsList = value; }
        }

        public DatExams ExamSelected
        {
            get { return examsControl.ExamSelected; }
        }

        public string DateSelected
        {
            get { return examsControl.DateSelected; }
        }

        public int? SelectedWave
        {
            get { return examsControl.SelectedWave; }
        }

        public int? SelectedSubject
        {
            get { return examsControl.SelectedSubject; }
        }

        public string SelectedSubjectName
        {
            get { return examsControl.SelectedSubjectName; }
        }

        public void ClearFilter()
        {
            examsControl.ClearFilter();
        }

        /// <summary>
        /// Handlers are attached to and removed from the embedded exam control directly; the form
        /// keeps no list of its own.
        /// </summary>
        public event EventHandler<CustomEventArgs<DatExams>> SelectedExamChanged
        {
            add { examsControl.SelectedExamChanged += value; }
            remove { examsControl.SelectedExamChanged -= value; }
        }

        /// <summary>
        /// A subscriber added here runs alongside the constructor's own handler, so one date change
        /// reaches that subscriber and also raises Recount.
        /// </summary>
        public event EventHandler OnExamDateChanged
        {
            add { examsControl.OnExamDateChanged += value; }
            remove { examsControl.OnExamDateChanged -= value; }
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
        /// The close button is also the form's CancelButton and has DialogResult Cancel, so Esc
        /// closes the form as well as a click does.
        /// </summary>
        private void InitializeComponent()
        {
            this.examsControl = new ExamsControl();
            this.ppeControl = new PPEControl();
            this.fromYourGovCheckEdit = new CheckEdit();
            this.countsGroupControl = new GroupControl();
            this.ppeCountLabelControl = new LabelControl();
            this.needAppointLabelControl = new LabelControl();
            this.appointedLabelControl = new LabelControl();
            this.availableLabelControl = new LabelControl();
            this.recountButton = new SimpleButton();
            this.appointButton = new SimpleButton();
            this.unappointButton = new SimpleButton();
            this.closeButton = new SimpleButton();
            this.SuspendLayout();
            // 
            // examsControl
            // 
            this.examsControl.Location = new System.Drawing.Point(12, 12);
            this.examsControl.Name = "examsControl";
            this.examsControl.TabIndex = 0;
            // 
            // ppeControl
            // 
            this.ppeControl.Location = new System.Drawing.Point(12, 78);
            this.ppeControl.Name = "ppeControl";
            this.ppeControl.TabIndex = 1;
            // 
            // fromYourGovCheckEdit
            // 
            this.fromYourGovCheckEdit.Location = new System.Drawing.Point(12, 164);
            this.fromYourGovCheckEdit.Name = "fromYourGovCheckEdit";
            this.fromYourGovCheckEdit.Properties.Caption = "Назначать членов ГЭК только из своего МСУ";
            this.fromYourGovCheckEdit.Size = new System.Drawing.Size(460, 19);
            this.fromYourGovCheckEdit.TabIndex = 2;
            // 
            // countsGroupControl
            // 
            this.countsGroupControl.Controls.Add(this.availableLabelControl);
            this.countsGroupControl.Controls.Add(this.appointedLabelControl);
            this.countsGroupControl.Controls.Add(this.needAppointLabelControl);
            this.countsGroupControl.Controls.Add(this.ppeCountLabelControl);
            this.countsGroupControl.Controls.Add(this.recountButton);
            this.countsGroupControl.Location = new System.Drawing.Point(12, 190);
            this.countsGroupControl.Name = "countsGroupControl";
            this.countsGroupControl.Size = new System.Drawing.Size(460, 120);
            this.countsGroupControl.TabIndex = 3;
            this.countsGroupControl.Text = "Потребность";
            // 
            // ppeCountLabelControl
            // 
            this.ppeCountLabelControl.Location = new System.Drawing.Point(10, 25);
            this.ppeCountLabelControl.Name = "ppeCountLabelControl";
            this.ppeCountLabelControl.Text = "ППЭ на дату: 0";
            // 
            // needAppointLabelControl
            // 
            this.needAppointLabelControl.Location = new System.Drawing.Point(10, 46);
            this.needAppointLabelControl.Name = "needAppointLabelControl";
            this.needAppointLabelControl.Text = "Требуется назначить членов ГЭК: 0";
            // 
            // appointedLabelControl
            // 
            this.appointedLabelControl.Location = new System.Drawing.Point(10, 67);
            this.appointedLabelControl.Name = "appointedLabelControl";
            this.appointedLabelControl.Text = "Назначено членов ГЭК: 0";
            // 
            // availableLabelControl
            // 
            this.availableLabelControl.Location = new System.Drawing.Point(10, 88);
            this.availableLabelControl.Name = "availableLabelControl";
            this.availableLabelControl.Text = "Доступно членов ГЭК: 0";
            // 
            // recountButton
            // 
            this.recountButton.Location = new System.Drawing.Point(330, 88);
            this.recountButton.Name = "recountButton";
            this.recountButton.Size = new System.Drawing.Size(120, 23);
            this.recountButton.Text = "Пересчитать";
            // 
            // appointButton
            // 
            this.appointButton.Location = new System.Drawing.Point(12, 320);
            this.appointButton.Name = "appointButton";
            this.appointButton.Size = new System.Drawing.Size(140, 23);
            this.appointButton.TabIndex = 4;
            this.appointButton.Text = "Назначить";
            // 
            // unappointButton
            // 
            this.unappointButton.Location = new System.Drawing.Point(158, 320);
            this.unappointButton.Name = "unappointButton";
            this.unappointButton.Size = new System.Drawing.Size(160, 23);
            this.unappointButton.TabIndex = 5;
            this.unappointButton.Text = "Отменить назначение";
            // 
            // closeButton
            // 
            this.closeButton.DialogResult = DialogResult.Cancel;
            this.closeButton.Location = new System.Drawing.Point(655, 320);
            this.closeButton.Name = "closeButton";
            this.closeButton.Size = new System.Drawing.Size(100, 23);
            this.closeButton.TabIndex = 6;
            this.closeButton.Text = "Закрыть";
            // 
            // AutomaticGekAppointment
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.closeButton;
            this.ClientSize = new System.Drawing.Size(767, 355);
            this.Controls.Add(this.closeButton);
            this.Controls.Add(this.unappointButton);
            this.Controls.Add(this.appointButton);
            this.Controls.Add(this.countsGroupControl);
            this.Controls.Add(this.fromYourGovCheckEdit);
            this.Controls.Add(this.ppeControl);
            this.Controls.Add(this.examsControl);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AutomaticGekAppointment";
            this.Text = "Автоматическое назначение членов ГЭК";
            this.ResumeLayout(false);
        }
    }
}
