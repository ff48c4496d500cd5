/*
 * Ties a station worker to one exam at one station, with the worker's position code, the exam date
 * as text and the subject.
 */
using System;

namespace RBD.Client.Common.Entity.Reporting
{
    public class SWorkerPlanExamItem
    {
        #region Public

        public Guid StationWorkerId { get; set; }
        public Guid StationId { get; set; }
        public int SWorkerPositionCode { get; set; }
        public string ExamDate { get; set; }
        public int SubjectCode { get; set; }
        public string SubjectName { get; set; }
        /// <summary>
        /// Read-only alias of SubjectName, so it is null whenever SubjectName is.
        /// </summary>
        public string Subject
        {
            get { return SubjectName; }
        }

        #endregion
    }
}
