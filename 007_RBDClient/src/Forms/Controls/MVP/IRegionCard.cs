/*
 * Defines the region card view, a filterable, key-sensitive source of GuidKeyBase that also takes
 * on the IRCOICard, IGEKCard, IOYOCard and IMOYOField contracts.
 */
using System;
using RBD.Client.Common.Entity;
using RBD.Client.Domain;
using RBD.Client.Domain.Base;
using RBD.Client.Forms.Controls.ControlCommon;
using RBD.Client.MVP;
using RBD.Common.Interfaces;

namespace RBD.Client.Forms.Controls.MVP
{
    public interface IRegionCard : IViewSbor, IControlMode, IShowMessage, IFilterControl,
        ITabPageControl, ISourceControl<GuidKeyBase>, IKeySensitivityControl, IRCOICard, IGEKCard,  IOYOCard, IMOYOField
    {
        /// <summary>
        /// Lets the caller switch the card to a given RegionTab.
        /// </summary>
        void SetSelectedTab(RegionTab tab);

        String RegionName { set; }
        /// <summary>
        /// Both selections are whole entities rather than keys.
        /// </summary>
        RbdGovernments SelectedOYO { get; set; }
        RbdCurrentRegion SelectedCurentRegion { get; set; }
    }
}
