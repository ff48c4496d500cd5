/*
 * Shows one planning checkbox and a save button. AcceptPlanning mirrors the checkbox, and a click
 * on save raises OnSave so a listener can read the value and store it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using TORNETOR.Client.Dto.Interfaces;
using RBD.Client.Common;
using RBD.Client.Domain;
using RBD.Client.Forms.Controls.ControlCommon;

namespace RBD.Client.Forms.Controls
{
    public class SettingsControl : UserControlBase, MVP.ISettings
    {
        /// <summary>
        /// This is static and is resolved from the container on each access; the constructor reads
        /// IsValnoren from it once.
        /// </summary>
        protected static IKeyCode KeyCode
        {
            get
            {
                return WinsdorContainer.GetContainer.Resolve<IKeyCode>();
            }
        } 

        public bool AcceptPlanning
        {
            get { return cbAcceptPlanning.Checked; }
            set { cbAcceptPlanning.Checked = value; }
        }

        public SettingsControl()
        {
            InitializeComponent();
            // The planning option is shown only when the resolved key reports IsValnoren; otherwise it
            // stays hidden but AcceptPlanning still reads and writes it.
            cbAcceptPlanning.Visible = KeyCode.IsValnoren;


           
        }


        public event EventHandler OnSave;

        /// <summary>
        /// OnSave is raised only when there is a subscriber, with this control as sender and empty
        /// event arguments.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            if (OnSave != null) OnSave(this, new EventArgs());
        }

        #region Component Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.cbAcceptPlanning = new DevExpress.XtraEditors.CheckEdit();
            this.btnSave = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.cbAcceptPlanning.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // cbAcceptPlanning
            // 
            this.cbAcceptPlanning.Location = new System.Drawing.Point(145, 130);
            this.cbAcceptPlanning.Name = "cbAcceptPlanning";
            this.cbAcceptPlanning.Properties.Caption = "Принимать при экспорте данные планирования";
            this.cbAcceptPlanning.Size = new System.Drawing.Size(281, 19);
            this.cbAcceptPlanning.TabIndex = 6;
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(190, 222);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(151, 23);
            this.btnSave.TabIndex = 7;
            this.btnSave.Text = "Сохранить настройки";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // SettingsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.cbAcceptPlanning);
            this.Name = "SettingsControl";
            this.Size = new System.Drawing.Size(556, 319);
            ((System.ComponentModel.ISupportInitialize)(this.cbAcceptPlanning.Properties)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// InitializeComponent never assigns components, so the check in Dispose skips it.
        /// </summary>
        private DevExpress.XtraEditors.CheckEdit cbAcceptPlanning;
        private DevExpress.XtraEditors.SimpleButton btnSave;
        private System.ComponentModel.IContainer components = null;
    }
}
