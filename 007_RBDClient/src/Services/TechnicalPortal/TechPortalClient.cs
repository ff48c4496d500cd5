/*
 * Wraps a WCF SborUpdatesClient that talks to the technical portal's update web service. The
 * constructor only stores the server and credentials. Authorize builds the channel, opens it and
 * calls Connect, turning each failure into a TechPortalResult value. CheckUpdate, DownloadBlock
 * and Download all use the same _client, so they only work after Authorize has run and before
 * Close. Download splits a file into 64 KB blocks fetched through DownloadBlock and raises
 * ChangeProgress after each block. Close and Dispose drop the channel, so the next Authorize
 * builds a fresh one.
 */
#region

using System;
using System.ComponentModel;
using System.Net;
using System.ServiceModel;
using RBD.Client.Services.TechnicalPortal;
using RBD.Client.SborWebService;
using FileInfo = RBD.Client.SborWebService.FileInfo;

#endregion

namespace RBD.Client.Services.TechnicalPortal {

  /// <summary>
  /// Клиент обновлений
  /// </summary>
  public class TechPortalClient : IDisposable {
    #region Implementation

    /// <summary>
    /// Block length in bytes (64 KB). It is used both to count a file's blocks and to compute each
    /// block's byte offset on the server.
    /// </summary>
    private const int BlockSize = 65536;
    /// <summary>
    /// Appended to Server when it has no colon, so "portal" becomes "portal:80".
    /// </summary>
    private const int DefaultServerPort = 80;
    /// <summary>
    /// Limit for _client.Open in Authorize. Exceeding it raises a TimeoutException, which Authorize
    /// reports as TimeoutExceeded.
    /// </summary>
    private const int OpenTimeoutSeconds = 10;

    /// <summary>
    /// Appended after host and port to form the endpoint URL in GetWebServiceAddress.
    /// </summary>
    private const string WebServicePath = @"/_vti_bin/RBC/SborWebService.svc";
    /// <summary>
    /// Raised by Download after each block, with a whole percentage of the blocks received.
    /// </summary>
    public event EventHandler<ProgressChangedEventArgs> ChangeProgress;

    /// <summary>
    /// Created anew by CreateClient on each Authorize and set to null by Close. It stays null until
    /// Authorize runs, and every service call dereferences it.
    /// </summary>
    private SborUpdatesClient _client;

    #endregion

    #region Constructors
    public TechPortalClient() {

    }

    public TechPortalClient(string server, string userName, string password) {
      Server = server;
      UserName = userName;
      Password = password;
    }

    #endregion

    #region Properties
    /// <summary>
    /// Cервер
    /// </summary>
    public string Server { get; set; }

    /// <summary>
    /// Login пользователя
    /// </summary>
    public string UserName { get; set; }

    /// <summary>
    /// Password пользователя
    /// </summary>
    public string Password { get; set; }

    /// <summary>
    /// Авторизован ли пользователь
    /// </summary>
    public bool Authorized { get; private set; }

    #endregion

    #region Methods
    
    /// <summary>
    /// Создание адреса сервиса
    /// </summary>
    /// <returns></returns>
    private EndpointAddress GetWebServiceAddress() {
      // Any colon counts as an explicit port, so "portal:8080" is kept as is. The property itself
      // is rewritten, so later calls already see the port and do not append it again.
      if (!Server.Contains(":"))
        Server += ":" + DefaultServerPort;
      // The result is an http URL made of host, port and WebServicePath.
      return new EndpointAddress(string.Format("http://{0}{1}", Server, WebServicePath));
    }

    /// <summary>
    /// Создание сервисного клиента
    /// </summary>
    private void CreateClient() {
      _client = new SborUpdatesClient();

      // Настройка
      var httpBinding = (BasicHttpBinding)_client.Endpoint.Binding;
      // Every binding size and reader quota is raised to int.MaxValue so that large blocks and
      // responses are not rejected by default limits. The cast requires the configured endpoint
      // binding to be a BasicHttpBinding.
      httpBinding.MaxBufferSize = int.MaxValue;
      httpBinding.MaxReceivedMessageSize = 2147483647;
      httpBinding.ReaderQuotas.MaxStringContentLength = int.MaxValue;
      httpBinding.MaxBufferPoolSize = 2147483647;
      httpBinding.ReaderQuotas.MaxArrayLength = int.MaxValue;

      _client.Endpoint.Binding.OpenTimeout = TimeSpan.FromSeconds(OpenTimeoutSeconds);
      _client.Endpoint.Address = GetWebServiceAddress();
      // Windows credentials are set for transport authentication. The same user name and password
      // are also sent to Connect in Authorize.
      _client.ClientCredentials.Windows.ClientCredential.UserName = UserName;
      _client.ClientCredentials.Windows.ClientCredential.Password = Password;
    }

