/*
 * Defines the card view for RbdPCenters records, with code, name, address, contact and ChargeFIO
 * fields plus single-row grid refresh.
 */
using RBD.Client.Domain;
using RBD.Client.Forms.Controls.ControlCommon;
using RBD.Client.MVP;
using RBD.Common.Interfaces;

namespace RBD.Client.Forms.Controls.MVP
{
    interface IPPOICard : IViewSbor, IControlMode, IShowMessage, IFilterControl, ITabPageControl, ISourceControl<RbdPCenters>
    {
        int PCenterCode { get; set; }
        string PCenterName { get; set; }
        string PCenterAddress { get; set; }
        string Phones { get; set; }
        string Mails { get; set; }
        string ChargeFIO { get; set; }
        /// <summary>
        /// Refreshes one RbdPCenters row in the grid.
        /// </summary>
        void UpdateRowGrid(RbdPCenters row);
    }
}
