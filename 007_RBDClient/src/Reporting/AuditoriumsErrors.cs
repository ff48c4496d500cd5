/*
 * Builds the auditorium error report. GetItems loads the auditoriums for the given government,
 * area, station and region into a field, and GetData returns that field. GetItems then pairs each
 * entry from GetErrorItems with its auditorium by Id and adds station, area and government
 * details. Auditoriums with no matching error entry are left out, while entries with an empty
 * error list are kept.
 */
using System;
using System.Linq;
using RBD.Client.Domain;
using RBD.Client.Common.Entity.Reporting;

namespace RBD.Client.Reporting
{
    /// <summary>
    /// Класс обеспечивающий получение ошибок по уч. комнатам
    /// </summary>
    public class AuditoriumsErrors : VerifyCustomReport<RbdAuditoriums>
    {
        /// <summary>
        /// Null until GetItems runs, and GetItems fills it before it calls GetErrorItems.
        /// </summary>
        protected RbdAuditoriums[] Auditoriums;

        public AuditoriumsErrors(int? selectedRegion)
        {
            region = selectedRegion;
        }

        /// <summary>
        /// Получает элеметы отчета
        /// </summary>
        /// <returns>Элементы отчета</returns>
        public AuditoriumErrorItem[] GetItems(Guid? governmentId, Guid? areaId, Guid? stationId)
        {
            Auditoriums = RbdAuditoriums.FindAll(governmentId, areaId, stationId, region).ToSerialize();

            // Join is an inner join on Id, so an error entry whose Id matches no loaded auditorium
            // yields no row.
            return GetErrorItems().Join(Auditoriums, error => error.Id, aud => aud.Id, (error, aud) => new AuditoriumErrorItem
                {
                    AreaCode = aud.Station.Area.AreaCode.ToString(),
                    AreaId = aud.Station.Area.Id,
                    AreaName = aud.Station.Area.AreaName,
                    GovernmentCode = aud.Station.Government.GovernmentCode.ToString(),
                    GovernmentId = aud.Station.Government.Id,
                    GovernmentName = aud.Station.Government.GovernmentName,
                    StationCode = aud.Station.StationCode.ToString(),
                    StationId = aud.Station.Id,
                    StationName = aud.Station.StationName,
                    AudCode = aud.AuditoriumCode.ToString(),
                    AudId = aud.Id,
                    AudName = aud.AuditoriumName,
                    AudErrors = error.FieldErrors
                }).ToArray();
        }
        protected override RbdAuditoriums[] GetData()
        {
            return Auditoriums;
        }
    }
}
