using RBD.Client.Domain;

namespace RBD.Client.Common.Entity.StationEntities
{
    /// <summary>
    /// Stored holiday period of a station worker to the row of the worker card's holiday list.
    /// </summary>
    public static class HolidaysEntityExtensions
    {
        public static WorkerHolidaysEntity ToEntity(this RbdStationWorkerskersHolidays holiday)
        {
            return new WorkerHolidaysEntity
                       {
                           Id = holiday.Id,
                           DateFrom = holiday.DateFrom,
                           DateTo = holiday.DateTo,
                           Description = holiday.Description
                       };
        }
    }
}
