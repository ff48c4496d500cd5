/*
 * Sets whether a missing positive result is matched in any one of the given subjects or in all of
 * them, per the Russian captions.
 */
namespace RBD.Client.Forms.Controls.SearchControls.MVP
{
    using System.ComponentModel;
    using RBD.Common.Attributes;

    [SkipFromCodeGeneration]
    public enum ParticipantWithoutGoodResultSearchMethods
    {
        [Description("по одному из указанных предметов")]
        Any,

        [Description("по всем указанным предметам")]
        All
    }
}
