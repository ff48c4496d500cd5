/*
 * Reports schools whose fields fail validation, narrowed by region and optionally by government
 * and area. GetData supplies the schools the base report checks, and NeedValidateProperty tells it
 * which properties to skip for each school. GetItems then joins the error items to schools by Id,
 * adding area and government codes and names.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Castle.ActiveRecord;
using NHibernate.Criterion;
using RBD.Client.Common.Entity.Reporting;
using RBD.Client.Domain;
using RBD.Common.Extensions;
using System.Reflection;
using RBD.Client.Services;

namespace RBD.Client.Reporting
{
    public class SchoolControlReport : VerifyCustomReport<RbdSchools>
    {
        public SchoolControlReport(Int32? selectedRegion)
        {
            //Для инициализации объекта
            region = selectedRegion;
        }

        /// <summary>
        /// Government and area filter only here, at join time, while region comes from the
        /// constructor and also limits GetData.
        /// </summary>
        public List<SchoolControlItem> GetItems(Guid? selectedGovernment, Guid? selectedArea)
        {
            // Area and Government are read directly, and schools with an empty error list are
            // filtered out.
            var items = GetErrorItems().Join(RbdSchools.FindAll(selectedGovernment, selectedArea, null, region),
                    error => error.Id,
                    school => school.Id,
                    (error, school) => new SchoolControlItem
                    {
                        AreaId = school.Area.Id,
                        AreaCode = school.Area.AreaCode.ToString(),
                        AreaName = school.Area.AreaName,
                        GovernmentId = school.Government.Id,
                        GovernmentCode = school.Government.GovernmentCode.ToString(),
                        GovernmentName = school.Government.GovernmentName,
                        SchoolCode = school.SchoolCode.ToString(),
                        SchoolName = school.SchoolName,
                        SchoolErrors = error.FieldErrors,
                    }).Where(x => x.SchoolErrors.Length > 0).ToList();

            return items;
        }

        protected override RbdSchools[] GetData()
        {
            return region.HasValue
                ? ActiveRecordExtensions.ToSerialize(RbdSchools.FindAll(Restrictions.Eq("Region", region.Value)))
                : RbdSchools.FindAll().ToSerialize();
        }

        /// <summary>
        /// Returning false exempts the property for this school. Each check compares the property's
        /// name with the name taken from a property expression.
        /// </summary>
        protected override bool NeedValidateProperty(RbdSchools item, PropertyInfo property, Type validatorType)
        {
            // домашние школы
            if (item.IsHome && TypeExtensions.PropertyName<RbdSchools>(c => c.Phones) == property.Name)
                return false;

            // Home schools skip Phones, Mails, DPosition, ChargeFIO and FIO, with one check per
            // property.
            if (item.IsHome && TypeExtensions.PropertyName<RbdSchools>(c => c.Mails) == property.Name)
                return false;

            if (item.IsHome && TypeExtensions.PropertyName<RbdSchools>(c => c.DPosition) == property.Name)
                return false;

            if (item.IsHome && TypeExtensions.PropertyName<RbdSchools>(c => c.ChargeFIO) == property.Name)
                return false;

            if (item.IsHome && TypeExtensions.PropertyName<RbdSchools>(c => c.FIO) == property.Name)
                return false;

            // если свойство выключено, то проверять его не нужно
            if (TypeExtensions.PropertyName<RbdSchools>(c => c.ChargePhones) == property.Name)
                return !item.IsHome && Modules.SchoolChargeMailsPhones;

            // ChargePhones and ChargeMails are checked only for a non-home school with
            // Modules.SchoolChargeMailsPhones on. For example, a home school, or any school while
            // that module is off, gets false.
            if (TypeExtensions.PropertyName<RbdSchools>(c => c.ChargeMails) == property.Name)
                return !item.IsHome && Modules.SchoolChargeMailsPhones;

            // Every other property is validated, for home schools too.
            return true;
        }
    }
}
