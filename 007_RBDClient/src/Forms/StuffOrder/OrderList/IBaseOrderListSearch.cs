/*
 * Search and filter surface shared by order list views. It holds the wave and status filters,
 * events for search, create, export and opening a detail, and counters for rejected, closed and
 * waiting orders.
 */
using System;
using System.Collections.Generic;
using RBD.Client.Common.Entity;
using RBD.Client.Domain.StuffOrder;


namespace RBD.Client.Forms.StuffOrder.OrderList
{
    public interface IBaseOrderListSearch
    {
        /// <summary>
        /// Открыть заявку
        /// handler(object sender, DataRowView value)
        /// </summary>
        event EventHandler OnOpenDetail;

        void RefreshData();
        event EventHandler OnWaveChanged;

        List<INameEntity<int>> WavesList { set; }
        int? SelectedWave { get; set; }

        event EventHandler OnSearch;

        /// <summary>
        /// Создать заявку
        /// </summary>
        event EventHandler OnCreate;
        event EventHandler OnExport;

        void SetStuffOrderStatus(IEnumerable<INameEntity<OrderStatusCode>> data);

        /// <summary>
        /// Status filter chosen from the items passed to SetStuffOrderStatus.
        /// </summary>
        OrderStatusCode[] SelectedStuffOrderStatus { get; set; }

        /// <summary>
        /// Write-only counts shown to the user; with no getter, they cannot be read back from the
        /// view.
        /// </summary>
        int RejectedOrdersCount { set; }
        int ClosedOrdersCount { set; }
        int WaitingForConfirmationOrdersCount { set; }
    }
}
