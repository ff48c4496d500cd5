/*
 * Exposes the chosen wave as a nullable int.
 */
#region


#endregion

namespace RBD.Client.Forms.Controls.Reporting.MVP
{
    public interface IWaveSelectorControl
    {
        int? SelectedWave { get; }
    }
}
