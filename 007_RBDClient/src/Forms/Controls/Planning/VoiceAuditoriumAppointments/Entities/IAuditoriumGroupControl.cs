/*
 * Group model with editable name and label text, read-only volume text, and a LimitPotential
 * value.
 */
using RBD.Common.Enums;

namespace RBD.Client.Forms.Controls.Planning.VoiceAuditoriumAppointments.Entities
{
    public interface IAuditoriumGroupControl
    {
        string GroupName { get; set; }

        string AuditroiumGroupVolume { get; }

        string VoiceAuditoriumsLabel { get; set; }

        LimitPotencial LimitPotential { get; }
    }
}
