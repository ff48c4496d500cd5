namespace RBD.Client.Services.Import.ImportSteps.Base
{
    using System.Windows.Forms;
    using RBD.Client.Forms.Controls.ControlCommon;

    public class StepControlBase : UserControlSaveSettings, RBD.Client.MVP.IView
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null; 
        #region Constructors
        public StepControlBase()
        {
            InitializeComponent(); 
        }
        #endregion
        #region Public Properties

        public static RBD.Client.Services.Import.Messaging.WizardMessageManager MessageManager
        {

            get
            {
                return RBD.Client.Services.Import.ImportWizard.Base.WizardManagers.GetManager.
                    Resolve<RBD.Client.Services.Import.Messaging.WizardMessageManager>(); 
            }
        }

        public static RBD.Client.Services.Import.ImportWizard.Base.WizardSettingsManager WizardSettings
        {
            get 
            {

                return RBD.Client.Services.Import.ImportWizard.Base.WizardManagers.GetManager.
                    Resolve<RBD.Client.Services.Import.ImportWizard.Base.WizardSettingsManager>(); 

            }

        }

        #endregion
        #region Protected Methods
        protected override void SaveSettings(DevExpress.XtraGrid.Views.Grid.GridView view)
        {
            string fileName = string.Format("{0}_{1}_{2}.xml", this.Name,view.Name, (int)RBD.Client.Services.Import.ImportWizard.Base.WizardManagers.GetManager.Resolve<RBD.Client.Services.Import.ImportWizard.Base.WizardSettingsManager>().Sender);
            this.SaveLayoutToXml(view, System.IO.Path.Combine(UserControlBase.FolderService.SettingsFolder.FullName,fileName));
           
        }
        #endregion

        #region RestoreLayoutFromXml
        protected override void RestoreLayoutFromXml(DevExpress.XtraGrid.Views.Grid.GridView view, string path)
        {

            string fileName = System.IO.Path.Combine(UserControlBase.FolderService.SettingsFolder.FullName, string.Format("{0}_{1}_{2}.xml", this.Name, view.Name, (int)RBD.Client.Services.Import.ImportWizard.Base.WizardManagers.GetManager.Resolve<RBD.Client.Services.Import.ImportWizard.Base.WizardSettingsManager>().Sender));
            System.IO.FileInfo finfo = new System.IO.FileInfo(fileName);
            if (!finfo.Exists)
                this.SaveLayoutToXml(view, fileName);
            base.RestoreLayoutFromXml(view, fileName); 

        }
        #endregion
        #region Dispose
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        } 
        #endregion
        #region Events

        bool RBD.Client.MVP.IView.Enabled
        {
            get
            {
                return base.Enabled;
            }
            set
            {
                base.Enabled = value;
            }
        }

        event System.EventHandler RBD.Client.MVP.IView.Load
        {
            add
            {
                this.Load += value;
            }
            remove
            {
                this.Load -= value;
            }
        } 
        #endregion

    }

}
