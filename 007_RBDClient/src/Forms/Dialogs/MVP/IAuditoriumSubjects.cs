/*
 * Shared contract exposing the subject ids chosen for an auditorium.
 */
using System.Collections.Generic;

namespace RBD.Client.Forms.Dialogs.MVP
{
    public interface IAuditoriumSubjects
    {
        IEnumerable<int> SubjectsSelected { get; set; }
    }
}
