/*
 * Three-way search answer with the captions "does not matter" (0), "no" (1) and "yes" (2).
 */
using System.ComponentModel;

namespace RBD.Common.Enums
{
    public enum ParticipantSearchTriplet
    {
        [Description("Не важно")]
        Wait = 0,
        [Description("Нет")]
        No = 1,
        [Description("Да")]
        Yes = 2
    }
}
