/*
 * Edits one address through a panel of DevExpress editors: zip code, township, and locality,
 * street and building type lookups, each type paired with a name field. Callers fill the lookups
 * through the write-only list setters, load an IRbdAddress with Populate and write edits back with
 * FillModel. Every editor's EditValueChanged runs AddressChanged. That handler rebuilds the
 * read-only full-address line from the control's own properties and enables or disables the street
 * and building name editors according to the chosen type.
 */
using System;
using System.Collections.Generic;
using RBD.Client.Common.Entity;
using RBD.Client.Domain;
using RBD.Client.Domain.Base;
using RBD.Client.Domain.Dictionaries;
using RBD.Client.Forms.Controls.ControlCommon;
using RBD.Client.Forms.Dialogs.Addresses.Utils;
using RBD.Client.MVP;

namespace RBD.Client.Forms.Dialogs.Addresses
{
    /// <summary>
    /// Implements IAddressControl directly over the editors, so each getter returns the live editor
    /// value, including edits that have not been saved.
    /// </summary>
    public class AddressControl : UserControlBase, IAddressControl
    {
        private DevExpress.XtraEditors.TextEdit zipCodeTextEdit;
        private DevExpress.XtraEditors.LabelControl labelControl9;
        private DevExpress.XtraEditors.LabelControl labelControl8;
        private DevExpress.XtraEditors.LabelControl labelControl7;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LookUpEdit buildingTypesLookUpEdit;
        private DevExpress.XtraEditors.LookUpEdit streetTypesLookUpEdit;
        private DevExpress.XtraEditors.LookUpEdit localityTypesLookUpEdit;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.TextEdit fullAddressTextEdit;
        private Controls.ControlCommon.RbdTextEditInfo localityNameTextEdit;
        private Controls.ControlCommon.RbdTextEditInfo streetNameTextEdit;
        private Controls.ControlCommon.RbdTextEditInfo buildingNameTextEdit;
        private DevExpress.XtraEditors.LookUpEdit cbTownShip;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Handlers attach only after InitializeComponent has created the editors. From then on
        /// every programmatic set also runs AddressChanged, including Populate and the property
        /// setters.
        /// </summary>
        public AddressControl()
        {
            InitializeComponent();

            zipCodeTextEdit.EditValueChanged += AddressChanged;
            localityTypesLookUpEdit.EditValueChanged += AddressChanged;
            localityNameTextEdit.EditValueChanged += AddressChanged;
            streetTypesLookUpEdit.EditValueChanged += AddressChanged;
            streetNameTextEdit.EditValueChanged += AddressChanged;
            buildingTypesLookUpEdit.EditValueChanged += AddressChanged;
            buildingNameTextEdit.EditValueChanged += AddressChanged;
            cbTownShip.EditValueChanged += AddressChanged;
        }

        /// <summary>
        /// Write-only setter that hands the list to the locality lookup's Bind; LocalityTypeID then
        /// reads and sets that lookup's EditValue.
        /// </summary>
        public List<INameEntity<Int32>> LocalityTypes
        {
            set { localityTypesLookUpEdit.Bind(value); }
        }

        public Int32? LocalityTypeID
        {
            // The cast accepts only null or a boxed Int32 in EditValue; any other boxed type
            // throws InvalidCastException, and the same holds for the other ID getters.
            get { return (Int32?)localityTypesLookUpEdit.EditValue; }
            set { localityTypesLookUpEdit.EditValue = value; }
        }

        public List<INameEntity<Int32>> StreetTypes
        {
            set { streetTypesLookUpEdit.Bind(value); }
        }

        public Int32? StreetTypeID
        {
            get { return (Int32?)streetTypesLookUpEdit.EditValue; }
            set { streetTypesLookUpEdit.EditValue = value; }
        }

        public List<INameEntity<Int32>> BuildingTypes
        {
            set { buildingTypesLookUpEdit.Bind(value); }
        }

