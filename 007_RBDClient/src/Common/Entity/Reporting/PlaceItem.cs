/*
 * Plain data holders for reporting rows, with no behaviour beyond auto-properties and a constant
 * DummyId. SchoolToStationItem and MaterialsItem carry a government, area or region, station and
 * school hierarchy as Guid id, code and name triples. The smaller PrimaryItem, ExamDayItem and
 * DistributedBySchoolItem carry a station, subject or school key with one date or count. No type
 * validates its values, so unset numbers read as zero, and unset strings and nullable counts read
 * as null.
 */
using System;
using RBD.Common.Enums;
using RBD.Client.Common.Entity.Reporting.SharedData;

namespace RBD.Client.Common.Entity.Reporting
{
    /// <summary>
    /// The five counters are independent properties, so nothing here keeps them consistent with one
    /// another.
    /// </summary>
    public class SchoolToStationItem
    {
        public Guid GovernmentId { get; set; }
        public int GovernmentCode { get; set; }
        public string GovernmentName { get; set; }

        public Guid AreaId { get; set; }
        public int AreaCode { get; set; }
        public string AreaName { get; set; }


        public Guid StationId { get; set; }
        public int StationCode { get; set; }
        public string StationName { get; set; }

        public Guid SchoolId { get; set; }
        public int SchoolCode { get; set; }
        public string SchoolName { get; set; }

        public long PeopleRegistered { get; set; }
        public long PeopleDistributed { get; set; }
        public long DistributedAnother { get; set; }
        public long NotDistributed { get; set; }
        public long NotSeat { get; set; }
    }

    public class MaterialsItem
    {
        public int SubjectCode { get; set; }
        public string SubjectName { get; set; }

        public int RegionCode { get; set; }
        public string RegionName { get; set; }

        public Guid GovernmentId { get; set; }
        public int GovernmentCode { get; set; }
        public string GovernmentName { get; set; }

        public Guid StationId { get; set; }
        public int StationCode { get; set; }
        public string StationName { get; set; }



        /// <summary>
        /// Exam dates are strings, so sorting or comparing them compares text rather than dates.
        /// </summary>
        public string PrimaryDate { get; set; }
        public string SecondaryDate { get; set; }

        /// <summary>
        /// These counts are nullable, unlike the counters of the other items, so a missing value
        /// stays null instead of reading as zero.
        /// </summary>
        public long? PrimaryRegistered { get; set; }
        public long? PrimaryAudCount { get; set; }

        public long? SecondaryRegistered { get; set; }
        public long? SecondaryAudCount { get; set; }
    }


    public class PrimaryItem
    {
        public Guid StationId { get; set; }
        public int SubjectCode { get; set; }
        public string ExamDate { get; set; }
        public long PeopleRegistered { get; set; }
        public long AudCount { get; set; }
        /// <summary>
        /// ExamType is the enum from RBD.Common.Enums, imported at the top of the file.
        /// </summary>
        public ExamType ExamType { get; set; }
    }

    public class ExamDayItem
    {
        public int SubjectCode { get; set; }
        public string ExamDate { get; set; }
    }

    public class AuditoriumErrorItem
    {
        /// <summary>
        /// Read-only and equal to 1 on every instance, so it never tells two rows apart.
        /// </summary>
        public int DummyId { get { return 1; } }

        public Guid GovernmentId { get; set; }
        /// <summary>
        /// Codes here are strings, unlike the int codes in SchoolToStationItem, so a value such as
        /// "007" keeps its leading zeros.
        /// </summary>
        public string GovernmentCode { get; set; }
        public string GovernmentName { get; set; }

        public Guid AreaId { get; set; }
        public string AreaCode { get; set; }
        public string AreaName { get; set; }

        public Guid StationId { get; set; }
        public string StationCode { get; set; }
        public string StationName { get; set; }

        public Guid AudId { get; set; }
        public string AudCode { get; set; }
        public string AudName { get; set; }

        /// <summary>
        /// Each error field is one string per row, not a collection.
        /// </summary>
        public string AudErrors { get; set; }
        public string PlaceErrors { get; set; }
    }
}

namespace RBD.Client.Common.Entity.Reporting.SharedData
{
    /// <summary>
    /// Declared in the SharedData namespace, which the using directive at the top brings into scope
    /// for the types above.
    /// </summary>
    public class DistributedBySchoolItem
    {
        public Guid SchoolId { get; set; }
        public long PeopleDistributed { get; set; }
    }
}
