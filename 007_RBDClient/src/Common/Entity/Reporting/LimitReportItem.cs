/*
 * Carries one reporting row that pairs a station identifier and an exam identifier with a long
 * count of limits, exposed through plain get/set properties with nothing validated or derived.
 */
using System;

namespace RBD.Client.Common.Entity.Reporting
{
    public class LimitReportItem
    {
        private Guid _stationId;
        private int _examGlobalId;
        private long _limitsCount;

        public Guid StationId
        {
            get { return _stationId; }
            set { _stationId = value; }
        }

        public int ExamGlobalId
        {
            get { return _examGlobalId; }
            set { _examGlobalId = value; }
        }

        public long LimitsCount
        {
            get { return _limitsCount; }
            set { _limitsCount = value; }
        }
    }
}
