namespace RBD.Client.Forms.Controls.Planning.SeatingGve
{
    partial class SeatingGveParams
    {
        /// <summary> 
        /// Требуется переменная конструктора.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Освободить все используемые ресурсы.
        /// </summary>
        /// <param name="disposing">истинно, если управляемый ресурс должен быть удален; иначе ложно.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Код, автоматически созданный конструктором компонентов

        /// <summary> 
        /// Требуемый метод для поддержки конструктора — не изменяйте 
        /// содержимое этого метода с помощью редактора кода.
        /// </summary>
        private void InitializeComponent()
        {
            this.showOnlyNotFinishedCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.showOnlyNotFinishedCheckEdit.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // showOnlyNotFinishedCheckEdit
            // 
            this.showOnlyNotFinishedCheckEdit.Dock = System.Windows.Forms.DockStyle.Top;
            this.showOnlyNotFinishedCheckEdit.Location = new System.Drawing.Point(0, 0);
            this.showOnlyNotFinishedCheckEdit.Name = "showOnlyNotFinishedCheckEdit";
            this.showOnlyNotFinishedCheckEdit.Properties.Caption = "Показать только ППЭ с несформированными отчетами ГВЭ";
            this.showOnlyNotFinishedCheckEdit.Size = new System.Drawing.Size(344, 19);
            this.showOnlyNotFinishedCheckEdit.TabIndex = 0;
            // 
            // SeatingGveParams
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.showOnlyNotFinishedCheckEdit);
            this.Name = "SeatingGveParams";
            this.Size = new System.Drawing.Size(344, 19);
            ((System.ComponentModel.ISupportInitialize)(this.showOnlyNotFinishedCheckEdit.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.CheckEdit showOnlyNotFinishedCheckEdit;
    }
}
