/*
 * A WinForms filter dialog that collects the parameters for a room-assignment control report and
 * exposes them through the IRoomControlReport properties. The constructor subscribes to each child
 * control's event and copies the chosen value into a backing property, so the properties hold the
 * user's latest choice and are never written back to the controls. The MSU/ATE radio pair decides
 * which dictionary selector is shown and clears the hidden one's value. Dictionary presenters are
 * built on click, using the region code resolved from the container.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using RBD.Client.Forms.Dialogs;
using RBD.Client.Forms.Dialogs.MVP;
using RBD.Client.Forms.FormCommon;
using RBD.Client.Forms.Reporting.MVP;
using RBD.Client.Forms.Reporting.Planing.MVP;
using TORNETOR.Client.Dto.Interfaces;
using RBD.Client.Forms.Reporting;
using RBD.Client.Common.Entity;
using RBD.Common.Enums;
using RBD.Client.Forms.Controls.ControlCommon;
using RBD.Common.EventArgs;


namespace RBD.Client.Forms.Reporting
{
    public class RoomControlReportDialog : RbdReportForm, IRoomControlReport
    {
        #region Fields

        private int? selectedExam;
        private Guid? selectedMoyo;
        private Guid? selectedAte;

        private bool? wantOnly;

        /// <summary>
        /// Holds the enum default until the radio button is checked at the end of the constructor,
        /// which sets it to MOUO.
        /// </summary>
        private ReportDataType rerportKind;

        private bool? doubleGroup;

        private bool? stationDetailed;

        #endregion

        #region Constructors

        public RoomControlReportDialog()
        {
            
            InitializeComponent();
           
            // These start as false rather than null because CheckedChanged only fires on a change,
            // so an untouched checkbox would otherwise leave the property null.
            WantOnly = false;
            DoubleGroup = false;
            StationDetailed = false;
            
            // Init runs before the OnSelect handler is attached.
            examSelectorControl.Init();
            examSelectorControl.OnSelect += delegate()
            {
                SelectedExam = examSelectorControl.SelectedExam;
            };
            MoyoSelector.AllowMultiselect = false;

            MoyoSelector.OnSelect += delegate(object sender, System.EventArgs e)
            {
                SelectedMoyo = (Guid?)MoyoSelector.SingleSelection;
            };

            MoyoSelector.OnClick += delegate(object sender, CancelHandler e)
            {
                // A new presenter is built on every click, and Key resolves the region code from
                // the container again each time.
                MoyoSelector.Presenter = new GovernmentsDictionaryDialogPresenter(typeof(CommonDictionaryDialog), Key.RegionCode);
            };

            AteSelector.AllowMultiselect = false;

            AteSelector.OnSelect += delegate(object sender, System.EventArgs e)
            {
                SelectedAte = (Guid?)AteSelector.SingleSelection;
            };

            AteSelector.OnClick += delegate(object sender, CancelHandler e)
            {
                AteSelector.Presenter = new AreasDictionaryDialogPresenter(typeof(CommonDictionaryDialog), Key.RegionCode);
            };
            // Only this radio needs a handler: both radios share groupBox1, so checking ATE
            // unchecks MOUO, which raises this event with Checked false and takes the ATE branch.
            radioButtonMOUO.CheckedChanged += delegate(object sender, System.EventArgs e)
            {
                RerportKind = radioButtonMOUO.Checked ? ReportDataType.MOUO : ReportDataType.ATE;
                if (radioButtonMOUO.Checked)
                {
                    SelectedAte = null;
                    // Clears the selector's shown value as well as the property, so a choice made
                    // before switching is not left in the hidden control.
                    AteSelector.SetSelectedValue((INameEntity<Guid>)null);
                    AteSelector.Visible = false;
                    MoyoSelector.Visible = true;
                }
                else
                {
                    SelectedMoyo = null;
                    MoyoSelector.SetSelectedValue((INameEntity<Guid>)null);
                    MoyoSelector.Visible = false;
                    AteSelector.Visible = true;
                }
            };
            
            checkBoxWant.CheckedChanged += delegate(object sender, System.EventArgs e)
            {
                WantOnly = checkBoxWant.Checked;
            };
            checkBoxStation.CheckedChanged += delegate(object sender, System.EventArgs e)
            {
                StationDetailed = checkBoxStation.Checked;
            };

            checkBoxDoubleGroup.CheckedChanged += delegate(object sender, System.EventArgs e)
            {
                DoubleGroup = checkBoxDoubleGroup.Checked;
            };
            // Set last, after the handlers are attached: the designer leaves both radios
            // unchecked, so this raises CheckedChanged, which sets RerportKind to MOUO and hides
            // AteSelector. Set earlier, the handler would not run, both selectors would stay
            // visible and the kind would keep its default.
            radioButtonMOUO.Checked = true;
 
        }
        #endregion
        #region IRoomControlReport Members

        public int? SelectedExam
        {
            get { return selectedExam; }
            set { selectedExam = value; }
        }

        public Guid? SelectedMoyo
        {
            get { return selectedMoyo; }
            set { selectedMoyo = value; }
        }

        public Guid? SelectedAte
        {
            get { return selectedAte; }
            set { selectedAte = value; }
        }

        public bool? WantOnly
        {
            get { return wantOnly; }
            set { wantOnly = value; }
        }

        public ReportDataType RerportKind
        {
            get { return rerportKind; }
            set { rerportKind = value; }
        }

        public bool? DoubleGroup
        {
            get { return doubleGroup; }
            set { doubleGroup = value; }
        }

        public bool? StationDetailed
        {
            get { return stationDetailed; }
            set { stationDetailed = value; }
        }
        #endregion


        /// <summary>
        /// Resolved from the container on each read, not cached.
        /// </summary>
        protected IKeyCode Key
        {
            get
            {
                return WinsdorContainer.GetContainer.Resolve<IKeyCode>();
            }
        }

        #region Component Designer generated code

        #region Designer Fields

        System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.RadioButton radioButtonATE;
        private System.Windows.Forms.RadioButton radioButtonMOUO;
        private DictionarySelector AteSelector;
        private DictionarySelector MoyoSelector;
        private RBD.Client.Forms.Controls.Reporting.ExamSelectorControl examSelectorControl;
        System.Windows.Forms.CheckBox checkBoxStation;
        System.Windows.Forms.CheckBox checkBoxDoubleGroup;
        System.Windows.Forms.CheckBox checkBoxWant;

        System.Windows.Forms.GroupBox groupBox1;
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
        /// checkBoxWant and checkBoxDoubleGroup are created hidden, so the user cannot change them
        /// and WantOnly and DoubleGroup stay at the false set in the constructor.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label4 = new System.Windows.Forms.Label();
            this.radioButtonATE = new System.Windows.Forms.RadioButton();
            this.radioButtonMOUO = new System.Windows.Forms.RadioButton();
            this.AteSelector = new RBD.Client.Forms.Controls.ControlCommon.DictionarySelector();
            this.MoyoSelector = new RBD.Client.Forms.Controls.ControlCommon.DictionarySelector();
            this.examSelectorControl = new RBD.Client.Forms.Controls.Reporting.ExamSelectorControl();
            this.checkBoxStation = new System.Windows.Forms.CheckBox();
            this.checkBoxDoubleGroup = new System.Windows.Forms.CheckBox();
            this.checkBoxWant = new System.Windows.Forms.CheckBox();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // cancelSimpleButton
            // 
            this.cancelSimpleButton.Location = new System.Drawing.Point(302, 10);
            // 
            // showSimpleButton
            // 
            this.showSimpleButton.Location = new System.Drawing.Point(227, 10);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.radioButtonATE);
            this.groupBox1.Controls.Add(this.radioButtonMOUO);
            this.groupBox1.Controls.Add(this.AteSelector);
            this.groupBox1.Controls.Add(this.MoyoSelector);
            this.groupBox1.Controls.Add(this.examSelectorControl);
            this.groupBox1.Controls.Add(this.checkBoxStation);
            this.groupBox1.Controls.Add(this.checkBoxDoubleGroup);
            this.groupBox1.Controls.Add(this.checkBoxWant);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(363, 354);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Фильтр";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(17, 185);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(195, 13);
            this.label4.TabIndex = 36;
            this.label4.Text = "Формировать отчет по МСУ или АТЕ:";
            // 
            // radioButtonATE
            // 
            this.radioButtonATE.AutoSize = true;
            this.radioButtonATE.Location = new System.Drawing.Point(49, 230);
            this.radioButtonATE.Name = "radioButtonATE";
            this.radioButtonATE.Size = new System.Drawing.Size(44, 17);
            this.radioButtonATE.TabIndex = 35;
            this.radioButtonATE.Text = "АТЕ";
            this.radioButtonATE.UseVisualStyleBackColor = true;
            // 
            // radioButtonMOUO
            // 
            this.radioButtonMOUO.AutoSize = true;
            this.radioButtonMOUO.Location = new System.Drawing.Point(49, 206);
            this.radioButtonMOUO.Name = "radioButtonMOUO";
            this.radioButtonMOUO.Size = new System.Drawing.Size(47, 17);
            this.radioButtonMOUO.TabIndex = 34;
            this.radioButtonMOUO.Text = "МСУ";
            this.radioButtonMOUO.UseVisualStyleBackColor = true;
            // 
            // AteSelector
            // 
            this.AteSelector.AllowMultiselect = false;
            this.AteSelector.IsChanged = false;
            this.AteSelector.Location = new System.Drawing.Point(112, 225);
            this.AteSelector.Name = "AteSelector";
            this.AteSelector.Presenter = null;
            this.AteSelector.Selections = null;
            this.AteSelector.SingleSelection = null;
            this.AteSelector.Size = new System.Drawing.Size(237, 27);
            this.AteSelector.TabIndex = 33;
            this.AteSelector.Title = null;
            this.AteSelector.UndefinedText = null;
            // 
            // MoyoSelector
            // 
            this.MoyoSelector.AllowMultiselect = false;
            this.MoyoSelector.IsChanged = false;
            this.MoyoSelector.Location = new System.Drawing.Point(112, 201);
            this.MoyoSelector.Name = "MoyoSelector";
            this.MoyoSelector.Presenter = null;
            this.MoyoSelector.Selections = null;
            this.MoyoSelector.SingleSelection = null;
            this.MoyoSelector.Size = new System.Drawing.Size(237, 27);
            this.MoyoSelector.TabIndex = 32;
            this.MoyoSelector.Title = null;
            this.MoyoSelector.UndefinedText = null;
            // 
            // examSelectorControl
            // 
            this.examSelectorControl.Location = new System.Drawing.Point(11, 19);
            this.examSelectorControl.Name = "examSelectorControl";
            this.examSelectorControl.SelectedSubject = null;
            this.examSelectorControl.SelectedWave = null;
            this.examSelectorControl.Size = new System.Drawing.Size(342, 140);
            this.examSelectorControl.TabIndex = 26;
            // 
            // checkBoxStation
            // 
            this.checkBoxStation.AutoSize = true;
            this.checkBoxStation.CheckAlign = System.Drawing.ContentAlignment.TopLeft;
            this.checkBoxStation.Location = new System.Drawing.Point(20, 268);
            this.checkBoxStation.Name = "checkBoxStation";
            this.checkBoxStation.Size = new System.Drawing.Size(184, 17);
            this.checkBoxStation.TabIndex = 23;
            this.checkBoxStation.Text = "Детализировать отчет до ППЭ";
            this.checkBoxStation.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.checkBoxStation.UseVisualStyleBackColor = true;
            // 
            // checkBoxDoubleGroup
            // 
            this.checkBoxDoubleGroup.AutoSize = true;
            this.checkBoxDoubleGroup.CheckAlign = System.Drawing.ContentAlignment.TopLeft;
            this.checkBoxDoubleGroup.ForeColor = System.Drawing.Color.Fuchsia;
            this.checkBoxDoubleGroup.Location = new System.Drawing.Point(8, 317);
            this.checkBoxDoubleGroup.Name = "checkBoxDoubleGroup";
            this.checkBoxDoubleGroup.Size = new System.Drawing.Size(322, 17);
            this.checkBoxDoubleGroup.TabIndex = 21;
            this.checkBoxDoubleGroup.Text = "Visible = false. Формировать отчет в разбивке по МСУ/АТЕ";
            this.checkBoxDoubleGroup.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.checkBoxDoubleGroup.UseVisualStyleBackColor = true;
            this.checkBoxDoubleGroup.Visible = false;
            // 
            // checkBoxWant
            // 
            this.checkBoxWant.AutoSize = true;
            this.checkBoxWant.CheckAlign = System.Drawing.ContentAlignment.TopLeft;
            this.checkBoxWant.ForeColor = System.Drawing.Color.Fuchsia;
            this.checkBoxWant.Location = new System.Drawing.Point(8, 294);
            this.checkBoxWant.Name = "checkBoxWant";
            this.checkBoxWant.Size = new System.Drawing.Size(323, 17);
            this.checkBoxWant.TabIndex = 14;
            this.checkBoxWant.Text = "Visible = false. Выводить данные только по нехватке мест";
            this.checkBoxWant.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.checkBoxWant.UseVisualStyleBackColor = true;
            this.checkBoxWant.Visible = false;
            // 
            // RoomControlReportDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(387, 415);
            this.ControlBox = false;
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "RoomControlReportDialog";
            this.Text = "К-03 Контроль назначения аудиторий";
            this.Controls.SetChildIndex(this.groupBox1, 0);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
