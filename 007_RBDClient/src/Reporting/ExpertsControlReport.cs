/*
 * Builds the expert control report for a region. GetData supplies the region's non-deleted experts
 * for checking, and AdditionValidate supplies an extra workplace check. GetItems pairs the
 * resulting error entries with experts by Id and keeps only experts that have at least one field
 * error.
 */
using System.Collections.Generic;
using System.Linq;
using RBD.Client.Common.Entity.Reporting;
using RBD.Client.Domain;

namespace RBD.Client.Reporting
{
    /// <summary>
    ///   Класс, обеспечивающий получение данных для контрольного отчета по экспертам
    /// </summary>
    public class ExpertsControlReport : VerifyCustomReport<RbdExperts>
    {
        /// <summary>
        ///   Создает экземпляр класса для указанного региона
        /// </summary>
        /// <param name="selectedRegion">Регион, для которого производится поиск.</param>
        public ExpertsControlReport(int? selectedRegion)
        {
            region = selectedRegion;
        }

        /// <summary>
        ///   Получение данных для отчета
        /// </summary>
        /// <returns>Данные</returns>
        public List<ExpertControlItem> GetItems()
        {
            var itemsError = GetErrorItems();
            // A second load of the same non-deleted experts supplies the code, name and document
            // for each joined row. An error entry whose Id has no expert here yields no row.
            var items = RbdExperts.FindAllWithoutDeleted(region);
            var items2 = itemsError.Join(items, error => error.Id, expert => expert.Id,
                                         (error, expert) => new ExpertControlItem
                                                                 {
                                                                     ExpertCode = expert.ExpertCode.ToString(),
                                                                     ExpertName = expert.Fio.ToString(),
                                                                     ExpertDoc = expert.Document.ToString(),
                                                                     ExpertErrors = error.FieldErrors
                                                                 });
            // Drops experts whose error list is empty, so an expert who passes every check does
            // not appear.
            var items3 = items2.Where(x => x.ExpertErrors.Length > 0).ToList();
            return items3;
        }

        protected override IEnumerable<FieldErrorItem> AdditionValidate(RbdExperts item)
        {
            // Workplace counts as missing only when both values are absent. A null School with a
            // NotSchoolJob that is null or "" gives one School error, while a set School or any
            // non-empty NotSchoolJob gives none.
            if (item.School == null && string.IsNullOrEmpty(item.NotSchoolJob))
            {
                yield return new FieldErrorItem
                                 {
                                     FieldName = "School",
                                     FieldDescription = "<b>Место работы</b>",
                                     ErrorList = new List<string> { "не заполнено" }
                                 };
            }
        }

        /// <summary>
        ///   Получает данные для контроля
        /// </summary>
        /// <returns>Эксперты для контроля</returns>
        protected override RbdExperts[] GetData()
        {
            return RbdExperts.FindAllWithoutDeleted(region).ToSerialize();
        }
    }
}
