/*
 * Card view for RbdGovernments records, combining IMOYOField with the shared card interfaces and a
 * single-row grid refresh.
 */
using System.Diagnostics.CodeAnalysis;
using RBD.Client.Common.Entity;
using RBD.Client.Domain;
using RBD.Client.MVP;
using RBD.Common.Enums;
using RBD.Common.Interfaces;

namespace RBD.Client.Forms.Controls.MVP
{
    public interface IMOYOCard : IMOYOField, IViewSbor, IControlMode, ControlCommon.IShowMessage, IFilterControl, ITabPageControl, ISourceControl<RbdGovernments>
    {
        void UpdateRowGrid(RbdGovernments row);
    }
}
