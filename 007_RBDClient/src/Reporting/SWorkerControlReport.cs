using System;
using System.Linq;
using Castle.ActiveRecord;
using NHibernate.Criterion;
using RBD.Client.Common.Entity.Reporting;
using RBD.Client.Domain;
using RBD.Common.Enums;

namespace RBD.Client.Reporting
{
    /// <summary>
    /// Контрольный отчет по работникам ППЭ (PF06): работники региона с ошибками заполнения полей,
    /// отобранные по МСУ и ОО.
    /// </summary>
    public class SWorkerControlReport : VerifyCustomReport<RbdStationWorkers>
    {
        public SWorkerControlReport(int? selectedRegion)
        {
            region = selectedRegion;
        }

        /// <summary>
        /// Проверяются все неудаленные работники региона, в отчет попадают только работники
        /// выбранных МСУ и ОО (null — без отбора), у которых есть ошибки.
        /// </summary>
        public SWorkerControlItem[] GetItems(Guid? selectedGovernment, Guid? selectedSchool)
        {
            // The workers' MSU and school are read in the session that loaded them; a report writes nothing.
            using (new SessionScope(FlushAction.Never))
            return GetErrorItems().Join(Items, error => error.Id, worker => worker.Id,
                    (error, worker) => new { error, worker })
                .Where(x => !selectedGovernment.HasValue
                            || (x.worker.Government != null && x.worker.Government.Id == selectedGovernment.Value))
                .Where(x => !selectedSchool.HasValue
                            || (x.worker.School != null && x.worker.School.Id == selectedSchool.Value))
                .Select(x => new SWorkerControlItem
                    {
                        GovernmentId = x.worker.Government == null ? (Guid?)null : x.worker.Government.Id,
                        GovernmentCode = x.worker.Government == null ? string.Empty : x.worker.Government.GovernmentCode.ToString(),
                        GovernmentName = x.worker.Government == null ? string.Empty : x.worker.Government.GovernmentName,
                        SchoolId = x.worker.School == null ? (Guid?)null : x.worker.School.Id,
                        SchoolCode = x.worker.School == null ? string.Empty : x.worker.School.SchoolCode.ToString(),
                        SchoolName = x.worker.School == null ? string.Empty : x.worker.School.SchoolName,
                        SWorkerCode = x.worker.StationWorkerCode.ToString(),
                        SWorkerName = x.worker.Fio == null ? string.Empty : x.worker.Fio.ToString(),
                        SWorkerDoc = x.worker.Document == null ? string.Empty : x.worker.Document.ToString(),
                        SWorkerErrors = x.error.FieldErrors
                    })
                .Where(x => x.SWorkerErrors.Length > 0)
                .OrderBy(x => x.GovernmentCode).ThenBy(x => x.SchoolCode).ThenBy(x => x.SWorkerName)
                .ToArray();
        }

        protected override RbdStationWorkers[] GetData()
        {
            var criteria = DetachedCriteria.For<RbdStationWorkers>()
                .Add(Restrictions.Eq("DeleteType", DeleteType.None));
            if (region.HasValue)
                criteria.Add(Restrictions.Eq("Region", region.Value));
            return RbdStationWorkers.FindAll(criteria).ToSerialize();
        }
    }
}
