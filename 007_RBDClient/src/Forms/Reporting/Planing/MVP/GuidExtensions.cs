using System;

namespace RBD.Client.Forms.Reporting.Planing.MVP
{
    /// <summary>
    /// The leading part of a notice's file name in the per-participant export
    /// (&lt;random&gt;_Surname_N_S): eight characters taken from the participant's id, so that
    /// participants with the same name in one school folder get different files and a repeated
    /// export of one participant gives the same name.
    /// </summary>
    internal static class GuidExtensions
    {
        private const int Length = 8;

        public static string GetRandomString(this Guid id)
        {
            return id.ToString("N").Substring(0, Length);
        }
    }
}
