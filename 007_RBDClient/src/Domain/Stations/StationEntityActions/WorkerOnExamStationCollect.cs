/*
 * Produces one AuditorySeatEntityDto for each pair of eligible observer worker and exam appointed
 * to that worker's auditorium, using the seating results passed in at construction. The station
 * argument is not read; the station ID comes from each worker's auditorium.
 */
using System.Collections.Generic;
using System.Linq;
using RBD.Client.Domain.Private.Queryes.Entities;
using RBD.Client.Domain.Queryes.Entities;
using RBD.Client.Domain.Stations.StationEntityActions.Workers;
using RBD.Client.Services.SeatingServices.Entity;
using RBD.Common.Enums;

namespace RBD.Client.Domain.Stations.StationEntityActions
{
    public class WorkerOnExamStationCollect : IStationCollect<IEnumerable<AuditorySeatEntityDto>>
    {
        private readonly SeatExecutorResults _seatResults;

        public WorkerOnExamStationCollect(SeatExecutorResults seatResults)
        {
            _seatResults = seatResults;
        }

        public IEnumerable<AuditorySeatEntityDto> Collect(StationEntity station)
        {
            // Keeps only observers that are not required and have an auditorium. The array is
            // built once, when enumeration starts.
            WorkerRequiredEntity[] requiredEnities =
                _seatResults.Workers.Where(x => x.Position == WorkerPositionCode.Observer)
                    .Where(x => !x.IsRequired)
                    .Where(x => x.Auditorium != null)
                    .ToArray();

            foreach (var worker in requiredEnities)
            {
                // An auditorium with three appointment exam IDs yields three DTOs for the same
                // worker, one per exam.
                foreach (var usedExamGlobaIds in worker.Auditorium.AppointmentExamGlobalIds)
                {
                    yield return new AuditorySeatEntityDto
                    {
                        AuditoryId = worker.Auditorium.AuditoriumId,
                        ExamGlobalId = usedExamGlobaIds,
                        StationId = worker.Auditorium.Station.StationId,
                        WorkerId = worker.Worker.StationWorkerId
                    };
                }
            }
        }
    }
}
