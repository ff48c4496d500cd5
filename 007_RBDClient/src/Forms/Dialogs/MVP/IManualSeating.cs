/*
 * View contract for seating limited participants by hand. The presenter loads auditoriums, then
 * the places of the chosen one, and saves a participant into a place. It can also remove seats,
 * pick a voice special auditorium, or save and close.
 */
using System;
using System.Collections.Generic;
using RBD.Client.Common.Entity;
using RBD.Client.MVP;

namespace RBD.Client.Forms.Dialogs.MVP
{
    public interface IManualSeating : IView
    {
        string StationExamName { set; }
        /// <summary>
        /// The full participant list; LimitedParticipantsSelected and SelectedPartSeatingEntity
        /// give the multi-row and focused-row selections.
        /// </summary>
        IList<ParticipantManualSeatingEntity> LimitedParticipants { get; set; }
        List<ParticipantManualSeatingEntity> LimitedParticipantsSelected { get; }
        ParticipantManualSeatingEntity SelectedPartSeatingEntity { get; }
        List<INameEntity<Guid>> Auditories { get; set; }
        Guid SelectedAuditory { get; set; }
        SeatingPlaceEntity[] Places { get; set; }
        bool ShowLimitColumn { set; }

        void RefreshView();
        void ShowMessage(string message);

        /// <summary>
        /// Save and BindPlaces carry a Guid: Save takes the chosen place or auditorium id, and
        /// BindPlaces takes the auditorium whose Places should be loaded.
        /// </summary>
        event Action<Guid> Save;
        event Action BindAuditoriums;
        event Action<Guid> BindPlaces;
        event Action Remove;
        event EventHandler SelectVoiceSpecialAuditory;
        event Action OnSaveClose;
    }
}
