/*
 * One participant row of a reconciliation report. Name and document are single strings, and Exams
 * is a list of per-exam flags. It also carries the same class, school and area fields as
 * ClassReconciliationItem.
 */
using System.Collections.Generic;

namespace RBD.Client.Common.Entity.Reporting
{
    public class ParticipantReconciliationItem
    {
        public string FIO { get; set; }

        public System.DateTime BirthDay { get; set; }

        public string Doc { get; set; }

        public List<bool> Exams { get; set; }

        public string pClass { get; set; }

        public System.Guid SchoolID { get; set; }

        public string SchoolName { get; set; }

        public System.Guid AreaID { get; set; }

        public string AreaName { get; set; }

        public string ChargeFIO { get; set; }

        public string LawAddress { get; set; }
    }
}
