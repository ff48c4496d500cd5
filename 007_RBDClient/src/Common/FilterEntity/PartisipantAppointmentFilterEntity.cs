/*
 * Filter settings for participant appointment lists, with Exam resolving the selected subject
 * against the main filter's exam date.
 */
using RBD.Client.Domain;
using RBD.Client.Forms.Controls.Planning.MVP;
using System;
using System.Linq;

namespace RBD.Client.Common.FilterEntity
{
    public class PartisipantAppointmentFilterEntity
    {
        public IExamMainControl MainFilter;
        public Int32? SubjectCode;
        public Boolean OnlyNotDistributed;
        public Boolean PartisipantLimit;
        public int ExamFormatCode;
        public Boolean OnlyGiaAllowed;
        public DatExams Exam
        {
            get
            {
                if (!SubjectCode.HasValue) return null;
                // Null when no subject is set or no exam matches; MainFilter must be set whenever
                // SubjectCode has a value.
                return DatExams.FindAll().FirstOrDefault(x => x.ExamDateNormalize == MainFilter.ExamDate && x.SubjectCode.SubjectCode == SubjectCode.Value);
            }
        }
    }
}
