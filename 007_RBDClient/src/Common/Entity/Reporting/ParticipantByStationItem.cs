/*
 * Holds report rows about people placed at stations and about station workers, as property bags. A
 * few read-only properties assemble display strings from the stored fields.
 * ParticipantByStationItem gives one person with their government, area, school, room and station.
 * SWorkerExItem gives one station worker with document, position, role and place of work.
 * SWorkerExExam and SWorkerExSubject each tie a StationWorkerId to one subject. The computed
 * properties read the fields on every access, so they change as soon as a field is set and nothing
 * is cached.
 */
using System;

namespace RBD.Client.Common.Entity.Reporting
{
    public class ParticipantByStationItem
    {
        private Guid _governmentId;

        public Guid GovernmentId { get { return _governmentId; } set { _governmentId = value; } }

        private Int32 _governmentCode;

        public Int32 GovernmentCode { get { return _governmentCode; } set { _governmentCode = value; } }

        private String _governmentName;

        public String GovernmentName { get { return _governmentName; } set { _governmentName = value; } }

        private Guid _areaId;

        public Guid AreaId { get { return _areaId; } set { _areaId = value; } }

        private Int32 _areaCode;

        public Int32 AreaCode { get { return _areaCode; } set { _areaCode = value; } }

        private String _areaName;

        public String AreaName { get { return _areaName; } set { _areaName = value; } }

        private Guid _schoolId;

        public Guid SchoolId { get { return _schoolId; } set { _schoolId = value; } }

        private Int32 _schoolCode;

        public Int32 SchoolCode { get { return _schoolCode; } set { _schoolCode = value; } }

        private String _schoolName;

        public String SchoolName { get { return _schoolName; } set { _schoolName = value; } }

        private Int64 _notDistributed;

        public Int64 NotDistributed { get { return _notDistributed; } set { _notDistributed = value; } }

        private String _surname;

        public String Surname { get { return _surname; } set { _surname = value; } }

        private String _name;

        public String Name { get { return _name; } set { _name = value; } }

        private String _secondName;

        public String SecondName { get { return _secondName; } set { _secondName = value; } }

        /// <summary>
        /// Joins surname and name with a space, and adds the second name only when it is non-empty;
        /// "A", "B", null gives "A B". A null surname concatenates as empty, so null, "B" gives "
        /// B".
        /// </summary>
        public String FIO { get { return Surname + " " + Name + (!String.IsNullOrEmpty(SecondName) ? " " + SecondName : String.Empty); } }

        private String _room;

        public String Room { get { return _room; } set { _room = value; } }

        private Int32 _stationCode;

        public Int32 StationCode { get { return _stationCode; } set { _stationCode = value; } }

        private String _stationName;

        public String StationName { get { return _stationName; } set { _stationName = value; } }

        /// <summary>
        /// Always carries the " - " separator: code 12 with "X" gives "12 - X", and code 12 with a
        /// null name gives "12 - ".
        /// </summary>
        public String Station { get { return StationCode + " - " + StationName; } }

        private String _stationAddress;

        public String StationAddress { get { return _stationAddress; } set { _stationAddress = value; } }
    }

    /// <summary>
    /// One worker row with Id, code and name triples for government, area and station. The
    /// composite properties below format name with document, position, role and workplace.
    /// </summary>
    public class SWorkerExItem
    {
        private Guid _governmentId;

        public Guid GovernmentId { get { return _governmentId; } set { _governmentId = value; } }

        private Int32 _governmentCode;

        public Int32 GovernmentCode { get { return _governmentCode; } set { _governmentCode = value; } }

        private String _governmentName;

        public String GovernmentName { get { return _governmentName; } set { _governmentName = value; } }

        private Guid _areaId;

        public Guid AreaId { get { return _areaId; } set { _areaId = value; } }

        private Int32 _areaCode;

        public Int32 AreaCode { get { return _areaCode; } set { _areaCode = value; } }

        private String _areaName;

        public String AreaName { get { return _areaName; } set { _areaName = value; } }

        private Guid _stationId;

        public Guid StationId { get { return _stationId; } set { _stationId = value; } }

        private Int32 _stationCode;

        public Int32 StationCode { get { return _stationCode; } set { _stationCode = value; } }

        private String _stationName;

        public String StationName { get { return _stationName; } set { _stationName = value; } }

        private Guid _stationWorkerId;

        public Guid StationWorkerId { get { return _stationWorkerId; } set { _stationWorkerId = value; } }

        /// <summary>
        /// Nullable, unlike the other codes here, so a worker row can have no worker code.
        /// </summary>
        private Int32? _stationWorkerCode;

        public Int32? StationWorkerCode { get { return _stationWorkerCode; } set { _stationWorkerCode = value; } }

        private String _surname;

        public String Surname { get { return _surname; } set { _surname = value; } }

        private String _name;

        public String Name { get { return _name; } set { _name = value; } }

        private String _secondName;

        public String SecondName { get { return _secondName; } set { _secondName = value; } }

        private String _documentSeries;

