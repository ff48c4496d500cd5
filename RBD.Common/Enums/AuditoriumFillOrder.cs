/*
 * Lists auditorium fill orders; None is 0 and the others run explicitly from 1 to 10.
 */
namespace RBD.Common.Enums
{
    public enum AuditoriumFillOrder
    {
        None = 0,
        AudNumAsc = 1,
        Equable = 2,
        Sequential = 3,
        StationPriority = 4,
        VolAsc = 5,
        VolDesc = 6,
        WaitersCodeAsc = 7,
        WaitersDesc = 8,
        WaitersVolumeAsc = 9,
        WaitersVolumeDesc = 10
    }
}
