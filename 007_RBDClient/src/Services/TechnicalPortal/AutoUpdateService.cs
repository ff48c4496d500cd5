/*
 * Checks a technical portal for program updates, downloads an update after an MD5 check and hands
 * it to the patch installer, reporting each outcome through events. A check starts from an
 * explicit call, from the portal service's own connect event unless manual mode is on, or on a
 * pool thread. A check stores the found file description in UpdateFileInfo, which UpdateFileName,
 * DownloadUpdate and InstallUpdate all read, so a check must find an update before downloading or
 * installing.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Threading;
using TORNETOR.Client.Dto.Interfaces;
using RBD.Client.Components;
using RBD.Client.Components.Version;
using RBD.Client.Interfaces;
using RBD.Client.SborWebService;
using FileInfo = RBD.Client.SborWebService.FileInfo;
using RBD.Common.Interfaces;

namespace RBD.Client.Services.TechnicalPortal
{
	public class AutoUpdateService : IAutoUpdateService
	{
		private static ITechPortalService TechPortalService { get { return WinsdorContainer.GetContainer.Resolve<ITechPortalService>(); } }
		private static IFolderService FolderService { get { return WinsdorContainer.GetContainer.Resolve<IFolderService>(); } }
		private static IConfigService ConfigService { get { return WinsdorContainer.GetContainer.Resolve<IConfigService>(); } }

		private decimal _dbVersion;
		private decimal _clientVersion;
		private readonly object _lock = new object();
		public AutoUpdateService()
		{
			TechPortalService.OnConnect += TechPortalService_OnConnect;
			TechPortalService.OnConnectFail += TechPortalService_OnConnectFail;
			TechPortalService.OnProgressChanged += TechPortalService_OnProgressChanged;
			Initialize();
		}

		private void Initialize()
		{
			CheckEnable = true;
			_clientVersion = VersionHelper.ApplicationVersionDecimal(this);
			// The stored database version is divided by 100, e.g. 215 becomes 2.15, and is sent to
			// the portal together with the client version.
			_dbVersion = ((decimal)Domain.Version.GetCurrentVersion()) / 100;
		}

		private void TechPortalService_OnProgressChanged(object sender, ProgressChangedEventArgs e)
		{
			if (OnProgressChanged != null)
				OnProgressChanged(this, e);
		}

		public void CheckUpdateStart()
		{
			var client = TechPortalService.CreateClient();
			var autorizeRes = client.Authorize();
			if (autorizeRes == TechPortalResult.Ok)
			{
				if (OnConnect != null)
					OnConnect(this, new TechPortalEventArgs(client));
				CheckUpdate(client);
			}
			else
				RaiseConnectError(autorizeRes);
			client.Close();
		}

		private void TechPortalService_OnConnectFail(object sender, TechPortalResultEventArgs e)
		{
			RaiseConnectError(e.Result);
		}

		private void RaiseConnectError(TechPortalResult result)
		{
			if (OnError != null)
				OnError(this, new TechPortalResultEventArgs(result));
		}

        private bool _isManualMode;
		public bool IsManualMode
		{
			get { return _isManualMode; }
			set { _isManualMode = value; }
		}

		/// <summary>
		/// Connections opened elsewhere through the portal service start a check here unless manual
		/// mode is on; CheckUpdateStart calls CheckUpdate itself.
		/// </summary>
		private void TechPortalService_OnConnect(object sender, TechPortalEventArgs e)
		{
			//Если флаг в ручном режиме выключен делаем проверку
			if (!IsManualMode)
				CheckUpdate(e.PortalClient);
		}

		/// <summary>
		/// The outcomes are tried in this order: no update found, file already in the storage
		/// folder, automatic download enabled in config, otherwise only announce the update. With
		/// CheckEnable false, all of it is skipped, OnCheckStart included.
		/// </summary>
		private void CheckUpdate(TechPortalClient portalClient)
		{
			if (!CheckEnable) return;
			if (OnCheckStart != null)
				OnCheckStart(this, EventArgs.Empty);
			UpdateFileInfo = TechPortalService.CheckUpdates(portalClient, _dbVersion, _clientVersion);
			if (UpdateFileInfo == null)
			{
				if (OnUpdateNotFind != null)
					OnUpdateNotFind(this, EventArgs.Empty);
			}
			else if (IsAlreadyDownloaded())
			{
				if (OnAlreadyDownloaded != null)
					OnAlreadyDownloaded(this, EventArgs.Empty);
			}
			else if (ConfigService.AutomaticDownloadUpdate)
			{
				DownloadUpdate(portalClient);
			}
			else
			{
				if (OnUpdateFind != null)
					OnUpdateFind(this, EventArgs.Empty);
			}
		}

		private void DownloadUpdate(TechPortalClient client)
		{
			// The lock keeps an automatic download and a manual DownloadUpdate call from fetching
			// and writing the file at the same time.
			lock (_lock)
			{
				if (OnDownloadStart != null)
					OnDownloadStart(this, EventArgs.Empty);
				var bytes = TechPortalService.DownLoadUpdateFile(client, UpdateFileInfo);
				// Null bytes count as a cancelled download; bytes whose MD5 differs from the
				// file's CRC value are not saved and raise a CrcNotValid error instead.
				if (bytes != null)
				{
					if (CryptoService.VerifyMd5Hash(bytes, UpdateFileInfo.CRC))
					{
						FolderService.SaveFile(UpdateFileName, bytes);

						if (OnDownloadComplete != null)
							OnDownloadComplete(this, EventArgs.Empty);
					}
					else
					{
						if (OnError != null)
							OnError(this, new TechPortalResultEventArgs(TechPortalResult.CrcNotValid));
					}
				}
				else
				{
					if (OnDownloadCanceled != null)
						OnDownloadCanceled(this, EventArgs.Empty);
				}
			}
		}

		/// <summary>
		/// Opens its own authorized client for a user-requested download; UpdateFileInfo must
		/// already be set by an earlier check.
		/// </summary>
		public void DownloadUpdate()
		{
			var client = TechPortalService.CreateClient();
			var autorizeRes = client.Authorize();
			if (autorizeRes == TechPortalResult.Ok)
				DownloadUpdate(client);
			else
			{
				if (OnError != null)
					OnError(this, new TechPortalResultEventArgs(autorizeRes));
			}
			client.Close();
		}

		public bool CheckEnable { get; set; }
		public event EventHandler OnCheckStart;
		public event EventHandler OnAlreadyDownloaded;
		public event EventHandler OnUpdateFind;
		public event EventHandler OnUpdateNotFind;
		public event EventHandler OnDownloadStart;
		public event EventHandler OnDownloadComplete;
		public event EventHandler<TechPortalResultEventArgs> OnError;
		public event EventHandler<TechPortalEventArgs> OnConnect;

		public FileInfo UpdateFileInfo { get; private set; }
		public string UpdateFileName
		{
			get
			{
				string path = ConfigService.UpdateStoragePath;
				// A missing storage directory only raises an event, and the path is still built
				// and returned.
				if (!Directory.Exists(path))
				{
					if (OnUpdateDirNotFound != null)
						OnUpdateDirNotFound(this, EventArgs.Empty);
				}
				return CombineInsideFolder(path, UpdateFileInfo.FileName);
			}
		}

		private static string CombineInsideFolder(string folder, string fileName)
		{
			var root = Path.GetFullPath(string.IsNullOrEmpty(folder) ? "." : folder)
				.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
			var fullName = Path.GetFullPath(Path.Combine(root, fileName));
			if (!fullName.StartsWith(root, StringComparison.OrdinalIgnoreCase))
				throw new InvalidOperationException("Недопустимое имя файла обновления: " + fileName);
			return Path.Combine(folder, fileName);
		}

		public event EventHandler<ProgressChangedEventArgs> OnProgressChanged;
		public event EventHandler OnDownloadCanceled;
		private bool IsAlreadyDownloaded()
		{
			return File.Exists(UpdateFileName);
		}

		public void InstallUpdate()
		{
			Updater.ApplyPatch(UpdateFileName, GetType());
		}

		public event EventHandler OnUpdateDirNotFound;
		public event EventHandler<TechPortalResultEventArgs> OnCheckUpdateComplete;
		/// <summary>
		/// Обработка обновлений
		/// </summary>
		private void CheckUpdates()
		{
			// If creating a client fails, UnknownError is reported and the check ends without
			// raising OnCheckUpdateComplete.
			TechPortalClient client;
			try
			{
				client = TechPortalService.CreateClient();
			}
			catch (Exception)
			{
				if (OnError != null)
					OnError(this, new TechPortalResultEventArgs(TechPortalResult.UnknownError));
				return;
			 }
			var autorizeRes = client.Authorize();
			// OnCheckUpdateComplete fires even when authorization fails, carrying that result with
			// no Data; Data is filled only after authorization succeeds.
			var result = new TechPortalResultEventArgs(autorizeRes);
			if (autorizeRes == TechPortalResult.Ok)
			{
				result.Data = client.CheckUpdate(_dbVersion, _clientVersion);
			}
			if (OnCheckUpdateComplete != null)
				OnCheckUpdateComplete(this, result);
			client.Close();
		}
		private void CheckUpdates(object state)
		{
			CheckUpdates();
		}
		/// <summary>
		/// Queues the check on the thread pool and returns whether queuing succeeded. Its events
		/// then arrive on a pool thread, so Windows Forms handlers must marshal to the UI thread.
		/// </summary>
		public bool BeginCheckUpdates()
		{
			return ThreadPool.QueueUserWorkItem(CheckUpdates);
		}

		public void ShowUpdateDialog()
		{
			if (OnShowUpdateDialog != null)
				OnShowUpdateDialog(this, EventArgs.Empty);
		}

		public event EventHandler OnShowUpdateDialog;
	}
}
