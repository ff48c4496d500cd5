/*
 * Carries one participant row for CSV output through LINQtoCSV, along with school and selection
 * data kept next to it.
 */
using LINQtoCSV;
using System;

namespace RBD.Client.Common.Entity
{
    public class ParticipantFbsExportEntity
    {
        public Guid SchoolId { get; set; }
        public int SchoolCode { get; set; } 
        public string SchoolName { get; set; }
        /// <summary>
        /// Joins code and name with a bare hyphen, so 12 and Lyceum give "12-Lyceum".
        /// </summary>
        public string SchoolCodeName { get { return string.Format("{0}-{1}", SchoolCode, SchoolName); } }
        public Guid ParticipantId { get; set; }
        /// <summary>
        /// FieldIndex 1 to 5 order the columns as surname, name, second name, document series,
        /// document number.
        /// </summary>
        [CsvColumn(FieldIndex = 1)]
        public string Surname { get; set; }
        [CsvColumn(FieldIndex = 2)]
        public string Name { get; set; }
        [CsvColumn(FieldIndex = 3)]
        public string SecondName { get; set; }
        [CsvColumn(FieldIndex = 4)]
        public string DocumentSeries { get; set; }
        [CsvColumn(FieldIndex = 5)]
        public string DocumentNumber { get; set; }
        public string Fio { get { return string.Format("{0} {1} {2}", Surname, Name, SecondName); } }
        public bool Choose { get; set; }
    }
}
