/*
 * Coordinates technical-portal access for the application. Initialize reads the server and
 * credentials from ConfigService and registers or updates a scheduled ConnectTechPortal task that
 * runs AutomaticConnect. AutomaticConnect authorizes a new TechPortalClient and reports through
 * OnConnect or OnConnectFail. TestConnection does the same for caller-supplied credentials and
 * reports through OnTestConnectionResult, and BeginTestConnection can run it on a thread-pool
 * thread. DownLoadUpdateFile pulls a file block by block from an authorized client, raising
 * OnProgressChanged, and stops when CancelDownload sets the shared _cancel flag.
 */
#region

using System;
using System.ComponentModel;
using System.ServiceModel.Security;
using System.Threading;
using RBD.Client.MVP;
using RBD.Client.Services.Shedulers;
using RBD.Client.SborWebService;
using FileInfo = RBD.Client.SborWebService.FileInfo;

#endregion

namespace RBD.Client.Services.TechnicalPortal {
  /// <summary>
  /// Сервис автоматического обновления
  /// </summary>
  public class TechPortalService : ServicesPresenter, ITechPortalService {

    #region Implementation.

    /// <summary>
    /// Must equal TechPortalClient's block size. DownloadBlock computes server offsets from its own
    /// constant, while the copy below places each block at i * BlockSize.
    /// </summary>
    private const int BlockSize = 65536;
    private string _server;
    private string _userName;
    private string _password;
    /// <summary>
    /// Set by CancelDownload, possibly from another thread. It is read before each block and
    /// cleared when it stops a download.
    /// </summary>
    private bool _cancel;
    public event EventHandler<ProgressChangedEventArgs> OnProgressChanged;

    public event EventHandler<TechPortalEventArgs> OnConnect;

    public event EventHandler<TechPortalResultEventArgs> OnConnectFail;

    public event EventHandler<TechPortalResultEventArgs> OnTestConnectionResult;

    /// <summary>
    /// Проверить содинение
    /// </summary>
    /// <param name="server">Сервер</param>
    /// <param name="userName">Логин</param>
    /// <param name="password">Парорль</param>
    /// <returns>Результат</returns>
    public TechPortalResult TestConnection(string server, string userName, string password) {
      // Builds and closes its own client, so testing never touches the stored _server, _userName
      // and _password.
      var client = new TechPortalClient(server, userName, password);
      var result = client.Authorize();
      client.Close();
      if (OnTestConnectionResult != null)
        OnTestConnectionResult(this, new TechPortalResultEventArgs(result));
      return result;
    }

    public void Initialize() {
      // The settings are copied once, so configuration changes only take effect when Initialize
      // runs again.
      _server = ConfigService.TechPortalAddress;
      _userName = ConfigService.TechPortalUser;
      _password = ConfigService.TechPortalPassword;
      SetupAutoUpdateTask();
    }

    private void SetupAutoUpdateTask() {
      // An existing task is reused, so repeated Initialize calls update its timing instead of
      // adding a second task. A new task gets AutomaticConnect as its action and the startup flag
      // from config.
      Task task = Sheduler.GetTask(TaskTypes.ConnectTechPortal);
      if (task == null)
        task = new Task(TaskTypes.ConnectTechPortal, AutomaticConnect, ConfigService.UpdateStartupEnabled);
      task.AtTimeEnable = ConfigService.UpdateAtTimeEnabled;
      // UpdateAtTime is a count of minutes, so 90 gives a time of day of 01:30.
      task.AtTime = TimeSpan.FromMinutes(ConfigService.UpdateAtTime);
      task.EveryMinutes = ConfigService.UpdatePeriodicTime;
      task.EveryEnable = ConfigService.UpdatePeriodicEnabled;
      if (!Sheduler.Exists(TaskTypes.ConnectTechPortal))
        Sheduler.Add(task);
    }

