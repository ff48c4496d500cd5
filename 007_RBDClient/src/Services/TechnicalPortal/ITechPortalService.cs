/*
 * Declares the connection side of the technological portal: testing credentials, creating a
 * TechPortalClient, and checking for and downloading an update file, with a hook to cancel the
 * download. FileInfo here is aliased to the web service type, not System.IO.FileInfo, so
 * CheckUpdates and DownLoadUpdateFile exchange service file metadata.
 */
using System;
using System.ComponentModel;

using FileInfo = RBD.Client.SborWebService.FileInfo;

namespace RBD.Client.Services.TechnicalPortal
{
    /// <summary>
    /// Each result carries its Russian user message in a Description attribute, and Ok is the only
    /// success value; the other members name distinct failures such as a timeout, bad credentials
    /// or a checksum mismatch.
    /// </summary>
    public enum TechPortalResult
    {
        [Description("Проверка прошла успешно")]
        Ok,
        
        [Description("Неверно указан адрес, либо Технологический портал недоступен.\nУкажите корректный адрес, либо повторите попытку позже")]
        TimeoutExceeded,

        [Description("Неверно указан логин или пароль")]
        AuthError,

        [Description("Не удалось подключиться к Технологическому порталу. Проверьте настроки и повторите попытку")]
        UnknownError,

        [Description("У вас нет прав на взамодействие с Технологическим порталом")]
        NotAutorized,

        [Description("Подключение потеряно")]
        ConnectionIsLosed,

        [Description("Не сходится контрольная сумма")]
        CrcNotValid,

        [Description("Обновление уже запущено")]
        IsAlreadyRunning
    }

    public interface ITechPortalService
    {
        event EventHandler<ProgressChangedEventArgs> OnProgressChanged;
        event EventHandler<TechPortalEventArgs> OnConnect;
        event EventHandler<TechPortalResultEventArgs> OnConnectFail;
        event EventHandler<TechPortalResultEventArgs> OnTestConnectionResult;
        
        void Initialize();
        TechPortalResult TestConnection(string server, string userName, string password);
        bool BeginTestConnection(string server, string userName, string password);
        /// <summary>
        /// Takes both the database and the client version, each as a decimal.
        /// </summary>
        FileInfo CheckUpdates(TechPortalClient client, decimal dbVersion, decimal clientVersion);
        byte[] DownLoadUpdateFile(TechPortalClient client, FileInfo fileInfo);
        void CancelDownload();
        TechPortalClient CreateClient();

        /// <summary>
        /// Автоматическое подключения к тех. порталу. 
        /// </summary>
        void AutomaticConnect();
    }    
}
