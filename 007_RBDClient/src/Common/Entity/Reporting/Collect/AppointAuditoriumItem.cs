/*
 * Holds one report row: an auditorium at an exam station, with its code, name and subject, and its
 * appointed-place and total-place counts.
 */
using System;
using RBD.Common.Attributes;

namespace RBD.Client.Common.Entity.Reporting.Collect
{
    [SkipFromCodeGeneration]
    public class AppointAuditoriumItem
    {
        public Guid StationId { get; set; }
        public string AuditoriumCode { get; set; }
        public string AuditoriumName { get; set; }
        public int SubjectCode { get; set; }
        public int LimitPotencial { get; set; }
        public int AppointPlacesCount { get; set; }
        /// <summary>
        /// Typed as long, while AppointPlacesCount is int, so arithmetic between the two widens to
        /// long.
        /// </summary>
        public long PlacesCount { get; set; }
        public string NoPrintEvvetia { get; set; }
    }
}
