/*
 * Groups reconciliation report data by class. It holds the class, school, area, ChargeFIO and
 * address values shared by the participant rows listed under it.
 */
using System.Collections.Generic;

namespace RBD.Client.Common.Entity.Reporting
{
    public class ClassReconciliationItem
    {
        public string pClass { get; set; }

        public string SchoolName { get; set; }

        public string ChargeFIO { get; set; }

        public string AreaName { get; set; }

        public string LawAddress { get; set; }

        public List<ParticipantReconciliationItem> participants { get; set; }
    }
}
