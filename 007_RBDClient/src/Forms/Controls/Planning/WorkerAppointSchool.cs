/*
 * Holds one check box for appointing workers to stations at their workplace school. The caller
 * sets WorkerPosition, which disables the box for members, and reads IsSetAllWorker.
 */
using DevExpress.XtraEditors;
using RBD.Client.Forms.Controls.Planning.MVP;
using RBD.Common.Enums;

namespace RBD.Client.Forms.Controls.Planning
{
    /// <summary>
    /// Параметры назначения работников в ППЭ на базе ОО - места работы.
    /// </summary>
    public class WorkerAppointSchool : XtraUserControl, IWorkerAppointSchool
    {
        private CheckEdit setAllWorkerCheckEdit;

        public WorkerAppointSchool()
        {
            InitializeComponent();
        }

        /// <summary>
        /// В ППЭ назначаются все подходящие работники, а не только требуемые.
        /// </summary>
        public bool IsSetAllWorker
        {
            // Enabled is tested too, so with Member as the position this gives false even when the
            // box is still ticked from an earlier position.
            get { return setAllWorkerCheckEdit.Enabled && setAllWorkerCheckEdit.Checked; }
        }

        /// <summary>
        /// Для этой должности назначается не больше, чем требуется в ППЭ: выбор недоступен.
        /// </summary>
        public WorkerPositionCode WorkerPosition
        {
            set { setAllWorkerCheckEdit.Enabled = value != WorkerPositionCode.Member; }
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
            this.setAllWorkerCheckEdit.Properties.Caption = "Назначать всех работников ОО";
            this.setAllWorkerCheckEdit.Size = new System.Drawing.Size(330, 19);
            this.setAllWorkerCheckEdit.TabIndex = 0;
            // 
            // WorkerAppointSchool
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.setAllWorkerCheckEdit);
            this.Name = "WorkerAppointSchool";
            this.Size = new System.Drawing.Size(340, 26);
            ((System.ComponentModel.ISupportInitialize)(this.setAllWorkerCheckEdit.Properties)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