    /// <summary>
    /// Создан ли клиент
    /// </summary>
    private bool ClientCreated {
      get { return !(_client == null); }
    }

    /// <summary>
    /// Открыто ли подключение
    /// </summary>
    private bool IsConnectionOpened {
      // Reads _client directly, so Close tests ClientCreated first to avoid dereferencing null.
      get { return _client.State == CommunicationState.Opened; }
    }

    /// <summary>
    /// Закрыть подключение
    /// </summary>
    public void Close() {
      // Only an opened channel is closed. In any other state the reference is simply dropped.
      if (ClientCreated && IsConnectionOpened)
        _client.Close();
      // With _client null, ClientCreated is false, and the service calls need a new Authorize
      // before use.
      _client = null;
    }

    /// <summary>
    /// Выполнить авторизацию
    /// </summary>
    /// <returns>Результат</returns>
    public TechPortalResult Authorize() {
      // Создаем клиент
      CreateClient();
      // Open-Connect
      try {
        // Open failures are sorted by exception type: a timeout gives TimeoutExceeded, a failed
        // security negotiation gives AuthError, and anything else gives UnknownError.
        _client.Open();
      } catch (Exception e) {
        if (e is TimeoutException)
          return TechPortalResult.TimeoutExceeded;
        else if (e is System.ServiceModel.Security.SecurityNegotiationException)
          return TechPortalResult.AuthError;
        return TechPortalResult.UnknownError;
      }
      NetworkCredential credential;
      try {
        // A null credential from Connect means the portal rejected the login (NotAutorized). A
        // busy server is reported as TimeoutExceeded.
        credential = _client.Connect(UserName, Password);
      } catch (Exception e) {
        if (e is ServerTooBusyException)
          return TechPortalResult.TimeoutExceeded;
        return TechPortalResult.UnknownError;
      }
      if (credential == null)
        return TechPortalResult.NotAutorized;
      // Authorized becomes true only on this path, and Close does not reset it.
      Authorized = true;
      return TechPortalResult.Ok;
    }

    /// <summary>
    /// Загрузить файл
    /// </summary>
    /// <param name="fileInfo">Информация о файле</param>
    /// <returns>Контейнер с данными</returns>
    public byte[] Download(FileInfo fileInfo) {
      var returnBlock = new byte[fileInfo.Size];

      // Example: a Size of 150000 gives 150000 / 65536 = 2, plus 1, so 3 blocks at offsets 0,
      // 65536 and 131072.
      var blockCount = (int)((fileInfo.Size) / BlockSize) + 1;
      for (var i = 0; i < blockCount; i++) {
        var line = DownloadBlock(fileInfo, i, BlockSize);
        line.CopyTo(returnBlock, i * BlockSize);
        // Integer division rounds down. With 3 blocks, progress reports 33, 66 and 100.
        var percentComplete = (i + 1) * 100 / blockCount;
        if (ChangeProgress != null)
          ChangeProgress(this, new ProgressChangedEventArgs(percentComplete, null));
      }
      return returnBlock;
    }

    /// <summary>
    /// Загрузка блока данных
    /// </summary>
    /// <param name="fileInfo">Информация о файле</param>
    /// <param name="block">Номер блока</param>
    /// <param name="blockSize">Размер блока</param>
    /// <returns></returns>
    public byte[] DownloadBlock(FileInfo fileInfo, int block, int blockSize) {
      var blockCount = (int)((fileInfo.Size) / BlockSize) + 1;
      // A block number greater than blockCount returns an empty array without calling the service.
      if ((block > blockCount))
        return new byte[0];
      var innerBlockSize = BlockSize;
      // The last block takes only the remainder. In the 150000-byte example, block 2 requests
      // 150000 - 131072 = 18928 bytes.
      if (block == (blockCount - 1))
        innerBlockSize = (int)(fileInfo.Size - (block) * BlockSize);
      // The server receives a byte offset of block * BlockSize and a length, not a block number.
      return _client.ReceiveFile(fileInfo.UniqueID, (block * BlockSize), innerBlockSize);
    }

    /// <summary>
    /// Проверка последней версии обновления
    /// </summary>
    /// <param name="dbVersion"> Версия БД</param>
    /// <param name="clientVersion">Версия ПО </param>
    /// <returns>Информация о файле</returns>
    public FileInfo CheckUpdate(decimal dbVersion, decimal clientVersion) {
      // Needs a channel created by Authorize. Before that, or after Close, _client is null.
      return _client.CheckLastVersion(dbVersion, clientVersion);
    }

    #endregion

    /// <summary>
    /// Disposing just closes, so a using block releases the channel.
    /// </summary>
    public void Dispose() {
      Close();
    }
  }
}
