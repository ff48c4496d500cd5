/*
 * Collects report filter values and hands them to a presenter through IParticipantSpravkiReport as
 * typed, mostly nullable properties: one governing body, area and school from single-select
 * dictionary pickers, a wave, a seating limitation, whether a basis was entered, a date comparison
 * and an end date. Each picker gets a fresh dictionary presenter when clicked. The school picker's
 * presenter is built from the government and area chosen so far. The lookup lists are bound in the
 * constructor after InitializeComponent creates the editors. The wave list is filled only when a
 * caller sets WavesList.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using DevExpress.XtraEditors.Repository;

using RBD.Client.Common.Entity;
using RBD.Common;
using RBD.Common.Enums;
using RBD.Client.Forms.Dialogs.MVP;
using RBD.Client.Forms.Controls.SearchControls.MVP;
using RBD.Client.Forms.Reporting.MVP;
using RBD.Client.Forms.Controls.ControlCommon;
using RBD.Client.Forms.FormCommon;
using TORNETOR.Client.Dto.Interfaces;
using TORNETOR.Client.Dto;

namespace RBD.Client.Forms.Reporting {
    public class ParticipantSpravkiReportDialog : RbdReportForm, IParticipantSpravkiReport
    {
        private System.Windows.Forms.GroupBox groupBox1;
        private RBD.Client.Forms.Controls.ControlCommon.DictionarySelector selArea;
        private RBD.Client.Forms.Controls.ControlCommon.DictionarySelector selGovernment;
        private System.Windows.Forms.Label label3;
        private RBD.Client.Forms.Controls.ControlCommon.DictionarySelector selSchool;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private DevExpress.XtraEditors.DateEdit cb_RegistrationDate;
        private DevExpress.XtraEditors.LabelControl labelControl11;
        private DevExpress.XtraEditors.LookUpEdit cb_RegistrationType;
        private DevExpress.XtraEditors.LookUpEdit hasSpravkaLookUpEdit;
        private DevExpress.XtraEditors.LabelControl labelControl8;
        private DevExpress.XtraEditors.LookUpEdit cb_Limit;
        private DevExpress.XtraEditors.LabelControl labelControl9;
        private DevExpress.XtraEditors.LookUpEdit wavelookUp;
        private System.Windows.Forms.Label waveLabel;
        private System.ComponentModel.IContainer components = null;

        public ParticipantSpravkiReportDialog() 
        {
            InitializeComponent();

            selGovernment.AllowMultiselect = false;
            selGovernment.AllowMultiselect = false;
            // The chosen value is copied into the backing field, which the public property and the
            // school picker's presenter read later.
            selGovernment.OnSelect += (a, b) => SelectedGovernment = (Guid?)selGovernment.SingleSelection;
            // A new presenter is made on every click, with the region code resolved from the
            // container at that moment.
            selGovernment.OnClick +=
               (a, b) => selGovernment.Presenter = new GovernmentsDictionaryDialogPresenter(typeof(RBD.Client.Forms.Dialogs.CommonDictionaryDialog), Key.RegionCode, null);
            selArea.AllowMultiselect = false;
            selArea.OnSelect += (a, b) => SelectedArea = (Guid?)selArea.SingleSelection;
            selArea.OnClick +=
                (a, b) => selArea.Presenter = new AreasDictionaryDialogPresenter(typeof(RBD.Client.Forms.Dialogs.CommonDictionaryDialog), Key.RegionCode);
            selSchool.AllowMultiselect = false;
            selSchool.OnSelect += (a, b) => SelectedSchool = (Guid?)selSchool.SingleSelection;
            selSchool.OnClick +=
                (a, b) => selSchool.Presenter = new SchoolsDictionaryDialogPresenter(typeof(RBD.Client.Forms.Dialogs.SchoolDictionaryDialog), SelectedGovernment, SelectedArea);

            List<EnumDescription> limitation = EnumExtensions.ToEnumList(typeof(LimitPotencial));
            // The blank entry with value -1 lets the user choose no limitation. The LimitPotencial
            // getter turns it into null, as long as -1 is not a member of that enum.
            limitation.Insert(0, new EnumDescription(-1,""));
            cb_Limit.Bind(limitation, "Value", "Description");
            cb_Limit.EditValue = -1;
            
            List<EnumDescription> registrationTypes = EnumExtensions.ToEnumList(typeof(ParticipantSearchTriplet));
            hasSpravkaLookUpEdit.Bind(registrationTypes, "Value", "Description");
            // The starting value 0 selects whichever ParticipantSearchTriplet member has that
            // value.
            hasSpravkaLookUpEdit.EditValue = 0;

            List<EnumDescription> searchEqualType = EnumExtensions.ToEnumList(typeof(SearchEqualType));
            cb_RegistrationType.Bind(searchEqualType, "Value", "Description");
            cb_RegistrationType.EditValue = 0;
        }

        /// <summary>
        /// This property is write-only, so the view never reads the wave list back. The selection
        /// itself goes through SelectedWave.
        /// </summary>
        public List<INameEntity<int>> WavesList { set { wavelookUp.Bind<int>(value); }}

        public LimitPotencial? LimitPotencial
        {
            get
            {
                // The value is checked against the enum before casting. For example, the blank
                // entry -1 gives null, and a defined value gives that member.
                return cb_Limit.EditValue != null && Enum.IsDefined(typeof(LimitPotencial), cb_Limit.EditValue)
                    ? ((LimitPotencial?)cb_Limit.EditValue)
                    : null;
            }
        }

        public bool? HasSpravka
        {
            get
            {
                // AllowNullInput is off for this editor in InitializeComponent, so the user cannot
                // clear it. The constructor sets 0 first, so EditValue is never null when unboxed
                // here.
                switch ((ParticipantSearchTriplet)hasSpravkaLookUpEdit.EditValue)
                {
                    case ParticipantSearchTriplet.Yes:
                        return true;
                    case ParticipantSearchTriplet.No:
                        return false;
                    default:
                        return null;
                }
            }
        }

        public int? SelectedWave
        {
            // This returns null while the editor still shows its null text and no wave has been
            // picked.
            get { return ((int?)wavelookUp.EditValue); }
            set { wavelookUp.EditValue = value; }
        }

        public SearchEqualType SearchEqualType
        {
            get { return (SearchEqualType)cb_RegistrationType.EditValue; }
            set
            {
                cb_RegistrationType.EditValue = (int)value;
            }
        }

        public DateTime? DateTo
        {
            // .Date drops any time part, so a value of 14:30 on a day becomes midnight of that
            // day.
            get {  return cb_RegistrationDate.EditValue == null ? (DateTime?)null : cb_RegistrationDate.DateTime.Date; }
            set
            {
                cb_RegistrationDate.EditValue = value;
            }
        }

        private Guid? selectedGovernment;
        public Guid? SelectedGovernment
        {
            get { return selectedGovernment; }
            set { selectedGovernment = value; }
        }
        private Guid? selectedArea;
        public Guid? SelectedArea
        {
            get { return selectedArea; }
            set { selectedArea = value; }
        }
        private Guid? selectedSchool;
        public Guid? SelectedSchool
        {
            get { return selectedSchool; }
            set { selectedSchool = value; }
        }

        protected IKeyCode Key
        {
            // The container is queried on every access, and no instance is cached.
            get { return WinsdorContainer.GetContainer.Resolve<IKeyCode>(); }
        }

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
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.cb_Limit = new DevExpress.XtraEditors.LookUpEdit();
            this.labelControl9 = new DevExpress.XtraEditors.LabelControl();
            this.cb_RegistrationDate = new DevExpress.XtraEditors.DateEdit();
            this.labelControl11 = new DevExpress.XtraEditors.LabelControl();
            this.cb_RegistrationType = new DevExpress.XtraEditors.LookUpEdit();
            this.hasSpravkaLookUpEdit = new DevExpress.XtraEditors.LookUpEdit();
            this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
            this.label3 = new System.Windows.Forms.Label();
            this.selSchool = new RBD.Client.Forms.Controls.ControlCommon.DictionarySelector();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.selArea = new RBD.Client.Forms.Controls.ControlCommon.DictionarySelector();
            this.selGovernment = new RBD.Client.Forms.Controls.ControlCommon.DictionarySelector();
            this.wavelookUp = new DevExpress.XtraEditors.LookUpEdit();
            this.waveLabel = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cb_Limit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_RegistrationDate.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_RegistrationDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_RegistrationType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.hasSpravkaLookUpEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.wavelookUp.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // cancelSimpleButton
            // 
            this.cancelSimpleButton.Location = new System.Drawing.Point(315, 10);
            // 
            // showSimpleButton
            // 
            this.showSimpleButton.Location = new System.Drawing.Point(240, 10);
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.wavelookUp);
            this.groupBox1.Controls.Add(this.waveLabel);
            this.groupBox1.Controls.Add(this.cb_Limit);
            this.groupBox1.Controls.Add(this.labelControl9);
            this.groupBox1.Controls.Add(this.cb_RegistrationDate);
            this.groupBox1.Controls.Add(this.labelControl11);
            this.groupBox1.Controls.Add(this.cb_RegistrationType);
            this.groupBox1.Controls.Add(this.hasSpravkaLookUpEdit);
            this.groupBox1.Controls.Add(this.labelControl8);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.selSchool);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.selArea);
            this.groupBox1.Controls.Add(this.selGovernment);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(376, 308);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Фильтр";
            // 
            // cb_Limit
            // 
            this.cb_Limit.Location = new System.Drawing.Point(129, 178);
            this.cb_Limit.Name = "cb_Limit";
            this.cb_Limit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.cb_Limit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cb_Limit.Properties.DropDownRows = 3;
            this.cb_Limit.Properties.NullText = "";
            this.cb_Limit.Properties.ShowHeader = false;
            this.cb_Limit.Size = new System.Drawing.Size(171, 20);
            this.cb_Limit.TabIndex = 75;
            // 
            // labelControl9
            // 
            this.labelControl9.Appearance.Options.UseTextOptions = true;
            this.labelControl9.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.labelControl9.Location = new System.Drawing.Point(26, 181);
            this.labelControl9.Name = "labelControl9";
            this.labelControl9.Size = new System.Drawing.Size(97, 13);
            this.labelControl9.TabIndex = 76;
            this.labelControl9.Text = "Принцип рассадки:";
            // 
            // cb_RegistrationDate
            // 
            this.cb_RegistrationDate.EditValue = null;
            this.cb_RegistrationDate.Location = new System.Drawing.Point(187, 248);
            this.cb_RegistrationDate.Name = "cb_RegistrationDate";
            this.cb_RegistrationDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cb_RegistrationDate.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.cb_RegistrationDate.Size = new System.Drawing.Size(113, 20);
            this.cb_RegistrationDate.TabIndex = 72;
            // 
            // labelControl11
            // 
            this.labelControl11.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.labelControl11.Appearance.ForeColor = System.Drawing.Color.Black;
            this.labelControl11.Appearance.Options.UseFont = true;
            this.labelControl11.Appearance.Options.UseForeColor = true;
            this.labelControl11.Appearance.Options.UseTextOptions = true;
            this.labelControl11.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.labelControl11.Location = new System.Drawing.Point(38, 251);
            this.labelControl11.Name = "labelControl11";
            this.labelControl11.Size = new System.Drawing.Size(85, 13);
            this.labelControl11.TabIndex = 74;
            this.labelControl11.Text = "Дата окончания:";
            // 
            // cb_RegistrationType
            // 
            this.cb_RegistrationType.Location = new System.Drawing.Point(129, 248);
            this.cb_RegistrationType.Name = "cb_RegistrationType";
            this.cb_RegistrationType.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.cb_RegistrationType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cb_RegistrationType.Properties.DropDownRows = 3;
            this.cb_RegistrationType.Properties.NullText = "";
            this.cb_RegistrationType.Properties.ShowHeader = false;
            this.cb_RegistrationType.Size = new System.Drawing.Size(52, 20);
            this.cb_RegistrationType.TabIndex = 73;
            // 
            // hasSpravkaLookUpEdit
            // 
            this.hasSpravkaLookUpEdit.Location = new System.Drawing.Point(129, 213);
            this.hasSpravkaLookUpEdit.Name = "hasSpravkaLookUpEdit";
            this.hasSpravkaLookUpEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.hasSpravkaLookUpEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.hasSpravkaLookUpEdit.Properties.DropDownRows = 2;
            this.hasSpravkaLookUpEdit.Properties.NullText = "";
            this.hasSpravkaLookUpEdit.Properties.ShowHeader = false;
            this.hasSpravkaLookUpEdit.Size = new System.Drawing.Size(52, 20);
            this.hasSpravkaLookUpEdit.TabIndex = 70;
            // 
            // labelControl8
            // 
            this.labelControl8.Appearance.Options.UseTextOptions = true;
            this.labelControl8.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.labelControl8.Location = new System.Drawing.Point(20, 216);
            this.labelControl8.Name = "labelControl8";
            this.labelControl8.Size = new System.Drawing.Size(103, 13);
            this.labelControl8.TabIndex = 71;
            this.labelControl8.Text = "Введено основание:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(46, 99);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(27, 13);
            this.label3.TabIndex = 41;
            this.label3.Text = "ОО:";
            // 
            // selSchool
            // 
            this.selSchool.AllowMultiselect = false;
            this.selSchool.IsChanged = false;
            this.selSchool.Location = new System.Drawing.Point(78, 92);
            this.selSchool.Name = "selSchool";
            this.selSchool.Presenter = null;
            this.selSchool.Selections = null;
            this.selSchool.SingleSelection = null;
            this.selSchool.Size = new System.Drawing.Size(268, 27);
            this.selSchool.TabIndex = 40;
            this.selSchool.Title = null;
            this.selSchool.UndefinedText = null;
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
            this.label1.Size = new System.Drawing.Size(33, 13);
            this.label1.TabIndex = 38;
            this.label1.Text = "МСУ:";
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
            // wavelookUp
            // 
            this.wavelookUp.Location = new System.Drawing.Point(129, 144);
            this.wavelookUp.Name = "wavelookUp";
            this.wavelookUp.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.wavelookUp.Properties.NullText = "Выберите этап";
            this.wavelookUp.Properties.SearchMode = DevExpress.XtraEditors.Controls.SearchMode.AutoComplete;
            this.wavelookUp.Properties.ShowHeader = false;
            this.wavelookUp.Size = new System.Drawing.Size(171, 20);
            this.wavelookUp.TabIndex = 77;
            // 
            // waveLabel
            // 
            this.waveLabel.AutoSize = true;
            this.waveLabel.Location = new System.Drawing.Point(87, 147);
            this.waveLabel.Name = "waveLabel";
            this.waveLabel.Size = new System.Drawing.Size(36, 13);
            this.waveLabel.TabIndex = 78;
            this.waveLabel.Text = "Этап:";
            // 
            // ParticipantSpravkiReportDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(400, 369);
            this.ControlBox = false;
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "ParticipantSpravkiReportDialog";
            this.Text = "М-01-Контроль наличия основания специализированной рассадки";
            this.Controls.SetChildIndex(this.groupBox1, 0);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cb_Limit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_RegistrationDate.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_RegistrationDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_RegistrationType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.hasSpravkaLookUpEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.wavelookUp.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// These explicit interface members forward to the form's own Enabled and Load. Inside
        /// them, the simple name binds to the inherited Control member, not back to the interface
        /// member, so no recursion occurs.
        /// </summary>
        bool RBD.Client.MVP.IView.Enabled
        {
            get { return Enabled; }
            set { Enabled = value; }
        }

        event EventHandler RBD.Client.MVP.IView.Load
        {
            add { this.Load += value; }
            remove { this.Load -= value; }
        }
    }
}
