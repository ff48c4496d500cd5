/*
 * Serializable record for a PPE worker who is not a participant, holding station, assignment and
 * auditorium identifiers, name parts, position, workplace data and two lists of subject codes.
 * Read-only properties derive display values: FIO joins the name parts, Workplace picks the school
 * name or the non-school job, and ExamSubjectString turns the exam codes into sorted subject
 * names. IsWorkerLocked combines the auditorium assignment with the StationOnExamLock value, whose
 * getter is private, to tell whether the worker is blocked from distribution. The constructor
 * creates both code lists empty so the derived string can be built without a null check.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

using RBD.Client.Common.Entity.Reporting;
using RBD.Client.Domain;
using RBD.Client.Domain.Extensions;
using RBD.Common.Enums;


namespace RBD.Client.Common.Entity
{
    /// <summary>
    /// Запись не участника ППЭ
    /// </summary>
    [Serializable]
    public class PPEWorkerEntity
    {
        /// <summary>
        /// Both lists start empty because ExamSubjectString enumerates ExamSubjectCodes directly
        /// and would throw if it were null; the public setters can still assign null afterwards.
        /// </summary>
        public PPEWorkerEntity()
        {
            SubjectCodes = new List<int>();
            ExamSubjectCodes = new List<int>();
        }

        /// <summary>
        /// Распределен ли организатор
        /// </summary>
        private int _IsAppointed;
        /// <summary>
        /// Stored as an int rather than a bool; no mapping of its values is done in this class.
        /// </summary>
        public int IsAppointed
        {
            get { return _IsAppointed; }
            set { _IsAppointed = value; }
        }

        private bool _Choose;
        public bool Choose
        {
            get { return _Choose; }
            set { _Choose = value; }
        }

        /// <summary>
        /// Идентификатор ППЭ
        /// </summary>
        private Guid _StationID;
        public Guid StationID
        {
            get { return _StationID; }
            set { _StationID = value; }
        }

        private Guid _StationWorkerID;
        public Guid StationWorkerID
        {
            get { return _StationWorkerID; }
            set { _StationWorkerID = value; }
        }

        /// <summary>
        /// Идентификатор от ГУ
        /// </summary>
        private Guid _SWGovernmentID;

        public Guid SWGovernmentID
        {
            get { return _SWGovernmentID; }
            set { _SWGovernmentID = value; }
        }

        private Nullable<Guid> _StationWorkerOnExamID;
        public Nullable<Guid> StationWorkerOnExamID
        {
            get { return _StationWorkerOnExamID; }
            set { _StationWorkerOnExamID = value; }
        }
        
        /// <summary>
        /// Распределенный ргуляр
        /// </summary>
        private Nullable<Guid> _StationWorkerOnStationID;
        public Nullable<Guid> StationWorkerOnStationID
        {
            get { return _StationWorkerOnStationID; }
            set { _StationWorkerOnStationID = value; }
        }

        /// <summary>
        /// Аудитория
        /// </summary>
        private Nullable<Guid> _AuditoriumID;
        public Nullable<Guid> AuditoriumID
        {
            get { return _AuditoriumID; }
            set { _AuditoriumID = value; }
        }

        private int _Code;
        public int Code
        {
            get { return _Code; }
            set { _Code = value; }
        }

        private string _Surname;
        public string Surname
        {
            get { return _Surname; }
            set { _Surname = value; }
        }

        private string _Name;
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        private string _SecondName;
        public string SecondName
        {
            get { return _SecondName; }
            set { _SecondName = value; }
        }

        private WorkerType _WorkerType;
        public WorkerType WorkerType
        {
            get { return _WorkerType; }
            set { _WorkerType = value; }
        }

        /// <summary>
        /// string.Format turns null parts into empty strings, so Surname "Ivanov", Name "Petr" and
        /// a null SecondName give "Ivanov Petr " with a trailing space.
        /// </summary>
        public string FIO
        {
            get { return string.Format("{0} {1} {2}", Surname, Name, SecondName); }
        }
        private int _WorkerPositionID;
        public int WorkerPositionID
        {
            get { return _WorkerPositionID; }
            set { _WorkerPositionID = value; }
        }
        private WorkerPositionCode _SWorkerPositionID;
        public WorkerPositionCode SWorkerPositionID
        {
            get { return _SWorkerPositionID; }
            set { _SWorkerPositionID = value; }
        }
        private string _SchoolName;
        public string SchoolName
        {
            get { return _SchoolName; }
            set { _SchoolName = value; }
        }
        private string _NotSchoolJob;
        public string NotSchoolJob
        {
            get { return _NotSchoolJob; }
            set { _NotSchoolJob = value; }
        }
        /// <summary>
        /// Falls back to NotSchoolJob when SchoolName is null or empty: SchoolName "" and
        /// NotSchoolJob "Clinic" give "Clinic"; if both are empty the result is whatever
        /// NotSchoolJob holds, possibly null.
        /// </summary>
        public string Workplace
        {
            get { return string.IsNullOrEmpty(SchoolName) ? NotSchoolJob : SchoolName; }
        }

        private string _PositionName;
        public string PositionName
        {
            get { return _PositionName; }
            set { _PositionName = value; }
        }
        private string _PPEPosition;
        public string PPEPosition
        {
            get { return _PPEPosition; }
            set { _PPEPosition = value; }
        }

        /// <summary>
        /// Its getter is private, so outside this class the value can only be written;
        /// IsWorkerLocked is the only reader shown.
        /// </summary>
        private int _StationOnExamLock;
        /// <summary>
        /// Блокировка от распределения вручную
        /// </summary>
        public int StationOnExamLock
        {
            private get { return _StationOnExamLock; }
            set { _StationOnExamLock = value; }
        }

        /// <summary>
        /// Блокировка от распределения
        /// </summary>
        public bool IsWorkerLocked
        {
            // True when an auditorium is assigned or the lock is positive: AuditoriumID null with
            // lock 0 gives false, lock 1 gives true, and a negative lock counts as unlocked.
            get { return AuditoriumID != null || StationOnExamLock > 0; }
        }
        /// <summary>
        /// Название специализации организатора
        /// </summary>
        public string SubjectSpecialize { get; set; }
        /// <summary>
        /// Коды специалоизаций организатора
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<int> SubjectCodes { get; set; }
        /// <summary>
        /// Коды экзаменов организатора
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<int> ExamSubjectCodes { get; set; }
        /// <summary>
        /// Sorts the codes ascending, looks each up with DatSubjects.FindByCode and joins the
        /// SubjectCodeName values with ", "; codes {7, 2} give the name for 2 followed by the name
        /// for 7, and a repeated code appears twice.
        /// </summary>
        public string ExamSubjectString
        {
            get
            {
                return string.Join(", ", ExamSubjectCodes.OrderBy(x => x).Select(x => DatSubjects.FindByCode(x).SubjectCodeName).ToArray());
            }
        }
    }
}