    /// <summary>
    /// Автоматическое соединение с параметрами по умолчанию
    /// </summary>
    public void AutomaticConnect() {
      // Инициализируем клиента
      TechPortalClient client = null;
      try {
        // A failure while constructing the client is reported as UnknownError before any network
        // call.
        client = CreateClient();
      } catch (Exception) {
        if (OnConnectFail != null)
          OnConnectFail(this, new TechPortalResultEventArgs(TechPortalResult.UnknownError));
        return;
      }
      TechPortalResult result = client.Authorize();
      if (result == TechPortalResult.Ok) {
        // Handlers get a client that is still authorized, but it is closed as soon as the event
        // returns. Any use of it must therefore finish inside the handler.
        if (OnConnect != null)
          OnConnect(this, new TechPortalEventArgs(client));
      } else {
        if (OnConnectFail != null)
          OnConnectFail(this, new TechPortalResultEventArgs(result));
      }
      client.Close();
    }

    public TechPortalClient CreateClient() {
      return new TechPortalClient(_server, _userName, _password);
    }

    /// <summary>
    /// Проверка обновлений
    /// </summary>
    /// <param name="client"></param>
    /// <param name="dbVersion">Версия БД</param>
    /// <param name="clientVersion">Версия ПО</param>
    /// <returns></returns>
    public FileInfo CheckUpdates(TechPortalClient client, decimal dbVersion, decimal clientVersion) {
      // The client must already be authorized, because its channel is only created by Authorize.
      return client.CheckUpdate(dbVersion, clientVersion);
    }

    private void TestConnection(object state) {
      // The array layout is server, user name, password, matching BeginTestConnection.
      var paramsList = (string[])state;
      TestConnection(paramsList[0], paramsList[1], paramsList[2]);
    }

    public bool BeginTestConnection(string server, string userName, string password) {
      var paramsList = new string[3];
      paramsList[0] = server;
      paramsList[1] = userName;
      paramsList[2] = password;
      // Returns only whether the work item was queued. The result arrives through
      // OnTestConnectionResult, raised on the pool thread.
      return ThreadPool.QueueUserWorkItem(TestConnection, paramsList);
    }

    /// <summary>
    /// Скачать обновление
    /// </summary>
    /// <param name="client"></param>
    /// <param name="fileInfo">Информация о файле</param>
    /// <returns>Файл обновления</returns>
    public byte[] DownLoadUpdateFile(TechPortalClient client, FileInfo fileInfo) {
      var fileSize = fileInfo.Size;
      var returnBlock = new byte[fileSize];
      var blockCount = (int)(fileSize / BlockSize) + 1;

      for (var i = 0; i < blockCount; i++) {
        // Cancellation is checked between blocks. The flag is cleared so the next download starts
        // normally, and null is returned instead of partial data.
        if (_cancel) {
          _cancel = false;
          return null;
        }
        var line = client.DownloadBlock(fileInfo, i, BlockSize);
        line.CopyTo(returnBlock, i * BlockSize);
        if (OnProgressChanged != null) {
          // Rounds up, unlike TechPortalClient.Download. With 3 blocks, progress reports 34, 67
          // and 100.
          var val = (int)Math.Ceiling(((decimal)(i + 1) * 100 / blockCount));
          OnProgressChanged(this, new ProgressChangedEventArgs(val, null));
        }
      }
      return returnBlock;
    }

    private void DownLoadUpdateFile(object state) {
      var paramsList = (string[])state;
      TestConnection(paramsList[0], paramsList[1], paramsList[2]);
    }

    public bool BeginDownloadUpdateFile(string server, string userName, string password) {
      var paramsList = new string[3];
      paramsList[0] = server;
      paramsList[1] = userName;
      paramsList[2] = password;
      return ThreadPool.QueueUserWorkItem(DownLoadUpdateFile, paramsList);
    }

    /// <summary>
    /// Takes effect at the next block boundary, so the block currently being received still
    /// completes.
    /// </summary>
    public void CancelDownload() {
      _cancel = true;
    }

    #endregion

  }
}