        public Int32? BuildingTypeID
        {
            get { return (Int32?)buildingTypesLookUpEdit.EditValue; }
            set { buildingTypesLookUpEdit.EditValue = value; }
        }

        public String ZipCode
        {
            get { return zipCodeTextEdit.Text; }
            set { zipCodeTextEdit.Text = value; }
        }

        public String LocalityName
        {
            get { return localityNameTextEdit.Text; }
            set { localityNameTextEdit.Text = value; }
        }

        public String StreetName
        {
            get { return streetNameTextEdit.Text; }
            set { streetNameTextEdit.Text = value; }
        }

        public String BuildingNumber
        {
            get { return buildingNameTextEdit.Text; }
            set { buildingNameTextEdit.Text = value; }
        }

        public Int32? TownshipId
        {
            get { return (Int32?)cbTownShip.EditValue; }
            set { cbTownShip.EditValue = value; }
        }


        public List<INameEntity<Int32>> Townships
        {
            set { cbTownShip.Bind(value); }
        }

        /// <summary>
        /// Sets the editors one at a time, so AddressChanged can fire once per changed field. The
        /// full-address line reflects the whole address only after the last assignment.
        /// </summary>
        public void Populate(IRbdAddress address)
        {
            zipCodeTextEdit.Text = address.ZipCode;
            localityTypesLookUpEdit.EditValue = address.LocalityTypeID;
            streetTypesLookUpEdit.EditValue = address.StreetTypeID;
            buildingTypesLookUpEdit.EditValue = address.BuildingTypeID;
            localityNameTextEdit.Text = address.LocalityName;
            streetNameTextEdit.Text = address.StreetName;
            buildingNameTextEdit.Text = address.BuildingNumber;
            cbTownShip.EditValue = address.TownshipId;
        }

        /// <summary>
        /// When street type ID is 28 or building type ID is 5, the matching name is stored as an
        /// empty string, whatever text the disabled editor still holds. Example: StreetTypeID 28
        /// with a street name typed earlier saves StreetName as empty.
        /// </summary>
        public void FillModel(IRbdAddress address)
        {
            address.ZipCode = zipCodeTextEdit.Text;
            address.LocalityTypeID = (Int32?)localityTypesLookUpEdit.EditValue;
            address.StreetTypeID = (Int32?)streetTypesLookUpEdit.EditValue;
            address.BuildingTypeID = (Int32?)buildingTypesLookUpEdit.EditValue;
            address.LocalityName = localityNameTextEdit.Text;
            address.StreetName = IsStreetTypeNone() ? string.Empty : streetNameTextEdit.Text;
            address.BuildingNumber = IsBuildingTypeNone() ? string.Empty : buildingNameTextEdit.Text;
            address.TownshipId = (Int32?)cbTownShip.EditValue;  
        }

        /// <summary>
        /// True only for street type ID 28. Null or any other ID gives false, because comparing a
        /// null Int32? with 28 yields false.
        /// </summary>
        private Boolean IsStreetTypeNone()
        {
            return StreetTypeID == 28;
        }

        private Boolean IsBuildingTypeNone()
        {
            return BuildingTypeID == 5;
        }

        /// <summary>
        /// Skipped at design time so the designer surface never calls ToAddressString. Otherwise it
        /// reads the control itself as an IRbdAddress, so the preview uses live editor values. It
        /// then disables the name editor whose type check matches; for example, picking building
        /// type 5 disables the building number.
        /// </summary>
        private void AddressChanged(object sender, EventArgs e)
        {
            if (!DesignMode)
            {
                fullAddressTextEdit.Text = (this as IRbdAddress).ToAddressString();
                streetNameTextEdit.Enabled = !IsStreetTypeNone();
                buildingNameTextEdit.Enabled = !IsBuildingTypeNone();

            }
        }

