/*
 * Extension helpers over a station's auditoriums. One gathers the exam ids appointed to any
 * auditorium. The other yields auditoriums that have no appointment and are not among those
 * reported by the station's UseAuditoriumsStationCollect action.
 */
using System.Collections.Generic;
using System.Linq;
using RBD.Client.Domain.Queryes.Entities;
using RBD.Client.Domain.Stations;
using RBD.Client.Domain.Stations.Entities;
using StationAuditoriumEntity = RBD.Client.Domain.Stations.Entities.StationAuditoriumEntity;
using StationEntityActions = RBD.Client.Domain.Stations.StationEntityActions;

namespace RBD.Client.Domain.Private.Queryes.Entities
{
    public static class StationEntityExtensions
    {
        /// <summary>
        /// Возвращает все экзамены, на которые назначены аудитории для пункта
        /// </summary>
        public static IEnumerable<int> GetAuditoriumExamGlobalIds(this StationEntity station)
        {
            var result = new List<int>();
            foreach (var auditorium in station.Auditoriums)
            {
                result.AddRange(auditorium.AppointmentExamGlobalIds);
            }
            // Distinct merges ids shared between auditoriums: for example, [1,2] and [2,3] give 1,
            // 2, 3.
            return result.Distinct();
        }
        
        /// <summary>
        /// Возвращает неиспользуемые аудитории пункта, на которые не назначены экзамены
        /// </summary>
        /// <param name="station">Станция</param>
        public static IEnumerable<StationAuditoriumEntity> GetEmptyAuditories(this StationEntity station)
        {
            // As an iterator, this runs only when enumeration starts, once per enumeration.
            // ToArray keeps the collected set from being rebuilt for each auditorium.
            var auditories = station.Collect(new StationEntityActions.UseAuditoriumsStationCollect()).ToArray();
                
            foreach (var auditory in station.Auditoriums)
            {
                if (auditory.IsAppointmentAny)
                    continue;

                if (auditories.Contains(auditory))
                    continue;
                
                yield return auditory;
            }
        }
    }
}
