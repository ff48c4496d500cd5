/*
 * Display row for a participant's exam result, keyed by Guid through BaseGuidKey. Name and
 * document parts are set separately and combined into Fio and Document by the extension helpers.
 * Mark5 is turned into text by ConsolidationExtensions, and ExamDate is parsed each time ExamName
 * is read.
 */
using System;
using RBD.Client.Domain.Base;
using RBD.Client.Extensions;

namespace RBD.Client.Common.Entity
{
    public class ParticipantAnswerMain : BaseGuidKey<ParticipantAnswerMain>
    {
        public override Guid Id { get; set; }

        public int SchoolCode { get; set; }

        public int StationCode { get; set; }

        string _surname;
        string _secondName;
        string _name;

        /// <summary>
        /// The getters are private, so outside code can set the name parts but can read them only
        /// through Fio.
        /// </summary>
        public string Surname { private get { return _surname; } set { _surname = value; } }
        public string SecondName { private get { return _secondName; } set { _secondName = value; } }
        public string Name { private get { return _name; } set { _name = value; } }

        public string Fio { get { return FioExtensions.GetFullName(Surname, Name, SecondName); } }

        public string DocumentSeries { get; set; }

        public string DocumentNumber { get; set; }

        public string Document { get { return DocumentExtensions.GetFullName(DocumentSeries, DocumentNumber); } }

        public string ProcessConditionName { get; set; }

        public int? PrimaryMark { get; set; }

        public int? Mark100 { get; set; }

        public int Mark5 { get; set; }

        public string OpusResultName
        {
            get
            {
                return ConsolidationExtensions.Mark5ToString(Mark5);
            }
        }

        public string ExamDate { get; set; }

        public string SubjectName { get; set; }

        public string ExamName
        {
            // Convert.ToDateTime parses ExamDate with the current culture on each read. A null
            // ExamDate formats as 01.01.0001, and text that is not a date throws FormatException.
            get { return string.Format("{0} ({1:dd.MM.yyyy})", SubjectName, Convert.ToDateTime(ExamDate)); }
        }



    }

}
