/*
 * Holds one check box for random appointment of workers; IsSelfMoyo returns its state as it
 * stands, with no Enabled test, so the caller gets exactly what the user ticked.
 */
using DevExpress.XtraEditors;
using RBD.Client.Forms.Controls.Planning.MVP;
using RBD.Common.Enums;

namespace RBD.Client.Forms.Controls.Planning
{
    /// <summary>
    /// Параметры случайного назначения работников ППЭ.
    /// </summary>
    public class WorkerAppointRandom : XtraUserControl, IWorkerAppointRandomize
    {
        private CheckEdit selfMoyoCheckEdit;

        public WorkerAppointRandom()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Работники назначаются только в ППЭ своего МСУ.
        /// </summary>
        public bool IsSelfMoyo
        {
            get { return selfMoyoCheckEdit.Checked; }
        }

        private void InitializeComponent()
        {
            this.selfMoyoCheckEdit = new CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.selfMoyoCheckEdit.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // selfMoyoCheckEdit
            // 
            this.selfMoyoCheckEdit.Location = new System.Drawing.Point(3, 3);
            this.selfMoyoCheckEdit.Name = "selfMoyoCheckEdit";
            this.selfMoyoCheckEdit.Properties.Caption = "Назначать работников только из своего МСУ";
            this.selfMoyoCheckEdit.Size = new System.Drawing.Size(330, 19);
            this.selfMoyoCheckEdit.TabIndex = 0;
            // 
            // WorkerAppointRandom
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.selfMoyoCheckEdit);
            this.Name = "WorkerAppointRandom";
            this.Size = new System.Drawing.Size(340, 26);
            ((System.ComponentModel.ISupportInitialize)(this.selfMoyoCheckEdit.Properties)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
