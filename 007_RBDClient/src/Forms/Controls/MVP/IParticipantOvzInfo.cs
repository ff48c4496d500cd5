/*
 * Holds two groups of fields, each with a Boolean flag, a number and nullable issue and finishing
 * dates.
 */
using System;

namespace RBD.Client.Forms.Controls.MVP{
    public interface IParticipantOvzInfo
    {
        bool Pmpk { get; set; }
        string PmpkNumber { get; set; }
        /// <summary>
        /// Nullable, so an unset date is null rather than a default DateTime.
        /// </summary>
        DateTime? PmpkIssueDate { get; set; }
        DateTime? PmpkFinishingDate { get; set; }
        bool Invalidnost { get; set; }
        string InvalidnostNumber { get; set; }
        DateTime? InvalidnostIssueDate { get; set; }
        DateTime? InvalidnostFinishingDate { get; set; }

    }
}
