/*
 * Builds one AuditoryAppointDto for each virtual appointment of each auditorium at a station.
 * Non-virtual appointments are skipped. Output is lazy, so the station's auditoriums and
 * appointments are read only while the caller enumerates.
 */
using System.Collections.Generic;
using System.Linq;
using RBD.Client.Domain.Private.Queryes.Entities;
using RBD.Client.Domain.Queryes.Entities;
using RBD.Client.Services.SeatingServices.Entity;

namespace RBD.Client.Domain.Stations.StationEntityActions
{
    public class AuditoryAppointStationCollect : IStationCollect<IEnumerable<AuditoryAppointDto>>
    {
        public IEnumerable<AuditoryAppointDto> Collect(StationEntity station)
        {
            foreach (var aaudAppoint in station.Auditoriums)
            {
                foreach (var appointmentEntity in aaudAppoint
                    .Appointments
                    .Where(x => x.IsVirtual))
                {
                    // Place count comes from the appointment's capacity, and the auditorium and
                    // station IDs come from the enclosing loop variables.
                    yield return new AuditoryAppointDto
                                     {
                                         AuditoryId = aaudAppoint.AuditoriumId,
                                         StationId = station.StationId,
                                         ExamGlobalId = appointmentEntity.ExamGlobalId,
                                         IsPreparation = appointmentEntity.IsPreparation,
                                         PlaceCount = appointmentEntity.Capacity
                                     };
                }
            }
        }
    }
}
