/*
 * Describes one worker's assignment to an exam at a station, with display properties that format
 * or look up data on each read.
 */
using System;
using RBD.Client.Domain;
using RBD.Client.Domain.Base;
using RBD.Common.Enums;


namespace RBD.Client.Common.Entity
{
    public class PpeWorkerExamBaseEntity : ChooseBaseEntity
    {
        public Guid Id { get; set; }
        public int SubjectCode { get; set; }
        public string SubjectName { get; set; }
        public string SubjectCodeName { get { return string.Format("{0} - {1}", SubjectCode, SubjectName); } }
        public int PositionCode { get; set; }
        public int TestTypeCode { get; set; }
        public int ExamGlobalId { get; set; }
        public string ExamDate { get; set; }
        /// <summary>
        /// Parses the stored string with the current culture on every read. A null or unparseable
        /// ExamDate throws here.
        /// </summary>
        public DateTime ExamDateDisplay { get { return DateTime.Parse(ExamDate); } }
        public Guid WorkerId { get; set; }
        public Guid StationId { get; set; }
        public int StationCode { get; set; }
        public string StationName { get; set; }
        public string WorkerOnStation { get { return WorkerType.GetDescription(); } }
        public WorkerType WorkerType { get; set; }
        /// <summary>
        /// Looks the position up by PositionCode each time it is read.
        /// </summary>
        public string PositionName { get { return RbdcSWorkerPositions.Find(PositionCode).SWorkerPositionName; } }
    }
}
