/*
 * Order detail view over wave order rows: it shows the wave and order type names, exposes the row
 * being edited and reports whether any addresses exist.
 */
using System.Collections.Generic;
using RBD.Client.Domain.StuffOrder;
using RBD.Client.Domain.StuffOrder.Entities;
using RBD.Client.Forms.Controls.Planning.MVP;

namespace RBD.Client.Forms.StuffOrder.Detail
{
    public interface IWaveOrderDetail : IDataSourceble<IEnumerable<WaveOrderEntity>>, IBaseOrderDetail
    {
        string WaveName { set; }

        WaveOrderEntity EditedEntity { get; }

        string OrderTypeName { set; }

        void SetupView(OrderTypeCode orderType);

        bool ExistAddresses();
    }
}
