/*
 * Shows a dialog where the user picks exam dates per subject for a chosen exam wave, and exposes
 * its state to a presenter through events and properties. The presenter fills it with SetDates,
 * and dataRepeater1_ControlAdded then gives each repeater row its subject, a label and two date
 * check boxes. The check boxes carry two separate marks: the Checked state and a light-blue
 * background. The date-list properties read and write these marks by walking the rows with
 * ForEachCheck. A user edit to a check box raises OnExamDateChange, while changes made through
 * ForEachCheck raise nothing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;

using RBD.Client.Forms.Controls.Planning.MVP;
using DevExpress.XtraEditors.Controls;
using Microsoft.VisualBasic.PowerPacks;

namespace RBD.Client.Forms.Controls.Planning
{
    public class ExamDateMainControl2 : RBD.Client.Forms.FormCommon.RbdForm, RBD.Client.MVP.IView
    {

        public event EventHandler OnShow;
        public event EventHandler OnWaveChange;
        public event ChangingEventHandler OnExamDateChange;
        public event EventHandler OnMainDateFilterChange;
        public event EventHandler OnSecondDateFilterChange;

        public event EventHandler OnClearButtonClick;
        public event EventHandler OnShowButtonClick;
        public event EventHandler OnSelectButtonClick;
        public event EventHandler OnCancelButtonClick;

        private IContainer components = null;

        private PanelControl panelControl1;
        private LabelControl labelControl1;
        private RadioGroup cb_waves;
        private DataRepeater dataRepeater1;
        private CheckEdit checkEdit1;
        private LabelControl labelControl2;
        private CheckEdit checkEdit2;
        private PanelControl panelControl2;
        private SimpleButton clearButton;
        private SimpleButton selectButton;
        private SimpleButton cancelButton;
        private ComboBoxEdit comboSecond;
        private ComboBoxEdit comboMain;
        private Label label2;
        private Label label1;
        private SimpleButton showButton;

        public ExamDateMainControl2()
        {
            InitializeComponent();
            // Each control event is re-raised as a public event with the same sender and
            // arguments; with no subscriber nothing happens.
            cb_waves.SelectedIndexChanged += (o, e) => { if (OnWaveChange != null) OnWaveChange(o, e); };
            clearButton.Click += (o, e) => { if (OnClearButtonClick != null) OnClearButtonClick(o, e); };
            showButton.Click += (o, e) => { if (OnShowButtonClick != null) OnShowButtonClick(o, e); };
            selectButton.Click += (o, e) => { if (OnSelectButtonClick != null) OnSelectButtonClick(o, e); };
            cancelButton.Click += (o, e) => { if (OnCancelButtonClick != null) OnCancelButtonClick(o, e); };
              
            comboMain.SelectedValueChanged += (o,e) =>
            {
                 if (OnMainDateFilterChange != null) OnMainDateFilterChange(o, e);
            };
            comboSecond.SelectedValueChanged += (o, e) =>
            {
                if (OnSecondDateFilterChange != null) OnSecondDateFilterChange(o, e);
            };
        }

        /// <summary>
        /// OnShow is raised only after the base call, so subscribers run once the form is already
        /// on screen.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            if (OnShow != null)
                OnShow(this, e);
        }

        /// <summary>
        /// The radio items carry ExamWave values, so EditValue holds the chosen ExamWave itself.
        /// </summary>
        public ExamWave Wave
        {
            get
            {
                return (ExamWave)cb_waves.EditValue;
            }
            set
            {
                cb_waves.EditValue = value;
            }
        }

        internal void SetDates(List<SubjectDatesEntity> dateSubject)
        {
            // Selections are cleared first so no previous date stays chosen after the item lists
            // are replaced.
            comboMain.EditValue = null;
            comboSecond.EditValue = null;

            // As the repeater creates row controls, dataRepeater1_ControlAdded fills each one by
            // indexing this same list with the row's ItemIndex.
            dataRepeater1.DataSource = dateSubject;

            comboMain.Properties.Items.Clear();
            comboSecond.Properties.Items.Clear();
                
            // Each combo lists every distinct date once as dd.MM.yyyy text, the form ToDate parses
            // back; two subjects sharing 05.06.2020 give one entry.
            comboMain.Properties.Items.AddRange(
                dateSubject.Select(x => x.MainDate.ToString("dd.MM.yyyy")).Distinct().OrderBy(x=>x).ToArray()
            );
            comboSecond.Properties.Items.AddRange(
                dateSubject.Select(x => x.SecondDate.ToString("dd.MM.yyyy")).Distinct().OrderBy(x => x).ToArray()
            );
        }

        public DateTime? MainComboValue
        {
            get
            {
                // The setter stores a DateTime or null, while a user choice is the item text, so
                // ToDate accepts both.
                return ToDate(comboMain.EditValue);
            }
            set
            {
                comboMain.EditValue = value;
            }
        }

        public DateTime? SecondComboValue
        {
            get
            {
                return ToDate(comboSecond.EditValue);
            }
            set
            {
                comboSecond.EditValue = value;
            }
        }

        /// <summary>
        /// Null or an empty string give null, and a boxed DateTime is returned as is. Any other
        /// value is parsed exactly as dd.MM.yyyy, so "05.06.2020" becomes 5 June 2020, and text in
        /// another form throws FormatException.
        /// </summary>
        private static DateTime? ToDate(object value)
        {
            if (value == null || value is string && ((string)value).Length == 0)
                return null;
            if (value is DateTime)
                return (DateTime)value;
            return DateTime.ParseExact(value.ToString(), "dd.MM.yyyy", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Check box captions are dates, so the checked ones are read back as a list; one date
        /// checked on two rows appears twice.
        /// </summary>
        public IEnumerable<DateTime> CheckedExamDate
        {
            get
            {
                var result = new List<DateTime>();
                ForEachCheck(ctrl =>
                {
                    if (ctrl.Checked)
                        result.Add(DateTime.Parse(ctrl.Text));
                });
                return result;
            }
            // Checks only the boxes whose date is in value; boxes already checked stay checked and
            // nothing is unchecked.
            set
            {
                ForEachCheck(ctrl =>
                {
                    foreach (DateTime checkedDate in value)
                    {                        
                        if (DateTime.Parse(ctrl.Text) == checkedDate)
                            ctrl.Checked = true;
                    }
                });
            }
        }

        /// <summary>
        /// The light-blue background is a second mark, independent of Checked; rows start White
        /// from the item template.
        /// </summary>
        public IEnumerable<DateTime> SelectExamDate
        {
            get
            {
                var result = new List<DateTime>();
                ForEachCheck(ctrl =>
                {
                    if (ctrl.BackColor == Color.LightBlue)
                        result.Add(DateTime.Parse(ctrl.Text));
                });
                return result;
            }
            set
            {
                ForEachCheck(ctrl =>
                {
                    foreach (DateTime checkedDate in value)
                    {                        
                        if (DateTime.Parse(ctrl.Text) == checkedDate)
                            ctrl.BackColor = Color.LightBlue;
                    }
                });
            }
        }

        /// <summary>
        /// Pairs each checked date with the SubjectDatesEntity stored in its row's Tag, so the
        /// caller gets the subject along with the date.
        /// </summary>
        internal List<CheckedSubjectDatesEntity> CheckedSubjects
        {
            get
            {
                var result = new List<CheckedSubjectDatesEntity>();
                ForEachCheck(ctrl =>
                {
                    if (ctrl.Checked)
                    {
                        CheckedSubjectDatesEntity checkedsubjectdate = new CheckedSubjectDatesEntity()
                        {
                            SubjectDatesEntity = (SubjectDatesEntity)ctrl.Parent.Tag,
                            CheckedDate = DateTime.Parse(ctrl.Text)
                        };
                        result.Add(checkedsubjectdate);
                    }
                });
                return result;
            }

        }

        /// <summary>
        /// Unchecks only the boxes whose date is listed; all others keep their state.
        /// </summary>
        public IEnumerable<DateTime> ClearCheckedExamDate
        {            
            set
            {
                ForEachCheck(ctrl =>
                {
                    foreach (DateTime checkedDate in value)
                    {
                        if (DateTime.Parse(ctrl.Text) == checkedDate)
                            ctrl.Checked = false;
                    }
                });
            }
        }

        /// <summary>
        /// Resets the listed dates to White, the template's background, which removes the mark
        /// SelectExamDate reads.
        /// </summary>
        public IEnumerable<DateTime> ClearSelectedExamDate
        {
            set
            {
                ForEachCheck(ctrl =>
                {
                    foreach (DateTime checkedDate in value)
                    {
                        if (DateTime.Parse(ctrl.Text) == checkedDate)
                            ctrl.BackColor = Color.White;
                    }
                });
            }
        }

        private delegate void EachCheckEdit(CheckEdit obj);

        /// <summary>
        /// Runs callback on every CheckEdit inside the repeater's row controls. The
        /// EditValueChanging handler is detached around the callback so changes made by the
        /// properties above do not raise OnExamDateChange, then re-attached. Since -= removes one
        /// subscription and += adds one back, each box keeps the single subscription made in
        /// dataRepeater1_ControlAdded.
        /// </summary>
        private void ForEachCheck(EachCheckEdit callback)
        {
            foreach (Control ctrl in dataRepeater1.Controls)
            {
                var item = ctrl as DataRepeaterItem;
                if (item == null)
                    return;

                foreach (Control c in item.Controls)
                {
                    var checkbox= c as CheckEdit;
                    if (checkbox == null)
                        continue;

                    checkbox.EditValueChanging -= OnExamDateChangeHeandler;
                    callback(checkbox);
                    checkbox.EditValueChanging += OnExamDateChangeHeandler;
                }
            }
        }

        /// <summary>
        /// Fills each row control the repeater adds. The row Tag gets its SubjectDatesEntity, which
        /// CheckedSubjects reads back through Parent.Tag. The label shows SubjectCodeName, and each
        /// check box shows the main or second date chosen by its Tag.
        /// </summary>
        private void dataRepeater1_ControlAdded(object sender, ControlEventArgs e)
        {
            var dataRepeaterItem = e.Control as DataRepeaterItem;
            if (dataRepeaterItem == null)
                return;

            var subjectItem = ((List<SubjectDatesEntity>)dataRepeater1.DataSource)[dataRepeaterItem.ItemIndex];
            dataRepeaterItem.Tag = subjectItem;

            foreach (Control control in dataRepeaterItem.Controls)
            {
                if (control is LabelControl)
                {
                    (control as LabelControl).Text = subjectItem.SubjectCodeName;
                    continue;
                }
                if (control is CheckEdit)
                {
                    CheckEdit checkEdit = (CheckEdit)control;
                    // The MAIN and SECOND tags are set on the template check boxes in
                    // InitializeComponent; a box with any other tag keeps its caption but still
                    // gets the handler.
                    string tag = control.Tag.ToString();
                    switch (tag)
                    {
                        case "MAIN":
                            checkEdit.Text = subjectItem.MainDate.ToString("dd.MM.yyyy");
                            break;
                        case "SECOND":
                            checkEdit.Text = subjectItem.SecondDate.ToString("dd.MM.yyyy");
                            break;
                    }
                    (control as CheckEdit).EditValueChanging += OnExamDateChangeHeandler;
                }
            }

        }

        /// <summary>
        /// Passes the sender and the ChangingEventArgs of a user edit unchanged to OnExamDateChange
        /// subscribers.
        /// </summary>
        private void OnExamDateChangeHeandler(object sender, ChangingEventArgs e)
        {
            OnExamDateChange(sender, e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout: the wave radio group and date filters on top, the repeater filling
        /// the middle, and the buttons at the bottom. Select, Show and Cancel carry DialogResult
        /// OK, Yes and No. Select and Cancel are also the form's Accept and Cancel buttons, so
        /// Enter and Esc act like them, and Show starts hidden.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelControl1 = new PanelControl();
            this.comboSecond = new ComboBoxEdit();
            this.comboMain = new ComboBoxEdit();
            this.label2 = new Label();
            this.label1 = new Label();
            this.cb_waves = new RadioGroup();
            this.labelControl1 = new LabelControl();
            this.dataRepeater1 = new DataRepeater();
            this.labelControl2 = new LabelControl();
            this.checkEdit2 = new CheckEdit();
            this.checkEdit1 = new CheckEdit();
            this.panelControl2 = new PanelControl();
            this.showButton = new SimpleButton();
            this.clearButton = new SimpleButton();
            this.selectButton = new SimpleButton();
            this.cancelButton = new SimpleButton();
            ((ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((ISupportInitialize)(this.comboSecond.Properties)).BeginInit();
            ((ISupportInitialize)(this.comboMain.Properties)).BeginInit();
            ((ISupportInitialize)(this.cb_waves.Properties)).BeginInit();
            this.dataRepeater1.ItemTemplate.SuspendLayout();
            this.dataRepeater1.SuspendLayout();
            ((ISupportInitialize)(this.checkEdit2.Properties)).BeginInit();
            ((ISupportInitialize)(this.checkEdit1.Properties)).BeginInit();
            ((ISupportInitialize)(this.panelControl2)).BeginInit();
            this.panelControl2.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelControl1
            // 
            this.panelControl1.BorderStyle = BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.comboSecond);
            this.panelControl1.Controls.Add(this.comboMain);
            this.panelControl1.Controls.Add(this.label2);
            this.panelControl1.Controls.Add(this.label1);
            this.panelControl1.Controls.Add(this.cb_waves);
            this.panelControl1.Controls.Add(this.labelControl1);
            this.panelControl1.Dock = DockStyle.Top;
            this.panelControl1.Location = new Point(0, 0);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new Size(425, 77);
            this.panelControl1.TabIndex = 0;
            // 
            // comboSecond
            // 
            this.comboSecond.Location = new Point(289, 53);
            this.comboSecond.Name = "comboSecond";
            this.comboSecond.Properties.Buttons.AddRange(new EditorButton[] {
                new EditorButton(ButtonPredefines.Combo)});
            this.comboSecond.Size = new Size(100, 20);
            this.comboSecond.TabIndex = 4;
            // 
            // comboMain
            // 
            this.comboMain.Location = new Point(176, 54);
            this.comboMain.Name = "comboMain";
            this.comboMain.Properties.Buttons.AddRange(new EditorButton[] {
                new EditorButton(ButtonPredefines.Combo)});
            this.comboMain.Size = new Size(100, 20);
            this.comboMain.TabIndex = 4;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(286, 37);
            this.label2.Name = "label2";
            this.label2.Size = new Size(88, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "Резервная дата";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(173, 37);
            this.label1.Name = "label1";
            this.label1.Size = new Size(83, 13);
            this.label1.TabIndex = 3;
            this.label1.Text = "Основная дата";
            // 
            // cb_waves
            // 
            this.cb_waves.Location = new Point(46, 6);
            this.cb_waves.Name = "cb_waves";
            this.cb_waves.Properties.Appearance.BackColor = Color.Transparent;
            this.cb_waves.Properties.Appearance.Options.UseBackColor = true;
            this.cb_waves.Properties.BorderStyle = BorderStyles.NoBorder;
            this.cb_waves.Properties.Items.AddRange(new RadioGroupItem[] {
                new RadioGroupItem(ExamWave.Early, "Досрочный"),
                new RadioGroupItem(ExamWave.Main, "Основной"),
                new RadioGroupItem(ExamWave.Addition, "Дополнительный")});
            this.cb_waves.Size = new Size(329, 28);
            this.cb_waves.TabIndex = 2;
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new Point(12, 12);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new Size(29, 13);
            this.labelControl1.TabIndex = 0;
            this.labelControl1.Text = "Этап:";
            // 
            // dataRepeater1
            // 
            this.dataRepeater1.Dock = DockStyle.Fill;
            // 
            // dataRepeater1.ItemTemplate
            // 
            this.dataRepeater1.ItemTemplate.BackColor = Color.White;
            this.dataRepeater1.ItemTemplate.Controls.Add(this.labelControl2);
            this.dataRepeater1.ItemTemplate.Controls.Add(this.checkEdit2);
            this.dataRepeater1.ItemTemplate.Controls.Add(this.checkEdit1);
            this.dataRepeater1.ItemTemplate.Size = new Size(417, 20);
            this.dataRepeater1.Location = new Point(0, 77);
            this.dataRepeater1.Name = "dataRepeater1";
            this.dataRepeater1.Size = new Size(425, 347);
            this.dataRepeater1.TabIndex = 10;
            this.dataRepeater1.Text = "dataRepeater1";
            this.dataRepeater1.ControlAdded += new ControlEventHandler(this.dataRepeater1_ControlAdded);
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new Point(3, 3);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new Size(63, 13);
            this.labelControl2.TabIndex = 2;
            this.labelControl2.Text = "labelControl2";
            // 
            // checkEdit2
            // 
            this.checkEdit2.Location = new Point(155, 0);
            this.checkEdit2.Name = "checkEdit2";
            this.checkEdit2.Properties.Caption = "checkEdit2";
            this.checkEdit2.Size = new Size(107, 19);
            this.checkEdit2.TabIndex = 1;
            this.checkEdit2.Tag = "MAIN";
            // 
            // checkEdit1
            // 
            this.checkEdit1.Location = new Point(268, 0);
            this.checkEdit1.Name = "checkEdit1";
            this.checkEdit1.Properties.Caption = "checkEdit1";
            this.checkEdit1.Size = new Size(109, 19);
            this.checkEdit1.TabIndex = 0;
            this.checkEdit1.Tag = "SECOND";
            // 
            // panelControl2
            // 
            this.panelControl2.Controls.Add(this.showButton);
            this.panelControl2.Controls.Add(this.clearButton);
            this.panelControl2.Controls.Add(this.selectButton);
            this.panelControl2.Controls.Add(this.cancelButton);
            this.panelControl2.Dock = DockStyle.Bottom;
            this.panelControl2.Location = new Point(0, 424);
            this.panelControl2.Name = "panelControl2";
            this.panelControl2.Size = new Size(425, 31);
            this.panelControl2.TabIndex = 11;
            // 
            // showButton
            // 
            this.showButton.DialogResult = DialogResult.Yes;
            this.showButton.Dock = DockStyle.Right;
            this.showButton.Location = new Point(198, 2);
            this.showButton.Name = "showButton";
            this.showButton.Size = new Size(75, 27);
            this.showButton.TabIndex = 1;
            this.showButton.Text = "Показать";
            this.showButton.Visible = false;
            // 
            // clearButton
            // 
            this.clearButton.Dock = DockStyle.Left;
            this.clearButton.Location = new Point(2, 2);
            this.clearButton.Name = "clearButton";
            this.clearButton.Size = new Size(75, 27);
            this.clearButton.TabIndex = 2;
            this.clearButton.Text = "Очистить";
            // 
            // selectButton
            // 
            this.selectButton.DialogResult = DialogResult.OK;
            this.selectButton.Dock = DockStyle.Right;
            this.selectButton.Location = new Point(273, 2);
            this.selectButton.Name = "selectButton";
            this.selectButton.Size = new Size(75, 27);
            this.selectButton.TabIndex = 1;
            this.selectButton.Text = "Выбрать";
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = DialogResult.No;
            this.cancelButton.Dock = DockStyle.Right;
            this.cancelButton.Location = new Point(348, 2);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new Size(75, 27);
            this.cancelButton.TabIndex = 0;
            this.cancelButton.Text = "Отмена";
            // 
            // ExamDateMainControl2
            // 
            this.AcceptButton = this.selectButton;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new Size(425, 455);
            this.Controls.Add(this.dataRepeater1);
            this.Controls.Add(this.panelControl2);
            this.Controls.Add(this.panelControl1);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ExamDateMainControl2";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Расписание ГИА";
            ((ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            ((ISupportInitialize)(this.comboSecond.Properties)).EndInit();
            ((ISupportInitialize)(this.comboMain.Properties)).EndInit();
            ((ISupportInitialize)(this.cb_waves.Properties)).EndInit();
            this.dataRepeater1.ItemTemplate.ResumeLayout(false);
            this.dataRepeater1.ItemTemplate.PerformLayout();
            this.dataRepeater1.ResumeLayout(false);
            ((ISupportInitialize)(this.checkEdit2.Properties)).EndInit();
            ((ISupportInitialize)(this.checkEdit1.Properties)).EndInit();
            ((ISupportInitialize)(this.panelControl2)).EndInit();
            this.panelControl2.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
