/*
 * Display row for an appeal, keyed by Guid through BaseGuidKey. It combines exam, participant-name
 * and document parts into single text columns. The parts can be set from outside but read only
 * through Exam, Fio and Document. NullObject is a shared instance of the INull-marked subclass.
 */
using System;
using RBD.Client.Domain.Base;
using RBD.Client.Extensions;

namespace RBD.Client.Common.Entity
{
    public class ParticipantAppealMain : BaseGuidKey<ParticipantAppealMain>
    {
        public override Guid Id { get; set; }

        int _subjectCode;
        string _subjectName;
        string _examDate;

        public int SubjectCode { private get { return _subjectCode; } set { _subjectCode = value; } }
        public string SubjectName { private get { return _subjectName; } set { _subjectName = value; } }
        public string ExamDate { private get { return _examDate; } set { _examDate = value; } }


        public string Exam {
            get
            {
                // A null or empty subject name gives an empty string whatever the code and date
                // are. Otherwise code 2 with name "Физика" gives "2 - Физика (…)", with ExamDate
                // inserted as unparsed text.
                if(string.IsNullOrEmpty(_subjectName)) return string.Empty;

                return string.Format("{0} - {1} ({2})", _subjectCode, _subjectName, _examDate);
            }
        }

        public int SchoolCode { get; set; }

        public int StationCode { get; set; }

        public string AuditoriumCode { get; set; }

        string _surname;
        string _secondName;
        string _name;

        public string Surname { private get { return _surname; } set { _surname = value; } }
        public string SecondName { private get { return _secondName; } set { _secondName = value; } }
        public string Name { private get { return _name; } set { _name = value; } }

        public string Fio { get { return FioExtensions.GetFullName(Surname, Name, SecondName); } }

        public string DocumentSeries { get; set; }

        public string DocumentNumber { get; set; }

        public string Document
        {
            // Series and number are joined with one space, so a null series with number "123456"
            // gives " 123456".
            get { return string.Format("{0} {1}", DocumentSeries, DocumentNumber); } }

        public string AppealTypeName { get; set; }

        public string AppealConditionName { get; set; }

        public DateTime CreateTime { get; set; }

        public bool DeclinedByCommittee { get; set; }

        public string AppealComment { get; set; }

        public int? IdentityValue { get; set; }

        /// <summary>
        /// A shared static instance that callers can compare against, or test for INull, instead of
        /// passing null.
        /// </summary>
        public static readonly ParticipantAppealMainNull NullObject = new ParticipantAppealMainNull();

    }

    /// <summary>
    /// Adds no members besides the INull marker, so it behaves as an empty ParticipantAppealMain.
    /// </summary>
    public class ParticipantAppealMainNull : ParticipantAppealMain, INull
    {


    }
}
