/*
 * Holds a flat, editable copy of a station record. Create reads an RbdStations object, copies its
 * scalar values, turns its linked Government, Area, School, PCenter and TimeZone objects into ids
 * and names, and derives the lock status from the delete type. Integer mirrors of some flags let
 * them be set from numeric values, and a few read-only properties compute their values from stored
 * fields. Clone gives a shallow copy, and NullObject offers a shared marker instance.
 */
using System;
using RBD.Client.Domain;
using RBD.Common.Enums;
using RBD.Common.Interfaces;

namespace RBD.Client.Common.Entity
{
    public class StationsEntity: RBD.Client.Domain.Base.BaseGuidKey<StationsEntity>, ICloneable, IChooseExtension
    {
        /// <summary>
        /// One shared instance of the empty subclass that carries the INull marker, for code that
        /// needs a placeholder station instead of null.
        /// </summary>
        public static readonly StationsEntityNull NullObject = new StationsEntityNull();

        private System.Guid @_Id;
        /// <summary>
        /// Overrides the base key property with its own backing field, so the value lives in _Id
        /// here.
        /// </summary>
        public override System.Guid Id
        {
            get { return _Id; }
            set { _Id = value; }
        }

        private int _StationCode;
        public int StationCode
        {
            get { return _StationCode; }
            set { _StationCode = value; }
        }

        private string _StationName;
        public string StationName
        {
            get { return _StationName; }
            set { _StationName = value; }
        }

        private int _AreaCode;
        public int AreaCode
        {
            get { return _AreaCode; }
            set { _AreaCode = value; }
        }

        private int _GovernmentCode;
        public int GovernmentCode
        {
            get { return _GovernmentCode; }
            set { _GovernmentCode = value; }
        }

        private string _StationAddress;
        public string StationAddress
        {
            get { return _StationAddress; }
            set { _StationAddress = value; }
        }

        private int? _SchoolCode;
        public int? SchoolCode
        {
            get { return _SchoolCode; }
            set { _SchoolCode = value; }
        }

        private int? _PCenterCode;
        public int? PCenterCode
        {
            get { return _PCenterCode; }
            set { _PCenterCode = value; }
        }

        private int _sVolume;
        public int sVolume
        {
            get { return _sVolume; }
            set { _sVolume = value; }
        }

        private int _sVolumeOld;
        public int sVolumeOld
        {
            get { return _sVolumeOld; }
            set { _sVolumeOld = value; }
        }

        private int _AuditoriumsCountNeededOld;
        public int AuditoriumsCountNeededOld
        {
            get { return _AuditoriumsCountNeededOld; }
            set { _AuditoriumsCountNeededOld = value; }
        }

        private string _Phones;
        public string Phones
        {
            get { return _Phones; }
            set { _Phones = value; }
        }

        private int _AuditoriumsCountNeeded;
        public int AuditoriumsCountNeeded
        {
            get { return _AuditoriumsCountNeeded; }
            set { _AuditoriumsCountNeeded = value; }
        }

        private System.Guid _Government;
        public System.Guid Government
        {
            get { return _Government; }
            set { _Government = value; }
        }

        private System.Guid _Area;
        public System.Guid Area
        {
            get { return _Area; }
            set { _Area = value; }
        }

        private System.Guid? _PCenter;
        public System.Guid? PCenter
        {
            get { return _PCenter; }
            set { _PCenter = value; }
        }

        private int? _TimeZoneId;
        public int? TimeZoneId
        {
            get { return _TimeZoneId; }
            set { _TimeZoneId = value; }
        }


        private Guid? _School;
        public Guid? School
        {
            get { return _School; }
            set { _School = value; }
        }

        /// <summary>
        /// Write-only; only 1 sets IsTOM to true, so 2 or -1 give false, unlike VideoControlInt.
        /// </summary>
        public int IsTOMInt
        {
            set { this.IsTOM = value == 1 ? true : false; }
        }

        private bool _IsTOM;
        public bool IsTOM
        {
           get { return _IsTOM; }
           set { _IsTOM = value; }
        }

        /// <summary>
        /// Convert.ToBoolean treats any non-zero value as true, so setting 2 stores true and
        /// reading it back gives 1.
        /// </summary>
        public int VideoControlInt
        {
            get { return Convert.ToInt32(this.VideoControl); }
            set { this.VideoControl = Convert.ToBoolean(value); }
        }

        private bool _VideoControl;
        public bool VideoControl
        {
            get { return _VideoControl; }
            set { _VideoControl = value; }
        }

        private bool _IsOfflineStaffAuditory;
        public bool IsOfflineStaffAuditory
        {
            get { return _IsOfflineStaffAuditory; }
            set { _IsOfflineStaffAuditory = value; }
        }

        /// <summary>
        /// Same rule as IsTOMInt: 1 gives true, any other value gives false.
        /// </summary>
        public int IsOfflineStaffAuditoryInt
        {
            set { this.IsOfflineStaffAuditory = value == 1 ? true : false; }
        }

        /// <summary>
        /// Derived from StandardVerbalCount and never stored; a count of 0 or below reads as false,
        /// and IsLab below works the same way with LabCount.
        /// </summary>
        public bool IsStandardVerbal { get { return StandardVerbalCount > 0; } }

        public bool IsLab { get { return LabCount > 0; } }

        private int _LabCount;
        public int LabCount
        {
            get { return _LabCount; }
            set { _LabCount = value; }
        }

