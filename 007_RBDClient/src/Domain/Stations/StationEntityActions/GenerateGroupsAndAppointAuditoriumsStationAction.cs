/*
 * Builds auditorium bunches for a station's voice exams and appoints each exam to them. It also
 * gathers every exam whose participants could not all be seated. The candidate auditoriums leave
 * out any with an appointment and any already used in a bunch. Participant counts are handled
 * largest first, and bunches are made until each count is covered. All shortfalls are thrown
 * together only after every exam has been processed, so bunches built before the throw stay on the
 * station.
 */
using System;
using System.Collections.Generic;
using System.Collections.Generic;
using System.Linq;
using RBD.Client.Domain.Base;
using RBD.Client.Domain.Extensions;
using RBD.Client.Domain.Private.Queryes.Entities;
using RBD.Client.Domain.Queryes.Entities;
using RBD.Client.Domain.Stations.AuditoriumBunches;
using RBD.Client.Domain.Stations.AuditoriumBunches.Actions;
using RBD.Client.Domain.Stations.Entities;
using RBD.Client.Domain.Stations.Extensions;

using RBD.Client.Domain.Stations.StationEntityActions.Exceptions;

namespace RBD.Client.Domain.Stations.StationEntityActions
{
  public class GenerateGroupsAndAppointAuditoriumsStationAction: StationGenerateGroupsAction
  {
    private readonly string _examDate;

    public GenerateGroupsAndAppointAuditoriumsStationAction(string examDate)
      : base(examDate)
    {
      _examDate = examDate;
    }

    public override void Execute(StationEntity station)
    {
      var stationAuditoriums = station.Auditoriums
        .Where(x => !x.IsAppointmentAny);

      // This is taken as an array before the filter, so the Contains check below does not rerun
      // the collect for each auditorium.
      var useAuditoriumInBunches = station.Collect(new UseAuditoriumsStationCollect()).ToArray();
      stationAuditoriums = stationAuditoriums.Where(x => !useAuditoriumInBunches.Contains(x));
      
      var auditoriumBunchMaker = new AuditoriumBunchMakerAdvanced(stationAuditoriums, _examDate);
      var participantCounts = station.ParticipantCounts.Where(x => x.VoiceExam);

      var noPlaces = new List<NoPlaceEntity>();

      // Bigger groups are processed first, so they pick from the fullest pool of free auditoriums.
      foreach (var participantCount in participantCounts.OrderByDescending(x => x.ParticipantCount))
      {
        var potencial = participantCount.LimitPotencial;
        var countParticipant = participantCount.ParticipantCount;
        var exam = DatExams.Find(participantCount.ExamGlobalId);
        var writternExam = exam.TryFindWrittenExam();

        // The appointer is given both the written exam's id and the voice exam's id for this
        // count.
        var bunchAppointer = new AuditoriumBunchAppointer(writternExam.ExamGlobalID, exam.ExamGlobalID);

        while (countParticipant > 0)
        {
          var bunch = auditoriumBunchMaker.ConstructBunch(potencial, countParticipant);

          // A null bunch means no bunch can be built for what is left. The shortfall is recorded
          // under the written exam id and this exam stops. For example, with 30 participants and a
          // first bunch of volume 20, 10 remain; if the next bunch is null, PlaceCount is 10.
          if (bunch == null)
          {
            noPlaces.Add(new NoPlaceEntity
            {
              ExamGlobalId = writternExam.ExamGlobalID,
              LimitPotencial = potencial,
              PlaceCount = countParticipant
            });
            break;
          }

          bunch.Execute(bunchAppointer);
          bunch.Execute(new AuditoriumInBunchAppointChooseMethod());
          // If a bunch's volume exceeds what remains, the count drops to zero or below and the
          // loop ends.
          countParticipant -= bunch.Volume;

          station.AuditroiumBunches.Add(bunch);
        }
      }

      if (noPlaces.Any())
      {
        throw new NoPlacesSummaryException(noPlaces);
      }

    }
  }
}
