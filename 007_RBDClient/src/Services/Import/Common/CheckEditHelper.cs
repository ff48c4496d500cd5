/*
 * Maps a three-state check box to a nullable bool and back. Indeterminate matches null, Checked
 * matches true and Unchecked matches false.
 */
namespace RBD.Client.Services.Import.Common
{
    using System.Windows.Forms;

    using Controls;

    public static class CheckEditHelper
    {
        public static bool? GetValue(this InteractiveCheckBox cb)
        {
            // Any state other than Indeterminate or Checked reads as false.
            return cb.CheckState != CheckState.Indeterminate ? (cb.CheckState == CheckState.Checked) : default(bool?);
        }

        public static void SetValue(this InteractiveCheckBox cb, bool? value)
        {
            cb.CheckState = !value.HasValue ? CheckState.Indeterminate : value.Value ? CheckState.Checked : CheckState.Unchecked;
        }
    }
}
