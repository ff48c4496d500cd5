/*
 * Two template kinds, 1 and 2, without [Flags], so they are not combined.
 */
namespace RBD.Common.Enums
{
    public enum SearchTemplateType
    {
        Participant = 1,
        RunOnStartup = 2
    }
}
