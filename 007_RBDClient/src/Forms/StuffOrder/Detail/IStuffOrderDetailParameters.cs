using RBD.Common.Enums;
using System;

namespace RBD.Client.Forms.StuffOrder.Detail
{
    /// <summary>
    /// Filter state that IStuffOrderProvider.GetFilteredQuery takes as a parameter. The flags are
    /// plain bools; the id arrays may be set and read.
    /// </summary>
    public interface IStuffOrderDetailParameters
    {
        /// <summary>
        /// Только заполненные
        /// </summary>
        bool OnlyAppointed { get; set; }

        /// <summary>
        /// Только ППЭ распределения
        /// </summary>
        bool OnlyDistributedStations { get; set; }

        /// <summary>
        /// Только ППЭ заявки
        /// </summary>
        bool OnlyStationsWithPack { get; set; }

        /// <summary>
        /// Только ППЭ ТОМ
        /// </summary>
        bool OnlyStationsIsTom { get; set; }

        /// <summary>
        /// Только ППЭ ГВЭ-11
        /// </summary>
        bool OnlyStationsWithEge { get; set; }

        /// <summary>
        /// Признак ППЭ
        /// </summary>
        StationFlags[] SelecteStationFlags { get; set; }

        /// <summary>
        /// Выбранные МСУ
        /// </summary>
        Guid[] GovernmentIds { get; set; }

        /// <summary>
        /// Выбранные МОУО
        /// </summary>
        Guid[] AreaIds { get; set; }
    }
}
