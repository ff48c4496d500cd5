using PerpetuumSoft.Reporting.Components;
using RBD.Client.Forms.Reporting.StationsReport.MVP;

namespace RBD.Client.Services.Reporting
{
    /// <summary>
    /// Наблюдатель построителя отчетов.
    /// Любой объект, который хочет рисовать в этом контейнере отчеты, должен реализовывать данный интерфейс
    /// </summary>
    public interface IReportObserver
    {
        /// <summary>
        /// Метод загружает выбранный отчет
        /// </summary>
        void LoadReport(string reportName, ObjectPointerCollection source);
        
        /// <summary>
        /// Метод запрашивает формирование отчетоа по выбранным станциям (не по всей базе!!! )
        /// </summary>
        /// <param name="report">Список (отчетов) ФИО, который нужно получить для формирования</param>
        void GenerateReport(StationMachineReport report);
    }
}
