using System;
using System.Collections.Generic;
using System.Linq;

namespace RBD.Client.Services.SeatingServices
{
    /// <summary>
    /// Экзамен пункта в отчёте автоматической рассадки: пункт и экзамен определяют запись, предмет — для показа.
    /// </summary>
    public class AutomaticStationKey : IEquatable<AutomaticStationKey>
    {
        public AutomaticStationKey(Guid station, int examGlobalId, Guid stationExam, string subjectName)
        {
            Station = station;
            ExamGlobalId = examGlobalId;
            StationExam = stationExam;
            SubjectName = subjectName;
        }

        public Guid Station { get; private set; }

        public int ExamGlobalId { get; private set; }

        public Guid StationExam { get; private set; }

        public string SubjectName { get; private set; }

        public bool Equals(AutomaticStationKey other)
        {
            return other != null && other.Station == Station && other.ExamGlobalId == ExamGlobalId;
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as AutomaticStationKey);
        }

        public override int GetHashCode()
        {
            return (Station.GetHashCode() * 397) ^ ExamGlobalId;
        }
    }

    /// <summary>
    /// Рассадка одной аудитории экзамена: рассажено участников, назначенные и нужные работники.
    /// </summary>
    public class AutomaticAuditoryReport
    {
        public AutomaticAuditoryReport(Guid auditory)
        {
            Auditory = auditory;
            WorkersAppoint = new List<Guid>();
        }

        public Guid Auditory { get; private set; }

        public long ParticipantsSeat { get; set; }

        public List<Guid> WorkersAppoint { get; set; }

        public int WorkersNeed { get; set; }

        public bool HasWorkers
        {
            get { return (WorkersAppoint == null ? 0 : WorkersAppoint.Count) >= WorkersNeed; }
        }
    }

    /// <summary>
    /// Итог автоматической рассадки экзамена пункта: аудитории, нерассаженные участники, неиспользованные работники.
    /// Рассадка завершена, когда все участники рассажены и во всех аудиториях есть нужные работники.
    /// </summary>
    public class AutomaticStationReport
    {
        private readonly Dictionary<Guid, AutomaticAuditoryReport> _auditories = new Dictionary<Guid, AutomaticAuditoryReport>();

        public AutomaticStationReport(AutomaticStationKey key)
        {
            Key = key;
        }

        public AutomaticStationKey Key { get; private set; }

        public long ParticipantsNotSeat { get; set; }

        /// <summary>
        /// Работники пункта, оставшиеся без назначения.
        /// </summary>
        public int BadWorker { get; set; }

        /// <summary>
        /// Запись аудитории (создаётся при первом обращении).
        /// </summary>
        public AutomaticAuditoryReport GetAuditories(Guid auditory)
        {
            AutomaticAuditoryReport report;
            if (!_auditories.TryGetValue(auditory, out report))
            {
                report = new AutomaticAuditoryReport(auditory);
                _auditories.Add(auditory, report);
            }
            return report;
        }

        public bool IsComplete
        {
            get { return ParticipantsNotSeat == 0 && _auditories.Values.All(x => x.HasWorkers); }
        }
    }
}
