/*
 * Holds one report row: a school's code and name, its government and area codes and names, and its
 * error text.
 */
using System;

namespace RBD.Client.Common.Entity.Reporting
{
    public class SchoolControlItem
    {
        /// <summary>
        /// Returns 1 for every instance, giving all rows one shared value.
        /// </summary>
        public int DummyId { get { return 1; } }

        public Guid GovernmentId { get; set; }
        public string GovernmentCode { get; set; }
        public string GovernmentName { get; set; }

        public Guid AreaId { get; set; }
        public string AreaCode { get; set; }
        public string AreaName { get; set; }

        public string SchoolCode { get; set; }
        public string SchoolName { get; set; }
        public string SchoolErrors { get; set; }
    }
}
