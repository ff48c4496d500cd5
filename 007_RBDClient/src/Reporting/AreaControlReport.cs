/*
 * Lists the areas of one region, or every area from FindAllWithoutDeleted when no region is given,
 * whose fields fail their validation attributes. GetItems loads the area rows for names and codes,
 * and the base class gets its own copy through GetData on its first validation; both are then
 * matched by area id.
 */
using RBD.Client.Common.Attributes;
using RBD.Client.Common.Entity.Reporting;
using RBD.Client.Domain;
using System;
using System.Collections.Generic;
using System.Linq;

namespace RBD.Client.Reporting
{
    /// <summary>
    /// Реализует контроль указанных площадок по заполненности полей указанных обязательными
    /// </summary>
    public class AreaControlReport : VerifyCustomReport<RbdAreas>
    {
        /// <summary>
        /// Конструктор класса
        /// </summary>
        /// <param name="selectedRegion">Регион, к которому относятся площадки</param>
        public AreaControlReport(int? selectedRegion)
        {
            // Stored in the base class field that both GetItems and GetData read; null switches
            // both loaders to FindAllWithoutDeleted instead of filtering by region.
            region = selectedRegion;
        }

        /// <summary>
        /// Возвращает площадки с ошибками заполнения
        /// </summary>
        /// <returns></returns>
        public List<AreaControlItem> GetItems()
        {
            var areas = (region != null) ? RbdAreas.FindAll((int)region).ToSerialize() :
                                                    RbdAreas.FindAllWithoutDeleted().ToSerialize();
            // Each error's nullable Id is matched with the area Id cast to Guid?, so only areas
            // that produced errors appear; the Where then keeps only items whose FieldErrors array
            // is non-empty.
            var items = GetErrorItems().Join(areas,
                                             error => error.Id,
                                             area => (Guid?)area.Id,
                                             (error, area) => new AreaControlItem
                                             {
                                                 AreaErrors = error.FieldErrors,
                                                 AreaName = area.AreaName,
                                                 AreaCode = area.AreaCode.ToString(),
                                             }).Where(x => x.AreaErrors.Length > 0).ToList();
            return items;
        }

        /// <summary>
        /// Загружает все площадки
        /// </summary>
        /// <returns></returns>
        protected override RbdAreas[] GetData()
        {
            return (region != null) ? RbdAreas.FindAll((int)region).ToSerialize() :
                                                    RbdAreas.FindAllWithoutDeleted().ToSerialize();
        }

    }
}
