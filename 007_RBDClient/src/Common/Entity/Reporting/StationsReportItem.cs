/*
 * Models one exam-station row for reporting: station, school, region and government details, plus
 * the list of exams held there. Most derived properties are recomputed from Exams on every read,
 * so Exams must be assigned before any of them is used. The worker lists filter each exam's
 * Workers by position code and drop repeats by StationWorkerId. The agent is looked up only in the
 * first exam, while the auditorium count spans all exams. Clone copies the item and gives the copy
 * its own list of cloned exams.
 */
using System.Collections.Generic;
using System.Linq;

namespace RBD.Client.Common.Entity.Reporting
{
    public class StationsReportItem : System.ICloneable
    {
        /// <summary>
        /// Position code that ExamenatorVerbal matches against SWorkerPositionCode; unlike the
        /// other roles it is not taken from the WorkerPositionCode enum.
        /// </summary>
        private const int VerbalExamenatorPositionCode = 10;

        private int _regionCode;
        private string _regionName;
        private int _governmentCode;
        private string _governmentName;

        private bool _isSeatingExists;

        public int RegionCode
        {
            get { return _regionCode; }
            set { _regionCode = value; }
        }

        public string RegionName
        {
            get { return _regionName; }
            set { _regionName = value; }
        }

        public int GovernmentCode
        {
            get { return _governmentCode; }
            set { _governmentCode = value; }
        }

        public string GovernmentName
        {
            get { return _governmentName; }
            set { _governmentName = value; }
        }

        public bool SeatingExists
        {
            get { return _isSeatingExists; }
            set { _isSeatingExists = value; }
        }

        public bool IktExamExists
        {
            // True when at least one exam has SubjectCode 5; an empty Exams list gives false.
            get { return Exams.Any(examsItem => examsItem.SubjectCode == 5); }
        }

        private System.Guid _stationId;
        private int _stationCode;
        private string _stationName;
        private string _stationAddress;
        private string _schoolName;
        private string _schoolDirectorFIO;
        private int? _schoolCode;

        public System.Guid StationId
        {
            get { return _stationId; }
            set { _stationId = value; }
        }

        public int StationCode
        {
            get { return _stationCode; }
            set { _stationCode = value; }
        }

        public string StationName
        {
            get { return _stationName; }
            set { _stationName = value; }
        }

        public string StationAddress
        {
            get { return _stationAddress; }
            set { _stationAddress = value; }
        }

        public string SchoolName
        {
            get { return _schoolName; }
            set { _schoolName = value; }
        }

        public string SchoolDirectorFIO
        {
            get { return _schoolDirectorFIO; }
            set { _schoolDirectorFIO = value; }
        }

        public int? SchoolCode
        {
            get { return _schoolCode; }
            set { _schoolCode = value; }
        }

        /// <summary>
        /// Отдать внутренних руководителей аудиторий (без учета сдаваемых предметов)
        /// </summary>
        public List<SRWorkerItem> InsideAudManagers
        {
            get
            {
                // Workers are gathered in exam order, and a worker found in several exams is added
                // once, keeping the earliest instance: the same StationWorkerId in exams 1 and 2
                // yields one entry, taken from exam 1.
                var result = new List<SRWorkerItem>();
                foreach (var exam in Exams)
                {
                    foreach (var worker in exam.Workers.Where(x => x.SWorkerPositionCode == (int) RBD.Common.Enums.WorkerPositionCode.Organizer))
                    {
                        var localWorker = worker;
                        // Each candidate is checked against everything already collected, so the
                        // cost grows with the square of the number of matching workers.
                        if (result.Count(y => y.StationWorkerId == localWorker.StationWorkerId) == 0)
                        {
                            result.Add(worker);
                        }
                    }
                }
                return result;
            }
        }

