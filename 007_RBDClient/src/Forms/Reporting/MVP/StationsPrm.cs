using System.Collections.Generic;
using System.Linq;

namespace RBD.Client.Forms.Reporting.MVP
{
    /// <summary>
    /// Сохраняемый в профиле пользователя (ProfileService.SerializeToXML/GetObject, ключ
    /// "StationsReportParameters") список отчетов ППЭ: код отчета, отмечен ли он и число экземпляров.
    /// </summary>
    public class StationsPrm
    {
        public StationsPrm()
        {
            Reports = new List<StationsPrmItem>();
        }

        /// <summary>
        /// Отчеты списка (публичное свойство, чтобы XmlSerializer его сохранял)
        /// </summary>
        public List<StationsPrmItem> Reports { get; set; }

        /// <summary>
        /// Добавляет отчет в список; повторный код заменяет прежние значения
        /// </summary>
        public void AddReport(string reportCode, bool check, int count)
        {
            Reports.RemoveAll(x => x.ReportCode == reportCode);
            Reports.Add(new StationsPrmItem { ReportCode = reportCode, Check = check, Count = count });
        }

        /// <summary>
        /// Отмечен ли отчет; отчета нет в сохраненном списке — не отмечен
        /// </summary>
        public bool IsChecked(string reportCode)
        {
            var item = Find(reportCode);
            return item != null && item.Check;
        }

        /// <summary>
        /// Число экземпляров отчета; отчета нет в сохраненном списке — один экземпляр (начальное
        /// значение счетчика в списке отчетов)
        /// </summary>
        public int Count(string reportCode)
        {
            var item = Find(reportCode);
            return item != null ? item.Count : 1;
        }

        private StationsPrmItem Find(string reportCode)
        {
            return Reports.FirstOrDefault(x => x.ReportCode == reportCode);
        }
    }

    /// <summary>
    /// Отчет в сохраненном списке отчетов ППЭ
    /// </summary>
    public class StationsPrmItem
    {
        public string ReportCode { get; set; }

        public bool Check { get; set; }

        public int Count { get; set; }
    }
}
