/*
 * Carries one auditorium's appointment on an exam at a station with its place count, and writes
 * the preparation flag to XML as an integer element.
 */
using System;

namespace RBD.Client.Services.SeatingServices.Entity
{
    public class AuditoryAppointDto
    {
        public Guid StationId { get; set; }
        public Guid AuditoryId { get; set; }
        public int ExamGlobalId { get; set; }
        public int PlaceCount { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool IsPreparation { get; set; }
        /// <summary>
        /// The getter yields 1 or 0 from IsPreparation, and the setter ignores its input, so
        /// reading XML back never sets IsPreparation.
        /// </summary>
        [System.Xml.Serialization.XmlElement(ElementName = "IsPreparaion")]
        public int IsPreparaionInt
        {
            get { return IsPreparation ? 1 : 0; }
            set { }
        }
    }
}
