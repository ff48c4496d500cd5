/*
 * Plain data rows for exam-readiness reports: per-group, per-station and per-school counts,
 * station staffing, school distribution control and a per-person verification row. Most classes
 * are property bags over private backing fields. Computed values live in two classes.
 * WorkerControlItem turns its Positions list into fixed columns dc1 to dc11 by list order, totals
 * them in All, and looks up the Director and Manager counts by position code. VerifyItem stores
 * raw dc strings and formats each one on read through GetDC, which parses a date and an optional
 * exam format code into a short label.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using RBD.Client.Common.Entity;

namespace RBD.Client.Common.Entity.Reporting
{
    /// <summary>
    /// Group-level row. Every count is a nullable long, so a row can leave a column as null instead
    /// of holding 0, and consumers must handle the null case.
    /// </summary>
    public class ReadyToExamItem
    {
        private Guid _groupId;
        public Guid GroupId
        {
            get { return _groupId; }
            set { _groupId = value; }        
        }

        private int _groupCode;
        public int GroupCode
        {
            get { return _groupCode; }
            set { _groupCode = value; }
        }

        private string _groupName;
        public string GroupName
        {
            get { return _groupName; }
            set { _groupName = value; }
        }

        private long? _wantPlaces;
        public long? WantPlaces
        {
            get { return _wantPlaces; }
            set { _wantPlaces = value; }
        }

        private long? _notDistributed;
        public long? NotDistributed
        {
            get { return _notDistributed; }
            set { _notDistributed = value; }
        }

        private long? _managerWant;
        public long? ManagerWant
        {
            get { return _managerWant; }
            set { _managerWant = value; }
        }

        private long? _directorWant;
        public long? DirectorWant
        {
            get { return _directorWant; }
            set { _directorWant = value; }
        }

        private long? _notSeat;
        public long? NotSeat
        {
            get { return _notSeat; }
            set { _notSeat = value; }
        }

        private long? _notSeatWithoutGiaAllowed;
        public long? NotSeatWithoutGiaAllowed
        {
            get { return _notSeatWithoutGiaAllowed; }
            set { _notSeatWithoutGiaAllowed = value; }
        }

        private long? _distributeExceeded;
        public long? DistributeExceeded
        {
            get { return _distributeExceeded; }
            set { _distributeExceeded = value; }
        }
    }

    /// <summary>
    /// Pairs a station id with a non-nullable distributed-people count, which defaults to 0 when
    /// never set.
    /// </summary>
    public class StationPeopleDistributedItem
    {
        private Guid _stationId;
        public Guid StationId
        {
            get { return _stationId; }
            set { _stationId = value; }
        }

        private long _peopleDistributed;
        public long PeopleDistributed
        {
            get { return _peopleDistributed; }
            set { _peopleDistributed = value; }
        }
    }

    /// <summary>
    /// Same shape as StationPeopleDistributedItem, pairing a station id with a non-nullable
    /// capacity value.
    /// </summary>
    public class AudCapacityItem
    {
        private Guid _stationId;
        public Guid StationId
        {
            get { return _stationId; }
            set { _stationId = value; }
        }

        private long _audCapacity;
        public long AudCapacity
        {
            get { return _audCapacity; }
            set { _audCapacity = value; }
        }
    }

    /// <summary>
    /// Station-level counterpart of ReadyToExamItem, keyed by station, government and area ids.
    /// Here DistributeExceeded is a bool flag, whereas ReadyToExamItem carries it as a nullable
    /// count.
    /// </summary>
    public class StationReadyToExamItem
    {
        private Guid _stationId;
        public Guid StationId
        {
            get { return _stationId; }
            set { _stationId = value; }
        }

        private Guid _governmentId;
        public Guid GovernmentId
        {
            get { return _governmentId; }
            set { _governmentId = value; }
        }

        private Guid _areaId;
        public Guid AreaId
        {
            get { return _areaId; }
            set { _areaId = value; }
        }

        private long? _capacityVoiceAuditoriums;
        public long? CapacityVoiceAuditoriums
        {
            get { return _capacityVoiceAuditoriums; }
            set { _capacityVoiceAuditoriums = value; }
        }

        private long? _wantPlaces;
        public long? WantPlaces
        {
            get { return _wantPlaces; }
            set { _wantPlaces = value; }
        }

        private long? _managerWant;
        public long? ManagerWant
        {
            get { return _managerWant; }
            set { _managerWant = value; }
        }

        private long? _directorWant;
        public long? DirectorWant
        {
            get { return _directorWant; }
            set { _directorWant = value; }
        }

        private long? _notSeat;
        public long? NotSeat
        {
            get { return _notSeat; }
            set { _notSeat = value; }
        }

        private long? _notSeatWithoutGiaAllowed;
        public long? NotSeatWithoutGiaAllowed
        {
            get { return _notSeatWithoutGiaAllowed; }
            set { _notSeatWithoutGiaAllowed = value; }
        }

        private bool _distributeExceeded;
        public bool DistributeExceeded
        {
            get { return _distributeExceeded; }
            set { _distributeExceeded = value; }
        }
    }

    /// <summary>
    /// School-level row keyed by school, government and area ids, carrying a single nullable count.
    /// </summary>
    public class SchoolReadyToExamItem
    {
        private Guid _schoolId;
        public Guid SchoolId
        {
            get { return _schoolId; }
            set { _schoolId = value; }
        }

        private Guid _governmentId;
        public Guid GovernmentId
        {
            get { return _governmentId; }
            set { _governmentId = value; }
        }

        private Guid _areaId;
        public Guid AreaId
        {
            get { return _areaId; }
            set { _areaId = value; }
        }

        private long? _notDistributed;
        public long? NotDistributed
        {
            get { return _notDistributed; }
            set { _notDistributed = value; }
        }
    }

    /// <summary>
    /// Station staffing row. Besides the stored names and codes, most numbers are computed on each
    /// read from the Positions list, so they change whenever that list or its entries change.
    /// </summary>
    public class WorkerControlItem
    {
        /// <summary>
        /// Positions starts as an empty list so the column and Director/Manager getters can call
        /// Count and Exists at once. If Positions is later set to null, those getters throw
        /// NullReferenceException.
        /// </summary>
        public WorkerControlItem()
        {
            Positions = new List<WorkerOnStationExamItem>();
        }

        private Guid _governmentId;
        public Guid GovernmentId
        {
            get { return _governmentId; }
            set { _governmentId = value; }
        }

        private string _governmentCode;
        public string GovernmentCode
        {
            get { return _governmentCode; }
            set { _governmentCode = value; }
        }

        private string _governmentName;
        public string GovernmentName
        {
            get { return _governmentName; }
            set { _governmentName = value; }
        }

        private Guid _areaId;
        public Guid AreaId
        {
            get { return _areaId; }
            set { _areaId = value; }
        }

        private string _areaCode;
        public string AreaCode
        {
            get { return _areaCode; }
            set { _areaCode = value; }
        }

        private string _areaName;
        public string AreaName
        {
            get { return _areaName; }
            set { _areaName = value; }
        }

        private Guid _stationId;
        public Guid StationId
        {
            get { return _stationId; }
            set { _stationId = value; }
        }

        private string _stationCode;
        public string StationCode
        {
            get { return _stationCode; }
            set { _stationCode = value; }
        }

        private string _stationName;
        public string StationName
        {
            get { return _stationName; }
            set { _stationName = value; }
        }

        /// <summary>
        /// Returns the constant 1 for every instance and has no setter.
        /// </summary>
        public int DummyId
        {
            get { return 1; }
        }

        private long _peopleDistributed;
        public long PeopleDistributed
        {
            get { return _peopleDistributed; }
            set { _peopleDistributed = value; }
        }

        private long _roomSet;
        public long RoomSet
        {
            get { return _roomSet; }
            set { _roomSet = value; }
        }

        /// <summary>
        /// Sums the eleven list-order columns, which are the WorkersCount of the first eleven
        /// entries in Positions; entries past the eleventh are not counted. Example: counts 2, 3, 1
        /// give dc1=2, dc2=3, dc3=1, dc4 to dc11 = 0, so All=6.
        /// </summary>
        public long All
        {
            get { return dc1 + dc2 + dc3 + dc4 + dc5 + dc6 + dc7 + dc8 + dc9 + dc10 + dc11; }
        }

        /// <summary>
        /// Columns map by position in the Positions list, not by position code, so the order of
        /// Positions decides which entry lands in which column.
        /// </summary>
        public long dc1
        {
            get { return getDColumnByIndex(0); }
        }

        public long dc2
        {
            get { return getDColumnByIndex(1); }
        }

        public long dc3
        {
            get { return getDColumnByIndex(2); }
        }

        public long dc4
        {
            get { return getDColumnByIndex(3); }
        }

        public long dc5
        {
            get { return getDColumnByIndex(4); }
        }

        public long dc6
        {
            get { return getDColumnByIndex(5); }
        }

        public long dc7
        {
            get { return getDColumnByIndex(6); }
        }

        public long dc8
        {
            get { return getDColumnByIndex(7); }
        }

        public long dc9
        {
            get { return getDColumnByIndex(8); }
        }

        public long dc10
        {
            get { return getDColumnByIndex(9); }
        }

        public long dc11
        {
            get { return getDColumnByIndex(10); }
        }

        protected int directorCode = 1;
        /// <summary>
        /// Returns the count found for position code 1, or 0 when getPositionValueByCode returns
        /// null. The lookup runs twice per read, once for HasValue and once for Value.
        /// </summary>
        public long Director
        {
            get { return getPositionValueByCode(1).HasValue ? getPositionValueByCode(1).Value : 0; }
        }

        protected int managerCode = 2;
        /// <summary>
        /// Same lookup as Director but for position code 2, falling back to 0 when no matching
        /// entry has a nonzero count.
        /// </summary>
        public long Manager
        {
            get { return getPositionValueByCode(2).HasValue ? getPositionValueByCode(2).Value : 0; }
        }

        /// <summary>
        /// Computes 1 - Director and clamps the result at 0, so it is 1 when no director is counted
        /// and 0 otherwise. Example: Director=0 gives 1; Director=2 gives -1, which is clamped to
        /// 0.
        /// </summary>
        public long DirectorWant
        {
            get { return (1 - Director) > 0 ? (1 - Director) : 0; }
        }

        /// <summary>
        /// Unlike DirectorWant, this value is stored as set rather than computed from Positions.
        /// </summary>
        private long _managerRoomWant;
        public long ManagerRoomWant
        {
            get { return _managerRoomWant; }
            set { _managerRoomWant = value; }
        }

        private List<WorkerOnStationExamItem> _positions;
        public List<WorkerOnStationExamItem> Positions
        {
            get { return _positions; }
            set { _positions = value; }
        }

        /// <summary>
        /// The check Count &gt;= index + 1 returns 0 for a column beyond the list instead of
        /// indexing out of range. Example: with 3 positions, index 5 tests 3 &gt;= 6, which is
        /// false, so the result is 0; index 2 tests 3 &gt;= 3 and reads Positions[2].
        /// </summary>
        private long getDColumnByIndex(int index)
        {
            return Positions.Count >= (index + 1) ? Positions[index].WorkersCount : 0;
        }

        /// <summary>
        /// Returns null unless at least one entry has this code and a nonzero WorkersCount, so
        /// zero-count entries with the code behave as if absent. When the check passes, the value
        /// is read from the first entry carrying the code and cast to int?. Director and Manager
        /// map null to 0.
        /// </summary>
        private int? getPositionValueByCode(int code)
        {
            return Positions.Exists(x => x.PositionCode == code && x.WorkersCount != 0) ? (int?)Positions.Where(x => x.PositionCode == code).First().WorkersCount : null;
        }
    }
    
    /// <summary>
    /// Station and position pair. PositionId is a string while StationId is a Guid, and
    /// PositionCode is kept separately as an int.
    /// </summary>
    public class WorkerPositionItem
    {
        private Guid _stationId;
        public Guid StationId
        {
            get { return _stationId; }
            set { _stationId = value; }
        }

        private string _positionId;
        public string PositionId
        {
            get { return _positionId; }
            set { _positionId = value; }
        }

        private int _positionCode;
        public int PositionCode
        {
            get { return _positionCode; }
            set { _positionCode = value; }
        }

        private int _positionValue;
        public int PositionValue
        {
            get { return _positionValue; }
            set { _positionValue = value; }
        }
    }

    /// <summary>
    /// School-level distribution row with government, area and school ids, codes and names.
    /// GovernmentCode is an int here, while WorkerControlItem and VerifyItem hold it as a string.
    /// </summary>
    public class DisributedControlItem
    {
        private Guid _governmentId;
        public Guid GovernmentId
        {
            get { return _governmentId; }
            set { _governmentId = value; }
        }

        private int _governmentCode;
        public int GovernmentCode
        {
            get { return _governmentCode; }
            set { _governmentCode = value; }
        }

        private string _governmentName;
        public string GovernmentName
        {
            get { return _governmentName; }
            set { _governmentName = value; }
        }

        private Guid _areaId;
        public Guid AreaId
        {
            get { return _areaId; }
            set { _areaId = value; }
        }

        private string _areaCode;
        public string AreaCode
        {
            get { return _areaCode; }
            set { _areaCode = value; }
        }

        private string _areaName;
        public string AreaName
        {
            get { return _areaName; }
            set { _areaName = value; }
        }

        private Guid _schoolId;
        public Guid SchoolId
        {
            get { return _schoolId; }
            set { _schoolId = value; }
        }

        private string _schoolCode;
        public string SchoolCode
        {
            get { return _schoolCode; }
            set { _schoolCode = value; }
        }

        private string _schoolName;
        public string SchoolName
        {
            get { return _schoolName; }
            set { _schoolName = value; }
        }

        /// <summary>
        /// Constant 1 for every instance, matching the DummyId of WorkerControlItem and VerifyItem.
        /// </summary>
        public int DummyId
        {
            get { return 1; }
        }

        /// <summary>
        /// These counts are non-nullable longs, so a count that was never set reads as 0 rather
        /// than null.
        /// </summary>
        private long _peopleRegistered;
        public long PeopleRegistered
        {
            get { return _peopleRegistered; }
            set { _peopleRegistered = value; }
        }

        private long _peopleDistributed;
        public long PeopleDistributed
        {
            get { return _peopleDistributed; }
            set { _peopleDistributed = value; }
        }

        private long _peopleDistributedWithoutGia;
        public long PeopleDistributedWithoutGia
        {
            get { return _peopleDistributedWithoutGia; }
            set { _peopleDistributedWithoutGia = value; }
        }

        private long _peopleNotDistributed;
        public long PeopleNotDistributed
        {
            get { return _peopleNotDistributed; }
            set { _peopleNotDistributed = value; }
        }

        private long _stationsCount;
        public long StationsCount
        {
            get { return _stationsCount; }
            set { _stationsCount = value; }
        }

        private long _insideGroupStationsCount;
        public long InsideGroupStationsCount
        {
            get { return _insideGroupStationsCount; }
            set { _insideGroupStationsCount = value; }
        }

        private long _totalStationsCount;
        public long TotalStationsCount
        {
            get { return _totalStationsCount; }
            set { _totalStationsCount = value; }
        }
    }

    /// <summary>
    /// Per-person verification row: location ids, codes and names, the person's names, birth date
    /// and document, the exam date, up to twenty-two formatted dc columns and a pass status.
    /// </summary>
    public class VerifyItem
    {
        private Guid _governmentId;
        public Guid GovernmentId
        {
            get { return _governmentId; }
            set { _governmentId = value; }
        }

        private string _governmentCode;
        public string GovernmentCode
        {
            get { return _governmentCode; }
            set { _governmentCode = value; }
        }

        private string _governmentName;
        public string GovernmentName
        {
            get { return _governmentName; }
            set { _governmentName = value; }
        }

        private Guid _areaId;
        public Guid AreaId
        {
            get { return _areaId; }
            set { _areaId = value; }
        }

        private string _areaCode;
        public string AreaCode
        {
            get { return _areaCode; }
            set { _areaCode = value; }
        }

        private string _areaName;
        public string AreaName
        {
            get { return _areaName; }
            set { _areaName = value; }
        }

        private Guid _schoolId;
        public Guid SchoolId
        {
            get { return _schoolId; }
            set { _schoolId = value; }
        }

        private string _schoolCode;
        public string SchoolCode
        {
            get { return _schoolCode; }
            set { _schoolCode = value; }
        }

        private string _schoolName;
        public string SchoolName
        {
            get { return _schoolName; }
            set { _schoolName = value; }
        }

        private string _shortName;
        public string ShortName
        {
            get { return _shortName; }
            set { _shortName = value; }
        }

        private string _roomName;
        public string RoomName
        {
            get { return _roomName; }
            set { _roomName = value; }
        }

        public int DummyId
        {
            get { return 1; }
        }
        /// <summary>
        /// Identifier of the person the row describes, as a Guid.
        /// </summary>
        private Guid _dId;
        public Guid DId
        {
            get { return _dId; }
            set { _dId = value; }
        }

        private string _surname;
        public string Surname
        {
            get { return _surname; }
            set { _surname = value; }
        }

        private string _name;
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        private string _secondName;
        public string SecondName
        {
            get { return _secondName; }
            set { _secondName = value; }
        }

        private DateTime _birthDate;
        public DateTime BirthDate
        {
            get { return _birthDate; }
            set { _birthDate = value; }
        }
        /// <summary>
        /// Joins Surname, Name and SecondName with single spaces, treating null parts as empty.
        /// Both separators are always kept, so Surname "A" with the other two null gives "A"
        /// followed by two spaces.
        /// </summary>
        public string DName
        {
            get { return (Surname ?? string.Empty) + " " + (Name ?? string.Empty) + " " + (SecondName ?? string.Empty); }
        }
        private string _documentNumber;
        public string DocumentNumber
        {
            get { return _documentNumber; }
            set { _documentNumber = value; }
        }

        private string _documentSeries;
        public string DocumentSeries
        {
            get { return _documentSeries; }
            set { _documentSeries = value; }
        }
        /// <summary>
        /// Joins series and number with one space, using empty text for null parts. A null series
        /// with number "123" gives " 123", with a leading space.
        /// </summary>
        public string Doc
        {
            get { return (DocumentSeries ?? string.Empty) + " " + (DocumentNumber ?? string.Empty); }
        }

        /// <summary>
        /// Kept as text; nothing in this class parses it.
        /// </summary>
        private string _examDate;
        public string ExamDate
        {
            get { return _examDate; }
            set { _examDate = value; }
        }

        /// <summary>
        /// Each dc setter stores the raw string, and each getter returns GetDC of that string.
        /// Reading the property therefore gives the formatted label, never the raw value that was
        /// set.
        /// </summary>
        private string _dc1;
        public string dc1
        {
            get { return GetDC(_dc1); }
            set { _dc1 = value; }
        }

        private string _dc2;
        public string dc2
        {
            get { return GetDC(_dc2); }
            set { _dc2 = value; }
        }

        private string _dc3;
        public string dc3
        {
            get { return GetDC(_dc3); }
            set { _dc3 = value; }
        }

        private string _dc4;
        public string dc4
        {
            get { return GetDC(_dc4); }
            set { _dc4 = value; }
        }

        private string _dc5;
        public string dc5
        {
            get { return GetDC(_dc5); }
            set { _dc5 = value; }
        }

        private string _dc6;
        public string dc6
        {
            get { return GetDC(_dc6); }
            set { _dc6 = value; }
        }

        private string _dc7;
        public string dc7
        {
            get { return GetDC(_dc7); }
            set { _dc7 = value; }
        }

        private string _dc8;
        public string dc8
        {
            get { return GetDC(_dc8); }
            set { _dc8 = value; }
        }

        private string _dc9;
        public string dc9
        {
            get { return GetDC(_dc9); }
            set { _dc9 = value; }
        }

        private string _dc10;
        public string dc10
        {
            get { return GetDC(_dc10); }
            set { _dc10 = value; }
        }

        private string _dc11;
        public string dc11
        {
            get { return GetDC(_dc11); }
            set { _dc11 = value; }
        }

        private string _dc12;
        public string dc12
        {
            get { return GetDC(_dc12); }
            set { _dc12 = value; }
        }

        private string _dc13;
        public string dc13
        {
            get { return GetDC(_dc13); }
            set { _dc13 = value; }
        }

        private string _dc14;
        public string dc14
        {
            get { return GetDC(_dc14); }
            set { _dc14 = value; }
        }

        private string _dc15;
        public string dc15
        {
            get { return GetDC(_dc15); }
            set { _dc15 = value; }
        }

        private string _dc16;
        public string dc16
        {
            get { return GetDC(_dc16); }
            set { _dc16 = value; }
        }

        private string _dc17;
        public string dc17
        {
            get { return GetDC(_dc17); }
            set { _dc17 = value; }
        }

        private string _dc18;
        public string dc18
        {
            get { return GetDC(_dc18); }
            set { _dc18 = value; }
        }

        private string _dc19;
        public string dc19
        {
            get { return GetDC(_dc19); }
            set { _dc19 = value; }
        }

        private string _dc20;
        public string dc20
        {
            get { return GetDC(_dc20); }
            set { _dc20 = value; }
        }

        private string _dc21;
        public string dc21
        {
            get { return GetDC(_dc21); }
            set { _dc21 = value; }
        }

        private string _dc22;
        public string dc22
        {
            get { return GetDC(_dc22); }
            set { _dc22 = value; }
        }
        
        /// <summary>
        /// Nullable, so a row can carry no pass status at all.
        /// </summary>
        private int? _examPassStatus;
        public int? ExamPassStatus
        {
            get { return _examPassStatus; }
            set { _examPassStatus = value; }        
        }

        /// <summary>
        /// Returns an empty string for a null or empty input. Otherwise it splits on "_" and drops
        /// empty pieces. The first piece is parsed with DateTime.Parse under the current culture
        /// and written as "dd.MM", so a value parsing to day 5 of month 6 gives "05.06". Pieces
        /// after the second are ignored.
        /// </summary>
        private string GetDC(string dc)
        {
            if (string.IsNullOrEmpty(dc))
                return string.Empty;

            StringBuilder sb = new StringBuilder();
            // If dc consists only of underscores, values is empty and values[0] throws
            // IndexOutOfRangeException. A first piece that is not a date makes DateTime.Parse
            // throw FormatException.
            string[] values = dc.Split(new string[] { "_" }, StringSplitOptions.RemoveEmptyEntries);
            sb.Append(DateTime.Parse(values[0]).ToString("dd.MM"));
            // Convert.ToInt32 runs before Enum.IsDefined, so a non-numeric second piece throws
            // FormatException instead of simply skipping the suffix. A numeric code that is not
            // defined in ExamFormatCode leaves only the date.
            if ((values.Length > 1) && (Enum.IsDefined(typeof(RBD.Common.Enums.ExamFormatCode), Convert.ToInt32(values[1]))))
            {
                // Takes element 0 of what GetDescription returns for the code, as text, and
                // appends it in parentheses after the date. Example: date "05.06" with a defined
                // code gives "05.06 (x)", where x is that element.
                string shortDesc = EnumExtensions.GetDescription<RBD.Common.Enums.ExamFormatCode>((RBD.Common.Enums.ExamFormatCode)Convert.ToInt32(values[1]))[0].ToString();
                sb.AppendFormat(" ({0})", (shortDesc));
            }
            return sb.ToString();
        }        
    }    
}