        /// <summary>
        /// Отдать всех экзаменаторов-собеседников
        /// </summary>
        public List<SRWorkerItem> ExamenatorVerbal
        {
            get
            {
                var result = new List<SRWorkerItem>();
                foreach (var exam in Exams)
                {
                    // Same gathering and de-duplication as InsideAudManagers, filtered by
                    // VerbalExamenatorPositionCode instead.
                    foreach (var worker in exam.Workers.Where(x => x.SWorkerPositionCode == VerbalExamenatorPositionCode))
                    {
                        var localWorker = worker;
                        if (result.Count(y => y.StationWorkerId == localWorker.StationWorkerId) == 0)
                        {
                            result.Add(worker);
                        }
                    }
                }
                return result;
            }
        }

        /// <summary>
        /// Отдать внешних руководителей аудиторий (без учета сдаваемых предметов)
        /// </summary>
        public List<SRWorkerItem> OutsideAudManagers
        {
            get
            {
                var result = new List<SRWorkerItem>();
                foreach (var exam in Exams)
                {
                    // Same gathering and de-duplication as InsideAudManagers, but for the
                    // OrganizerOutAuditorium position.
                    foreach (var worker in exam.Workers.Where(x => x.SWorkerPositionCode == (int) RBD.Common.Enums.WorkerPositionCode.OrganizerOutAuditorium))
                    {
                        var localWorker = worker;
                        if (result.Count(y => y.StationWorkerId == localWorker.StationWorkerId) == 0)
                        {
                            result.Add(worker);
                        }
                    }
                }
                return result;
            }
        }

        /// <summary>
        /// Агент ППЭ
        /// </summary>
        public SRWorkerItem Agent
        {
            get
            {
                SRWorkerItem result = null;
                // Only the first exam's workers are searched; with no exams the result stays null.
                if (Exams.Count > 0)
                {
                    var agents = Exams[0].Workers.Where(x => x.SWorkerPositionCode == (int) RBD.Common.Enums.WorkerPositionCode.StationAgent).ToList();
                    // Exactly one agent is required: zero matches and several matches both leave
                    // the result null rather than picking one.
                    if (agents.Count == 1)
                    {
                        result = agents[0];
                    }
                }
                return result;
            }
        }

        public string AgentShortFIO
        {
            // Agent is evaluated twice here, and the search runs again each time; a missing or
            // ambiguous agent gives an empty string.
            get {return Agent != null ? Agent.FIO : string.Empty;}
        }

        /// <summary>
        /// Экзамены проходящие в ППЭ 
        /// </summary>
        private List<StationsReportExamsItem> _exams;

        public List<StationsReportExamsItem> Exams
        {
            get { return _exams; }
            set { _exams = value; }
        }

        /// <summary>
        /// Первый экзамен
        /// </summary>
        public StationsReportExamsItem ExamFirst
        {
            // First() throws InvalidOperationException when Exams is empty, so callers need at
            // least one exam.
            get {return Exams.First();}
        }

        /// <summary>
        /// Кол-во аудиторий, участвующих в экзаменах ППЭ
        /// </summary>
        public int ExamAuditoriumsCount
        {
            get
            {
                // The set merges auditorium codes across all exams so that a shared auditorium
                // counts once; for example, exam A with 101 and 102 plus exam B with 102 and 103
                // gives 3.
                var auditoriumCodes = new HashSet<string>();
                Exams.Do(exam =>
                {
                    auditoriumCodes.UnionWith(exam.AvgAuditoriums.Select(x => x.AuditoriumCode));
                    // The mixed-voice list may be null and is then skipped, while AvgAuditoriums
                    // is read without a check.
                    if (exam.AvgAuditoriumsMixVoice != null)
                    {
                        auditoriumCodes.UnionWith(exam.AvgAuditoriumsMixVoice.Select(x => x.AuditoriumCode));
                    }
                });
                return auditoriumCodes.Count;
            }
        }

        public object Clone()
        {
            // MemberwiseClone copies the scalar fields and shares the string references; Exams
            // would still point to the same list, so it is replaced next.
            var copyObj = (StationsReportItem) this.MemberwiseClone();
            copyObj.Exams = new List<StationsReportExamsItem>();
            // Each exam is copied through its own Clone, so how deep the exam copy goes depends on
            // StationsReportExamsItem.
            foreach (var exam in this.Exams)
            {
                copyObj.Exams.Add((StationsReportExamsItem) exam.Clone());
            }
            return copyObj;
        }
    }
}
