/*
 * Defines a paged list view of ParticipantAnswerMain rows and a separate detail view that shows
 * AnswersMain.
 */
using System;
using RBD.Client.Common.Entity;
using System.Windows.Forms;
using RBD.Client.MVP;
using RBD.Client.Forms.Dialogs.MVP;
using RBD.Common.EventArgs;
using RBD.Common.Enums;
using RBD.Common.Interfaces;
using RBD.Client.Forms.Controls.ControlCommon;

namespace RBD.Client.Forms.Controls.MVP
{
    public interface IParticipantAnswers : IViewSbor, IControlMode, IShowMessage, IFilterControl,
        ITabPageControl, ISourceControl<ParticipantAnswerMain>, IPageControl
    {
        /// <summary>
        /// Takes a WinForms Control, so any detail view that is a Control can be placed in the
        /// list.
        /// </summary>
        void SetDetailControl(Control control);
        void SetupGridControl(TestTypeCode testTypeCode);
    }
    public interface IParticipantAnswersDetail: IView
    {
        AnswersMain AnswersMain { set;}
        /// <summary>
        /// Carries a TaskType, so the handler knows which kind of task to show answers for.
        /// </summary>
        event EventHandler<CustomEventArgs<TaskType>> OnShowAnswers;
    }
}
