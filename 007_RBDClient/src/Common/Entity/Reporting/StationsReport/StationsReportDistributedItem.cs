/*
 * Carries one participant's distribution to a station for a given exam, with school, class and
 * identity document data. It also exposes a combined full name.
 */
using System;
using RBD.Client.Extensions;

namespace RBD.Client.Common.Entity.Reporting.StationsReport
{
    public class StationsReportDistributedItem
    {
        public Guid StationId { get; set; }
        public int ExamGlobalId { get; set; }
        public string ExamDate { get; set; }
        public int SubjectCode { get; set; }
        public string SubjectName { get; set; }

        public Guid SchoolId { get; set; }
        public int SchoolCode { get; set; }
        public string SchoolName { get; set; }

        public string PClass { get; set; }

        public Guid ParticipantId { get; set; }
        public string Surname { get; set; }
        public string Name { get; set; }
        public string SecondName { get; set; }
        public string DocumentSeries { get; set; }
        public string DocumentNumber { get; set; }

        /// <summary>
        /// Built on each read by the GetFullName extension from Surname, Name and SecondName, in
        /// that order.
        /// </summary>
        public string Fio
        {
            get
            {
                return Surname.GetFullName(Name, SecondName);
            }
        }
    }


}
