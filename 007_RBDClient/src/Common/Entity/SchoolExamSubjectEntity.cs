/*
 * Describes a participant's exam as linked to a school, with the wave, the test type and exam-pass
 * printing data. It adds display-ready properties and a selection flag that can be read or set as
 * either a bool or an int.
 */
using System;
using RBD.Common.Interfaces;
using RBD.Common.Extensions;
using RBD.Client.Forms.Attributes;

namespace RBD.Client.Common.Entity
{
    public class SchoolExamSubjectEntity : IChooseExtension, IExamBinding
    {
        public Guid ParticipantsExamsID { get; set; }
        public Guid? ParticipantsExamsOnSchoolId { get; set; }

        public Guid? SchoolId { get; set; }
        public int ExamGlobalID { get; set; }
        public string SubjectName { get; set; }
        public int SubjectCode { get; set; }
        public string ExamDate { get; set; }
        public int WaveCode { get; set; }
        public string WaveName { get; set; }
        public string SchoolName { get; set; }
        public string ShortName { get; set; }
        public int SchoolCode { get; set; }
        public int TestTypeCode { get; set; }

        /// <summary>
        /// Formats the stored ExamDate string through ToDateString every time it is read.
        /// </summary>
        public string ExDate
        {
            get
            {
                return ExamDate.ToDateString();
            }
        }

        public bool Choose { get; set; }

        /// <summary>
        /// This is an integer view of Choose. Any positive value sets it to true, and zero or a
        /// negative value sets it to false; the getter returns only 1 or 0. For example, setting 5
        /// reads back as 1.
        /// </summary>
        public int ChooseInt
        {
            get
            {
                return Choose ? 1 : 0;
            }
            set
            {
                Choose = value > 0;
            }
        }

        public string TestTypeName
        {
            get
            {
                return Domain.DatTestTypesHelper.GetTestTypeName(TestTypeCode);
            }
        }

        public DateTime? ExamPassLastPrintDate { get; set; }
        public int? ExamPassStatus { get; set; }
        /// <summary>
        /// Empty unless both the status and the last print date are present. Otherwise it is the
        /// pass-type text, a space, and the short date.
        /// </summary>
        public string ExamPassInfo
        {
            get
            {
                return (!ExamPassStatus.HasValue || !ExamPassLastPrintDate.HasValue) ? string.Empty :
                    Client.Domain.RbdExamPassport.GetExamPassTypeString(ExamPassStatus.Value) + " " +
                    ExamPassLastPrintDate.Value.ToShortDate();
            }
        }
        public DateTime? ExamPassIssueDate { get; set; }
    }
}
