/*
 * Keyed result rows for reporting. Most of them pair one Guid key, either a station or a school,
 * with one or more long counts. The control items pair display codes and names with an errors
 * string. Because the count rows share StationId or SchoolId keys, rows from different counts can
 * be matched by equal id.
 */
using System;

namespace RBD.Client.Common.Entity.Reporting
{
    public class RegisteredBySchoolItem
    {
        public Guid SchoolId { get; set; }
        /// <summary>
        /// SScholId is a second Guid beside SchoolId, and nothing here ties the two together.
        /// </summary>
        public Guid SScholId { get; set; }
        public long PeopleRegistered { get; set; }
    }

    public class NotSeatItem
    {
        public Guid StationId { get; set; }
        public long NotSeat { get; set; }
        /// <summary>
        /// NotSeatWithoutGiaAllowed is a separate long next to NotSeat, and no relation between the
        /// two is enforced.
        /// </summary>
        public long NotSeatWithoutGiaAllowed { get; set; }
    }

    public class PeopleOnPlacesItem
    {
        public Guid StationId { get; set; }
        public long PeopleOnPlaces { get; set; }
    }

    public class NotDistributedItem
    {
        public Guid SchoolId { get; set; }
        public long NotDistributed { get; set; }
    }

    public class PeopleDistributedByStationItem
    {
        public Guid StationId { get; set; }
        public long PeopleDistributed { get; set; }
        /// <summary>
        /// Three counts for the same station, each starting at zero until set.
        /// </summary>
        public long PeopleDistributedWithGia { get; set; }
        public long PeopleDistributedNotVtg { get; set; }
    }

    public class WantPlacesItem
    {
        public Guid StationId { get; set; }
        public long WantPlaces { get; set; }
    }

    public class DirectorWantItem
    {
        public Guid StationId { get; set; }
        public long DirectorWant { get; set; }
    }

    public class DirectorItem
    {
        public Guid StationId { get; set; }
        public long DirectorCount { get; set; }
    }



    public class StationControlItem
    {
        /// <summary>
        /// Constant 1 on every instance, as in AuditoriumErrorItem.
        /// </summary>
        public int DummyId { get { return 1; } }

        public Guid GovernmentId { get; set; }
        public string GovernmentCode { get; set; }
        public string GovernmentName { get; set; }

        public Guid AreaId { get; set; }
        public string AreaCode { get; set; }
        public string AreaName { get; set; }

        /// <summary>
        /// Unlike the other levels, the station has no Guid here, only a string code and name.
        /// </summary>
        public string StationCode { get; set; }
        public string StationName { get; set; }
        public string StationErrors { get; set; }
    }

    /// <summary>
    /// There is no Guid or DummyId, so ExpertCode is the only identifying value.
    /// </summary>
    public class ExpertControlItem
    {
        public string ExpertCode { get; set; }
        public string ExpertName { get; set; }
        public string ExpertDoc { get; set; }
        public string ExpertErrors { get; set; }
    }

    public class SWorkerControlItem
    {
        public int DummyId { get { return 1; } }

        /// <summary>
        /// These ids are Guid?, unlike the Guids elsewhere, so a row can lack a government or
        /// school and holds null rather than Guid.Empty.
        /// </summary>
        public Guid? GovernmentId { get; set; }
        public string GovernmentCode { get; set; }
        public string GovernmentName { get; set; }

        public Guid? SchoolId { get; set; }
        public string SchoolCode { get; set; }
        public string SchoolName { get; set; }

        public string SWorkerCode { get; set; }
        public string SWorkerName { get; set; }
        public string SWorkerDoc { get; set; }

        public string SWorkerErrors { get; set; }
    }

    /// <summary>
    /// Same code, name and errors shape as ExpertControlItem, without the document field.
    /// </summary>
    public class PCenterControlItem
    {
        public string PCenterCode { get; set; }
        public string PCenterName { get; set; }
        public string PCenterErrors { get; set; }
    }
}
