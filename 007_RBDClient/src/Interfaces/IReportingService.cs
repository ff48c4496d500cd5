using DevExpress.XtraGrid;
using DevExpress.XtraPivotGrid;

namespace RBD.Client.Interfaces
{
    /// <summary>
    /// Exports a grid or pivot grid to Excel; initName is the starting file name.
    /// </summary>
    public interface IReportingService
    {
        /// <summary>
        /// Экспорт основ в Excel для сводной таблицы
        /// </summary>
        void ExportGrDtoBaseExcel(PivotGridControl grid, string initName);

        /// <summary>
        /// Экспорт основ в Excel для таблицы
        /// </summary>
        void ExportGrDtoBaseExcel(GridControl grid, string initName);
    }
}
