/*
 * Plain data carrier for a station's id, numeric code, name and seating-completion text.
 */
using System;

namespace RBD.Client.Domain.Queryes.Entities
{
    public class StationDto
    {
        public Guid StationId { get; set; }

        public int StationCode { get; set; }

        public string StationName { get; set; }

        public string SeatingComplete { get; set; }
    }
}
