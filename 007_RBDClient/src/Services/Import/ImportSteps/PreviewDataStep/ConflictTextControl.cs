/*
 * Import preview warning strip: a red caption label, an info icon whose tooltip holds the warning
 * text, and a link that passes that text and the caption to ShowWarningMessage.
 */
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraPivotGrid;
using RBD.Client.Forms.Controls.ControlCommon;
using RBD.Client.Properties;

namespace RBD.Client.Services.Import.ImportSteps.PreviewDataStep
{
    public partial class ConflictTextControl : UserControlBase
    {
        public ConflictTextControl()
        {
            InitializeComponent();
        }

        public string Caption
        {
            get { return confictLabelControl.Text; }
            set { confictLabelControl.Text = value; }
        }

        public string WarningText
        {
            // The warning text is kept only in the icon's tooltip, so setting it changes both the
            // hover text and what the link shows.
            get { return ttip_ParticipantsPlanningConflictsMessage.ToolTip; }
            set { ttip_ParticipantsPlanningConflictsMessage.ToolTip = value; }
        }

        private void linkLabel37_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            ShowWarningMessage(WarningText, Caption);
        }
    }

    
}
