/*
 * Form that reports an automatic update through a log list, a progress bar and buttons to
 * download, cancel, install or close. When it is built with an AutoUpdateState, it subscribes to
 * that state's events and forwards messages, log clears, progress and state changes to the
 * controls. Each of these goes through RunHandler, so calls made from another thread are
 * marshalled with Invoke. Button and progress-panel visibility follow State.State. User actions
 * raise OnDownload, or OnCancelDownload and OnInstall after a Yes confirmation, for whoever
 * listens.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using RBD.Client.Forms.Controls.AutomaticUpdate.MVP;
using RBD.Client.Forms.Controls.ControlCommon;
using RBD.Client.Forms.FormCommon;
using RBD.Common.EventArgs;

namespace RBD.Client.Forms.Controls.AutomaticUpdate
{
	public partial class TechPortalUpdateDialog : RbdForm, IUpdateObserverView
	{
		/// <summary>
		/// Each event starts with an empty handler, so raising it never needs a null check.
		/// </summary>
		public event EventHandler OnInstall = (s, e) => { };
		public event EventHandler OnCancelDownload = (s, e) => { };
		public event EventHandler OnDownload = (s, e) => { };

		public AutoUpdateState State { get; private set; }

		public TechPortalUpdateDialog()
		{
			InitializeComponent();
			// Both optional panels start hidden. SetStateSync later sets the visibility of the
			// progress panel.
			progressbarPanel.Visible = false;
			updatePathPanel.Visible = false;
			hideSimpleButton.Click += (s, e) => Close();
			downloadSimpleButton.Click += (s, e) => OnDownload(this, e);
		}

		/// <summary>
		/// The parameterless constructor runs first, so the controls exist before any state event
		/// can reach them.
		/// </summary>
		public TechPortalUpdateDialog(AutoUpdateState state):this()
		{
			State = state;
			State.OnStateChanged += OnStateOnStateChanged;
			State.OnMessageAdded += (s, e) => WriteMessage(e.Argument);
			State.OnMessagesClear += (s, e) => ClearLog();
			State.OnProgressChanged += (s, e) => SetProgress(e.ProgressPercentage);
		}
		#region методы

		void SetProgress(int progress)
		{
			// Clamps the value to 0–100: for example, -5 gives 0, 130 gives 100 and 42 stays 42.
			RunHandler((a,b) => progressBarControl1.Position = progress < 0 ? 0 : progress > 100 ? 100 : progress);
		}

		void WriteMessage(string text)
		{
			RunHandler((a,b)=>AddTextToLog(text));
		}

		void AddTextToLog(string text)
		{
			// Each line of a message becomes its own list item, so "a\nb" adds two items; empty
			// lines are kept.
			string[] strings = text.Split(new[] {"\n"}, StringSplitOptions.None);
			foreach (var str in strings)
			{
				logListBoxControl.Items.Add(str);
			}
			// Selects the last item so the newest line is highlighted.
			logListBoxControl.SelectedIndex = logListBoxControl.ItemCount - 1;
		}
		void ClearLog()
		{
			EventHandler clear = delegate { logListBoxControl.Items.Clear(); };
			RunHandler(clear);
		}


		/// <summary>
		/// Off the UI thread, Invoke runs the handler synchronously on the form's thread; on the UI
		/// thread, the handler is called directly.
		/// </summary>
		void RunHandler(EventHandler handler)
		{
			if (InvokeRequired)
			{
				Invoke(handler);
			}
			else
			{
				handler(this, EventArgs.Empty);
			}
		}

		#endregion

		private void cancelSimpleButton_Click(object sender, EventArgs e)
		{
			var result = XtraMessageBox.Show(this, "Хотите отменить загрузку?", "Автоматическое обновление",
							MessageBoxButtons.YesNo);
			if (result == DialogResult.Yes)
			{
				OnCancelDownload(this, EventArgs.Empty);
			}
		}

		private void installSimpleButton_Click(object sender, EventArgs e)
		{
			var result = XtraMessageBox.Show(this, "Хотите установить обновление?", "Автоматическое обновление",
				MessageBoxButtons.YesNo);
			if (result == DialogResult.Yes)
			{
				OnInstall(this, EventArgs.Empty);
			}
		}

		void OnStateOnStateChanged(object sender, EventArgs e)
		{
			EventHandler stateHandler = delegate
			{
				SetStateSync();
			};
			RunHandler(stateHandler);
		}
		public void RefreshState()
		{
			ClearLog();
			// Rebuilds the log from the state's full message list, then syncs the controls to the
			// current state.
			State.Messages.Do(WriteMessage);
			SetStateSync();
		}
		/// <summary>
		/// Touches controls directly, so it must run on the UI thread. OnStateOnStateChanged wraps
		/// it in RunHandler, while RefreshState calls it as is.
		/// </summary>
		void SetStateSync()
		{
			downloadSimpleButton.Visible = IsVisibleDownloadButton;
			installSimpleButton.Visible = IsVisibleInstallButton;
			cancelSimpleButton.Visible = IsVisibleCancelButton;
			progressbarPanel.Visible = IsVisibleProgressBar;
		}
		bool IsVisibleDownloadButton
		{
			get { return State.State == SborUpdateStates.UpdateFound; }
		}
		bool IsVisibleCancelButton
		{
			get { return State.State == SborUpdateStates.Downloading; }
		}
		bool IsVisibleProgressBar
		{
			get
			{
				// The progress panel stays visible after the download completes, alongside the
				// install button.
				return State.State == SborUpdateStates.Downloading ||
					   State.State == SborUpdateStates.CompleteDownload;
			}
		}
		bool IsVisibleInstallButton
		{
			get
			{
				// Install is offered both after a finished download and when the update already
				// exists.
				return State.State == SborUpdateStates.CompleteDownload ||
					State.State == SborUpdateStates.AlreadyExist;
			}
		}
	}
}
