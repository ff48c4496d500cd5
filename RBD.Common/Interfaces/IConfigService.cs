/*
 * Declares the settings the client reads and writes. Most members are read-only flags and limits,
 * others are read-write paths, credentials and update options, and a few are lookups keyed by form
 * type, tree receiver or region code. Callers reach every value only through these members, so
 * where and how each one is stored is left to the implementation.
 */
using System;
using RBD.Common.Enums;

namespace RBD.Common.Interfaces
{
    /// <summary>
    /// Настройки приложения: файл настроек пользователя и конфигурация исполняемого файла.
    /// </summary>
    public interface IConfigService
    {
        string[] GetUserCollection();

        void AddLastLoggedUser(string username);

        /// <summary>
        /// Pairs with SavePagerValue; both are keyed by the form's Type, so a caller must pass the
        /// same Type to read back a saved page size.
        /// </summary>
        int GetPagerValue(Type form);

        void SavePagerValue(Type form, int pageSize);

        /// <summary>
        /// The GetExportExamSelected property has only a getter, so through this interface the
        /// selection can be changed only by this method.
        /// </summary>
        void AddExportExamSelected(int[] exams);

        int[] GetExportExamSelected { get; }

        bool NotDuplexPrintCheck { get; set; }

        /// <summary>
        /// A separate member from ConnectionString below, which holds the string ActiveRecord was
        /// initialized with; callers pick which of the two they read.
        /// </summary>
        string AppConfigConnectionString { get; set; }

        /// <summary>
        /// Строка подключения, с которой инициализирован ActiveRecord (CastleActiveRecord).
        /// </summary>
        string ConnectionString { get; set; }

        string ExportDistribPath { get; set; }

        bool IsDistribGia9 { get; }

        ConnectionType ConnectionType { get; }

        bool MssqlConnection { get; }

        bool AcceptPlanning { get; set; }

        string FbsUser { get; set; }

        bool DebugMode { get; }

        string FbsPassword { get; set; }

        string ImportPath { get; set; }

        string ImportCSVPath { get; set; }

        /// <summary>
        /// Export paths are stored per MainTreeType receiver, and GetExportPath reads one back by
        /// the same key.
        /// </summary>
        void SetExportPath(string path, MainTreeType reciever);

        string GetExportPath(MainTreeType reciever);

        bool IsStationAppoinmentEnabled { get; }

        bool IsAuditorimAppointmentEnabled { get; }

        bool IsWorkersAppointmentEnabled { get; }

        bool IsDistributionParticipantsEnabled { get; }

        bool IsExpertsPlannigEnabled { get; }

        bool IsExportPpeEnabled { get; }

        bool IsPlanningStage { get; }

        bool IsSeatingStage { get; }

        bool IsSeatingGve { get; }

        bool IsInterreviewEnabled { get; }

        bool IsSecondWaveStage { get; }

        bool IsDoublesMerge { get; }

        bool ZayavkiValnorenEnabled { get; }

        bool IsConsolidationEnabled { get; }

        /// <summary>
        /// Nullable, so callers must check HasValue before comparing against it; the same holds for
        /// the additional-wave date below.
        /// </summary>
        DateTime? LastDateOfRegistrationOnMainWave { get; }

        DateTime? LastDateOfRegistrationOnAdditionalWave { get; }

        string TechPortalAddress { get; set; }

        string TechPortalUser { get; set; }

        string TechPortalPassword { get; set; }

        string UpdateStoragePath { get; set; }

        bool AutomaticDownloadUpdate { get; set; }

        int PrintPullValue { get; set; }

        int UpdatePeriodicTime { get; set; }

        int UpdateAtTime { get; set; }

        bool UpdateAtTimeEnabled { get; set; }

        bool UpdateStartupEnabled { get; set; }

        bool UpdatePeriodicEnabled { get; set; }

        bool TechPortalEnabled { get; }

        /// <summary>
        /// These region-dependent settings take the region code as an argument, so one instance can
        /// give different answers for different regions.
        /// </summary>
        bool ExportWithSectionByArea(int regionCode);

        bool PrescheduleWaveAvailable(int regionCode);

        int GveMaxFileSize { get; }

        bool PassRennefenMode(int regionCode);

        bool CertificateEnabled { get; }

        bool BigBrother { get; }

        DuplicateCheckType DuplicateCheck { get; set; }

        bool AbbyyAuthorization { get; }

        DistribType DistribType { get; }

        bool HidePlanningWorkersOnVoiceExams { get; }

        bool PrintOpusBlankWithScale { get; }

        bool EnabledVoicePlanning { get; }

        bool GveReportVisible { get; }

        bool ExportOpusNumbersVisible { get; }

        bool BlockByDateEnabled { get; }

        bool OpusReportVisible { get; }

        bool StuffOrderVisible { get; }

        /// <summary>
        /// The signed-in operator.
        /// </summary>
        IOperatorService OperatorService { get; }

        /// <summary>
        /// Appended to the name of the document type of the fast QR link (code 13) in the lists.
        /// </summary>
        string FastQrLinkPrefix { get; }

        /// <summary>
        /// The participant card offers every document type; otherwise only the base kinds.
        /// </summary>
        bool IsDocumentTypeFilterNotChanged { get; }
    }
}
