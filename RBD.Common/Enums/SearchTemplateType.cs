/*
 * Kinds of saved search template: participant search (1) and "runs at startup" (2).
 */
using System.ComponentModel;

namespace RBD.Common.Enums
{
    public enum SearchTemplateType
    {
        [Description("Участники")]
        Participant = 1,
        [Description("Выполняется при запуске")]
        RunOnStartup = 2
    }
}
