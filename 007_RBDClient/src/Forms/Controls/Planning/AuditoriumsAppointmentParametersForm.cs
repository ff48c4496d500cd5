/*
 * Auditorium-appointment options dialog: callers set StationCodes and read the chosen options back
 * through the properties; the OK and Close buttons set the dialog result.
 */
using System;
using System.Windows.Forms;
using RBD.Client.Forms.FormCommon;

namespace RBD.Client.Forms.Controls.Planning
{
    public partial class AuditoriumsAppointmentParametersForm : RbdForm
    {
        public AuditoriumsAppointmentParametersForm()
        {
            InitializeComponent();
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // An empty StationCodes hides the existing-appointment box; if it is never set, the
            // designer's sample text keeps the box visible.
            existAuditoriumAppointGroupBox.Visible = !string.IsNullOrEmpty(StationCodes);
        }

        public string StationCodes
        {
            set { stationCodesLabelControl.Text = value;}
            get { return stationCodesLabelControl.Text; }
        }

        public bool IsAuditoriumSpecAsExamsSpec
        {
            get
            {
                // This checks the index, not the item value; the third item (index 2) makes both
                // specialization properties false.
                return rgAuditoriumSpecialization.SelectedIndex == 1;
            }
        }

        public bool IsAuditoriumSpecNotAsExamsSpec
        {
            get
            {
                return rgAuditoriumSpecialization.SelectedIndex == 0;
            }
        }

        public bool VideoControlOnly
        {
            get { return videoControlCheckEdit.Checked; }
        }

        public bool ExcludeSpec
        {
            get { return ce_ExcludeSpec.Checked; }
            set { ce_ExcludeSpec.Checked = value; }
        }
    }
}
