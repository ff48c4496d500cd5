using System.Windows.Forms;
using RBD.Client.Forms.Controls.Reporting;
using RBD.Client.Forms.Controls.ControlCommon;
using RBD.Client.Forms.FormCommon;
using RBD.Client.Forms.Reporting.MVP;
using RBD.Common.Enums;
using TORNETOR.Client.Dto.Interfaces;
using RBD.Client.MVP;

namespace RBD.Client.Forms.Reporting {
    public class SAudControlReportDialog : RbdReportForm, ISAudControlReport {
        System.Guid? mSelectedGovernment;
        System.Guid? mSelectedArea;
        System.Guid? mSelectedStation;
        System.Nullable<int> mSelectedRegion;
        ReportDataType mRerportKind;

        public SAudControlReportDialog() {
            InitializeComponent();
            sc_region.Visible = false;
            sc_region.Init();
            sc_region.OnSelect += delegate
            {
                SelectedRegion = sc_region.SelectedRegion;
            };
            selGovernment.AllowMultiselect = false;
            selGovernment.OnSelect += delegate
            {
                SelectedGovernment = (System.Guid?)selGovernment.SingleSelection;
            };
            selGovernment.OnClick += delegate
            {
                selGovernment.Presenter = new global::RBD.Client.Forms.Dialogs.MVP.GovernmentsDictionaryDialogPresenter(
                    typeof(global::RBD.Client.Forms.Dialogs.CommonDictionaryDialog), Key.RegionCode, null);
            };
            selArea.AllowMultiselect = false;
            selArea.OnSelect += delegate
            {
                SelectedArea = (System.Guid?)selArea.SingleSelection;
            };
            selArea.OnClick += delegate
            {
                selArea.Presenter = new global::RBD.Client.Forms.Dialogs.MVP.AreasDictionaryDialogPresenter(
                    typeof(global::RBD.Client.Forms.Dialogs.CommonDictionaryDialog), Key.RegionCode);
            };
            selStation.AllowMultiselect = false;
            selStation.OnSelect += delegate
            {
                SelectedStation = (System.Guid?)selStation.SingleSelection;
            };
            selStation.OnClick += delegate
            {
                System.Guid[] govs = SelectedGovernment.HasValue ? new System.Guid[] { SelectedGovernment.Value } : new System.Guid[] { };
                selStation.Presenter = new global::RBD.Client.Forms.Dialogs.MVP.StationsDictionaryDialogPresenter(
                    typeof(global::RBD.Client.Forms.Dialogs.CommonDictionaryDialog), govs, SelectedArea, Key.OYId);
            };
            rbNone.Checked = true;
        }

        public System.Guid? SelectedGovernment {
            get { return mSelectedGovernment; }
            set { mSelectedGovernment = value; }
        }

        public System.Guid? SelectedArea {
            get { return mSelectedArea; }
            set { mSelectedArea = value; }
        }

        public System.Guid? SelectedStation {
            get { return mSelectedStation; }
            set { mSelectedStation = value; }
        }

        public ReportDataType RerportKind {
            get { return mRerportKind; }
            set { mRerportKind = value; }
        }

        public System.Nullable<int> SelectedRegion {
            get { return mSelectedRegion; }
            set { mSelectedRegion = value; }
        }

        protected IKeyCode Key {
            get { return WinsdorContainer.GetContainer.Resolve<IKeyCode>(); }
        }

        private void radioButtonNone_CheckedChanged(object sender, System.EventArgs e) {

            RerportKind = this.rbGovernment.Checked ? ReportDataType.MOUO
                : this.rbArea.Checked ? ReportDataType.ATE
                : this.rbStation.Checked ? ReportDataType.Station
                : ReportDataType.None;
        }

