/*
 * Defines a paged list view of ParticipantAppealMain rows and a tabbed detail view for a single
 * appeal.
 */
using System;
using RBD.Client.Common.Entity;
using RBD.Client.MVP;
using System.Windows.Forms;
using RBD.Common.EventArgs;
using RBD.Common.Interfaces;
using RBD.Client.Forms.Controls.ControlCommon;
using RBD.Client.Domain.Consolidation;

namespace RBD.Client.Forms.Controls.MVP
{
    public interface IParticipantApells: IViewSbor, IControlMode, IShowMessage, IFilterControl,
        ITabPageControl, ISourceControl<ParticipantAppealMain>, IPageControl
    {
        void SetDetailControl(Control control);
    }

    public interface IParticipantApellsDetail: IView
    {
        /// <summary>
        /// Get-only; together with OnTabChange it lets the caller load only the tab being shown.
        /// </summary>
        Int32 ActiveTab { get; }
        ParticipantAppealAppendixes[] Apendix { set; }
        ParticipantAppealTasks[] AppelTasks { set; }
        AcAppealDecisions AppealDecisions { set; }
        ParticipantAppealMain AppelMain { set; }
        /// <summary>
        /// Both parts of this Tuple are nullable Int32, so either one can be absent.
        /// </summary>
        RBD.Client.Common.Entity.Tuple<Int32?, Int32?> Variants { set; }
        /// <summary>
        /// Carries the Guid of the appendix to show.
        /// </summary>
        event EventHandler<CustomEventArgs<Guid>> OnShowAppendix;
        event EventHandler OnTabChange;
    }
}
