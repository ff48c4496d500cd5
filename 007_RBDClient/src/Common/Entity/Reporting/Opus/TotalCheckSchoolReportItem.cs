/*
 * Holds one flat report row that joins a school, an exam subject, a responsible person's name and
 * one participant's identity document. It adds two computed name strings for display.
 */
using System;

using RBD.Client.Extensions;

namespace RBD.Client.Common.Entity.Reporting.Opus
{
    public class TotalCheckSchoolReportItem
    {
        public Guid SSchoolID { get; set; }
        public int SSchoolCode { get; set; }
        public string SSchoolName { get; set; }
        public int ExamGlobalId { get; set; }
        public int SubjectCode { get; set; }
        public string SubjectName { get; set; }
        public string ExamDate { get; set; }
        public string ChargeFIO { get; set; }
        public Guid SchoolId { get; set; }
        public int SchoolCode { get; set; }
        public string SchoolName { get; set; }
        public int GovernmentCode { get; set; }
        public string PClass { get; set; }
        public Guid ParticipantId { get; set; }
        public string Surname { get; set; }
        public string Name { get; set; }
        public string SecondName { get; set; }
        public string DocumentSeries { get; set; }
        public string DocumentNumber { get; set; }

        public string FIO
        {
            get
            {
               // SecondName is appended only when it is non-empty, so Surname "A", Name "B" and
               // SecondName "" give "A B" with no trailing space.
               return Surname + " " + Name + (!String.IsNullOrEmpty(SecondName) ? " " + SecondName : String.Empty);
            }
        }

        public string ShortName
        {
            get
            {
                // Shortens ChargeFIO, not the participant's FIO, through the GetShortName
                // extension method imported from RBD.Client.Extensions.
                return ChargeFIO.GetShortName();
            }
        }
    }
}