        private int _StandardVerbalCount;
        public int StandardVerbalCount
        {
            get { return _StandardVerbalCount; }
            set { _StandardVerbalCount = value; }
        }

        private string _Mails;
        public string Mails
        {
            get { return _Mails; }
            set { _Mails = value; }
        }

        private string _GovernmentName;
        public string GovernmentName
        {
            get { return _GovernmentName; }
            set { _GovernmentName = value; }
        }

        private string _AreaName;
        public string AreaName
        {
            get { return _AreaName; }
            set { _AreaName = value; }
        }

        private string _SchoolName;
        public string SchoolName
        {
            get { return _SchoolName; }
            set { _SchoolName = value; }
        }

        private string _PCenterName;
        public string PCenterName
        {
            get { return _PCenterName; }
            set { _PCenterName = value; }
        }
      

        /// <summary>
        /// MemberwiseClone makes a shallow copy and keeps the exact runtime type, so cloning
        /// NullObject yields another StationsEntityNull.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }
        private bool _Choose;
        public bool Choose
        {
            get { return _Choose; }
            set { _Choose = value; }
        }
        private DeleteType _DeleteType;
        /// <summary>
        /// Признак удаления записи
        /// </summary>
        public DeleteType DeleteType
        {
            get { return _DeleteType; }
            set { _DeleteType = value; }
        }

        private LockStatusType _LockStatusCode;
        public LockStatusType LockStatusCode
        {
            get { return _LockStatusCode; }
            set { _LockStatusCode = value; }
        }

        /// <summary>
        /// Empty when DeleteType is None. Otherwise a Locked record shows the description of its
        /// own DeleteType, an Unlocked one shows the description of LockStatusType.Unlocked, and
        /// any other lock status gives empty. With values set by Create, a ThisSessionStaffAuditory
        /// record is Locked and shows that delete type's description, while any other non-None
        /// delete type shows the Unlocked text.
        /// </summary>
        public string DeleteTypeName
        {
            get
            {
                if (DeleteType == DeleteType.None) return string.Empty;
                switch (LockStatusCode)
                {
                    case LockStatusType.Locked:
                        return DeleteType.GetDescription();
                    case LockStatusType.Unlocked:
                        return LockStatusType.Unlocked.GetDescription();
                    default: return string.Empty;

                }
            }
        }

        /// <summary>
        /// Reads a static member of RbdStations, so every instance returns the same code whatever
        /// its own data.
        /// </summary>
        public int StaffAuditoryCode { get { return RbdStations.StaffAuditoryCode; } }
        private string _StaffAuditoryName;

        public string StaffAuditoryName
        {
            get { return _StaffAuditoryName; }
            set { _StaffAuditoryName = value; }
        }

        /// <summary>
        /// Builds a new entity from a loaded station; sVolumeOld, AuditoriumsCountNeededOld and
        /// Choose are not set here and stay at 0 or false.
        /// </summary>
        public static StationsEntity Create(RbdStations item)
        {
            StationsEntity result = new StationsEntity();
            result.Id = item.Id;
            result.StationCode = item.StationCode;
            result.StationName = item.StationName;
            result.AreaCode = item.AreaCode;
            result.GovernmentCode = item.GovernmentCode;
            result.StationAddress = item.StationAddress;
            result.SchoolCode = item.SchoolCode;
            result.PCenterCode = item.PCenterCode;
            result.sVolume = item.sVolume;
            result.Phones = item.Phones;
            result.AuditoriumsCountNeeded = item.AuditoriumsCountNeeded;
            // Government and Area are dereferenced without checks, so the source must have both
            // linked; GovernmentName below also reads through Government.
            result.Government = item.Government.Id;
            result.Area = item.Area.Id;
            // The cast to Guid? lets the conditional yield null when no PCenter is linked; School,
            // TimeZone and the two names below follow the same pattern, with names falling back to
            // an empty string.
            result.PCenter = item.PCenter == null ? null : (Guid?)item.PCenter.Id;
            result.School = item.School == null ? null : (Guid?)item.School.Id;
            result.IsTOM = item.IsTOM;
            result.VideoControl = item.VideoControl;
            result.Mails = item.Mails;
            result.GovernmentName = item.Government.GovernmentName;
            result.AreaName = item.AreaName;
            result.SchoolName = item.School == null ? "" : item.School.SchoolName;
            result.PCenterName = item.PCenter == null ? "" : item.PCenter.PCenterName;
            result.LabCount = item.LabCount;
            result.StandardVerbalCount = item.StandardVerbalCount;
            result.TimeZoneId = item.TimeZone == null ? (int?)null : item.TimeZone.Id;
            result.StaffAuditoryName = item.StaffAuditoryName;
            result.IsOfflineStaffAuditory = item.IsOfflineStaffAuditory;
            result.DeleteType = item.DeleteType;
            // Only ThisSessionStaffAuditory marks the record Locked; every other delete type, None
            // included, gives Unlocked, and DeleteTypeName then uses this to choose its text.
            result.LockStatusCode = item.DeleteType == DeleteType.ThisSessionStaffAuditory ? LockStatusType.Locked : LockStatusType.Unlocked;
            return result;
        }
    }

    /// <summary>
    /// Adds no members; being a distinct type with the INull marker is what sets it apart from a
    /// real station.
    /// </summary>
    public class StationsEntityNull : StationsEntity, Domain.Base.INull
    {
    }
}
