using System.Collections.Generic;
using System.Linq;
using RBD.Client.Services.SeatingServices;
using RBD.Client.Services.SeatingServices.Entity;
using RBD.Common.Enums;

namespace RBD.Client.Domain.Stations.StationEntityActions.Workers
{
  public static class WorkerRequiredEntityExtensions
  {
    /// <summary>
    /// Builds seat records only where IsRequired is false and the slot has an auditorium (manager,
    /// operator and logist slots have none), one for each exam appointed to the worker's auditorium.
    /// </summary>
    public static IEnumerable<AuditorySeatEntityDto> ToDto(this IEnumerable<WorkerRequiredEntity> requiredWorkers)
    {
      return from workerRequired in requiredWorkers 
             where !workerRequired.IsRequired 
             where workerRequired.Auditorium != null
             from examId in workerRequired.Auditorium.AppointmentExamGlobalIds 
             select new AuditorySeatEntityDto{ AuditoryId = workerRequired.Auditorium.AuditoriumId, ExamGlobalId = examId, StationId = workerRequired.Auditorium.Station.StationId, WorkerId = workerRequired.Worker.StationWorkerId};
    }

    public static void WorkerSeat(this WorkerRequiredEntity entity, WorkerEntitySeating worker)
    {
      entity.Worker = worker;

      // Only organizers are counted in the auditorium's worker list.
      if (entity.Position == WorkerPositionCode.Organizer)
      {
        entity.Auditorium.WorkersInAuditorium.Add(worker);
      }

    }
  }
}
