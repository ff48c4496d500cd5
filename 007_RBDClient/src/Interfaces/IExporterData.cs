using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using RBD.Client.Forms.Dialogs.Export.MVP;
using RBD.Client.Services.Export;

namespace RBD.Client.Interfaces
{
    public interface IExporterData
    {
        string FolderPath { get; set; }

        /// <summary>
        /// Выбранные объекты для экспорта
        /// </summary>
        IEnumerable<IExportObjectId> ExportItems { get; set; }

        /// <summary>
        /// Typed as UserControl despite the name ParentForm.
        /// </summary>
        UserControl ParentForm { get; set; }

        /// <summary>
        /// Экзамены, по которым необходимо выгрузить пакет
        /// </summary>
        int[] ExamIds { get; set; }

        /// <summary>
        /// Даты, по которым необходимо выгрузить пакет (Формат: dd.MM.yyyy)
        /// </summary>
        string[] ExamDates { get; set; }

        /// <summary>
        /// Начало выгрузки
        /// </summary>
        /// <returns></returns>
        List<KeyExportResult> ExportBegin(IExportView view, BackgroundWorker backgroundWorker);

        /// <summary>
        /// Read-only, so only the exporter can set it. ExportBegin runs with a BackgroundWorker
        /// passed by the caller.
        /// </summary>
        bool CancelExport { get; }
    }
}
