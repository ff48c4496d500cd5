/*
 * Parameter panel with a single checkbox. ShowOnlyNotFinished reads and writes its checked state
 * directly, so setting it changes the visible control.
 */
using RBD.Client.Domain.Stations;

namespace RBD.Client.Forms.Controls.Planning.SeatingGve
{
    public partial class SeatingGveParams : DevExpress.XtraEditors.XtraUserControl, ISeatingGveParams
    {
        public SeatingGveParams()
        {
            InitializeComponent();
        }

        public bool ShowOnlyNotFinished
        {
            get { return showOnlyNotFinishedCheckEdit.Checked;}
            set { showOnlyNotFinishedCheckEdit.Checked = value; }
        }
    }
}
