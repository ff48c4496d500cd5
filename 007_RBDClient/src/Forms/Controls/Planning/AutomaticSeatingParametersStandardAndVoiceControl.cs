/*
 * Holds the logic for the standard-and-voice seating parameters panel, whose editors are built in
 * the designer half. It exposes the "assign auditoriums automatically" checkbox as a read-only
 * flag and accepts two participant counts, each shown in its own read-only box. A box is coloured
 * as a warning when its count is above zero.
 */
using System.Drawing;
using RBD.Client.Forms.Controls.Planning.MVP.TrainingAuditoriumAppointments;

namespace RBD.Client.Forms.Controls.Planning
{
    public partial class AutomaticSeatingParametersStandardAndVoiceControl : ParametersBaseControl, IStandardAndVoiceControlSeatParameters
    {
        public AutomaticSeatingParametersStandardAndVoiceControl()
        {
            InitializeComponent();
        }

        public bool UseNotAppointedAuditory
        {
            // Reads the checkbox each time, so the value always matches what the user currently
            // sees.
            get{return cb_UseNotAppointedAuditory.Checked;}
        }

        public int NotHaveGiaAllowed
        {
            set
            {
                // Only counts above zero are flagged. For example, 3 gives LightCoral, while 0 or
                // any negative value gives LightGreen.
                tb_NoGiaAllowed.Properties.Appearance.BackColor = (value > 0)
                                                                      ? Color.LightCoral
                                                                      : Color.LightGreen;
                // The box is disabled in the designer, so black disabled text keeps the digits
                // readable on the coloured background.
                tb_NoGiaAllowed.Properties.AppearanceDisabled.ForeColor = Color.Black;
                tb_NoGiaAllowed.Text = value.ToString();
            }
        }

        public int NotHaveDecision
        {
            set
            {
                // Works the same way as NotHaveGiaAllowed but uses Orchid as the warning colour.
                // Both setters are write-only and have no getter.
                tb_NoDecision.Properties.Appearance.BackColor = (value > 0)
                                                                    ? Color.Orchid
                                                                    : Color.LightGreen;
                tb_NoDecision.Properties.AppearanceDisabled.ForeColor = Color.Black;
                tb_NoDecision.Text = value.ToString();
            }
        }

    }
}
