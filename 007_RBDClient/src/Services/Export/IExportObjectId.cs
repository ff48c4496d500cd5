using System;
using System.Collections.Generic;

namespace RBD.Client.Services.Export
{
    /// <summary>
    /// Outcome of an export run.
    /// </summary>
    public enum ExportResult { Succesess, Cancel, Error, FormatError, OoIsHome }

    /// <summary>
    /// Интерфейс обьекта в дереве для выгрузки (в ПРД)
    /// Тип выгружаемого узла (если не определен (null), то всего РБД)
    /// </summary>
    public interface IExportObjectId
    {
        /// <summary>
        /// Id of the exported tree node; AreaId and AreaIds narrow the export to areas.
        /// </summary>
        Guid Id { get; }
        Guid? AreaId { get; }
        List<Guid> AreaIds { get; }
    }
}
