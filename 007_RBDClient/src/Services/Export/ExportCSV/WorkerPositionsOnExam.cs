/*
 * Holds one record that pairs a station and an exam with one integer value per staff role, as
 * plain settable properties with no logic or validation.
 */
using System;

namespace RBD.Client.Services.Export.ExportCSV
{
    public class WorkerPositionsOnExam
    {
        public Guid StationId { get; set; }
        public int ExamGlobalId { get; set; }
        /// <summary>
        /// The date is kept as a string, so its format is whatever the code that fills this record
        /// writes.
        /// </summary>
        public string ExamDate { get; set; }
        public int SubjectCode { get; set; }


        /// <summary>
        /// Each role property is zero until it is set.
        /// </summary>
        public int StationManager { get; set; }
        public int OrganizerInAuditorium { get; set; }
        public int OrganizerOutAuditorium { get; set; }
        public int Assistant { get; set; }
        public int AuthorizedGek { get; set; }
        public int PublicObserver { get; set; }
        public int TechnicalSpecialist { get; set; }
        public int Laborant { get; set; }
        public int Interlocutor { get; set; }
        public int ChemicalExpert { get; set; }
    }
}
