    /*
     * View contract that lets a presenter fill a station list and read or set the selected row.
     */
    using System.Collections.Generic;
using RBD.Client.Domain.Certificates;

namespace RBD.Client.Forms.Controls.MVP
{
    public interface IStationSelector : RBD.Client.MVP.IView
    {
        StationEntity SelectedRow { get; set; }
        void SetDataSource(IEnumerable<StationEntity> data);
    }
}
