/*
 * View for a grid of SeatingGveAppointmentEntity rows. The presenter sets the columns and the
 * data, then reads back the rows the user has checked.
 */
#region

using System.Collections.Generic;
using RBD.Client.Common.Entity;
using RBD.Client.MVP;
using RBD.Client.Services.Import.Common.Entities.ControlEntities;

#endregion

namespace RBD.Client.Forms.Controls.Planning.SeatingGve
{
    public interface ISeatingGveGidControl : IView
    {
        List<SeatingGveAppointmentEntity> CheckedData { get; }
        void SetDataSource(IEnumerable<SeatingGveAppointmentEntity> source);
        void PopulateColumns(List<GridColumnEntity> items);
    }
}
