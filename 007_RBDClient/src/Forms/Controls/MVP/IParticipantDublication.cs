/*
 * Defines a view for finding and merging duplicate participants. It binds a list of
 * ParticipantDublicationItemExt and reads MergeParam and PriorityOY. It shows progress and whether
 * cancel is allowed, and raises merge, undo and detail events.
 */
using System;
using System.Collections.Generic;
using RBD.Client.MVP;
using RBD.Client.Common;
using RBD.Client.Common.Entity;
using RBD.Common.EventArgs;

namespace RBD.Client.Forms.Controls.MVP
{
    public interface IParticipantDublication : IView  
    {
        Int32 MergeParam { get; }
        void DataBind(RbdBinding<ParticipantDublicationItemExt> datasource);
        /// <summary>
        /// Hands the chosen items to the handler as ParticipantDublicationItemBase, the base type,
        /// rather than the bound Ext type.
        /// </summary>
        event EventHandler<CustomEventArgs<ParticipantDublicationItemBase[]>> OnMerge;
        /// <summary>
        /// Carries two Guids in one argument object.
        /// </summary>
        event EventHandler<CustomEventArgsSecondArgument<Guid, Guid>> ShowParticipantInfo;
        event EventHandler RemoveLastMerge;
        Int32 ProgressStatus { set; }
        Boolean CanCancel { set; }
        Boolean PriorityOY { get; }
        /// <summary>
        /// Takes a dictionary keyed by Guid whose values are the nested SchoolGovernment type from
        /// ParticipantDublicationExPresenter.
        /// </summary>
        void RefreshSchools(Dictionary<Guid, ParticipantDublicationExPresenter.SchoolGovernment> argument);

        /// <summary>
        /// Очищает грид и разблокирует его
        /// </summary>
        void UnlockGrid();
    }
}
