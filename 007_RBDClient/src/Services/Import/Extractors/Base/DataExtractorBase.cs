using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using RBD.Client.Interfaces;
using RBD.Client.Services.Import.DataSource;
using RBD.Common.Enums;
using RBD.Client.Services.Import.ImportWizard.Base;
using RBD.Client.Services.Import.Messaging;
using RBD.Common.Interfaces;
using TORNETOR.Client.Dto.Interfaces;

namespace RBD.Client.Services.Import.Extractors.Base
{
    /// <summary>
    /// Базовый класс работы с файлами импорта
    /// Осуществляет поиск файлов по пути и их распаковку
    /// </summary>
    public abstract class DataExtractorBase : IDataExtractor
    {
        /// <summary>
        /// Тип отправки(Ппэ или регион)
        /// </summary>
        private ImportSenderType sender;

        #region constants

        /// <summary>
        /// Message texts shared by the extractors; the ones with {0} take a file name or detail via
        /// string.Format.
        /// </summary>
        protected const string FOLDER_DOES_NOT_EXISTS_MSG = "Указанная папка не найдена.";
        protected const string KEY_NOT_FOUND_ERROR_MSG = "Ключ не найден! Файл {0}";
        protected const string EXECUTED_DATA_MSG = "Извлечены данные из файла {0}";
        protected const string DESERIALIZE_ERROR_MSG = "Ошибка распаковки файла. {0}";
        protected const string DECOMPRESS_ERROR_MSG = "Невозможно разархивировать файл {0}";

        #endregion

        #region constructors

        protected DataExtractorBase() { }

        protected DataExtractorBase(ImportSenderType sender) { Sender = sender; }

        #endregion

        #region properties

        /// <summary>
        /// Задает шаблон расширения для поиска файлов
        /// </summary>
        public virtual string ExtensionsPattern { get { return "*.dat"; } }

        /// <summary>
        /// Распаковывает данные из файла
        /// </summary>
        public virtual DeserializedData ExtractDataFromFile(FileInfo file)
        {
            // Returns null by default, so ExtractDataAndFillDataSource below needs an override of
            // this method to produce usable sources.
            return null;
        }

        /// <summary>
        /// Извлечь данные из файла и заполнить источник данных
        /// </summary>
        public virtual void ExtractDataFromFileAndFill(FileInfo file, ref DeserializedData deserialized) { }

        /// <summary>
        /// Сервис работы с папками
        /// </summary>
        public static IFolderService FolderService { get { return WinsdorContainer.GetContainer.Resolve<IFolderService>(); } }
        /// <summary>
        /// Сервис конфигурации
        /// </summary>
        protected static IConfigService ConfigService { get { return WinsdorContainer.GetContainer.Resolve<IConfigService>(); } }
        /// <summary>
        /// Сервис работы ZIP
        /// </summary>
        public static ICompressFiles Compressor { get { return WinsdorContainer.GetContainer.Resolve<ICompressFiles>(); } }
        /// <summary>
        /// Сервис сериализации
        /// </summary>
        public static ISerializer Serializer { get { return WinsdorContainer.GetContainer.Resolve<ISerializer>(); } }
        /// <summary>
        /// Менеджер сообщений
        /// </summary>
        public static WizardMessageManager MessageManager { get { return WizardManagers.GetManager.Resolve<WizardMessageManager>(); } }
        /// <summary>
        /// Менеджер источников данных загрузки
        /// </summary>
        public static WizardDataSourceManager DataSourceManager { get { return WizardManagers.GetManager.Resolve<WizardDataSourceManager>(); } }
        /// <summary>
        /// Менеджер настроек загрузки
        /// </summary>
        public static WizardSettingsManager WizardSettings { get { return WizardManagers.GetManager.Resolve<WizardSettingsManager>(); } }
        /// <summary>
        /// Менеджер ключей решений
        /// </summary>
        protected static IUserKeyService UserKeyService { get { return WinsdorContainer.GetContainer.Resolve<IUserKeyService>(); } }
        /// <summary>
        /// Ключ
        /// </summary>
        public static IKeyCode Key { get { return WinsdorContainer.GetContainer.Resolve<IKeyCode>(); } }

