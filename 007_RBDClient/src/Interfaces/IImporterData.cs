using System.Windows.Forms;
using System.Collections.Generic;
using System;
using RBD.Common.EventArgs;
using RBD.Common.Enums;

namespace RBD.Client.Interfaces
{
    public interface IImporterData
    {
        /// <summary>
        /// Read-only; only the importer sets it.
        /// </summary>
        bool IsStopImport { get; }
        /// <summary>
        /// Settable from outside as well as readable.
        /// </summary>
        bool HasError { get; set; }

        string ZipFilePath { get; set; }
        string TempFolderPath { get; set; }

        ImportObjectType ImportType { get; set; }
        /// <summary>
        /// Write-only exam id set; a HashSet cannot hold duplicate ids.
        /// </summary>
        HashSet<int> PlanningExamId { set; }
        ImportPlanningType ImportPlanningType { get; set; }
        ImportPlanningMethod ImportPlanningMethod { get; set; }

        /// <summary>
        /// Key code results are reported through separate failure and success events, each carrying
        /// a string.
        /// </summary>
        event EventHandler<CustomEventArgs<String>> KeyCodeFailed;
        event EventHandler<CustomEventArgs<String>> KeyCodeSuccess;

        event EventHandler<CustomEventArgs<String>> Message;
        /// <summary>
        /// Has no payload, unlike the string-carrying events above.
        /// </summary>
        event EventHandler ImportSuccess;

        /// <summary>
        /// No parameters; checks the importer's own state.
        /// </summary>
        bool ImportDataIsCorrect();

        /// <summary>
        /// Десериализация
        /// </summary>               
        bool CheckDataInSeat(Form CurrentView, ImportObjectType importType, ImportPlanningType importPlanningType);
        
        /// <summary>
        /// Импорт кодов регионов
        /// </summary>
        void ImportKeys();

        /// <summary>
        /// Десериализация
        /// </summary>        
        void Deserialize(Control CurrentView);

        /// <summary>
        /// Начало импорта
        /// </summary>
        bool ImportBegin(Control CurrentView);

        /// <summary>
        /// Сохранение сериализованных данных, в файл
        /// </summary>
        void SaveCurrentData(string importFile);

        /// <summary>
        /// Шаг импорта
        /// </summary>
        void ImportDictionary();

        /// <summary>
        /// Конец импорта
        /// </summary>
        void ImportEnd(bool result);

        /// <summary>
        /// Описание ошибки, возникшей в момент импорта
        /// </summary>
        string ErrorDescriptionText { get; }

        /// <summary>
        /// Read-only. ErrorDescription sets the error text and ErrorDescriptionClear resets it.
        /// </summary>
        string MessageReport { get; }
        void ErrorDescription(string message);
        void ErrorDescriptionClear();
    }
}
