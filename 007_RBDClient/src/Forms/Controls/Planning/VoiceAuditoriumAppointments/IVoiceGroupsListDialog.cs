/*
 * Dialog listing voice auditorium groups. The presenter fills it with group models and reads a
 * count and a limit for each of English, German, French and Spain. It then acts on the start,
 * generate-groups and save-groups events.
 */
using System;
using System.Collections.Generic;
using RBD.Client.Forms.Controls.ControlCommon;
using RBD.Client.MVP;
using RBD.Client.Forms.Controls.Planning.VoiceAuditoriumAppointments.Entities;

namespace RBD.Client.Forms.Controls.Planning.VoiceAuditoriumAppointments
{


    public interface IVoiceGroupsListDialog : IView, IShowMessage
    {
        void SetDataSource(IEnumerable<IAuditoriumGroupControl> auditoriumGroups);

        Int32 English { get; }

        Int32 EnglishLimit { get; }

        Int32 German { get; }

        Int32 GermanLimit { get; }

        Int32 French { get; }

        Int32 FrenchLimit { get; }

        Int32 Spain { get; }

        Int32 SpainLimit { get; }

        event EventHandler OnStart;

        event EventHandler OnGenerateGroups;

        event EventHandler OnSaveGroups;

       
    }

    /// <summary>
    /// Each member has an explicit value, with None as 0, so reordering the members does not change
    /// their values.
    /// </summary>
    public enum VoicePlaceTypes
    {
        None = 0,
        English = 29,
        German = 30,
        French = 31,
        Spanish = 33
    }

  
}
