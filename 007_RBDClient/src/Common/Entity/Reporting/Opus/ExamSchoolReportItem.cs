/*
 * Holds one flat report row pairing a school with an exam and its subject, with the exam date kept
 * as preformatted text rather than a DateTime.
 */
using System;

namespace RBD.Client.Common.Entity.Reporting.Opus
{
    public class ExamSchoolReportItem
    {
        public Guid SSchoolID { get; set; }
        public int SSchoolCode { get; set; }
        public string SSchoolName { get; set; }
        public int GovernmentCode { get; set; }
        public int ExamGlobalId { get; set; }
        public int SubjectCode { get; set; }
        public string SubjectName { get; set; }
        public string ExamDate { get; set; }
    }
}
