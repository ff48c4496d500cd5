/*
 * Row for an exam export list that inherits its selection handling from ChooseEntity and holds a
 * wave, subject, date and per-exam counts. The write-only ExamDateString and ExamTypeNameProperty
 * setters turn raw string and int values into the typed ExamDate and ExamTypeName.
 */
using System;
using System.Collections.Generic;
using RBD.Client.Services.Import.Common.Entities.UIEntities;
using RBD.Common.Enums;

namespace RBD.Client.Common.Entity
{
    public class ExportExamsEntity : ChooseEntity
    {
        /// <summary>
        /// Код глобального экзамена
        /// </summary>
        public int ExamGlobalID { get; set; }

        public int WaveCode { get; set; }

        public string WaveName { get; set; }

        public string WaveCodeName { get { return string.Format("{0} - {1}", WaveCode, WaveName); } }

        public string ExamDateEx { get; set; }

        public DateTime ExamDate { get; set; }

        public string ExamDateString
        {
            set
            {
                // Text that does not parse leaves ExamDate at its earlier value, which is
                // DateTime.MinValue if nothing set it before.
                DateTime examDate; if (DateTime.TryParse(value, out examDate)) ExamDate = examDate;
            }
        }

        public List<int> Exams { get; set; }
        public string Subjects { get; set; }
        public int SubjectCode { get; set; }
        public string SubjectName { get; set; }
        public string SubjectCodeName { get { return string.Format("{0} - {1}", SubjectCode, SubjectName); } }

        public int PPECount { get; set; }
        public int ParticipantCount { get; set; }
        public int WorkerCount { get; set; }
        public int AuditoriumCount { get; set; }
        public ExamType ExamTypeName { get; set; }
        
        public int ExamTypeNameProperty
        {
            set
            {
                // The cast accepts any int, so a value with no named ExamType member is kept as a
                // bare number.
                ExamTypeName = (ExamType)value;
            }
        }

        /// <summary>
        /// Sum of the four counts, e.g. 2 PPE + 30 participants + 5 workers + 4 auditoriums gives
        /// 41.
        /// </summary>
        public int ItemsCount { get { return PPECount + ParticipantCount + WorkerCount + AuditoriumCount; } }
    }
}
