/*
 * Specialization filters: has or lacks a specialization in any or in all of the chosen subjects.
 * NoSubjects carries an empty label.
 */
using System.ComponentModel;

namespace RBD.Client.Forms.Controls.SearchControls.MVP
{
    public enum WorkerSearchSubjects
    {
        [Description("Имеющих специализацию по любым указанным предметам")]
        RegistationAnySubject,
        [Description("Имеющих специализацию по всем указанным предметам")]
        RegistationAllSubject,
        [Description("Не имеющих специализацию по любым указанным предметам")]
        NotRegistationAnySubject,
        [Description("Не имеющих специализацию по всем указанным предметам")]
        NotRegistationAllSubject,
        [Description("")]
        NoSubjects,
    }
}
