/*
 * Flat record linking one auditorium to one bunch, with its exam form.
 */
using RBD.Common.Enums;
using System;

namespace RBD.Client.Domain.Stations.StationsQueries
{
    public class AuditoriumInBunchDto
    {
        public Guid AuditoriumBunchId { get; set; }

        public Guid AuditoriumId { get; set; }

        public ExamForm ExamForm { get; set; }
    }
}
