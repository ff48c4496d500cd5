/*
 * View contract that exposes an exam, a selected school id, MOYONumber and OYNumber, an
 * IsAnotherOO flag and a write-only participant list, and raises Register.
 */
using System;
using System.Collections.Generic;
using RBD.Client.MVP;
using RBD.Client.Common.Entity;
using RBD.Client.Domain;

namespace RBD.Client.Forms.Controls.ParticipantControls.MVP
{
    public interface IMassOpusSchools : IView
    {
        DatExams ExamForAdd
        {
            get;
        }

        Nullable<Guid> SchoolSelectedId
        {
            get;
            set;
        }

        Boolean IsAnotherOO
        {
            get;
            set;
        }

        Nullable<Guid> MOYONumber
        {
            get;
            set;
        }

        Nullable<Guid> OYNumber
        {
            get;
            set;
        }

        List<INameEntity<int>> ParticipantsOpusOnSchool
        {
            set;
        }

        /// <summary>
        /// A plain Action with no arguments, so handlers must read the view's properties to get any
        /// input.
        /// </summary>
        event Action Register;
    }
}
