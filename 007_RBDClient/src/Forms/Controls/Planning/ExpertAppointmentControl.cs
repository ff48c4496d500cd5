/*
 * A planning control for assigning experts to exams of one subject. It shows two grids with the
 * same columns: unassigned experts and experts already on the exam. On Load it takes subjects from
 * ExamFilter and hooks that filter's search and clear. Picking a subject or searching raises
 * OnShow so a presenter can fill both grids and the counts. The arrow buttons check the subject
 * and the ticked rows before raising Appoint or Unappoint. The load figure is only recomputed when
 * LabourPerExpertCount is called, after both counts are set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Grid;
using RBD.Client.Common.Entity;
using RBD.Client.Domain;
using RBD.Client.Forms.Controls.ControlCommon;
using RBD.Client.Forms.Controls.Planning.MVP;

namespace RBD.Client.Forms.Controls.Planning
{
    /// <summary>
    /// Назначение экспертов ПК на экзамены: эксперты без назначения на экзамен выбранного предмета
    /// слева, назначенные справа, между ними кнопки назначения и отмены; внизу число участников,
    /// назначенных экспертов и нагрузка на эксперта.
    /// </summary>
    public class ExpertAppointmentControl : UserControlPlanning, IExpertAppointment
    {
        private System.ComponentModel.IContainer components = null;
        private PanelControl topPanelControl;
        private RadioGroup subjectRadioGroup;
        private CheckEdit accordingPositionCheckEdit;
        private CheckEdit checkVoiceCheckEdit;
        private SplitContainerControl splitContainerControl;
        private GroupControl expertsGroupControl;
        private GroupControl expertsOnExamGroupControl;
        private DevExpress.XtraGrid.GridControl expertsGridControl;
        private GridView expertsGridView;
        private DevExpress.XtraGrid.GridControl expertsOnExamGridControl;
        private GridView expertsOnExamGridView;
        private PanelControl buttonsPanelControl;
        private SimpleButton appointButton;
        private SimpleButton unappointButton;
        private PanelControl bottomPanelControl;
        private LabelControl participantsLabelControl;
        private LabelControl expertsLabelControl;
        private LabelControl labourLabelControl;

        /// <summary>
        /// Backing values for the count properties, read back by LabourPerExpertCount.
        /// </summary>
        private int registeredParticipantsCount;
        private int expertsAppointedCount;

        public ExpertAppointmentControl()
        {
            InitializeComponent();
            Text = "Назначение экспертов на экзамены";

            // Both grids get identical columns, including the tick column and the tagged columns.
            SetupColumns(expertsGridView);
            SetupColumns(expertsOnExamGridView);

            appointButton.Click += (s, e) =>
            {
                // The check runs before the subscriber test, so an empty selection or missing
                // subject always gets a message.
                if (CheckSelection(SelectedExperts.Count) && Appoint != null)
                    Appoint(this, EventArgs.Empty);
            };
            unappointButton.Click += (s, e) =>
            {
                if (CheckSelection(SelectedExpertsOnExam.Count) && Unappoint != null)
                    Unappoint(this, EventArgs.Empty);
            };
            // A subject change refreshes only when the filter holds exams; see RaiseShow.
            subjectRadioGroup.SelectedIndexChanged += (s, e) => RaiseShow();
            Load += ExpertAppointmentControl_Load;
        }

        /// <summary>
        /// The subjects come from the planning form's filter, so they are filled when the control
        /// is hosted and again after each search.
        /// </summary>
        private void ExpertAppointmentControl_Load(object sender, EventArgs e)
        {
            // Without a filter, no subjects are loaded and the search and clear handlers are never
            // attached.
            if (ExamFilter == null) return;
            FillSubjectList();
            ExamFilter.OnSearch += (a, b) =>
            {
                // A search with no exams only warns; the subject list and grids stay as they were
                // and OnShow is not raised.
                if (ExamFilter.Exams.Length == 0)
                {
                    XtraMessageBox.Show(this, "Необходимо выбрать экзамен", "Внимание", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                FillSubjectList();
                RaiseShow();
            };
            ExamFilter.OnClear += (a, b) =>
            {
                // Clear empties the subjects and both grids, but the count labels keep their last
                // text.
                subjectRadioGroup.Properties.Items.Clear();
                Experts = new List<ExpertEntity>();
                ExpertsOnExam = new List<ExpertEntity>();
            };
        }

        private void FillSubjectList()
        {
            subjectRadioGroup.Properties.Items.Clear();
            // Subjects are listed by ascending code; each item's value is the code and its text is
            // the name from DatSubjects.
            foreach (var code in ExamFilter.Subjects.OrderBy(x => x))
            {
                subjectRadioGroup.Properties.Items.Add(new RadioGroupItem(code, DatSubjects.Find(code).SubjectName));
            }
            // A single subject is chosen at once; with several the user picks one.
            subjectRadioGroup.SelectedIndex = subjectRadioGroup.Properties.Items.Count == 1 ? 0 : -1;
        }

        private void RaiseShow()
        {
            // All three conditions must hold: a filter exists, it has exams, and someone handles
            // OnShow.
            if (ExamFilter != null && ExamFilter.Exams.Length != 0 && OnShow != null)
                OnShow(this, EventArgs.Empty);
        }

        private bool CheckSelection(int count)
        {
            // The subject is checked before the count, so with no subject the exam message wins
            // even if no rows are ticked.
            if (SelectedMainSubject == null)
            {
                XtraMessageBox.Show(this, "Необходимо выбрать экзамен", "Внимание", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }
            if (count == 0)
            {
                XtraMessageBox.Show(this, "Выберите экспертов", "Внимание", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }
            return true;
        }

        private static void SetupColumns(GridView view)
        {
            // The tick column has a check editor and is the only column left editable.
            var choose = view.Columns.AddVisible("Choose", " ");
            choose.ColumnEdit = new RepositoryItemCheckEdit();
            choose.Width = 30;
            AddReadOnly(view, "ExpertCode", "Код");
            AddReadOnly(view, "FIO", "ФИО");
            AddReadOnly(view, "Workplace", "Место работы");
            AddReadOnly(view, "Positions", "Должности");
            AddReadOnly(view, "ExamsCount", "Назначений");
            // Tagged columns can later be hidden or shown together by SetEgeColumnsVisible.
            AddReadOnly(view, "Preceding", "Опыт в прошлом году").Tag = EgeColumnTag;
            AddReadOnly(view, "ThirdVerifyAcc", "Третья проверка").Tag = EgeColumnTag;
        }

        private const string EgeColumnTag = "ege";

        private static DevExpress.XtraGrid.Columns.GridColumn AddReadOnly(GridView view, string field, string caption)
        {
            var column = view.Columns.AddVisible(field, caption);
            column.OptionsColumn.AllowEdit = false;
            return column;
        }

        #region IExpertAppointment

        public int? SelectedMainSubject
        {
            get
            {
                // SelectedIndex -1, the state after FillSubjectList with several subjects, yields
                // null; so does an empty list.
                if (subjectRadioGroup.SelectedIndex < 0 || subjectRadioGroup.Properties.Items.Count == 0)
                    return null;
                // The item value is the int code set in FillSubjectList, unboxed here as int?.
                return (int?)subjectRadioGroup.Properties.Items[subjectRadioGroup.SelectedIndex].Value;
            }
        }

        public bool AccordingPositionOnly
        {
            get { return accordingPositionCheckEdit.Checked; }
        }

        public bool CheckVoiceAllowed
        {
            get { return checkVoiceCheckEdit.Checked; }
        }

        public IList<ExpertEntity> Experts
        {
            // Null unbinds; otherwise a list copy is bound.
            set { expertsGridControl.DataSource = value == null ? null : value.ToList(); }
        }

        public List<ExpertEntity> SelectedExperts
        {
            // Recomputed from the grid on every read.
            get { return expertsGridView.GridGetCheck<ExpertEntity>(); }
        }

        public IList<ExpertEntity> ExpertsOnExam
        {
            set { expertsOnExamGridControl.DataSource = value == null ? null : value.ToList(); }
        }

        public List<ExpertEntity> SelectedExpertsOnExam
        {
            get { return expertsOnExamGridView.GridGetCheck<ExpertEntity>(); }
        }

        public int RegisteredParticipantsCount
        {
            get { return registeredParticipantsCount; }
            set
            {
                // Stores the value and updates its label; it does not refresh the load label.
                registeredParticipantsCount = value;
                participantsLabelControl.Text = string.Format("Зарегистрировано участников: {0}", value);
            }
        }

        public int ExpertsAppointedCount
        {
            get { return expertsAppointedCount; }
            set
            {
                expertsAppointedCount = value;
                expertsLabelControl.Text = string.Format("Назначено экспертов: {0}", value);
            }
        }

        /// <summary>
        /// Participants per appointed expert, rounded up; with no experts the load is not shown.
        /// </summary>
        public void LabourPerExpertCount()
        {
            // Integer division with the added count minus one rounds up: 25 participants and 4
            // experts give (25 + 3) / 4 = 7, while 24 give 27 / 4 = 6. The zero branch avoids
            // dividing by zero.
            labourLabelControl.Text = ExpertsAppointedCount == 0
                ? "Нагрузка на эксперта: -"
                : string.Format("Нагрузка на эксперта: {0}", (RegisteredParticipantsCount + ExpertsAppointedCount - 1) / ExpertsAppointedCount);
        }

        public event EventHandler OnShow;
        public event EventHandler Appoint;
        public event EventHandler Unappoint;

        public void SetEgeColumnsVisible(bool visible)
        {
            foreach (var view in new[] { expertsGridView, expertsOnExamGridView })
            {
                // Equals on the tag string returns false for a null Tag, so untagged columns are
                // never touched.
                foreach (var column in view.Columns.Where(c => EgeColumnTag.Equals(c.Tag)))
                {
                    column.Visible = visible;
                }
            }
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
        /// The left split panel holds the unassigned grid, with the arrow buttons panel docked at
        /// its right edge between the two grids.
        /// </summary>
        private void InitializeComponent()
        {
            this.topPanelControl = new PanelControl();
            this.subjectRadioGroup = new RadioGroup();
            this.accordingPositionCheckEdit = new CheckEdit();
            this.checkVoiceCheckEdit = new CheckEdit();
            this.splitContainerControl = new SplitContainerControl();
            this.expertsGroupControl = new GroupControl();
            this.expertsOnExamGroupControl = new GroupControl();
            this.expertsGridControl = new DevExpress.XtraGrid.GridControl();
            this.expertsGridView = new GridView();
            this.expertsOnExamGridControl = new DevExpress.XtraGrid.GridControl();
            this.expertsOnExamGridView = new GridView();
            this.buttonsPanelControl = new PanelControl();
            this.appointButton = new SimpleButton();
            this.unappointButton = new SimpleButton();
            this.bottomPanelControl = new PanelControl();
            this.participantsLabelControl = new LabelControl();
            this.expertsLabelControl = new LabelControl();
            this.labourLabelControl = new LabelControl();
            this.SuspendLayout();
            // 
            // topPanelControl
            // 
            this.topPanelControl.Controls.Add(this.checkVoiceCheckEdit);
            this.topPanelControl.Controls.Add(this.accordingPositionCheckEdit);
            this.topPanelControl.Controls.Add(this.subjectRadioGroup);
            this.topPanelControl.Dock = DockStyle.Top;
            this.topPanelControl.Name = "topPanelControl";
            this.topPanelControl.Size = new System.Drawing.Size(800, 60);
            // 
            // subjectRadioGroup
            // 
            this.subjectRadioGroup.Location = new System.Drawing.Point(5, 5);
            this.subjectRadioGroup.Name = "subjectRadioGroup";
            this.subjectRadioGroup.Size = new System.Drawing.Size(480, 50);
            // 
            // accordingPositionCheckEdit
            // 
            this.accordingPositionCheckEdit.Location = new System.Drawing.Point(495, 8);
            this.accordingPositionCheckEdit.Name = "accordingPositionCheckEdit";
            this.accordingPositionCheckEdit.Properties.Caption = "Только с соответствующей должностью";
            this.accordingPositionCheckEdit.Size = new System.Drawing.Size(290, 19);
            // 
            // checkVoiceCheckEdit
            // 
            this.checkVoiceCheckEdit.Location = new System.Drawing.Point(495, 32);
            this.checkVoiceCheckEdit.Name = "checkVoiceCheckEdit";
            this.checkVoiceCheckEdit.Properties.Caption = "Только допущенные к проверке устной части";
            this.checkVoiceCheckEdit.Size = new System.Drawing.Size(290, 19);
            // 
            // splitContainerControl
            // 
            this.splitContainerControl.Dock = DockStyle.Fill;
            this.splitContainerControl.Name = "splitContainerControl";
            this.splitContainerControl.Panel1.Controls.Add(this.expertsGroupControl);
            this.splitContainerControl.Panel1.Controls.Add(this.buttonsPanelControl);
            this.splitContainerControl.Panel2.Controls.Add(this.expertsOnExamGroupControl);
            this.splitContainerControl.Size = new System.Drawing.Size(800, 360);
            this.splitContainerControl.SplitterPosition = 420;
            // 
            // expertsGroupControl
            // 
            this.expertsGroupControl.Controls.Add(this.expertsGridControl);
            this.expertsGroupControl.Dock = DockStyle.Fill;
            this.expertsGroupControl.Name = "expertsGroupControl";
            this.expertsGroupControl.Text = "Эксперты, не назначенные на экзамен";
            // 
            // expertsGridControl
            // 
            this.expertsGridControl.Dock = DockStyle.Fill;
            this.expertsGridControl.MainView = this.expertsGridView;
            this.expertsGridControl.Name = "expertsGridControl";
            this.expertsGridView.GridControl = this.expertsGridControl;
            this.expertsGridView.Name = "expertsGridView";
            this.expertsGridView.OptionsView.ShowGroupPanel = false;
            // 
            // buttonsPanelControl
            // 
            this.buttonsPanelControl.Controls.Add(this.unappointButton);
            this.buttonsPanelControl.Controls.Add(this.appointButton);
            this.buttonsPanelControl.Dock = DockStyle.Right;
            this.buttonsPanelControl.Name = "buttonsPanelControl";
            this.buttonsPanelControl.Size = new System.Drawing.Size(40, 360);
            // 
            // appointButton
            // 
            this.appointButton.Location = new System.Drawing.Point(5, 120);
            this.appointButton.Name = "appointButton";
            this.appointButton.Size = new System.Drawing.Size(30, 23);
            this.appointButton.Text = ">";
            this.appointButton.ToolTip = "Назначить на экзамен";
            // 
            // unappointButton
            // 
            this.unappointButton.Location = new System.Drawing.Point(5, 150);
            this.unappointButton.Name = "unappointButton";
            this.unappointButton.Size = new System.Drawing.Size(30, 23);
            this.unappointButton.Text = "<";
            this.unappointButton.ToolTip = "Отменить назначение";
            // 
            // expertsOnExamGroupControl
            // 
            this.expertsOnExamGroupControl.Controls.Add(this.expertsOnExamGridControl);
            this.expertsOnExamGroupControl.Dock = DockStyle.Fill;
            this.expertsOnExamGroupControl.Name = "expertsOnExamGroupControl";
            this.expertsOnExamGroupControl.Text = "Эксперты, назначенные на экзамен";
            // 
            // expertsOnExamGridControl
            // 
            this.expertsOnExamGridControl.Dock = DockStyle.Fill;
            this.expertsOnExamGridControl.MainView = this.expertsOnExamGridView;
            this.expertsOnExamGridControl.Name = "expertsOnExamGridControl";
            this.expertsOnExamGridView.GridControl = this.expertsOnExamGridControl;
            this.expertsOnExamGridView.Name = "expertsOnExamGridView";
            this.expertsOnExamGridView.OptionsView.ShowGroupPanel = false;
            // 
            // bottomPanelControl
            // 
            this.bottomPanelControl.Controls.Add(this.labourLabelControl);
            this.bottomPanelControl.Controls.Add(this.expertsLabelControl);
            this.bottomPanelControl.Controls.Add(this.participantsLabelControl);
            this.bottomPanelControl.Dock = DockStyle.Bottom;
            this.bottomPanelControl.Name = "bottomPanelControl";
            this.bottomPanelControl.Size = new System.Drawing.Size(800, 30);
            // 
            // participantsLabelControl
            // 
            this.participantsLabelControl.Location = new System.Drawing.Point(5, 8);
            this.participantsLabelControl.Name = "participantsLabelControl";
            this.participantsLabelControl.Text = "Зарегистрировано участников: 0";
            // 
            // expertsLabelControl
            // 
            this.expertsLabelControl.Location = new System.Drawing.Point(250, 8);
            this.expertsLabelControl.Name = "expertsLabelControl";
            this.expertsLabelControl.Text = "Назначено экспертов: 0";
            // 
            // labourLabelControl
            // 
            this.labourLabelControl.Location = new System.Drawing.Point(450, 8);
            this.labourLabelControl.Name = "labourLabelControl";
            this.labourLabelControl.Text = "Нагрузка на эксперта: -";
            // 
            // ExpertAppointmentControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.splitContainerControl);
            this.Controls.Add(this.bottomPanelControl);
            this.Controls.Add(this.topPanelControl);
            this.Name = "ExpertAppointmentControl";
            this.Size = new System.Drawing.Size(800, 450);
            this.ResumeLayout(false);
        }
    }
}
