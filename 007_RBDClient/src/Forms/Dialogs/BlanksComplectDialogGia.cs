using System.ComponentModel;

namespace RBD.Client.Forms.Dialogs
{
    /// <summary>
    /// Диалог просмотра ответов участника.
    /// </summary>
    public class BlanksComplectDialogGia : BlanksComplectDialogBase
    {
        /// <summary>
        /// This field hides the base field of the same name. Each class disposes only its own
        /// container.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        #region ctor
        /// <summary>
        /// Инициализирует новый экземпляр класса <see cref="BlanksComplectDialogGia"/>.
        /// </summary>
        public BlanksComplectDialogGia()
        {
            // This runs after the base constructor has built the controls, so the settings here
            // override the base layout.
            InitializeComponent();
        }
        #endregion
        /// <summary>
        /// Освобождает неуправляемые ресурсы и при необходимости - управляемые
        /// </summary>
        /// <param name="disposing">Уничтожить ли управляемые ресуры</param>
        protected override void Dispose(bool disposing)
        {
            // Releases this class's container first, then lets the base release its own container
            // and the controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor
        /// </summary>
        private void InitializeComponent()
        {
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
            this.xtraTabControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // answersB
            // 
            this.answersB.Location = new System.Drawing.Point(334, 238);
            // 
            // BlanksComplectDialogGia
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(562, 606);
            this.Name = "BlanksComplectDialogGia";
            this.Text = "BlanksComplectDialogGia";
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
            this.xtraTabControl1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