        /// <summary>
        /// Возвращает интерфейс сообщений
        /// </summary>
        public static IMessages Messages { get { return WinsdorContainer.GetContainer.Resolve<IMessages>(); } }

        /// <summary>
        /// Set by the protected constructor taking a sender; the parameterless one leaves the enum
        /// default.
        /// </summary>
        public ImportSenderType Sender { get => sender; set => sender = value; }

        #endregion

        #region methods
        /// <summary>
        /// Ищет все файлы для импорта по определённому пути
        /// </summary>
        public List<FileInfo> FindAllFilesForImport(string directoryPath, bool scanSubfolders)
        {
            return FindAllFilesForImport(directoryPath, scanSubfolders, null);
        }

        /// <summary>
        /// A null pattern means ExtensionsPattern of the current type, e.g. "*.cs_" for
        /// CsvDataExtractor.
        /// </summary>
        public List<FileInfo> FindAllFilesForImport(string directoryPath, bool scanSubfolders, string pattern)
        {
            //создание списка
            var returnList = new List<FileInfo>();

            //загрузка информации о папке
            var folder = new DirectoryInfo(directoryPath);

            // A missing folder gives a warning and an empty list, not an exception, so callers
            // must handle zero files.
            if (!folder.Exists)
            {
                MessageManager.SendWarningMessage(FOLDER_DOES_NOT_EXISTS_MSG);
                return returnList;
            }

            //добавление всех файлов в папке
            foreach (var ext in (pattern ?? ExtensionsPattern).Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
                returnList.AddRange(folder.GetFiles(ext.Trim()));

            //если стоит флаг сканирования подпапок, то идём дальше
            if (scanSubfolders)
            {
                //перебор и добавление всех подпапок
                foreach (var subfolder in folder.GetDirectories())
                    returnList.AddRange(FindAllFilesForImport(subfolder.FullName, scanSubfolders, pattern ?? ExtensionsPattern));
            }

            // Files from subfolders are appended after the current folder's files, depth first.
            return returnList;
        }

        /// <summary>
        /// Извлекает данные из файлов и заполнить источник
        /// </summary>
        /// <param name="files">передаваемые файлы</param>
        /// <returns>результат заполнения</returns>
        public virtual bool ExtractDataAndFillDataSource(List<FileInfo> files)
        {
            // One step more than the file count, because one step is taken before the loop; 3
            // files give 4 steps.
            MessageManager.SetUpProgress(files.Count + 1);
            MessageManager.DoProgressStep();

            // Начинаем новый источник данных
            DataSourceManager.DeserializedSources.Clear();

            //перебор всех файлов
            foreach (var file in files)
            {
                //расшифровка текущего файла в принимающем объекте
                DataSourceManager.DeserializedSources.Add(ExtractDataFromFile(file));

                MessageManager.DoProgressStep();
            }

            // Если все файлы исключены, сообщаем об ошибках
            if (DataSourceManager.DeserializedSources.Count(c => c.IsValid && !c.IsExcluded) == 0)
            {
                // Only invalid sources are listed; sources that are valid but excluded are counted
                // as unusable and left out of the message.
                var error = new System.Text.StringBuilder("Все файлы импорта были исключены из-за ошибок:\n");

                foreach (var s in DataSourceManager.DeserializedSources.Where(c => !c.IsValid))
                {
                    error.AppendFormat("\n* {0}", s.Source.Name);
                    s.Errors.ForEach(c => error.Append("\n\t- " + c.Message));
                }

                MessageManager.SendDialogMessage(error.ToString());
                // Sends the wizard back to step 1 so another file selection can be made.
                MessageManager.OpenWizardStep(1);
                return false;
            }

            // If no usable source carries valid planning, the exam planning step is switched by
            // this call.
            if (DataSourceManager.DeserializedSources.Count(c => c.IsValid && !c.IsExcluded && c.HasValidPlanning) == 0)
                MessageManager.OnOffWizardStep(typeof(ImportSteps.MVP.Presenter.PlanningSelectExamsStepPresenter), true);

            //Если дошли до этого момента, то все хорошо
            return true;
        }

        #endregion
    }
}
