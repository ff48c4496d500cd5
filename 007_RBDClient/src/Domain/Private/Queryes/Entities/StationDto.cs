/*
 * Flat carrier for one station row: id, code, name, seating-completion text and an integer flag
 * field.
 */
namespace RBD.Client.Domain.Private.Queryes.Entities
{
    using System;

    public class StationDto
    {
        public Guid StationId { get; set; }
        public int StationCode { get; set; }
        public string StationName { get; set; }
        public string SeatingComplete { get; set; }
        public int StationFlags { get; set; } 
    }
}
