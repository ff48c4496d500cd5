/*
 * View contract for a dialog that shows a Guid-keyed name list, exposes government and area ids
 * and the selected row, and raises filter, change and cancel events. ChangeOpusSchoolAppoint
 * returns the parameters of a change as a ChangeOutgoingSchoolParams.
 */
using System;
using System.Collections.Generic;
using RBD.Client.MVP;
using RBD.Client.Common.Entity;
using RBD.Client.Forms.Controls.ControlCommon;

namespace RBD.Client.Forms.Controls.ParticipantControls.MVP
{
    public interface IMassChangeOYDialog : IView, IShowMessage
    {
        IEnumerable<NameEntity<System.Guid>> DataSource
        {
            set;
        }

        Guid[] GovernmentIds
        {
            get;
            set;
        }

        /// <summary>
        /// Read-only through this interface, unlike GovernmentIds, which callers may also set.
        /// </summary>
        Guid[] AreaIds
        {
            get;
        }

        NameEntity<Guid> SelectedRow
        {
            get;
        }

        bool CancelLastChangeEnabled
        {
            set;
        }

        ChangeOutgoingSchoolParams ChangeOpusSchoolAppoint();

        String SchoolCodeName
        {
            get;
        }

        event EventHandler OnFilter;
        event EventHandler OnChangeSchool;
        event EventHandler OnCancelChangeSchool;
    }
}
