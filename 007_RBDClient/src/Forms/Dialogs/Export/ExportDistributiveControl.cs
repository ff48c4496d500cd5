/*
 * A folder-picking control for building a distributive, acting as the view for a presenter. The
 * user picks a folder, then the create button checks it and raises OnCreate, and the presenter
 * does the actual work. The chosen folder is also saved to ConfigService.ExportDistribPath. The
 * progress, progress-text and message-box members run their updates through Invoke, so callers on
 * another thread can use them.
 */
using System;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using RBD.Client.Forms.Controls.ControlCommon;
using RBD.Client.Forms.Dialogs.Export.MVP;
using RBD.Client.MVP;

namespace RBD.Client.Forms.Dialogs.Export
{
    public partial class ExportDistributiveControl : UserControlBase, IDistributiveView
    {
        #region IDistributiveView Members

        public ExportDistributiveControl()
        {
            InitializeComponent();
        }

        Form IDistributiveView.ParentForm { get { return ParentForm; } }

        public string ButtonOKText
        {
            set { btn_OK.Text = value; }
        }

        public string ButtonCancelText
        {
            set { btn_Cancel.Text = value; }
        }

        public string LabelInfoText
        {
            set { lbl_Info.Text = value; }
        }

        /// <summary>
        /// Writes to the hosting form's caption, so it only works once the control sits on a form,
        /// for example from Load.
        /// </summary>
        public string TitleText
        {
            set { ParentForm.Text = value; }
        }

        public string Path
        {
            get { return distribPath.Text; }
        }

        public int SetProgress
        {
            set
            {
                // Invoke runs the delegate on the thread that owns the control's handle and waits
                // for it to finish, so the handle must already exist. The value shows as the
                // progress bar's Text.
                EventHandler de = delegate { distribProgressBar.Text = value.ToString(); };
                Invoke(de);
            }
        }

        public string SetProgressInfoText
        {
            set 
            { 
                EventHandler de = delegate { lbl_ProgressInfo.Text = value; };
                Invoke(de); 
            }
        }

        public void ShowMessageBox(string message)
        {
            EventHandler eh = delegate { MessageBox.Show(ParentForm, message); };
            Invoke(eh);
        }

        public event EventHandler OnCreate;

        bool IView.Enabled
        {
            get { return Enabled; }
            set { Enabled = value; }
        }

        event EventHandler IView.Load
        {
            add { Load += value; }
            remove { Load -= value; }
        }

        public void DisableControls(bool disable)
        {
            EventHandler eh = delegate { DisableInvoke(disable); };

            // Unlike the setters above, this checks InvokeRequired, so a call on the UI thread
            // runs directly.
            if (InvokeRequired)
                Invoke(eh);
            else DisableInvoke(disable);
        }
        private void DisableInvoke(bool disable)
        {
            btn_OK.Enabled = !disable;
            distribButton.Enabled = !disable;
        }
        #endregion

        private void bt_Distrib_Click(object sender, EventArgs e)
        {
            // Directory.Exists returns false for an empty string, so a path that is empty,
            // mistyped or missing all land in this first branch.
            if (!Directory.Exists(Path))
            {
                XtraMessageBox.Show(this, "Путь не задан или задан некорректно!\n");
            }
            else if (!string.IsNullOrEmpty(Path) && Directory.Exists(browseFolder.SelectedPath))
            {
                // OnCreate is raised with null arguments, and the presenter subscribes to it in
                // its constructor.
                OnCreate(this, null);
            }
            else
            {
                // Reached when the path text exists as a folder but the dialog's SelectedPath does
                // not.
                XtraMessageBox.Show(this, "Укажите папку");
            }
        }

        private void distribButton_Click(object sender, EventArgs e)
        {
            if (DialogResult.OK == browseFolder.ShowDialog(this))
            {
                // The path box is disabled in the designer, so choosing a folder here is the only
                // way its text gets set.
                distribPath.Text = browseFolder.SelectedPath;
                ConfigService.ExportDistribPath = browseFolder.SelectedPath;
            }
        }
    }
}
