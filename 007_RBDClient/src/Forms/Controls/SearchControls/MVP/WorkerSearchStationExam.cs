/*
 * Worker station filters: assigned to a station, assigned but not seated, or seated in a station.
 */
using System.ComponentModel;

namespace RBD.Client.Forms.Controls.SearchControls.MVP
{
    public enum WorkerSearchStationExam
    {
        [Description("Назначенных в ППЭ")]
        AssignedToStation,
        [Description("Назначенных в ППЭ и не рассаженных")]
        AssignedToStationButNotPlaced,
        [Description("Рассаженных в ППЭ")]
        AssignedToStationAndPlaced
    }
}
