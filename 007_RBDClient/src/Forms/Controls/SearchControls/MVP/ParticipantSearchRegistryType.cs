/*
 * Registration search modes and their labels: registered or not registered for any chosen subject,
 * registered several times for at least one subject, registered or not registered for all chosen
 * subjects, registered only for the chosen subjects, and not registered for Russian or
 * mathematics.
 */
#region

using System.ComponentModel;

#endregion

namespace RBD.Client.Forms.Controls.SearchControls.MVP
{
    public enum ParticipantSearchRegistryType
    {
        [Description("Зарегистрированных на экзамены по любому из указанных предметов")]
        RegistationAnySubject,

        [Description("Не зарегистрированных на экзамены по любому из указанных предметов")]
        NotRegistationAnySubject,

        [Description("Зарегистрированных несколько раз хотя бы по одному из предметов")] RegistationAnyMore,

        [Description("Зарегистрированных на экзамены по всем указанным предметам")] RegistationAllSelectedSubject,

        [Description("Не зарегистрированных на экзамены по всем указанным предметам")]
        NotRegistationAllSelectedSubject,

        [Description("Зарегистрированным только по указанным предметам")] OnlySelectedSubjectRegistation,

        [Description("Не зарегистрированных на русский или математику")] NotRegistrationMainSubjects
    }
}
