/*
 * Collects the filter choices for the station appointment view: exam form, show type, exam date,
 * subject, territory lists and format code, most of them as public fields.
 */
using System.Linq;
using RBD.Client.Domain;

namespace RBD.Client.Common.FilterEntity
{
    using Domain.Queryes;
    using RBD.Common.Enums;
    using System;

    public class PPEAppointmentFilterEntity
    {
        public bool IsSpecialPlaces;
        
        private bool onlyLab;

        public bool OnlyLab
        {
            get { return onlyLab; }
            set { onlyLab = value; }
        }

        public GiaForm GiaForm;

        public ShowType ShowType;

        public string ExamDate;

        public int? SubjectCode;

        public DatExams Exam
        {
            get
            {
                if (!SubjectCode.HasValue)
                    return null;
                // Returns null when no subject is set. Otherwise it scans every exam from
                // DatExams.FindAll on each read and returns the first whose date string and
                // subject code both match, or null if none does.
                return DatExams.FindAll().FirstOrDefault(x=> x.ExamDate==ExamDate && x.SubjectCode.SubjectCode == SubjectCode.Value);
            }
        }
         
        public Guid[] GovernmentsList;

        public Guid[] AreasList;

        public int[] VerbalExamsList;

        public int ExamFormatCode;
    }
}
