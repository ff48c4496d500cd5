/*
 * Produces the auditorium control report by passing the stored region to AuditoriumsErrors and
 * keeping only auditoriums with at least one field error.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RBD.Client.Common.Entity.Reporting;

namespace RBD.Client.Reporting
{
    public class SAudControlReport
    {
        /// <summary>
        /// Region passed to AuditoriumsErrors on each GetItems call.
        /// </summary>
        private int? region;

        /// <summary>
        ///   Создает экземпляр класса
        /// </summary>
        public SAudControlReport(int? selectedRegion)
        {
            region = selectedRegion;
        }

        /// <summary>
        ///   Выбранный регион
        /// </summary>
        private int? Region
        {
            get { return region; }
            set { region = value; }
        }

        /// <summary>
        ///   Получение данных для отчета
        /// </summary>
        /// <returns>Данные</returns>
        public List<AuditoriumErrorItem> GetItems(Guid? governmentId, Guid? areaId, Guid? stationId)
        {
            // A new AuditoriumsErrors is made for each call, so the auditoriums it loads are not
            // kept between calls.
            var audsErrors = new AuditoriumsErrors(region);
            var items = audsErrors.GetItems(governmentId, areaId, stationId).Where(c => c.AudErrors.Length > 0).ToList();
            return items;
        }
    }
}
