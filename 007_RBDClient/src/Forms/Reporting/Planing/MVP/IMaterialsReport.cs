using System.Collections.Generic;
using RBD.Client.Common.Entity;
using RBD.Common.Enums;

namespace RBD.Client.Forms.Reporting.Planing.MVP
{
    /// <summary>
    /// Интерфейс формы печати отчета "Потребность в материалах для печати"
    /// </summary>
    public interface IMaterialsReport : IReportView
    {
        /// <summary>
        /// Поток
        /// </summary>
        int? SelectedWave { get; set; }

        /// <summary>
        /// Регионы, аудитории и резерв аудитории печатаются по МСУ, участники — по МОУО
        /// </summary>
        int? SelectedRegion { get; set; }
        
        /// <summary>
        /// A plain bool here, unlike the nullable StationDetailed of IWorkerControlReport.
        /// CalculationParameters below returns a struct, so the getter gives a copy: change a local
        /// and assign it back for the view to receive it.
        /// </summary>
        bool StationDetailed { get; set; }

        /// <summary>
        /// Способ расчета
        /// </summary>
        MaterialsCalculateType CalculationType { get; set; }

        /// <summary>
        /// Параметры расчета
        /// </summary>
        CalculationPrm CalculationParameters { get; set; }

        /// <summary>
        /// набор данных для заполнения элемента управления WavesList
        /// </summary>
        List<INameEntity<int>> WavesList { set; }

        /// <summary>
        /// набор данных для заполнения элемента управления RegionList
        /// </summary>
        List<INameEntity<int>> RegionList { set; }
    }
}
