/*
 * View for one auditorium group. It shows exam data, appointment text and lock messages, and
 * refreshes with or without a new model. It raises events for opening the editor, changing
 * reserved places, querying the maximum places count, and deleting or editing the bunch.
 */
#region

using System;
using RBD.Client.Forms.Controls.Planning.VoiceAuditoriumAppointments.Entities;

#endregion

namespace RBD.Client.Forms.Controls.Planning.VoiceAuditoriumAppointments
{
    public interface IAuditoriumGroupView
    {
        event EventHandler OnOpenEditor;
        event EventHandler<PlacesReserveChangedEventArgs> OnPlacesReserveChanged;

        event EventHandler<QueryMaxPlacesEventArgs> OnQueryMaxPlacesCount;

        event EventHandler OnDeleteBunch;

        event EventHandler OnEditBunch;

        void FillExamsData(VoiceAndStandardAuditoriumExamsItem[] examItems);

        void SetupAppointmentsText(String text);

        void SetBunchLocks(String messages);

        void RefreshData(IAuditoriumGroupControl model);

        void RefreshData();
    }
}
