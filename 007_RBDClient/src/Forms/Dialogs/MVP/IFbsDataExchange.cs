/*
 * View contract for exchanging participant data with FBS. The presenter shows registered
 * participants, filtered by the PPE control and the selected schools. It reads export options and
 * folder paths, runs export or import on the events, and logs each step with AddHistory.
 */
using System;
using System.Collections.Generic;
using RBD.Client.Common.Entity;
using RBD.Client.Forms.Controls.Planning.FilterControls;
using RBD.Client.MVP;

namespace RBD.Client.Forms.Dialogs.MVP
{
    public interface IFbsDataExchange : IView
    {
        bool ExportAdditionWaveOnly { get; }
        /// <summary>
        /// Export options read when OnExport fires.
        /// </summary>
        bool DontExportFbsVeryfied { get; }
        int RegisteredParticipatsCount { set; }
        string ExportFolderPath { get; }
        string ImportFolderPath { get; }
        PPEControl PpeControl { get; }
        IList<ParticipantFbsExportEntity> ParticipantList { set; }
        List<ParticipantFbsExportEntity> SelectedExportParticipants { get; }
        List<Guid> SelectedSchools { get; }

        /// <summary>
        /// Appends one line to the dialog's history log.
        /// </summary>
        void AddHistory(string historyItem);

        event EventHandler OnExport;
        event EventHandler OnShow;
        event EventHandler OnImport;

        /// <summary>
        /// Lets the presenter enable or disable the import button.
        /// </summary>
        bool ImportButtonEnabled { set; }
    }
}
