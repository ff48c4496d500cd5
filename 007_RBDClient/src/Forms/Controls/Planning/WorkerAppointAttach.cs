/*
 * Holds one check box for appointing workers to the stations they are attached to. The caller sets
 * WorkerPosition, which disables the box for organizers, and reads the choice back through
 * IsSetAllWorker.
 */
using DevExpress.XtraEditors;
using RBD.Client.Forms.Controls.Planning.MVP;
using RBD.Common.Enums;

namespace RBD.Client.Forms.Controls.Planning
{
    /// <summary>
    /// Параметры назначения работников в ППЭ, к которым они прикреплены.
    /// </summary>
    public class WorkerAppointAttach : XtraUserControl, IWorkerAppointAttach
    {
        private CheckEdit setAllWorkerCheckEdit;

        public WorkerAppointAttach()
        {
            InitializeComponent();
        }

        /// <summary>
        /// В ППЭ назначаются все подходящие работники, а не один на ППЭ.
        /// </summary>
        public bool IsSetAllWorker
        {
            // A disabled box reports false even if it was left checked, so switching the position
            // to Organizer turns the option off without clearing the tick.
            get { return setAllWorkerCheckEdit.Enabled && setAllWorkerCheckEdit.Checked; }
        }

        /// <summary>
        /// Для этой должности в ППЭ назначается один работник: выбор недоступен.
        /// </summary>
        public WorkerPositionCode WorkerPosition
        {
            set { setAllWorkerCheckEdit.Enabled = value != WorkerPositionCode.Organizer; }
        }

        private void InitializeComponent()
        {
            this.setAllWorkerCheckEdit = new CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.setAllWorkerCheckEdit.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // setAllWorkerCheckEdit
            // 
            this.setAllWorkerCheckEdit.Location = new System.Drawing.Point(3, 3);
            this.setAllWorkerCheckEdit.Name = "setAllWorkerCheckEdit";
            this.setAllWorkerCheckEdit.Properties.Caption = "Назначать всех прикрепленных работников";
            this.setAllWorkerCheckEdit.Size = new System.Drawing.Size(330, 19);
            this.setAllWorkerCheckEdit.TabIndex = 0;
            // 
            // WorkerAppointAttach
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.setAllWorkerCheckEdit);
            this.Name = "WorkerAppointAttach";
            this.Size = new System.Drawing.Size(340, 26);
            ((System.ComponentModel.ISupportInitialize)(this.setAllWorkerCheckEdit.Properties)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
