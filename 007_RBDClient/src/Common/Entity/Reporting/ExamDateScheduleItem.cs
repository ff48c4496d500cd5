/*
 * Describes one entry of an exam schedule: a subject's code and name, the exam date as text, the
 * exam's global id and its test type code. It holds values only. ExamGlobalId, SubjectCode and
 * TestTypeCode mirror the same-named fields of ExamDateExamItem.
 */
namespace RBD.Client.Common.Entity.Reporting
{
    public class ExamDateScheduleItem
    {
        private int _SubjectCode;
        private string _SubjectName;
        private string _ExamDate;
        private int _ExamGlobalId;
        private int _TestTypeCode;

        public int SubjectCode
        {
            get { return _SubjectCode; }
            set { _SubjectCode = value; }
        }

        public string SubjectName
        {
            get { return _SubjectName; }
            set { _SubjectName = value; }
        }

        public string ExamDate
        {
            get { return _ExamDate; }
            set { _ExamDate = value; }
        }

        public int ExamGlobalId
        {
            get { return _ExamGlobalId; }
            set { _ExamGlobalId = value; }
        }

        public int TestTypeCode
        {
            get { return _TestTypeCode; }
            set { _TestTypeCode = value; }
        }
    }
}
