/*
 * Carries one auditorium's seating state for an exam at a station (identifiers, limit setting,
 * capacity and appointment counters) and derives the seats still free.
 */
namespace RBD.Client.Services.SeatingServices.DBExecutors
{
    using System;
    using System.Xml.Serialization;
    using RBD.Common.Enums;

    public class AuditoryToSeatQueryDto
    {
        public Guid StationId { get; set; }
        public Guid AuditoryId { get; set; }
        public string AuditoryCode { get; set; }

        public LimitPotencial LimitPotencial { get; set; }

        public int Volume { get; set; }

        public int AppointPlacesCount { get; set; }
        /// <summary>
        /// Free seats are appointed places minus participants already placed, e.g. 30 appointed and
        /// 12 participants give 18; nothing stops the result going negative.
        /// </summary>
        public int PlaceCount { get { return AppointPlacesCount - ParticipantCount; } }


        public int ExamGlobalId { get; set; }
        public int AuditoryAppointed { get; set; }
        public int WorkerGekAppointedCount { get; set; }
        public int IsWorkerManagerAppointed { get; set; }
        public int ParticipantCount { get; set; }
        public int IsLabInt { get; set; }
        public int ExamFormatCode { get; set; }
        public int IsChemicalExpertAppointed { get; set; }
        public int PrintEvvetiaTechnology { get; set; }
        public int StandardTechnology { get; set; }
        public int ScanInPpeTechnology { get; set; }
    }
}
