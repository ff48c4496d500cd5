/*
 * Reserves places for each exam's participant count in the station's unlocked bunches. First it
 * clears the given exams' appointments from all bunches. The unlocked bunches then go to an
 * AuditoriumBunchManager that has one apart-selector. A NoPlacesException from one exam is caught
 * and recorded, so the remaining exams are still placed. A summary exception is raised at the end
 * if any shortfall was recorded.
 */
using System.Collections.Generic;
using System.Linq;

using RBD.Client.Domain.Private.Queryes.Entities;
using RBD.Client.Domain.Queryes.Entities;
using RBD.Client.Domain.Stations.AuditoriumBunches;
using RBD.Client.Domain.Stations.AuditoriumBunches.Actions;
using RBD.Client.Domain.Stations.AuditoriumBunches.VoiceAuditoriumSelectors;
using RBD.Client.Domain.Stations.Entities;
using RBD.Client.Domain.Stations.Extensions;
using RBD.Client.Domain.Stations.StationEntityActions.Exceptions;

namespace RBD.Client.Domain.Stations.StationEntityActions
{
  public class StationExamAppointAction : IStationAction
  {
    private readonly IEnumerable<ExamParticipantCount> _examPlaces;
    private readonly int[] _examGlobalIds;

    public StationExamAppointAction(IEnumerable<ExamParticipantCount> examPlaces, int[] examGlobalIds)
    {
      _examPlaces = examPlaces;
      _examGlobalIds = examGlobalIds;
    }

    public void Execute(StationEntity station)
    {
      var auditorium = new HashSet<AuditoriumBunchBase>();

      var auditoriumBunchSelector = new IAuditoriumBunchSelectors[]
                                    {
                                      new ApartAuditoriumBunchSelector()
                                    };

      // Cleaning happens first so that places held by these exams become free before the unlocked
      // bunches are chosen.
      station.Execute(new GroupCleanStationAction(_examGlobalIds));

      // This filter is lazy, so lock state is read when the manager enumerates it.
      var freeBunches = station.AuditroiumBunches.Where(x => !x.IsLock());

      var auditoriumBunchManager =
        new AuditoriumBunchManager(freeBunches, auditoriumBunchSelector);

      var noPlaces = new List<NoPlaceEntity>();

      foreach (var examPlace in _examPlaces)
      {
        try
        {
          auditorium.UnionWith(auditoriumBunchManager.ReservePlaces(examPlace));
        }
        catch (NoPlacesException noPlaceEx)
        {
          noPlaces.Add(noPlaceEx.NoPlaceEntity);
        }
      }

      // This runs before the throw, so bunches with partial reservations still get their method
      // chosen when some exam is short.
      station.Execute(new StationWrittenPreparationAndVoiceAppointmentAction());
      
      if(noPlaces.Any())
      {
        throw new NoPlacesSummaryException(noPlaces);
      }

    }
  }
}
