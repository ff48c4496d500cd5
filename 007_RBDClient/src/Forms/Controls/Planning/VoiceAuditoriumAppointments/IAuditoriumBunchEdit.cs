/*
 * Editor view for one bunch of auditoriums: one written, one preparation and any number of voice
 * auditoriums. The presenter binds the candidate auditoriums, fills these slots and the summary
 * volume, and answers the view's add, delete, filter-change and save events. ShowBusy, ShowLimit
 * and ShowStandard can be set and read back. CanChooseAuditorium passes an
 * AuditoriumChooseEventArgs to its handler.
 */
using System;
using System.Collections.Generic;
using RBD.Client.Forms.Controls.ControlCommon;
using RBD.Client.MVP;

namespace RBD.Client.Forms.Controls.Planning.VoiceAuditoriumAppointments
{
    public interface IAuditoriumBunchEdit : IView, IShowMessage
    {
        void DataBind(IEnumerable<StationAuditoriumItem> datasourse);

        String BunchName { get; set; }

        Boolean ShowBusy { get; set; }

        Boolean ShowLimit { get; set; }

        Boolean ShowStandard { get; set; }

        StationAuditoriumItem WrittenAuditorium { get; set; }

        StationAuditoriumItem PreparationAuditorium { get; set; }

        IEnumerable<StationAuditoriumItem> VoiceAuditoriums { get; set; }

        event Action<StationAuditoriumItem> OnAddAuditorium;

        event EventHandler OnAuditoriumFilterChanged;

        event EventHandler OnDeleteWritten;

        event EventHandler OnDeletePreparation;

        event Action<StationAuditoriumItem> OnDeleteVoice;

        event EventHandler OnSave;

        void SetupForLimit();
        int SummaryVolume { set; }
        event EventHandler<AuditoriumChooseEventArgs> CanChooseAuditorium;
    }
}
