/*
 * Defines a paged, filterable list of ParticipantBlankComplect rows that also takes on the
 * ISheetRView, ISheetABView and ISheetCView contracts.
 */
using RBD.Client.Common.Entity;
using RBD.Client.Forms.Controls.ControlCommon;
using RBD.Client.Forms.Dialogs.MVP;
using RBD.Client.MVP;
using RBD.Common.Enums;
using RBD.Common.EventArgs;
using RBD.Common.Interfaces;

namespace RBD.Client.Forms.Controls.MVP
{
    public interface IParticipantsBlanks : IViewSbor, IControlMode, IShowMessage,
        IFilterControl, ITabPageControl,
        ISheetRView, ISheetABView, ISheetCView, IPageControl
        , ISourceControl<ParticipantBlankComplect>
    {
        /// <summary>
        /// Takes a TestTypeCode, so the grid layout can depend on the test type, as in
        /// IParticipantAnswers.
        /// </summary>
        void SetupGridControl(TestTypeCode testTypeCode);
    }
}
