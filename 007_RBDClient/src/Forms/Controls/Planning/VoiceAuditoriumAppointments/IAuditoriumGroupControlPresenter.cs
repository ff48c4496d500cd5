/*
 * Presenter contract for one auditorium group. It exposes the group view and the bunch id and
 * refreshes on request. It raises events when reserved places change and when a bunch is deleted
 * or edited.
 */
#region

using System;
using RBD.Client.Common.Entity;
using RBD.Client.Forms.Dialogs.MVP;

#endregion

namespace RBD.Client.Forms.Controls.Planning.VoiceAuditoriumAppointments
{
    /// <summary>
    /// Презентер редактора группы
    /// </summary>
    public interface IAuditoriumGroupControlPresenter
    {
        event EventHandler OnPlacesReservedChanged;

        event EventHandler<BunchEventArgs> OnDeleteBunch;

        event EventHandler<BunchEventArgs> OnEditBunch;

        IAuditoriumGroupView View { get; }

        Guid BunchId { get; }

        void RefreshData();
    }
}
