/*
 * Declares four participant fields inherited by IParticipants; RegionList is get-only here.
 */
using System.Collections.Generic;
using RBD.Client.Common.Entity;

namespace RBD.Client.Forms.Controls.MVP
{
    public interface IParticipantOpusInfo
    {
        string SchoolOutcomingName { get; set; }
        bool HaveValidTest { get; set; }
        int SelectedRegionAnother { get; set; }
        List<INameEntity<int>> RegionList { get; }
    }
}
