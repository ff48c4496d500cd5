/*
 * Collects the settings for a token export in a dialog: one of two modes from a radio group, a
 * single choice from MoyoSelector and from AteSelector, several stations from ds_station, and a
 * target folder. The dialog does no export itself. Pressing Export only raises OnExport, and a
 * subscriber then reads SelectedMoyo, SelectedAte, SelectedStations, ExportPath and ForValnoren
 * from it. Each selector gets a fresh dictionary presenter on every click, and the station
 * presenter is filtered by the MoyoSelector choice made at that moment.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using TORNETOR.Client.Dto.Interfaces;
using RBD.Client.Common.Entity;
using RBD.Client.Domain;
using RBD.Client.Forms.Controls.ControlCommon;
using RBD.Client.Forms.Dialogs.MVP;
using RBD.Client.Forms.FormCommon;
using RBD.Client.Forms.Reporting.MVP;
using RBD.Client.MVP;

namespace RBD.Client.Forms.Dialogs.Export
{
    public class ExportTokenOgeDialog : RbdForm, IExportTokenOgeDialog
    {
        private SimpleButton simpleButton1;
        private TextEdit exportPath;
        private Label label1;
        private Label label4;
        private Label label2;
        private Label label3;
        private DictionarySelector AteSelector;
        private DictionarySelector MoyoSelector;
        private DictionarySelector ds_station;
        private FolderBrowserDialog browseFolder;
        private PanelControl panelControl1;
        public SimpleButton cancelSimpleButton;
        public SimpleButton exportSimpleButton;
        private RadioGroup cb_selectorType;
        private System.ComponentModel.IContainer components = null;

        public ExportTokenOgeDialog()
        {
            InitializeComponent();  
            // Starts as an empty array so SelectedStations is never null before the user picks a
            // station.
            SelectedStations = new Guid[0];
            MoyoSelector.AllowMultiselect = false;
            // Only SelectedMoyo is updated here; clearing or changing this choice does not reset
            // SelectedStations chosen under the earlier value.
            MoyoSelector.OnSelect += (a, b) => { SelectedMoyo = (Guid?)MoyoSelector.SingleSelection; };
            // A new presenter is built on every click, reading Key.RegionCode at that moment.
            MoyoSelector.OnClick += (a, b) => MoyoSelector.Presenter = new GovernmentsDictionaryDialogPresenter(typeof(CommonDictionaryDialog), Key.RegionCode, null);
            AteSelector.AllowMultiselect = false;
            AteSelector.OnSelect += (a,b) => { SelectedAte = (Guid?)AteSelector.SingleSelection; };
            AteSelector.OnClick += (a,b) => AteSelector.Presenter = new AreasDictionaryDialogPresenter(typeof(CommonDictionaryDialog), Key.RegionCode);
           

            // Overrides the designer's AllowMultiselect = false for this selector, which is what
            // lets Selections hold several stations.
            ds_station.AllowMultiselect = true;
            ds_station.OnSelect += (a,b) => {
                SelectedStations = ds_station.Selections.Select(x => (Guid) x).ToArray();
                if (SelectedStations.Length > 1) {
                    // With more than one station, the shown value becomes a single entry with id 0
                    // whose text lists the stations' codes sorted by StationCode. With one
                    // station, the selector's own display is kept.
                    ds_station.SetSelectedValue(new NameEntity<int>(0,"Коды ППЭ: "+ string.Join(", ", RbdStations.FindAllByIds(SelectedStations).OrderBy(x=>x.StationCode).Select(x=>x.StationCode.ToString()).ToArray())));
                }
            };
            ds_station.OnClick += (a,b) => {
                // The station list is filtered by the chosen Moyo, passed as a one-element array,
                // or as an empty array when none is chosen. The filter is read at click time, so
                // the Moyo choice must come first.
                var mg = SelectedMoyo != null ? new[] {SelectedMoyo.Value} : new Guid[0] ;
                ds_station.Presenter = new StationsDictionaryDialogPresenter(typeof(CommonDictionaryDialog), mg, null,Key.OYId);
            };


        }

        public Guid? SelectedMoyo { get; set; }
        public Guid? SelectedAte { get; set; }
        public Guid[] SelectedStations { get; set; }

        public string ExportPath
        {
            get { return exportPath.Text; }
        }

        public event EventHandler OnExport;


        protected IKeyCode Key
        {
            // Resolved from the container on every access rather than cached.
            get { return WinsdorContainer.GetContainer.Resolve<IKeyCode>(); }
        }


        private void simpleButton1_Click(object sender, EventArgs e)
        {
            // The path changes only when the user confirms. Cancelling keeps whatever is already
            // typed.
            if (browseFolder.ShowDialog(this) == DialogResult.OK)
            {
                exportPath.Text = browseFolder.SelectedPath;
            }
        }

        private void exportSimpleButton_Click(object sender, EventArgs e)
        {
            // The dialog neither validates nor closes itself here; both are left to the OnExport
            // subscriber.
            if (OnExport != null) OnExport(this, EventArgs.Empty);
        }

        private void cb_selectorType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The selectors are enabled only for the first radio item. Switching away keeps their
            // stored selections, although they are disabled.
            MoyoSelector.Enabled = AteSelector.Enabled = ds_station.Enabled = cb_selectorType.SelectedIndex == 0;
        }

        public bool ForValnoren
        {
            // Because the designer sets EditValue 0, the first item is the default, so this starts
            // false.
            get { return cb_selectorType.SelectedIndex == 1; }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.simpleButton1 = new DevExpress.XtraEditors.SimpleButton();
            this.exportPath = new DevExpress.XtraEditors.TextEdit();
            this.label1 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.AteSelector = new RBD.Client.Forms.Controls.ControlCommon.DictionarySelector();
            this.MoyoSelector = new RBD.Client.Forms.Controls.ControlCommon.DictionarySelector();
            this.ds_station = new RBD.Client.Forms.Controls.ControlCommon.DictionarySelector();
            this.browseFolder = new System.Windows.Forms.FolderBrowserDialog();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.cancelSimpleButton = new DevExpress.XtraEditors.SimpleButton();
            this.exportSimpleButton = new DevExpress.XtraEditors.SimpleButton();
            this.cb_selectorType = new DevExpress.XtraEditors.RadioGroup();
            ((System.ComponentModel.ISupportInitialize)(this.exportPath.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cb_selectorType.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // simpleButton1
            // 
            this.simpleButton1.Location = new System.Drawing.Point(561, 193);
            this.simpleButton1.Name = "simpleButton1";
            this.simpleButton1.Size = new System.Drawing.Size(33, 23);
            this.simpleButton1.TabIndex = 36;
            this.simpleButton1.Text = "...";
            this.simpleButton1.Click += new System.EventHandler(this.simpleButton1_Click);
            // 
            // exportPath
            // 
            this.exportPath.Location = new System.Drawing.Point(38, 195);
            this.exportPath.Name = "exportPath";
            this.exportPath.Size = new System.Drawing.Size(514, 20);
            this.exportPath.TabIndex = 35;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(35, 179);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(113, 13);
            this.label1.TabIndex = 34;
            this.label1.Text = "Папка для экспорта:";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(36, 151);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(32, 13);
            this.label4.TabIndex = 33;
            this.label4.Text = "ППЭ:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(37, 117);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(30, 13);
            this.label2.TabIndex = 32;
            this.label2.Text = "ATE:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(35, 84);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(33, 13);
            this.label3.TabIndex = 31;
            this.label3.Text = "МСУ:";
            // 
            // AteSelector
            // 
            this.AteSelector.AllowMultiselect = false;
            this.AteSelector.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.AteSelector.IsChanged = false;
            this.AteSelector.Location = new System.Drawing.Point(74, 109);
            this.AteSelector.Name = "AteSelector";
            this.AteSelector.Presenter = null;
            this.AteSelector.Selections = null;
            this.AteSelector.SingleSelection = null;
            this.AteSelector.Size = new System.Drawing.Size(523, 27);
            this.AteSelector.TabIndex = 30;
            this.AteSelector.Title = null;
            this.AteSelector.UndefinedText = null;
            // 
            // MoyoSelector
            // 
            this.MoyoSelector.AllowMultiselect = false;
            this.MoyoSelector.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.MoyoSelector.IsChanged = false;
            this.MoyoSelector.Location = new System.Drawing.Point(74, 76);
            this.MoyoSelector.Name = "MoyoSelector";
            this.MoyoSelector.Presenter = null;
            this.MoyoSelector.Selections = null;
            this.MoyoSelector.SingleSelection = null;
            this.MoyoSelector.Size = new System.Drawing.Size(523, 27);
            this.MoyoSelector.TabIndex = 28;
            this.MoyoSelector.Title = null;
            this.MoyoSelector.UndefinedText = null;
            // 
            // ds_station
            // 
            this.ds_station.AllowMultiselect = false;
            this.ds_station.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ds_station.IsChanged = false;
            this.ds_station.Location = new System.Drawing.Point(74, 142);
            this.ds_station.Name = "ds_station";
            this.ds_station.Presenter = null;
            this.ds_station.Selections = null;
            this.ds_station.SingleSelection = null;
            this.ds_station.Size = new System.Drawing.Size(523, 27);
            this.ds_station.TabIndex = 29;
            this.ds_station.Title = null;
            this.ds_station.UndefinedText = null;
            // 
            // browseFolder
            // 
            this.browseFolder.SelectedPath = "C:\\";
            // 
            // panelControl1
            // 
            this.panelControl1.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.panelControl1.Appearance.Options.UseBackColor = true;
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.cancelSimpleButton);
            this.panelControl1.Controls.Add(this.exportSimpleButton);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelControl1.Location = new System.Drawing.Point(0, 227);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Padding = new System.Windows.Forms.Padding(10);
            this.panelControl1.Size = new System.Drawing.Size(635, 43);
            this.panelControl1.TabIndex = 37;
            // 
            // cancelSimpleButton
            // 
            this.cancelSimpleButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelSimpleButton.Dock = System.Windows.Forms.DockStyle.Right;
            this.cancelSimpleButton.Location = new System.Drawing.Point(550, 10);
            this.cancelSimpleButton.Name = "cancelSimpleButton";
            this.cancelSimpleButton.Size = new System.Drawing.Size(75, 23);
            this.cancelSimpleButton.TabIndex = 9;
            this.cancelSimpleButton.Text = "Отмена";
            // 
            // exportSimpleButton
            // 
            this.exportSimpleButton.Dock = System.Windows.Forms.DockStyle.Left;
            this.exportSimpleButton.Location = new System.Drawing.Point(10, 10);
            this.exportSimpleButton.Name = "exportSimpleButton";
            this.exportSimpleButton.Size = new System.Drawing.Size(75, 23);
            this.exportSimpleButton.TabIndex = 7;
            this.exportSimpleButton.Text = "Экспорт";
            this.exportSimpleButton.Click += new System.EventHandler(this.exportSimpleButton_Click);
            // 
            // cb_selectorType
            // 
            this.cb_selectorType.EditValue = 0;
            this.cb_selectorType.Location = new System.Drawing.Point(74, 12);
            this.cb_selectorType.Name = "cb_selectorType";
            this.cb_selectorType.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.cb_selectorType.Properties.Appearance.Options.UseBackColor = true;
            this.cb_selectorType.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.cb_selectorType.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(0, "Экспорт токенов в ППЭ"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(1, "Экспорт токенов в РЦОИ")});
            this.cb_selectorType.Size = new System.Drawing.Size(376, 65);
            this.cb_selectorType.TabIndex = 38;
            this.cb_selectorType.SelectedIndexChanged += new System.EventHandler(this.cb_selectorType_SelectedIndexChanged);
            // 
            // ExportTokenOgeDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(635, 270);
            this.ControlBox = false;
            this.Controls.Add(this.cb_selectorType);
            this.Controls.Add(this.panelControl1);
            this.Controls.Add(this.simpleButton1);
            this.Controls.Add(this.exportPath);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.AteSelector);
            this.Controls.Add(this.MoyoSelector);
            this.Controls.Add(this.ds_station);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "ExportTokenOgeDialog";
            this.Text = "Экспорт токенов";
            ((System.ComponentModel.ISupportInitialize)(this.exportPath.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cb_selectorType.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
