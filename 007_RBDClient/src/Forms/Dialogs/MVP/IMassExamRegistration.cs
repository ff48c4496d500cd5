/*
 * View contract for registering or unregistering many participants for subject exams at once.
 */
using System;
using System.Collections.Generic;
using RBD.Client.Common;
using RBD.Client.Common.Entity;
using RBD.Client.MVP;

namespace RBD.Client.Forms.Dialogs.MVP
{
    public interface IMassExamRegistration : IView
    {
        /// <summary>
        /// Two views of the same rows: a binding list for the grid and a plain sequence for
        /// reading.
        /// </summary>
        RbdBinding<SubjectExamEntity> SubjectsExamsList { get; set; }
        IEnumerable<SubjectExamEntity> SubjectExamEntityList { get; set; }

        event Action Register;
        event Action Unregister;
    }
}
