using System.ComponentModel;

namespace RBD.Client.Forms.Controls.SearchControls.MVP
{
    /// <summary>
    /// По какой ОО участника ищет раздел ОО поиска участников.
    /// </summary>
    public enum ParticipantSearchOYKind
    {
        [Description("ОО регистрации")]
        Registration = 0,

        [Description("ОО выпуска")]
        Outgoing = 1
    }
}
