/*
 * Defines a view that lists StationWorkerEntity rows and exposes the selected one.
 */
using System.Collections.Generic;
using RBD.Client.Domain.Certificates;
using RBD.Client.MVP;

namespace RBD.Client.Forms.Controls.MVP
{
    public interface IStationWorkerSelector : IView
    {
        StationWorkerEntity SelectedRow { get; set; }
        void SetDataSource(IEnumerable<StationWorkerEntity> data);
    }
}
