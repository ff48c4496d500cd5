namespace RBD.Client.Forms.Controls.ControlCommon
{
    partial class DocumentControl
    {
        /// <summary>
        /// Контейнер компонентов
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Освобождение ресурсов
        /// </summary>
        /// <param name="disposing">true, если нужно освободить управляемые ресурсы</param>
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
            this.tbDoc = new DevExpress.XtraEditors.TextEdit();
            this.tb_DocNumber = new DevExpress.XtraEditors.TextEdit();
            this.cb_DocumentType = new DevExpress.XtraEditors.LookUpEdit();
            this.tb_DocumentSeries = new TextEditDocumentSeries();
            ((System.ComponentModel.ISupportInitialize)(this.tbDoc.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tb_DocNumber.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_DocumentType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tb_DocumentSeries.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // tbDoc
            // 
            this.tbDoc.Enabled = false;
            this.tbDoc.Location = new System.Drawing.Point(2, 27);
            this.tbDoc.Name = "tbDoc";
            this.tbDoc.Properties.ReadOnly = true;
            this.tbDoc.Size = new System.Drawing.Size(632, 20);
            this.tbDoc.TabIndex = 71;
            this.tbDoc.TabStop = false;
            this.tbDoc.Text = "";
            // 
            // tb_DocNumber
            // 
            this.tb_DocNumber.EditValue = "";
            this.tb_DocNumber.Enabled = false;
            this.tb_DocNumber.Location = new System.Drawing.Point(427, 3);
            this.tb_DocNumber.Name = "tb_DocNumber";
            this.tb_DocNumber.Properties.Mask.EditMask = "\\d{1,10}";
            this.tb_DocNumber.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.tb_DocNumber.Properties.MaxLength = 12;
            this.tb_DocNumber.Properties.NullValuePrompt = "Номер";
            this.tb_DocNumber.Size = new System.Drawing.Size(207, 20);
            this.tb_DocNumber.TabIndex = 75;
            // 
            // cb_DocumentType
            // 
            this.cb_DocumentType.Enabled = false;
            this.cb_DocumentType.Location = new System.Drawing.Point(2, 3);
            this.cb_DocumentType.Name = "cb_DocumentType";
            this.cb_DocumentType.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.cb_DocumentType.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.Black;
            this.cb_DocumentType.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.cb_DocumentType.Properties.BestFitMode = DevExpress.XtraEditors.Controls.BestFitMode.BestFitResizePopup;
            this.cb_DocumentType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cb_DocumentType.Properties.NullText = "Тип документа";
            this.cb_DocumentType.Properties.SearchMode = DevExpress.XtraEditors.Controls.SearchMode.AutoComplete;
            this.cb_DocumentType.Properties.ShowHeader = false;
            this.cb_DocumentType.Size = new System.Drawing.Size(205, 20);
            this.cb_DocumentType.TabIndex = 73;
            // 
            // tb_DocumentSeries
            // 
            this.tb_DocumentSeries.EditValue = "";
            this.tb_DocumentSeries.Enabled = false;
            this.tb_DocumentSeries.Location = new System.Drawing.Point(213, 3);
            this.tb_DocumentSeries.Name = "tb_DocumentSeries";
            this.tb_DocumentSeries.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.tb_DocumentSeries.Properties.MaxLength = 9;
            this.tb_DocumentSeries.Properties.NullValuePrompt = "Серия";
            this.tb_DocumentSeries.Size = new System.Drawing.Size(207, 20);
            this.tb_DocumentSeries.TabIndex = 74;
            // 
            // DocumentControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tb_DocNumber);
            this.Controls.Add(this.tb_DocumentSeries);
            this.Controls.Add(this.cb_DocumentType);
            this.Controls.Add(this.tbDoc);
            this.Name = "DocumentControl";
            this.Size = new System.Drawing.Size(639, 52);
            ((System.ComponentModel.ISupportInitialize)(this.tbDoc.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tb_DocNumber.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_DocumentType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tb_DocumentSeries.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        private DevExpress.XtraEditors.TextEdit tbDoc;
        private DevExpress.XtraEditors.TextEdit tb_DocNumber;
        private TextEditDocumentSeries tb_DocumentSeries;
        private DevExpress.XtraEditors.LookUpEdit cb_DocumentType;
    }
}
