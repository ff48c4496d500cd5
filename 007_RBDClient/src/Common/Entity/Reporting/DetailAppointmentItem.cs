/*
 * Report row describing one group by id, code and name, with its possible-places text.
 */
using System;

namespace RBD.Client.Common.Entity.Reporting
{
    public class DetailAppointmentItem
    {
        public Guid GroupId { get; set; }
        public int GroupCode { get; set; }
        public string GroupName { get; set; }
        public string PossibleWantPlaces { get; set; }
    }
}
