/*
 * Pairs a station worker with one subject by code and name; Subject is a read-only alias of
 * SubjectName.
 */
using System;

namespace RBD.Client.Common.Entity.Reporting
{
    public class SWorkerPlanSubjectItem
    {
        #region Public

        public Guid StationWorkerId { get; set; }
        public int SubjectCode { get; set; }
        public string SubjectName { get; set; }
        public string Subject
        {
            get { return SubjectName; }
        }

        #endregion
    }
}
