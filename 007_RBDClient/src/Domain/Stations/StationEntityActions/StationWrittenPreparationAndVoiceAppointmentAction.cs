/*
 * Runs AuditoriumInBunchAppointChooseMethod on every bunch of the station.
 * StationExamAppointAction calls it once after reserving places.
 */
using RBD.Client.Domain.Private.Queryes.Entities;
using RBD.Client.Domain.Queryes.Entities;
using RBD.Client.Domain.Stations.AuditoriumBunches.Actions;

namespace RBD.Client.Domain.Stations.StationEntityActions
{
  public class StationWrittenPreparationAndVoiceAppointmentAction : IStationAction
  {
    public void Execute(StationEntity station)
    {
      foreach (var bunch in station.AuditroiumBunches)
      {
        bunch.Execute(new AuditoriumInBunchAppointChooseMethod());
      }
    }
  }
}
