/*
 * Builds the place error report. GetItems loads the places under the given government, area and
 * station into a field that GetData returns, then joins error entries to places by Id. It keeps
 * only places with at least one field error, tagged with their auditorium, row and column.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RBD.Client.Domain;
using RBD.Client.Common.Entity.Reporting;

namespace RBD.Client.Reporting
{
    /// <summary>
    /// Класс обеспечивающий получение ошибок по местам
    /// </summary>
    public class PlacesErrors : VerifyCustomReport<RbdcPlaces>
    {
        /// <summary>
        /// Null until GetItems fills it.
        /// </summary>
        protected RbdcPlaces[] Places;

        /// <summary>
        /// Получает элеметы отчета
        /// </summary>
        /// <returns>Элементы отчета</returns>
        public List<PlaceErrorItem> GetItems(Guid? governmentId, Guid? areaId, Guid? stationId)
        {
            Places = RbdcPlaces.FindAll(governmentId, areaId, stationId).ToSerialize();

            return GetErrorItems().Join(Places, error => error.Id, place => place.Id, (error, place) => new PlaceErrorItem
                {
                    AudId = place.Auditorium.Id,
                    PlaceId = place.Id,
                    Col = place.Col,
                    Row = place.Row,
                    PlaceErrors = error.FieldErrors
                }).Where(x => x.PlaceErrors.Length > 0).ToList();
        }

        protected override RbdcPlaces[] GetData()
        {
            return Places;
        }
    }
}
