/*
 * Turns the exam list from DatExams.FindAll() into the global ids of exams matching a date, a
 * verbal flag and a test type. The properties have public setters and are read on each GetIds
 * call.
 */
using System.Linq;
using RBD.Common.Enums;

namespace RBD.Client.Domain
{
    public class ExamIdsSelector
    {
        public ExamIdsSelector(string examDate, bool isVerbal, TestTypeCode testType)
        {
            ExamDate = examDate;
            IsVerbal = isVerbal;
            TestTypeCode = testType;
        }
        
        public int[] GetIds()
        {
            // A null or empty ExamDate switches the date filter off, so exams of every date match.
            return DatExams.FindAll()
                .Where(x => x.ExamDate == ExamDate || string.IsNullOrEmpty(ExamDate))
                .Where(x => x.SubjectCode.IsVoice == IsVerbal)
                .Where(x => x.TestTypeCode == (int)TestTypeCode)
                .Select(x => x.ExamGlobalID).ToArray();
        }

        public string ExamDate { get; set; }

        public bool IsVerbal { get; set; }

        public TestTypeCode TestTypeCode { get; set; }
    }
}