        private void l_easterEgg_Click(object sender, System.EventArgs e) {
            if (ModifierKeys == Keys.Control) {
                sc_region.Visible = true;
            }
        }

        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.l_easterEgg = new System.Windows.Forms.Label();
            this.sc_region = new RBD.Client.Forms.Controls.Reporting.RegionSelectorControl();
            this.rbStation = new System.Windows.Forms.RadioButton();
            this.label3 = new System.Windows.Forms.Label();
            this.selStation = new RBD.Client.Forms.Controls.ControlCommon.DictionarySelector();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.rbNone = new System.Windows.Forms.RadioButton();
            this.label4 = new System.Windows.Forms.Label();
            this.rbArea = new System.Windows.Forms.RadioButton();
            this.rbGovernment = new System.Windows.Forms.RadioButton();
            this.selArea = new RBD.Client.Forms.Controls.ControlCommon.DictionarySelector();
            this.selGovernment = new RBD.Client.Forms.Controls.ControlCommon.DictionarySelector();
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
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.l_easterEgg);
            this.groupBox1.Controls.Add(this.sc_region);
            this.groupBox1.Controls.Add(this.rbStation);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.selStation);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.rbNone);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.rbArea);
            this.groupBox1.Controls.Add(this.rbGovernment);
            this.groupBox1.Controls.Add(this.selArea);
            this.groupBox1.Controls.Add(this.selGovernment);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(363, 304);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Фильтр";
            // 
            // l_easterEgg
            // 
            this.l_easterEgg.BackColor = System.Drawing.Color.Transparent;
            this.l_easterEgg.Location = new System.Drawing.Point(6, 278);
            this.l_easterEgg.Name = "l_easterEgg";
            this.l_easterEgg.Size = new System.Drawing.Size(26, 23);
            this.l_easterEgg.TabIndex = 6;
            this.l_easterEgg.Click += new System.EventHandler(this.l_easterEgg_Click);
            // 
            // sc_region
            // 
            this.sc_region.Location = new System.Drawing.Point(23, 256);
            this.sc_region.Name = "sc_region";
            this.sc_region.SelectedRegion = null;
            this.sc_region.Size = new System.Drawing.Size(334, 32);
            this.sc_region.TabIndex = 43;
            // 
            // rbStation
            // 
            this.rbStation.AutoSize = true;
            this.rbStation.Location = new System.Drawing.Point(78, 230);
            this.rbStation.Name = "rbStation";
            this.rbStation.Size = new System.Drawing.Size(46, 17);
            this.rbStation.TabIndex = 42;
            this.rbStation.Text = "ППЭ";
            this.rbStation.UseVisualStyleBackColor = true;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(39, 99);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(32, 13);
            this.label3.TabIndex = 41;
            this.label3.Text = "ППЭ:";
            // 
            // selStation
            // 
            this.selStation.AllowMultiselect = false;
            this.selStation.IsChanged = false;
            this.selStation.Location = new System.Drawing.Point(78, 92);
            this.selStation.Name = "selStation";
            this.selStation.Presenter = null;
            this.selStation.Selections = null;
            this.selStation.SingleSelection = null;
            this.selStation.Size = new System.Drawing.Size(268, 27);
            this.selStation.TabIndex = 40;
            this.selStation.Title = null;
            this.selStation.UndefinedText = null;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(41, 66);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(30, 13);
            this.label2.TabIndex = 39;
            this.label2.Text = "АТЕ:";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(29, 33);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(42, 13);
            this.label1.TabIndex = 38;
            this.label1.Text = "МСУ:";
            // 
            // rbNone
            // 
            this.rbNone.AutoSize = true;
            this.rbNone.Location = new System.Drawing.Point(78, 161);
            this.rbNone.Name = "rbNone";
            this.rbNone.Size = new System.Drawing.Size(93, 17);
            this.rbNone.TabIndex = 37;
            this.rbNone.Text = "не разбивать";
            this.rbNone.UseVisualStyleBackColor = true;
            this.rbNone.CheckedChanged += new System.EventHandler(this.radioButtonNone_CheckedChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(29, 142);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(186, 13);
            this.label4.TabIndex = 36;
            this.label4.Text = "Формировать отчет в разбивке по:";
            // 
            // rbArea
            // 
            this.rbArea.AutoSize = true;
            this.rbArea.Location = new System.Drawing.Point(78, 207);
            this.rbArea.Name = "rbArea";
            this.rbArea.Size = new System.Drawing.Size(44, 17);
            this.rbArea.TabIndex = 35;
            this.rbArea.Text = "АТЕ";
            this.rbArea.UseVisualStyleBackColor = true;
            this.rbArea.CheckedChanged += new System.EventHandler(this.radioButtonNone_CheckedChanged);
            // 
            // rbGovernment
            // 
            this.rbGovernment.AutoSize = true;
            this.rbGovernment.Location = new System.Drawing.Point(78, 184);
            this.rbGovernment.Name = "rbGovernment";
            this.rbGovernment.Size = new System.Drawing.Size(56, 17);
            this.rbGovernment.TabIndex = 34;
            this.rbGovernment.Text = "МСУ";
            this.rbGovernment.UseVisualStyleBackColor = true;
            this.rbGovernment.CheckedChanged += new System.EventHandler(this.radioButtonNone_CheckedChanged);
            // 
            // selArea
            // 
            this.selArea.AllowMultiselect = false;
            this.selArea.IsChanged = false;
            this.selArea.Location = new System.Drawing.Point(78, 59);
            this.selArea.Name = "selArea";
            this.selArea.Presenter = null;
            this.selArea.Selections = null;
            this.selArea.SingleSelection = null;
            this.selArea.Size = new System.Drawing.Size(268, 27);
            this.selArea.TabIndex = 33;
            this.selArea.Title = null;
            this.selArea.UndefinedText = null;
            // 
            // selGovernment
            // 
            this.selGovernment.AllowMultiselect = false;
            this.selGovernment.IsChanged = false;
            this.selGovernment.Location = new System.Drawing.Point(78, 26);
            this.selGovernment.Name = "selGovernment";
            this.selGovernment.Presenter = null;
            this.selGovernment.Selections = null;
            this.selGovernment.SingleSelection = null;
            this.selGovernment.Size = new System.Drawing.Size(268, 27);
            this.selGovernment.TabIndex = 32;
            this.selGovernment.Title = null;
            this.selGovernment.UndefinedText = null;
            // 
            // SAudControlReportDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(387, 360);
            this.ControlBox = false;
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "SAudControlReportDialog";
            this.Text = "ПФ-09 Справочник аудиторий в ППЭ";
            this.Controls.SetChildIndex(this.groupBox1, 0);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion
        #region Implementation of ISAudControlReport

        event System.EventHandler IView.Load {
            add { Load += value; }
            remove { Load -= value; }
        }

        bool IView.Enabled {
            get { return Enabled; }
            set { Enabled = value; }
        }

        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.GroupBox groupBox1;

        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.RadioButton rbArea;
        private System.Windows.Forms.RadioButton rbGovernment;
        private DictionarySelector selArea;
        private DictionarySelector selGovernment;
        private System.Windows.Forms.RadioButton rbNone;
        private RadioButton rbStation;
        private Label label3;
        private DictionarySelector selStation;
        private Label label2;
        private Label label1;
        private RegionSelectorControl sc_region;
        private Label l_easterEgg;
        #endregion
    }
}
