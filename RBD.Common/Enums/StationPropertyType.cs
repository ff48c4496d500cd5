/*
 * Station property type codes numbered 1 to 5; a value of 0 names no member.
 */
namespace RBD.Common.Enums
{
    public enum StationPropertyType
    {
        CheckOnlineCameras = 1,
        HasAuditoriumName = 2,
        IsOffLineStaff = 3,
        IsOfflineStaffAuditory = 4,
        StaffAuditoryName = 5
    }
}
