/*
 * Internal view for RbdParticipantsExamsOnRequest records with a write-only detail list and events
 * to sync or cancel syncing.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using RBD.Client.Domain;
using RBD.Client.MVP;
using RBD.Common.Interfaces;

namespace RBD.Client.Forms.Controls.MVP
{
    interface IExamRequest : IViewSbor, IControlMode, ControlCommon.IShowMessage, IFilterControl, ITabPageControl, ISourceControl<RbdParticipantsExamsOnRequest>
    {
        IEnumerable<RbdParticipantsExamsOnRequestDetail> Detail { set; }

        event System.EventHandler OnSyncClick;
        event System.EventHandler OnCancelSyncClick;
    }
}