        public String DocumentSeries { get { return _documentSeries; } set { _documentSeries = value; } }

        private String _documentNumber;

        public String DocumentNumber { get { return _documentNumber; } set { _documentNumber = value; } }

        private String _auditoriumCode;

        public String AuditoriumCode { get { return _auditoriumCode; } set { _auditoriumCode = value; } }

        /// <summary>
        /// Full name followed by the identity document in parentheses.
        /// </summary>
        public String FIODoc
        {
            get
            {
                // Same rule as ParticipantByStationItem.FIO: the second name appears only when it
                // is non-empty.
                var fio = Surname + " " + Name + (!String.IsNullOrEmpty(SecondName) ? " " + SecondName : String.Empty);
                // A null series becomes empty, and the number gets a leading space only when it is
                // present. Trim then removes that space when there is no series: null and "567"
                // give "567", while "12" and "567" give "12 567".
                var doc = ((DocumentSeries ?? String.Empty) + (DocumentNumber != null ? (" " + DocumentNumber) : String.Empty)).Trim();
                // Parentheses are added only when something remains after trimming, so a missing
                // or blank document never prints "()".
                doc = doc.Length > 0 ? "(" + doc + ")" : doc;
                // With a document the result is like "A B (12 567)". Without one it is the name
                // followed by a single space, "A B ".
                return fio + " " + doc;
            }
        }

        private Int32 _sworkerPositionCode;

        public Int32 SWorkerPositionCode { get { return _sworkerPositionCode; } set { _sworkerPositionCode = value; } }

        private String _sworkerPositionName;

        public String SWorkerPositionName { get { return _sworkerPositionName; } set { _sworkerPositionName = value; } }

        /// <summary>
        /// Formats as "code - name"; the Int32 code always prints, as 0 when never set.
        /// </summary>
        public String SWorkerPosition { get { return SWorkerPositionCode + " - " + SWorkerPositionName; } }

        private Int32 _sworkerRoleCode;

        public Int32 SWorkerRoleCode { get { return _sworkerRoleCode; } set { _sworkerRoleCode = value; } }

        private String _sworkerRoleName;

        public String SWorkerRoleName { get { return _sworkerRoleName; } set { _sworkerRoleName = value; } }

        /// <summary>
        /// Same "code - name" form, applied to the role.
        /// </summary>
        public String SWorkerRole { get { return SWorkerRoleCode + " - " + SWorkerRoleName; } }

        private String _sworkerSubjects;

        public String SWorkerSubjects { get { return _sworkerSubjects; } set { _sworkerSubjects = value; } }

        private String _exams;

        public String Exams { get { return _exams; } set { _exams = value; } }

        private Int32 _linkToStation;

        public Int32 LinkToStation { get { return _linkToStation; } set { _linkToStation = value; } }

        /// <summary>
        /// Whether this has a value decides which branch WorkerJob takes.
        /// </summary>
        private Int32? _schoolCode;

        public Int32? SchoolCode { get { return _schoolCode; } set { _schoolCode = value; } }

        private String _schoolName;

        public String SchoolName { get { return _schoolName; } set { _schoolName = value; } }

        private String _notSchoolJob;

        public String NotSchoolJob { get { return _notSchoolJob; } set { _notSchoolJob = value; } }

        /// <summary>
        /// With a school code, 15 and "S" give "15 - S". Without one it falls back to NotSchoolJob,
        /// which can itself be null.
        /// </summary>
        public String WorkerJob { get { return SchoolCode.HasValue ? SchoolCode.Value + " - " + SchoolName : NotSchoolJob; } }

        private String _schoolPosition;

        public String SchoolPosition { get { return _schoolPosition; } set { _schoolPosition = value; } }
    }

    /// <summary>
    /// Ties one worker at one station to a subject through StationId and StationWorkerId.
    /// </summary>
    public class SWorkerExExam
    {
        private Guid _stationId;

        public Guid StationId { get { return _stationId; } set { _stationId = value; } }

        private Guid _stationWorkerId;

        public Guid StationWorkerId { get { return _stationWorkerId; } set { _stationWorkerId = value; } }

        private Int32 _subjectCode;

        public Int32 SubjectCode { get { return _subjectCode; } set { _subjectCode = value; } }

        private String _subjectName;

        public String SubjectName { get { return _subjectName; } set { _subjectName = value; } }

        /// <summary>
        /// Returns the subject name alone; SubjectCode is not included.
        /// </summary>
        public String Subject { get { return SubjectName; } }
    }

    /// <summary>
    /// Ties a worker to a subject through StationWorkerId only, with no station.
    /// </summary>
    public class SWorkerExSubject
    {
        private Guid _stationWorkerId;

        public Guid StationWorkerId { get { return _stationWorkerId; } set { _stationWorkerId = value; } }
        
        private Int32 _subjectCode;

        public Int32 SubjectCode { get { return _subjectCode; } set { _subjectCode = value; } }

        private String _subjectName;

        public String SubjectName { get { return _subjectName; } set { _subjectName = value; } }

        public String Subject { get { return SubjectName; } }
    }
}
