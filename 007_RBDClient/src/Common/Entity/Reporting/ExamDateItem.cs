/*
 * One report row for a participant in the exam-date report. The government, area and school each
 * carry an id, a numeric code and a name, followed by the participant's class, name parts and
 * document. The read-only FIO and Document properties compose display text from the stored parts
 * on every read. ExamDublicates and ReserveExams arrive as ready-made strings and are not
 * interpreted here.
 */
using System;

namespace RBD.Client.Common.Entity.Reporting
{
    public class ExamDateItem
    {
        private Guid _GovernmentId;
        private int _GovernmentCode;
        private string _GovernmentName;
        private Guid _AreaId;
        private int _AreaCode;
        private string _AreaName;
        private Guid _SchoolId;
        private int _SchoolCode;
        private string _SchoolName;
        private Guid _ParticipantId;
        private string _PClass;
        private string _Surname;
        private string _Name;
        private string _SecondName;
        private string _DocumentSeries;
        private string _DocumentNumber;
        private string _ExamDublicates;
        private string _ReserveExams;
        private int _DopuskGia;

        public Guid GovernmentId
        {
            get { return _GovernmentId; }
            set { _GovernmentId = value; }
        }

        public int GovernmentCode
        {
            get { return _GovernmentCode; }
            set { _GovernmentCode = value; }
        }

        public string GovernmentName
        {
            get { return _GovernmentName; }
            set { _GovernmentName = value; }
        }

        public Guid AreaId
        {
            get { return _AreaId; }
            set { _AreaId = value; }
        }

        public int AreaCode
        {
            get { return _AreaCode; }
            set { _AreaCode = value; }
        }

        public string AreaName
        {
            get { return _AreaName; }
            set { _AreaName = value; }
        }

        public Guid SchoolId
        {
            get { return _SchoolId; }
            set { _SchoolId = value; }
        }

        public int SchoolCode
        {
            get { return _SchoolCode; }
            set { _SchoolCode = value; }
        }

        public string SchoolName
        {
            get { return _SchoolName; }
            set { _SchoolName = value; }
        }

        public Guid ParticipantId
        {
            get { return _ParticipantId; }
            set { _ParticipantId = value; }
        }

        public string PClass
        {
            get { return _PClass; }
            set { _PClass = value; }
        }

        public string Surname
        {
            get { return _Surname; }
            set { _Surname = value; }
        }

        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        public string SecondName
        {
            get { return _SecondName; }
            set { _SecondName = value; }
        }

        public string FIO
        {
            // Surname and Name are always joined by one space, and SecondName is appended only
            // when it is non-empty. For example, S, N and null give "S N", while S, N and P give
            // "S N P". A null Surname concatenates as empty, which leaves a leading space, as in "
            // N".
            get { return Surname + " " + Name + (!string.IsNullOrEmpty(SecondName) ? " " + SecondName : string.Empty); }
        }

        public string DocumentSeries
        {
            get { return _DocumentSeries; }
            set { _DocumentSeries = value; }
        }

        public string DocumentNumber
        {
            get { return _DocumentNumber; }
            set { _DocumentNumber = value; }
        }

        public string Document
        {
            // A null series becomes empty and a null number adds nothing, then Trim removes edge
            // spaces. Series "12" with number "345" gives "12 345". A null series gives "345"
            // rather than " 345", and both null give an empty string. An empty, non-null number
            // still adds a space, which Trim then drops.
            get { return ((DocumentSeries ?? string.Empty) + (DocumentNumber != null ? " " + DocumentNumber : string.Empty)).Trim(); }
        }

        public string ExamDublicates
        {
            get { return _ExamDublicates; }
            set { _ExamDublicates = value; }
        }

        public string ReserveExams
        {
            get { return _ReserveExams; }
            set { _ReserveExams = value; }
        }

        public int DopuskGia
        {
            get { return _DopuskGia; }
            set { _DopuskGia = value; }
        }
    }
}
