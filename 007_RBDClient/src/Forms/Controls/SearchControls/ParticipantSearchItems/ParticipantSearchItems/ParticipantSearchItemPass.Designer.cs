namespace RBD.Client.Forms.Controls.SearchControls.ParticipantSearchItems.ParticipantSearchItems
{
    partial class ParticipantSearchItemPass
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.cb_passChangeType = new DevExpress.XtraEditors.CheckedComboBoxEdit();
            this.cb_passTypeFilter = new DevExpress.XtraEditors.LookUpEdit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cb_passChangeType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_passTypeFilter.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // panelControl1
            // 
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.cb_passChangeType);
            this.panelControl1.Controls.Add(this.cb_passTypeFilter);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl1.Location = new System.Drawing.Point(0, 0);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Padding = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.panelControl1.Size = new System.Drawing.Size(366, 23);
            this.panelControl1.TabIndex = 0;
            // 
            // cb_passChangeType
            // 
            this.cb_passChangeType.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cb_passChangeType.Location = new System.Drawing.Point(144, 0);
            this.cb_passChangeType.Name = "cb_passChangeType";
            this.cb_passChangeType.Padding = new System.Windows.Forms.Padding(2);
            this.cb_passChangeType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cb_passChangeType.Properties.DropDownRows = 5;
            this.cb_passChangeType.Properties.SelectAllItemCaption = "Выбрать все";
            this.cb_passChangeType.Properties.ShowButtons = false;
            this.cb_passChangeType.Properties.ValidateOnEnterKey = true;
            this.cb_passChangeType.Size = new System.Drawing.Size(219, 20);
            this.cb_passChangeType.TabIndex = 20;
            // 
            // cb_passTypeFilter
            // 
            this.cb_passTypeFilter.Dock = System.Windows.Forms.DockStyle.Left;
            this.cb_passTypeFilter.Location = new System.Drawing.Point(0, 0);
            this.cb_passTypeFilter.Name = "cb_passTypeFilter";
            this.cb_passTypeFilter.Padding = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.cb_passTypeFilter.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.cb_passTypeFilter.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.Black;
            this.cb_passTypeFilter.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.cb_passTypeFilter.Properties.BestFitMode = DevExpress.XtraEditors.Controls.BestFitMode.BestFitResizePopup;
            this.cb_passTypeFilter.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)});
            this.cb_passTypeFilter.Properties.NullText = "Выберите из списка";
            this.cb_passTypeFilter.Properties.SearchMode = DevExpress.XtraEditors.Controls.SearchMode.AutoFilter;
            this.cb_passTypeFilter.Properties.ShowHeader = false;
            this.cb_passTypeFilter.Size = new System.Drawing.Size(144, 20);
            this.cb_passTypeFilter.TabIndex = 19;
            this.cb_passTypeFilter.EditValueChanged += new System.EventHandler(this.cb_passTypeFilter_EditValueChanged);
            // 
            // ParticipantSearchItemPass
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelControl1);
            this.Name = "ParticipantSearchItemPass";
            this.Size = new System.Drawing.Size(366, 23);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cb_passChangeType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_passTypeFilter.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.CheckedComboBoxEdit cb_passChangeType;
        private DevExpress.XtraEditors.LookUpEdit cb_passTypeFilter;


    }
}
