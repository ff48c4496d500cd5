/*
 * Flat data carrier for one auditorium bunch at a station: its identifiers, name, priority,
 * description, bunch type, potential limit and exam date (held as a string). It holds no logic.
 */
using RBD.Common.Enums;
using System;

namespace RBD.Client.Domain.Stations.StationsQueries
{
    public class AuditoriumBunchDto
    {
        public Guid StationId { get; set; }
        
        public Guid AuditoriumBunchId { get; set; }
        
        public string BunchName { get; set; }
        
        public int Priority { get; set; }
        
        public string BunchDescription { get; set; }
        
        public AuditoriumBunchType BunchType { get; set; }
        
        public LimitPotencial LimitPotencial { get; set; }

        public string ExamDate { get; set; }        
    }
}
