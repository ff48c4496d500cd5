/*
 * Wave order list view assembled from the shared list, paging, filter, tab and search interfaces.
 */
using System.Collections.Generic;
using RBD.Client.Domain.StuffOrder.Entities;
using RBD.Client.Forms.Controls.ControlCommon;
using RBD.Client.Forms.Controls.MVP;
using RBD.Client.MVP;
using RBD.Common.Interfaces;

namespace RBD.Client.Forms.StuffOrder.OrderList
{
    public interface IWaveOrderList : ISourceControl<WaveOrderEntity>, IPageControl, IViewSbor, IControlMode, IShowMessage, IFilterControl, ITabPageControl, IBaseOrderListSearch
    {
        /// <summary>
        /// The new modifier hides an inherited DataSource and returns an IList of wave order rows.
        /// </summary>
        new IList<WaveOrderEntity> DataSource { get; }
    }
}
