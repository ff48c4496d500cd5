/*
 * Exam registration view combining exam and station filters, grade options, participant categories
 * and the participant grid. The presenter fills the grid through Rebuild, reads the selected
 * participants and categories, and handles OnFind, OnRegistry and OnCancelLastAction.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using RBD.Client.Common;
using RBD.Client.Common.Entity;
using RBD.Client.Forms.Controls.ControlCommon;
using RBD.Client.Forms.Controls.Planning.FilterControls.MVP;
using RBD.Client.MVP;
using RBD.Common.Interfaces;

namespace RBD.Client.Forms.Controls.MVP
{
    public interface IExamRegistrator : IViewSbor, ControlCommon.IShowMessage, IFilterControl, IControlMode, ITabPageControl, ILockPlanning
    {
        IFilterExamsControl ExamFilter { get; }
        IFilterPPEControl PPEFilterControls { get; }
        bool EnableCancelButton { set; }
        /// <summary>
        /// Registration is closed on an exam date that already has blanks.
        /// </summary>
        bool LockExamDate { set; }
        bool MinimalMark { get; }
        bool RussianMathMinimalMark { get; }
        bool RegistryNotSucess { get; }
        bool AnnulResult { get; }
        List<ExamRegistryEntity> ParticipantSelected { get; }

        /// <summary>
        /// Categories are set as INameEntity&lt;int&gt; items and read back as a list of int keys.
        /// </summary>
        List<INameEntity<int>> ParticipiantCategories { set; }
        List<int> ParticipiantCategorySelected { get; }

        void Rebuild(RbdBinding<ExamRegistryEntity> participants);
        /// <summary>
        /// Takes an array of participant Guids used to set status in the grid.
        /// </summary>
        void SetStatusGrid(System.Guid[] participantAppointed);

        event EventHandler OnFind;
        event EventHandler OnRegistry;
        event EventHandler OnCancelLastAction;
    }
}