        /// <summary>
        /// Disposes the designer container only on explicit disposal, then lets the base class
        /// dispose the control and its children.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Designer layout: the zip editor uses a regex mask of exactly six digits with MaxLength
        /// 6, and the full-address editor is read-only so that only AddressChanged writes it.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.fullAddressTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.buildingTypesLookUpEdit = new DevExpress.XtraEditors.LookUpEdit();
            this.streetTypesLookUpEdit = new DevExpress.XtraEditors.LookUpEdit();
            this.localityTypesLookUpEdit = new DevExpress.XtraEditors.LookUpEdit();
            this.zipCodeTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.labelControl9 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.buildingNameTextEdit = new RBD.Client.Forms.Controls.ControlCommon.RbdTextEditInfo();
            this.streetNameTextEdit = new RBD.Client.Forms.Controls.ControlCommon.RbdTextEditInfo();
            this.localityNameTextEdit = new RBD.Client.Forms.Controls.ControlCommon.RbdTextEditInfo();
            this.cbTownShip = new DevExpress.XtraEditors.LookUpEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.fullAddressTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buildingTypesLookUpEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.streetTypesLookUpEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.localityTypesLookUpEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.zipCodeTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbTownShip.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(15, 231);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(72, 13);
            this.labelControl3.TabIndex = 16;
            this.labelControl3.Text = "Полный адрес";
            // 
            // fullAddressTextEdit
            // 
            this.fullAddressTextEdit.Location = new System.Drawing.Point(12, 246);
            this.fullAddressTextEdit.Name = "fullAddressTextEdit";
            this.fullAddressTextEdit.Properties.ReadOnly = true;
            this.fullAddressTextEdit.Size = new System.Drawing.Size(485, 20);
            this.fullAddressTextEdit.TabIndex = 17;
            // 
            // buildingTypesLookUpEdit
            // 
            this.buildingTypesLookUpEdit.Location = new System.Drawing.Point(12, 201);
            this.buildingTypesLookUpEdit.Name = "buildingTypesLookUpEdit";
            this.buildingTypesLookUpEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.buildingTypesLookUpEdit.Properties.NullText = "";
            this.buildingTypesLookUpEdit.Properties.ShowHeader = false;
            this.buildingTypesLookUpEdit.Size = new System.Drawing.Size(209, 20);
            this.buildingTypesLookUpEdit.TabIndex = 13;
            // 
            // streetTypesLookUpEdit
            // 
            this.streetTypesLookUpEdit.Location = new System.Drawing.Point(12, 158);
            this.streetTypesLookUpEdit.Name = "streetTypesLookUpEdit";
            this.streetTypesLookUpEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.streetTypesLookUpEdit.Properties.NullText = "";
            this.streetTypesLookUpEdit.Properties.ShowHeader = false;
            this.streetTypesLookUpEdit.Size = new System.Drawing.Size(209, 20);
            this.streetTypesLookUpEdit.TabIndex = 9;
            // 
            // localityTypesLookUpEdit
            // 
            this.localityTypesLookUpEdit.Location = new System.Drawing.Point(12, 113);
            this.localityTypesLookUpEdit.Name = "localityTypesLookUpEdit";
            this.localityTypesLookUpEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.localityTypesLookUpEdit.Properties.NullText = "";
            this.localityTypesLookUpEdit.Properties.ShowHeader = false;
            this.localityTypesLookUpEdit.Size = new System.Drawing.Size(209, 20);
            this.localityTypesLookUpEdit.TabIndex = 5;
            // 
            // zipCodeTextEdit
            // 
            this.zipCodeTextEdit.Location = new System.Drawing.Point(12, 30);
            this.zipCodeTextEdit.Name = "zipCodeTextEdit";
            this.zipCodeTextEdit.Properties.Mask.EditMask = "\\d{6,6}";
            this.zipCodeTextEdit.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.zipCodeTextEdit.Properties.Mask.ShowPlaceHolders = false;
            this.zipCodeTextEdit.Properties.MaxLength = 6;
            this.zipCodeTextEdit.Size = new System.Drawing.Size(100, 20);
            this.zipCodeTextEdit.TabIndex = 1;
            // 
            // labelControl9
            // 
            this.labelControl9.Location = new System.Drawing.Point(15, 98);
            this.labelControl9.Name = "labelControl9";
            this.labelControl9.Size = new System.Drawing.Size(124, 13);
            this.labelControl9.TabIndex = 4;
            this.labelControl9.Text = "Тип населенного пункта";
            // 
            // labelControl8
            // 
            this.labelControl8.Location = new System.Drawing.Point(15, 143);
            this.labelControl8.Name = "labelControl8";
            this.labelControl8.Size = new System.Drawing.Size(53, 13);
            this.labelControl8.TabIndex = 8;
            this.labelControl8.Text = "Тип улицы";
            // 
            // labelControl7
            // 
            this.labelControl7.Location = new System.Drawing.Point(15, 186);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Size = new System.Drawing.Size(57, 13);
            this.labelControl7.TabIndex = 12;
            this.labelControl7.Text = "Тип здания";
            // 
            // labelControl6
            // 
            this.labelControl6.Location = new System.Drawing.Point(15, 15);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size(37, 13);
            this.labelControl6.TabIndex = 0;
            this.labelControl6.Text = "Индекс";
            // 
            // labelControl5
            // 
            this.labelControl5.Location = new System.Drawing.Point(241, 98);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(182, 13);
            this.labelControl5.TabIndex = 6;
            this.labelControl5.Text = "Наименование населенного пункта ";
            // 
            // labelControl4
            // 
            this.labelControl4.Location = new System.Drawing.Point(241, 143);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(108, 13);
            this.labelControl4.TabIndex = 10;
            this.labelControl4.Text = "Наименование улицы";
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(241, 186);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(70, 13);
            this.labelControl2.TabIndex = 14;
            this.labelControl2.Text = "Номер здания";
            // 
            // buildingNameTextEdit
            // 
            this.buildingNameTextEdit.BackColor = System.Drawing.Color.Transparent;
            this.buildingNameTextEdit.DefaultText = "Москва";
            this.buildingNameTextEdit.InfoPictureVisible = true;
            this.buildingNameTextEdit.Location = new System.Drawing.Point(238, 201);
            this.buildingNameTextEdit.MaximumSize = new System.Drawing.Size(9999, 20);
            this.buildingNameTextEdit.MaxLength = 254;
            this.buildingNameTextEdit.MinimumSize = new System.Drawing.Size(20, 20);
            this.buildingNameTextEdit.Name = "buildingNameTextEdit";
            this.buildingNameTextEdit.RbdTextEditType = RBD.Client.Forms.Controls.ControlCommon.RbdTextEditInfo.TextEditTypes.Building;
            this.buildingNameTextEdit.Size = new System.Drawing.Size(259, 20);
            this.buildingNameTextEdit.TabIndex = 15;
            this.buildingNameTextEdit.ToolTip = "Пример: Москва\\nВ наименовании населенного пункта допустимо использовать только " +
    "символы кириллицы, цифры, пробел (« »), точку («.»), запятую («,»), дефис («-»), на" +
    "клонную черту («/»)";
            // 
            // streetNameTextEdit
            // 
            this.streetNameTextEdit.BackColor = System.Drawing.Color.Transparent;
            this.streetNameTextEdit.DefaultText = "Москва";
            this.streetNameTextEdit.InfoPictureVisible = true;
            this.streetNameTextEdit.Location = new System.Drawing.Point(238, 158);
            this.streetNameTextEdit.MaximumSize = new System.Drawing.Size(9999, 20);
            this.streetNameTextEdit.MaxLength = 254;
            this.streetNameTextEdit.MinimumSize = new System.Drawing.Size(20, 20);
            this.streetNameTextEdit.Name = "streetNameTextEdit";
            this.streetNameTextEdit.RbdTextEditType = RBD.Client.Forms.Controls.ControlCommon.RbdTextEditInfo.TextEditTypes.Street;
            this.streetNameTextEdit.Size = new System.Drawing.Size(259, 20);
            this.streetNameTextEdit.TabIndex = 11;
            this.streetNameTextEdit.ToolTip = "Пример: Москва\\nВ наименовании населенного пункта допустимо использовать только " +
    "символы кириллицы, цифры, пробел (« »), точку («.»), запятую («,»), дефис («-»), на" +
    "клонную черту («/»)";
            // 
            // localityNameTextEdit
            // 
            this.localityNameTextEdit.BackColor = System.Drawing.Color.Transparent;
            this.localityNameTextEdit.DefaultText = "Москва";
            this.localityNameTextEdit.InfoPictureVisible = true;
            this.localityNameTextEdit.Location = new System.Drawing.Point(238, 113);
            this.localityNameTextEdit.MaximumSize = new System.Drawing.Size(9999, 20);
            this.localityNameTextEdit.MaxLength = 254;
            this.localityNameTextEdit.MinimumSize = new System.Drawing.Size(20, 20);
            this.localityNameTextEdit.Name = "localityNameTextEdit";
            this.localityNameTextEdit.RbdTextEditType = RBD.Client.Forms.Controls.ControlCommon.RbdTextEditInfo.TextEditTypes.Locality;
            this.localityNameTextEdit.Size = new System.Drawing.Size(259, 20);
            this.localityNameTextEdit.TabIndex = 7;
            this.localityNameTextEdit.ToolTip = "Пример: Москва\\nВ наименовании населенного пункта допустимо использовать только " +
    "символы кириллицы, цифры, пробел (« »), точку («.»), запятую («,»), дефис («-»), на" +
    "клонную черту («/»)";
            // 
            // cbTownShip
            // 
            this.cbTownShip.Location = new System.Drawing.Point(12, 72);
            this.cbTownShip.Name = "cbTownShip";
            this.cbTownShip.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbTownShip.Properties.NullText = "";
            this.cbTownShip.Properties.ShowHeader = false;
            this.cbTownShip.Size = new System.Drawing.Size(485, 20);
            this.cbTownShip.TabIndex = 3;
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(15, 57);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(30, 13);
            this.labelControl1.TabIndex = 2;
            this.labelControl1.Text = "Район";
            // 
            // AddressControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cbTownShip);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.buildingNameTextEdit);
            this.Controls.Add(this.streetNameTextEdit);
            this.Controls.Add(this.localityNameTextEdit);
            this.Controls.Add(this.labelControl3);
            this.Controls.Add(this.fullAddressTextEdit);
            this.Controls.Add(this.buildingTypesLookUpEdit);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.streetTypesLookUpEdit);
            this.Controls.Add(this.labelControl4);
            this.Controls.Add(this.localityTypesLookUpEdit);
            this.Controls.Add(this.labelControl5);
            this.Controls.Add(this.labelControl6);
            this.Controls.Add(this.zipCodeTextEdit);
            this.Controls.Add(this.labelControl7);
            this.Controls.Add(this.labelControl8);
            this.Controls.Add(this.labelControl9);
            this.Name = "AddressControl";
            this.Size = new System.Drawing.Size(513, 355);
            ((System.ComponentModel.ISupportInitialize)(this.fullAddressTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buildingTypesLookUpEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.streetTypesLookUpEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.localityTypesLookUpEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.zipCodeTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbTownShip.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        #region IView Members

        /// <summary>
        /// Explicit IView members forward to the control's own Enabled and Load, so the MVP layer
        /// can drive the control through the interface.
        /// </summary>
        Boolean IView.Enabled { get { return Enabled; } set { Enabled = value; } }

        event EventHandler IView.Load { add { Load += value; } remove { Load -= value; } }

        #endregion
    }
}
