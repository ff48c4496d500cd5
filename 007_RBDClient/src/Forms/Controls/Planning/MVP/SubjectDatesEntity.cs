/*
 * For one subject and wave, picks from the exam catalogue the main exam date and up to two reserve
 * dates, each with its global exam ID.
 */
using System;
using System.Linq;
using DevExpress.XtraNavBar;
using RBD.Client.Domain;
using RBD.Common.Enums;

namespace RBD.Client.Forms.Controls.Planning.MVP
{
    internal class SubjectDatesEntity
    {
        public SubjectDatesEntity(int subjectCode, string subjectCodeName, int waveCode)
        {
            SubjectCode = subjectCode;
            SubjectCodeName = subjectCodeName;
            // Because the list is sorted by ExamDateNormalize first, First picks the earliest exam
            // of each kind and Skip(1) the second-earliest reserve.
            var allExamDat = DatExams.FindAll().Where(x => x.WaveCode == waveCode)
                .Where(x => x.SubjectCode.SubjectCode == subjectCode).OrderBy(x => x.ExamDateNormalize).ToList();

            var mainDate = allExamDat.Where(x => x.ExamType == ExamType.Main);
            // With no main exam, MainDate keeps default(DateTime) and MainExamId stays 0; the
            // reserve fields behave the same way when their exams are absent.
            if(mainDate.Any())
            {
                MainDate = mainDate.First().ExamDateNormalize.Value;
                MainExamId = mainDate.First().ExamGlobalID;
            }

            var secondDate = allExamDat.Where(x => x.ExamType == ExamType.Reserve);
            if (secondDate.Any())
            {
                SecondDate = secondDate.First().ExamDateNormalize.Value;
                SecondExamId = secondDate.First().ExamGlobalID;
            }

            // SecondDate2 is filled only when there is a second reserve exam; any further reserves
            // are ignored.
            if (secondDate.Count() > 1)
            {
                SecondDate2 = secondDate.Skip(1).First().ExamDateNormalize.Value;
                SecondExamId2 = secondDate.Skip(1).First().ExamGlobalID;
            }
        }

        public int SubjectCode { get; private set; }

        public string SubjectCodeName { get; private set; }

        public DateTime MainDate { get; private set; }

        public DateTime SecondDate { get; private set; }
        public DateTime SecondDate2 { get; private set; }

        public int MainExamId { get; private set; }
        public int SecondExamId { get; private set; }
        public int SecondExamId2 { get; private set; }
    }
}
