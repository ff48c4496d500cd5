using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using RBD.Client.Common.Entity.Reporting;
using RBD.Client.Domain;
using RBD.Common.Extensions;
using System;

namespace RBD.Client.Reporting
{
    /// <summary>
    ///   Класс, обеспечивающий получение данных для контрольного отчета по ППЭ
    /// </summary>
    public class StationsControlReport : VerifyCustomReport<RbdStations>
    {
        /// <summary>
        ///   Создает экземпляр класса для указанного региона
        /// </summary>
        /// <param name="selectedRegion">Регион, для которого производится поиск.</param>
        public StationsControlReport(int? selectedRegion)
        {
            region = selectedRegion;
        }

        /// <summary>
        ///   Получение данных для отчета
        /// </summary>
        /// <returns>Данные</returns>
        public List<StationControlItem> GetItems(Guid? selectedGovernment, Guid? selectedArea)
        {
            // Validation runs over GetData, which searches the whole region, while the join below
            // uses only the chosen government and area; stations outside that filter are validated
            // but never reported.
            var itemsError = GetErrorItems();
            // Guid.Empty is passed as the station argument, as GetData also does.
            var items = RbdStations.FindAll(selectedGovernment, selectedArea, region, Guid.Empty).ToSerialize();

            // Joining on Id keeps only stations present in both the filtered list and the error
            // list.
            var items2 = itemsError.Join(items, error => error.Id, school => school.Id,
                                         (error, station) =>
                                         new StationControlItem
                                             {
                                                 AreaId = station.Area.Id,
                                                 AreaCode = station.Area.AreaCode.ToString(),
                                                 AreaName = station.Area.AreaName,
                                                 GovernmentId = station.Government.Id,
                                                 GovernmentCode = station.Government.GovernmentCode.ToString(),
                                                 GovernmentName = station.Government.GovernmentName,
                                                 StationCode = station.StationCode.ToString(),
                                                 StationName = station.StationName,
                                                 StationErrors = error.FieldErrors
                                             });

            // Stations that passed every check have an empty error array and are left out of the
            // report.
            var items3 = items2.Where(x => x.StationErrors.Length > 0).ToList();
            return items3;
        }

        /// <summary>
        ///   Получает данные для контроля
        /// </summary>
        /// <returns>ППЭ для контроля</returns>
        protected override RbdStations[] GetData()
        {
            // Loads every station of the region, ignoring any government or area filter, so the
            // error list is built for the whole region.
            var items = RbdStations.FindAll(null, null, region, Guid.Empty).ToSerialize();

            return items;
        }

        /// <summary>
        ///   Определяет необходимость валидации указанного свойства. <br/>
        ///   Переопределенный метод, для проверки Точек ППЭ в зависимости от настройки вхождения
        /// </summary>
        /// <param name="item">Элемент.</param>
        /// <param name="property">Свойство.</param>
        /// <param name="validatorType">Тип валидатора.</param>
        /// <returns>
        ///   <c>true</c>, если элемент требует проверки, иначе <c>false</c>.
        /// </returns>
        protected override bool NeedValidateProperty(RbdStations item, PropertyInfo property, Type validatorType)
        {
            // A station with IsHomePPE set is not required to have Mails, so that property is
            // skipped; every other property is always validated.
            if (item.IsHomePPE && TypeExtensions.PropertyName((RbdStations c) => c.Mails) == property.Name)
                return false;

            return true;
        }
    }
}
