/*
 * Acts as the export dialog's view: it combines an ExportObjects settings panel and an
 * ExportDetail grid, relays their events outward as its own, and exposes their state through
 * IExportView properties. ExportType must be called first, because it sets Receiver and Sender,
 * fixes the layout and attaches the Load handler. On Load the control joins the static
 * ProgressBarService events and places a status strip on the parent form. The export button
 * validates input and raises OnExportBegin, progress callbacks update the grid and the status bar,
 * and ExportComplete unlocks the controls and reports the outcome. The SelectedExams set is shared
 * between the exams dialog, the grid's date selection and ExportSettings.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using RBD.Client.Common;
using RBD.Client.Common.Enums;
using RBD.Common.Enums;
using RBD.Client.Forms.Controls.ControlCommon;
using RBD.Client.Forms.Dialogs.Export.MVP;
using RBD.Client.Forms.Dialogs.Export.ExportControls;
using RBD.Client.Common.Entity;
using RBD.Common.EventArgs;
using RBD.Client.Services.Export;
using System.IO;
using RBD.Client.Services.Import.Common.Entities.ControlEntities;

namespace RBD.Client.Forms.Dialogs.Export
{
	[SecureAccess(ObjectType = SecureObjectType.ExportControl, AvailablePermissions = Permissions.Read)]
	[IgnoreSaveSettings]
	public class ExportControl: UserControlBase, IExportView
	{
		/// <summary>
		/// Events that start with an empty delegate can be raised with no subscribers.
		/// OnExportBegin and OnExportTerminate have none, so every raise of them is preceded by a
		/// null check.
		/// </summary>
		public event Action OnReloadDataSource = delegate { };
		public event Action OnPlanningDataCheckedChanged = delegate { };
		public event Action OnSborCountsLoad = delegate { };
		public event Action OnBreakBlocks = delegate { };
		public event Action OnPlanningCountsLoad = delegate { };
		public event Action<IExportObjectId, bool> OnCheckRow = delegate { };
		public event Action<bool> OnRefreshExams = delegate { };
		public event System.EventHandler OnExportBegin;
		public event System.EventHandler OnExportTerminate;
		/// <summary>
		/// Passed to Control.Invoke so that SetProgress runs on the control's thread whatever
		/// thread reports the progress.
		/// </summary>
		private event EventHandler<ExportEvent> OnSetProgress;
		public event Action OnSettingsChanged = delegate { };
		public event EventHandler<ValidateEventArgs> OnValidate = delegate { };

		private PanelControl pnlExportObjects;
		private PanelControl panelControl1;
		private PanelControl panelControl2;
		private LinkLabel linkLabel20;
		private PanelControl panelControl5;
		private SimpleButton bt_Export;
		private SimpleButton simpleButton1;
		private PanelControl panelControl3;
		private ExportDetail exportDetail;
		private ExportObjects exportObjects;
		private SimpleButton simpleButton2;
		private SimpleButton btn_BreakBlocks;
		private System.ComponentModel.IContainer components = null;

		#region IExportView Members
		/// <summary>
		/// These flags make the sbor and planning counts load at most once per control instance;
		/// nothing resets them.
		/// </summary>
		private bool _isSborCountsLoaded;
		private bool _isPlanningCountsLoaded;
		public void EnableSelectExamData()
		{
			exportDetail.EnableSelectExamData();
			exportObjects.Visible = true;
		}

		public void PopulateExamDates(List<INameEntity<string>> dates, bool checkAll)
		{
			exportDetail.PopulateExamDates(dates, checkAll);
		}

		public MainTreeType Receiver { get; private set; }
		public MainTreeType Sender { get; private set; }

		private StatusStrip statusStrip = new StatusStrip();
		private ToolStripProgressBar toolStripProgressBar = new ToolStripProgressBar();

		private ToolStripStatusLabel tt_prossecc = new ToolStripStatusLabel();

		public bool ExportExperts
		{
			set
			{
				exportObjects.ExportExperts = value;
			}
		}
		public string ExportPath
		{
			set
			{
				exportObjects.ExportPath = value;
			}
		}
		public string[] SelectedExamDates
		{
			get { return exportDetail.SelectedExamDates; }
		}

		/// <summary>
		/// The exam id and date sets on the object from exportObjects are cleared and refilled on
		/// each read, so the result always carries the current selection. For example,
		/// SelectedExams {5,7} replaces any earlier ids.
		/// </summary>
		public ExportSettings ExportSettings
		{
			get
			{
				ExportSettings result = exportObjects.ExportSettings;
				result.ExportedExamsIds.Clear();
				result.ExportedExamsIds.UnionWith(SelectedExams);
				result.ExportedExamsDates.Clear();
				result.ExportedExamsDates.UnionWith(this.SelectedExamDates);
				return result;
			}
		}
		public bool ShowSborColumns
		{
			set
			{
				exportDetail.ShowSborColumns = value;
			}
		}
		public bool ShowPlanningColumns
		{
			set
			{
				// The setter passes the incoming flag to the detail grid, and passing false also
				// calls HidePlanning to hide planning there.
				exportDetail.ShowPlanningColumns = value;
				if (!value)
					exportDetail.HidePlanning();
			}
		}
		public HashSet<int> SelectedExams { get; private set; }
		public HashSet<int> UnselectedExams { get; set; }

		/// <summary>
		/// The three fixed cases come first, so a Moyo sender to Region gets the MOYOId key before
		/// the general Region case is tested. For example, School to Moyo yields a single MOYOId
		/// entry, and School to Ppe falls through to the grid's checked rows.
		/// </summary>
		public IEnumerable<IExportObjectId> SelectedExportData
		{
			get
			{
				if (Sender == MainTreeType.Moyo && Receiver == MainTreeType.Region)
					return new ExportObjectId[] { new ExportObjectId(Key.MOYOId) };
				else if (Receiver == MainTreeType.Region)
					return new ExportObjectId[] { new ExportObjectId(Key.Region) };
				else if (Sender == MainTreeType.School && Receiver == MainTreeType.Moyo)
					return new ExportObjectId[] { new ExportObjectId(Key.MOYOId) };
				return exportDetail.ExportDataSelected;
			}
		}

		public bool ShowBreakBlocksButton
		{
			set
			{
				btn_BreakBlocks.Visible = value;
			}
		}

		/// <summary>
		/// Setting false hides planning in both child controls, but setting true does not show it
		/// again.
		/// </summary>
		public bool AllowExportPlanning
		{
			get
			{
				return _allowExportPlanning;
			}
			set
			{
				_allowExportPlanning = value;
				if (!value)
				{
					HidePlanning();
				}
			}
		}

		bool _allowExportPlanning;

		public void HidePlanning()
		{
			exportObjects.HidePlanning();
			exportDetail.HidePlanning();
		}

		public void LoadComplete()
		{
			exportObjects.LoadComplete();
		}

		public void HideSbor()
		{
			exportObjects.HideCheckBoxes();
			exportDetail.HideSbor();
		}
		#endregion

		/// <summary>
		/// Child events are wired here, so a presenter only subscribes to this control. A settings
		/// change in exportObjects is routed to OnReloadDataSource.
		/// </summary>
		public ExportControl()
		{
			InitializeComponent();
			SelectedExams = new HashSet<int>();
			UnselectedExams = new HashSet<int>();

			exportDetail.OnCheckRow += new Action<IExportObjectId, bool>(exportDetail_OnCheckRow);
			exportDetail.OnCheckAll += new Action<bool>(exportDetail_OnCheckAll);
			exportDetail.OnSborCountsShow += new Action(exportDetail_OnSborCountsShow);
			exportDetail.OnPlanningCountsShow += new Action(exportDetail_OnPlanningCountsShow);
			exportDetail.OnReloadDataSource += new Action(() => OnReloadDataSource());
			exportObjects.OnDialogExams += new Action(exportObjects_OnDialogExams);
			exportObjects.OnPlanningDataCheckedChanged += new Action(() => OnPlanningDataCheckedChanged());
			exportObjects.OnSettingsChanged += new Action(() => OnReloadDataSource());
			exportDetail.OnExamDatesChanged += ExamDatesChanged;
		}

		/// <summary>
		/// This replaces the whole set with the grid's exam ids, which drops any exams added or
		/// removed earlier through the exams dialog.
		/// </summary>
		private void ExamDatesChanged()
		{
			SelectedExams = new HashSet<int>(exportDetail.SelectedExamIds);
		}
		
		/// <summary>
		/// The enable-button handler is attached in each else branch: Moyo to Region attaches it
		/// once through the second branch, School attaches it in neither branch, and every other
		/// sender attaches it twice.
		/// </summary>
		public void ExportType(MainTreeType reciever, MainTreeType sender)
		{
			Receiver = reciever;
			Sender = sender;
			exportObjects.Reciever = reciever;
			if (Sender == MainTreeType.Moyo && Receiver == MainTreeType.Region
				|| Sender == MainTreeType.School)
			{
				// With a fixed selection (Moyo to Region, or any School sender) export is enabled
				// at once, because no grid row has to be checked. A School sender ends at height
				// 50 because the next block overrides this value.
				pnlExportObjects.Height = 160;
				bt_Export.Enabled = true;
			}
			else
				exportDetail.OnEnabelButton += new EventHandler<CustomEventArgs<bool>>(exportDetail_OnEnabelButton);

			if (Sender == MainTreeType.School)
			{
				pnlExportObjects.Height = 50;
				exportObjects.HideCheckBoxes();
				bt_Export.Enabled = true;
			}
			else
				exportDetail.OnEnabelButton += new EventHandler<CustomEventArgs<bool>>(exportDetail_OnEnabelButton);
			// Checked after the other branches, so a PPE receiver always ends at height 50
			// whatever height was set above.
			if (reciever == MainTreeType.Ppe)
				pnlExportObjects.Height = 50;
		
			// Block type selection is hidden only when the receiver is Region.
			exportObjects.BlockTypeSelectionShow = !(Receiver == MainTreeType.Region);
			this.Load += ExportControl_Load;

		}

		#region EventHendlers
		/// <summary>
		/// ParentForm is used here, so the control must already sit in a form when Load fires.
		/// Unsubscribing from the static ProgressBarService on FormClosed stops the service from
		/// keeping this control alive and calling into it after the form has closed.
		/// </summary>
		void ExportControl_Load(object sender, EventArgs e)
		{
			exportDetail.HideColumn(Receiver, Sender);
			ProgressBarService.OnProgressBarChange += ProgressBar_OnProgressBarChange;
			ProgressBarService.OnProgressBarChangeColor += ProgressBarService_OnProgressBarChangeColor;
			this.OnSetProgress += SetProgress;
			statusStrip.Items.AddRange(new ToolStripItem[] {this.toolStripProgressBar, this.tt_prossecc});
			ParentForm.Controls.Add(statusStrip);
			ParentForm.FormClosed += (s, args) =>
			{
				if (OnExportTerminate != null)
				{
					OnExportTerminate(this, EventArgs.Empty);
				}
				ProgressBarService.OnProgressBarChangeColor -= ProgressBarService_OnProgressBarChangeColor;
				ProgressBarService.OnProgressBarChange -= ProgressBar_OnProgressBarChange;
				OnSetProgress -= SetProgress;
			};
		}

		/// <summary>
		/// The grid becomes read-only under the same fixed-selection condition used in ExportType,
		/// because its rows are not what SelectedExportData returns in those cases.
		/// </summary>
		public void PopulateColumns(List<GridColumnEntity> columns)
		{
			exportDetail.PopulateColumns(columns);
			if (Sender == MainTreeType.Moyo && Receiver == MainTreeType.Region
				|| Sender == MainTreeType.School)
				exportDetail.SetReadOnly();
		}

		public void SetColumnVisible(string column, bool visible)
		{
			exportDetail.SetColumnVisible(column, visible);
		}

		public ExportAbstractEntity[] DataSource { get; private set; }
		public void BindExportList(ExportAbstractEntity[] source)
		{
			
			DataSource = source;
			exportDetail.BindSborDetailList(DataSource);
		}

		/// <summary>
		/// Nothing happens unless something handles OnExportBegin. The path is stored per receiver
		/// before the export starts. While it runs, only the stop button (simpleButton1) stays
		/// enabled, and ExportComplete reverses these steps.
		/// </summary>
		private void bt_Export_Click(object sender, EventArgs e)
		{
			if (OnExportBegin != null)
			{
				if (!IsValid())
					return;
				ConfigService.SetExportPath(exportObjects.ExportPath, Receiver);
				exportDetail.ClearStatus();
				toolStripProgressBar.Value = 0;
				tt_prossecc.Text = "";
				simpleButton1.Enabled = true;
				btn_BreakBlocks.Enabled = bt_Export.Enabled = false;
				exportObjects.EnableControls(false);
				exportDetail.EnableControls(false);
				OnExportBegin(sender, e);
			}
		}

		/// <summary>
		/// Checks run in order and stop at the first failure: first the path must exist, then a PPE
		/// receiver needs at least one row and one exam date, and finally the OnValidate
		/// subscribers decide through e.IsValid.
		/// </summary>
		private bool IsValid()
		{
			if (String.IsNullOrEmpty(exportObjects.ExportPath) || !new DirectoryInfo(exportObjects.ExportPath).Exists)
			{
				XtraMessageBox.Show(this, "Путь задан некорректно", "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return false;
			}
			if(Receiver == MainTreeType.Ppe && !SelectedExportData.Any())
			{
				XtraMessageBox.Show(this, "Пожалуйста, выберите ППЭ для экспорта ...", "Не выбрано ни одного ППЭ", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return false;	
			}
			if (Receiver == MainTreeType.Ppe && !SelectedExamDates.Any())
			{
				XtraMessageBox.Show(this, "Пожалуйста, выберите экзамены для экспорта ...", "Не выбрано ни одной даты экзамена", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return false;
			}
			ValidateEventArgs e = new ValidateEventArgs();
			OnValidate(this, e);
			return e.IsValid;
		}
		private void simpleButton1_Click(object sender, EventArgs e)
		{
			if (OnExportTerminate != null)
			{
				OnExportTerminate(this, EventArgs.Empty);
			}

		}
		public string StatusTest
		{
			set
			{
				tt_prossecc.Text = value;
			}
		}
		private void linkLabel20_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			exportDetail.ExportToExcel();
		}
		/// <summary>
		/// UnionWith runs before ExceptWith, so an exam that is both selected and unselected ends
		/// up removed. For example, {1,2} with selected {3} and unselected {2} becomes {1,3}.
		/// </summary>
		private void exportObjects_OnDialogExams()
		{
			ExportExamsPresenter presenter = new ExportExamsPresenter(typeof(ExportExamsDialog));
			if (presenter.ShowDialog(SelectedExportData, SelectedExams, Receiver) == DialogResult.OK)
			{
				SelectedExams.UnionWith(presenter.SelectedExams);
				SelectedExams.ExceptWith(presenter.UnselectedExams);
				RefreshExamsLabelInfo();
				OnReloadDataSource.Invoke();
			}
		}
		public void RefreshExamsLabelInfo()
		{
			exportObjects.ExamsInfoText = "Экзамены, выбрано: " + SelectedExams.Count;
		}
		
		void exportDetail_OnCheckAll(bool isChecked)
		{
			OnRefreshExams(isChecked);
		}
		void exportDetail_OnCheckRow(IExportObjectId id, bool isChecked)
		{
			OnCheckRow(id, isChecked);
		}

		/// <summary>
		/// Only reports tagged with this control's type are handled. In grid mode the row with
		/// ControlID gets its own value and the bar shows the grid's overall progress, invoked only
		/// when it changes. In every other case the raw argument goes straight to the bar.
		/// </summary>
		private void ProgressBar_OnProgressBarChange(Type T, string ControlID, CustomEventArgs<int> e)
		{
			if (T != this.GetType()) return;
			if (exportDetail.Visible && (Sender != MainTreeType.Moyo || Receiver != MainTreeType.Region) && Sender != MainTreeType.School)
			{
				exportDetail.SetProgress(ControlID, e.Argument);
				var value = exportDetail.GetProgress;
				if (this.toolStripProgressBar.Value != value)
					this.Invoke(this.OnSetProgress, this, new ExportEvent(0, value));
			}
			else
				this.Invoke(this.OnSetProgress, this, new ExportEvent(0, e.Argument));
		}

		/// <summary>
		/// Any report, whatever its type, recolours the matching grid row.
		/// </summary>
		private void ProgressBarService_OnProgressBarChangeColor(Type T, string ControlID, CustomEventArgs<Color> e)
		{
			exportDetail.SetColor(ControlID, e.Argument);
		}

		/// <summary>
		/// ToolStripProgressBar.Value must lie within Minimum..Maximum, which is 0..100 by default,
		/// so e.Process is expected in that range. Fifty, for example, shows the bar half full and
		/// the label "50%".
		/// </summary>
		private void SetProgress(object sender, ExportEvent e)
		{
			this.toolStripProgressBar.Value = e.Process;
			this.tt_prossecc.Text = String.Format("{0}%", e.Process);
		}

		#endregion

		/// <summary>
		/// Buttons and child controls are re-enabled directly, and only the message box runs inside
		/// Invoke. The outcome is chosen by priority: Cancel first, then FormatError or OoIsHome,
		/// then Error, then success. For example, one FormatError result plus one Error result
		/// gives the warning that lists format errors and says nothing of the other error. Only the
		/// success path calls Messages.ExportComplete.
		/// </summary>
		public void ExportComplete(List<KeyExportResult> result)
		{
			btn_BreakBlocks.Enabled = bt_Export.Enabled = true;
			exportObjects.EnableControls(true);
			exportDetail.EnableControls(true);
			this.Invoke(new Action(() =>
			{
				bool isCancel = result.Any(c => c.ExportResult == ExportResult.Cancel);
				if (isCancel)
				{
					XtraMessageBox.Show(this, "Экспорт прерван", "", MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
				else
				{
					var isFormatError = result.Any(c => c.ExportResult == ExportResult.FormatError);
					var isError = result.Any(c => c.ExportResult == ExportResult.Error);
					var isOoHome = result.Any(c => c.ExportResult == ExportResult.OoIsHome);
					if (isFormatError || isOoHome)
					{
						System.Text.StringBuilder text = new System.Text.StringBuilder("Экспорт завершен.");
						// The MOYO list takes only FormatError results. The school part lists
						// FormatError and OoIsHome codes in separate groups, and the Valnoren case
						// adds a fixed sentence.
						if (result.Any(c => c.Receiver.IsMoyo))
						{
							var o = string.Join(", ", result.Where(c => c.ExportResult == ExportResult.FormatError).Select(c => string.Format("{0}", c.Receiver.MOYO.GovernmentCode)).ToArray());
							text.Append(" Не экспортированные МСУ с ошибками формата:\n" + o);
						}
						if(result.Any(c => c.Receiver.IsSchool))
						{
							if (isFormatError)
							{
								var o = string.Join(", ", result.Where(c => c.ExportResult == ExportResult.FormatError).Select(c => string.Format("{0}", c.Receiver.OY.SchoolCode)).ToArray());
								text.Append(" Не экспортированные ОО с ошибками формата:\n" + o);
							}

							if (isOoHome)
							{
								var o = string.Join(", ", result.Where(c => c.ExportResult == ExportResult.OoIsHome).Select(c => string.Format("{0}", c.Receiver.OY.SchoolCode)).ToArray());
								text.AppendLine(" Экспорт для следующих ОО не был завершен,");
								text.AppendFormat("т.к. файлы экспорта не формируются для ОО, которые организованы на дому:\n{0}", o);
							}
							
						}
						if(result.Any(c => c.Receiver.IsValnoren))
						{
							text.Append(" Данные не были выгружены из-за ошибок формата!");
						}
						XtraMessageBox.Show(this, text.ToString(), "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					}
					else if (isError)
					{
						XtraMessageBox.Show(this, "Экспорт завершен с ошибками", "", MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
					else
					{
						XtraMessageBox.Show(this, "Экспорт завершен", "", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
						Messages.ExportComplete(Receiver);
					}
				}

			}));
			// The grid's events are attached again and the stop button is disabled once the result
			// has been reported.
			exportDetail.AttachEvents();
			simpleButton1.Enabled = false;
		}

		/// <summary>
		/// The first time the grid shows sbor counts, the presenter is asked to load them through
		/// OnSborCountsLoad. Later showings raise nothing.
		/// </summary>
		private void exportDetail_OnSborCountsShow()
		{
			if (!_isSborCountsLoaded)
			{
				OnSborCountsLoad();
				_isSborCountsLoaded = true;
			}
		}

		private void exportDetail_OnPlanningCountsShow()
		{
			if (!_isPlanningCountsLoaded)
			{
				OnPlanningCountsLoad();
				_isPlanningCountsLoaded = true;
			}
		}
		/// <summary>
		/// The grid may raise this from another thread, so the button change is marshalled with
		/// Invoke when InvokeRequired is true.
		/// </summary>
		private void exportDetail_OnEnabelButton(object sender, CustomEventArgs<bool> e)
		{

			if (this.InvokeRequired)
			{
				this.Invoke(new EventHandler((s, args) => {
					bt_Export.Enabled = e.Argument;
				}));
			}
			else
			{
				bt_Export.Enabled = e.Argument;
			}
		}
		private void btn_BreakBlocks_Click(object sender, EventArgs e)
		{
			OnBreakBlocks();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Lays out the child controls. Export and stop start disabled until ExportType or the grid
		/// enables them. WinForms docks controls in reverse order of addition, so panelControl3,
		/// added first with Fill, takes the space left between the bottom button bar and the top
		/// settings panel.
		/// </summary>
		private void InitializeComponent()
		{
			this.pnlExportObjects = new PanelControl();
			this.exportObjects = new ExportObjects();
			this.panelControl1 = new PanelControl();
			this.panelControl2 = new PanelControl();
			this.simpleButton2 = new SimpleButton();
			this.linkLabel20 = new LinkLabel();
			this.panelControl5 = new PanelControl();
			this.btn_BreakBlocks = new SimpleButton();
			this.bt_Export = new SimpleButton();
			this.simpleButton1 = new SimpleButton();
			this.panelControl3 = new PanelControl();
			this.exportDetail = new ExportDetail();
			((System.ComponentModel.ISupportInitialize)(this.pnlExportObjects)).BeginInit();
			this.pnlExportObjects.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
			this.panelControl1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
			this.panelControl2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.panelControl5)).BeginInit();
			this.panelControl5.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.panelControl3)).BeginInit();
			this.panelControl3.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlExportObjects
			// 
			this.pnlExportObjects.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.pnlExportObjects.Controls.Add(this.exportObjects);
			this.pnlExportObjects.Dock = DockStyle.Top;
			this.pnlExportObjects.Location = new Point(0, 0);
			this.pnlExportObjects.Name = "pnlExportObjects";
			this.pnlExportObjects.Padding = new Padding(10);
			this.pnlExportObjects.Size = new Size(900, 204);
			this.pnlExportObjects.TabIndex = 2;
			// 
			// exportObjects
			// 
			this.exportObjects.Dock = DockStyle.Top;
			this.exportObjects.ExportPath = "";
			this.exportObjects.Location = new Point(10, 10);
			this.exportObjects.Name = "exportObjects";
			this.exportObjects.Reciever = default(MainTreeType);
			this.exportObjects.Size = new Size(880, 196);
			this.exportObjects.TabIndex = 3;
			// 
			// panelControl1
			// 
			this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelControl1.Controls.Add(this.panelControl2);
			this.panelControl1.Dock = DockStyle.Bottom;
			this.panelControl1.Location = new Point(0, 563);
			this.panelControl1.Name = "panelControl1";
			this.panelControl1.Size = new Size(900, 39);
			this.panelControl1.TabIndex = 3;
			// 
			// panelControl2
			// 
			this.panelControl2.Controls.Add(this.simpleButton2);
			this.panelControl2.Controls.Add(this.linkLabel20);
			this.panelControl2.Controls.Add(this.panelControl5);
			this.panelControl2.Dock = DockStyle.Bottom;
			this.panelControl2.Location = new Point(0, 6);
			this.panelControl2.Name = "panelControl2";
			this.panelControl2.Padding = new Padding(0, 0, 10, 0);
			this.panelControl2.Size = new Size(900, 33);
			this.panelControl2.TabIndex = 0;
			// 
			// simpleButton2
			// 
			this.simpleButton2.DialogResult = DialogResult.Cancel;
			this.simpleButton2.Dock = DockStyle.Right;
			this.simpleButton2.Location = new Point(782, 2);
			this.simpleButton2.Name = "simpleButton2";
			this.simpleButton2.Size = new Size(108, 29);
			this.simpleButton2.TabIndex = 14;
			this.simpleButton2.Text = "Закрыть";
			// 
			// linkLabel20
			// 
			this.linkLabel20.AutoSize = true;
			this.linkLabel20.Location = new Point(447, 14);
			this.linkLabel20.Name = "linkLabel20";
			this.linkLabel20.Size = new Size(86, 13);
			this.linkLabel20.TabIndex = 13;
			this.linkLabel20.TabStop = true;
			this.linkLabel20.Text = "Экспорт в Excel";
			this.linkLabel20.LinkClicked += new LinkLabelLinkClickedEventHandler(this.linkLabel20_LinkClicked);
			// 
			// panelControl5
			// 
			this.panelControl5.Controls.Add(this.btn_BreakBlocks);
			this.panelControl5.Controls.Add(this.bt_Export);
			this.panelControl5.Controls.Add(this.simpleButton1);
			this.panelControl5.Dock = DockStyle.Left;
			this.panelControl5.Location = new Point(2, 2);
			this.panelControl5.Name = "panelControl5";
			this.panelControl5.Size = new Size(420, 29);
			this.panelControl5.TabIndex = 12;
			// 
			// btn_BreakBlocks
			// 
			this.btn_BreakBlocks.Location = new Point(246, 1);
			this.btn_BreakBlocks.Name = "btn_BreakBlocks";
			this.btn_BreakBlocks.Size = new Size(164, 25);
			this.btn_BreakBlocks.TabIndex = 11;
			this.btn_BreakBlocks.Text = "Снять блокировки экспорта";
			this.btn_BreakBlocks.Click += new EventHandler(this.btn_BreakBlocks_Click);
			// 
			// bt_Export
			// 
			this.bt_Export.Enabled = false;
			this.bt_Export.Location = new Point(5, 0);
			this.bt_Export.Name = "bt_Export";
			this.bt_Export.Size = new Size(108, 25);
			this.bt_Export.TabIndex = 10;
			this.bt_Export.Text = "Экспорт";
			this.bt_Export.Click += new EventHandler(this.bt_Export_Click);
			// 
			// simpleButton1
			// 
			this.simpleButton1.Enabled = false;
			this.simpleButton1.Location = new Point(119, 0);
			this.simpleButton1.Name = "simpleButton1";
			this.simpleButton1.Size = new Size(121, 25);
			this.simpleButton1.TabIndex = 9;
			this.simpleButton1.Text = "Остановить экспорт";
			this.simpleButton1.Click += new EventHandler(this.simpleButton1_Click);
			// 
			// panelControl3
			// 
			this.panelControl3.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelControl3.Controls.Add(this.exportDetail);
			this.panelControl3.Dock = DockStyle.Fill;
			this.panelControl3.Location = new Point(0, 204);
			this.panelControl3.Name = "panelControl3";
			this.panelControl3.Padding = new Padding(10);
			this.panelControl3.Size = new Size(900, 359);
			this.panelControl3.TabIndex = 4;
			// 
			// exportDetail
			// 
			this.exportDetail.Dock = DockStyle.Fill;
			this.exportDetail.Location = new Point(10, 10);
			this.exportDetail.Name = "exportDetail";
			this.exportDetail.Size = new Size(880, 339);
			this.exportDetail.TabIndex = 5;
			// 
			// ExportControl
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.panelControl3);
			this.Controls.Add(this.panelControl1);
			this.Controls.Add(this.pnlExportObjects);
			this.Name = "ExportControl";
			this.Size = new Size(900, 602);
			((System.ComponentModel.ISupportInitialize)(this.pnlExportObjects)).EndInit();
			this.pnlExportObjects.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
			this.panelControl1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
			this.panelControl2.ResumeLayout(false);
			this.panelControl2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.panelControl5)).EndInit();
			this.panelControl5.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.panelControl3)).EndInit();
			this.panelControl3.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
