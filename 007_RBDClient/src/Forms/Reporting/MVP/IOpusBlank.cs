/*
 * Blank view contract where exam, subject, wave and government select the blanks, counts and
 * DuplexPrint shape the run, and code totals flow back.
 */
using System;
using RBD.Client.MVP;
using RBD.Client.Forms.Reporting.Planing.MVP;
using RBD.Client.Forms.Dialogs.MVP;
using RBD.Common.Enums;
using System.Windows.Forms;

namespace RBD.Client.Forms.Reporting.MVP
{
    public interface IOpusBlank : IReportView, IView
    {
        Nullable<int> SelectedExam { get; }

        Nullable<int> SelectedSubject { get; }

        Nullable<int> SelectedWave { get; }

        Guid SelectedGovernment { get; set; }

        int SelectedBaseCount { get; }

        int SelectedAdditionalCount { get; }

        int SetedWritingBlankCount { get; }

        bool DuplexPrint { get; }

        /// <summary>
        /// These code totals are write-only, so the presenter pushes them in and the view has no
        /// getter for them.
        /// </summary>
        long RemainingCodes { set; }
        
        long UsedCodes { set; }

        event Action ShowParticipantCalculateSelector;

        IDictionaryPresenter ParticipantCalculatePresenter { set; }
    }
}
