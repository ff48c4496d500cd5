/*
 * Declares the update workflow against the technological portal: checking for an update,
 * downloading its file and installing it, with each stage surfaced as an event the UI can follow.
 * Progress is reported through OnProgressChanged, while failures arrive through OnError with a
 * result-carrying args type.
 */
using System;
using System.ComponentModel;

namespace RBD.Client.Services.TechnicalPortal
{
    /// <summary>
    /// Интерфейс сервиса автоматического обновления
    /// </summary>
    public interface IAutoUpdateService
    {
        string UpdateFileName { get; }
        RBD.Client.SborWebService.FileInfo UpdateFileInfo { get; }
        
        event EventHandler<TechPortalEventArgs> OnConnect;
        event EventHandler OnCheckStart;
        event EventHandler OnAlreadyDownloaded;
        event EventHandler OnUpdateFind;
        event EventHandler OnUpdateNotFind;
        event EventHandler OnDownloadStart;
        event EventHandler OnDownloadComplete;
        event EventHandler<TechPortalResultEventArgs> OnError;
        event EventHandler<ProgressChangedEventArgs> OnProgressChanged;
        event EventHandler<TechPortalResultEventArgs> OnCheckUpdateComplete;
        event EventHandler OnShowUpdateDialog;
        event EventHandler OnDownloadCanceled;
        event EventHandler OnUpdateDirNotFound;
        void CheckUpdateStart();
        void DownloadUpdate();
        void InstallUpdate();
        bool BeginCheckUpdates();
       
        /// <summary>
        /// Показать вопрос пользователю об обновлении
        /// </summary>
        void ShowUpdateDialog();

        /// <summary>
        /// IsManualMode has a setter, so callers can switch the mode at run time.
        /// </summary>
        bool IsManualMode { get; set; }
    }
}
