/*
 * Writes a station's in-memory auditorium appointments back to its database record, for the
 * selected exam global ids only. It loads the station record and filters its station exams. A
 * first transaction scope deletes the auditorium rows that no longer have a matching appointment
 * in memory. A second scope updates the rows that still exist or adds new ones for each
 * appointment that has a place count.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Castle.ActiveRecord;
using RBD.Client.Domain.Private.Queryes.Entities;
using RBD.Client.Domain.Queryes.Entities;

namespace RBD.Client.Domain.Stations.StationEntityActions
{
  public class StationAuditoriumAppointsSave : IStationAction
  {
    private readonly List<int> _stationExamIds;

    public StationAuditoriumAppointsSave(IEnumerable<int> stationExamIds)
    {
      _stationExamIds = new List<int>(stationExamIds);
    }

    public void Execute(StationEntity stationEntity)
    {
      var stationDbAuditoriumEntity = RbdStations.Find(stationEntity.StationId);

      // This query is deferred, so each pass below enumerates the station's exams again.
      var stationExamUpdate = stationDbAuditoriumEntity.StationExams
        .Where(x => _stationExamIds.Contains(x.Exam.ExamGlobalID));

      using (var tran = new TransactionScope())
      {
        foreach (var dbStationExam in stationExamUpdate)
        {
          var dbStationExam1 = dbStationExam;
          var examGlobalId = dbStationExam1.Exam.ExamGlobalID;

          // A copy is iterated because rows are removed from this collection inside the loop.
          foreach (var stationExamAuditorium in dbStationExam1.StationExamAuditories.ToArray())
          {
            var examAuditorium = stationExamAuditorium;
            var auditoriumId = examAuditorium.Auditorium.Id;
            // First throws if a database auditorium has no counterpart in the station entity's
            // Auditoriums.
            var uiAuditorium = stationEntity.Auditoriums.First(x => x.AuditoriumId == auditoriumId);

            if(!uiAuditorium.Appointments.Any(x => x.ExamGlobalId == examGlobalId))
            {
              dbStationExam1.StationExamAuditories.Remove(examAuditorium);
              examAuditorium.Delete();
            }
          }
        }

      }

      using (var tran = new TransactionScope())
      {
        foreach (var dbStationExam in stationExamUpdate)
        {
          var dbStationExam1 = dbStationExam;
          var examGlobalId = dbStationExam1.Exam.ExamGlobalID;

          foreach (var auditoriumEntity in stationEntity.Auditoriums)
          {
            var reservedPlaces = auditoriumEntity.Appointments.Where(x => x.ExamGlobalId == examGlobalId);

            foreach (var auditoriumAppontment in reservedPlaces)
            {
              // An appointment with no PlacesCount is skipped, so it neither updates a row nor
              // creates one.
              if(auditoriumAppontment.PlacesCount != null)
              {
                // Rows are matched by auditorium id. An existing row gets its count and
                // preparation flag overwritten and saved, and a missing one is created through
                // AddAuditorium.
                var stationExamAuditorium = dbStationExam1.StationExamAuditories
                  .FirstOrDefault(x => x.Auditorium.Id == auditoriumEntity.AuditoriumId);

                if (stationExamAuditorium != null)
                {
                  stationExamAuditorium.PlacesCount = (int)auditoriumAppontment.PlacesCount;
                  stationExamAuditorium.IsPreparation = auditoriumAppontment.IsPreparation;

                  stationExamAuditorium.Save();
                }
                else
                {
                  var auditorium = RbdAuditoriums.Find(auditoriumEntity.AuditoriumId);
                  dbStationExam1.AddAuditorium(auditorium, (int)auditoriumAppontment.PlacesCount, auditoriumAppontment.IsPreparation);
                }
              }
            }
          }
        }
      }
    }
  }
}
