/*
 * Combines a grid of order detail rows, the detail filter parameters and the base order dialog
 * into one view of a single order. The presenter pushes display-only text and pack totals through
 * setters and reads back the selected station flags. SetupView configures the view from the region
 * query type, order type, technology, two pack volumes and a flag for extra data. OnCalcRecomQuery
 * asks for the norm, reserve and distribution to be recalculated, and CalcRecomQueryAvailable
 * controls whether that request can be made.
 */
using System;
using System.Collections.Generic;
using RBD.Client.Common.Entity;
using RBD.Client.Domain.StuffOrder;
using RBD.Client.Domain.StuffOrder.Entities;
using RBD.Client.Forms.Controls.Planning.MVP;


namespace RBD.Client.Forms.StuffOrder.Detail
{
    /// <summary>
    /// Представления заявки
    /// </summary>
    public interface IStuffOrderDetail : IDataSourceble<IEnumerable<StuffOrderDetailEntity>>, IStuffOrderDetailParameters, IBaseOrderDetail
    {
        /// <summary>
        /// Тип заявки (Деф/Аварийный)
        /// </summary>
        string StuffOrderTypeName { set; }

        /// <summary>
        /// Технология
        /// </summary>
        string TechnologyName { set; }

        /// <summary>
        /// Экзамен
        /// </summary>
        string SubjectName { set; }

        /// <summary>
        /// Дата захвата
        /// </summary>
        string ExamDate { set; }

        /// <summary>
        /// Pack totals for sizes 5 and 15 and their sum at the technology scope; the All variants
        /// below hold the same three totals at the wider scope.
        /// </summary>
        int PackVolume5Technology { set; }

        int PackVolume15Technology { set; }

        int TotalPackVolumeTechnology { set; }

        int PackVolume15All { set; }

        int PackVolume5All { set; }

        int TotalPackVolumeAll { set; }

        void SetStationFlags(IEnumerable<INameEntity<RBD.Common.Enums.StationFlags>> data);

        /// <summary>
        /// Same name and type as the member in IStuffOrderDetailParameters, so a single public
        /// property implements both.
        /// </summary>
        RBD.Common.Enums.StationFlags[] SelecteStationFlags { get; set; }

        void SetupView(RegionQueryTypeCode regionQueryType, OrderTypeCode orderType, int technology, int packVolume1, int packVolume2, bool withAdditionalData);

        /// <summary>
        /// Пересчитать норму, резерв, распределение
        /// </summary>
        event EventHandler OnCalcRecomQuery;

        void RefreshData();

        bool CalcRecomQueryAvailable { set; }
    }
}
