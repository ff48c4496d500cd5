/*
 * Lets the user assign stations to the exams picked in an exam filter and edit each station's
 * per-exam choices, places and technologies. A caller fills Stations, ExamCalculation and
 * LockExamDate through IPPEAppointmentExam and listens for OnSearchClick, OnApplyExamsClick and
 * OnOpenTechnologyDialog. Each station row holds a three-state Choose value (1, 0, -1) that
 * summarises the Choose flags of its AppointmentExam items. The popup exam grid edits those items
 * one by one. Edits set HasChange on the items, and that flag enables the action buttons and
 * decides which stations Save passes on. Changing the filter blocks the grid until the next
 * search.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraNavBar;
using NHibernate.Util;
using RBD.Client.MVP;
using RBD.Client.Services;
using RBD.Client.Domain;
using DevExpress.XtraEditors;
using System.Collections.Generic;
using Castle.ActiveRecord;
using RBD.Common;
using RBD.Common.Enums;
using RBD.Common.EventArgs;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Columns;
using System.Linq;
using RBD.Client.Common;
using RBD.Client.Common.Attributes;
using RBD.Client.Common.Entity;
using RBD.Client.Common.Enums;
using DevExpress.XtraGrid.Views.Base;
using RBD.Client.Forms.Controls.ControlCommon;
using RBD.Client.Forms.Controls.Planning.MVP;
using RBD.Client.Forms.Controls.Planning.PPEAppointmentControls;
using DevExpress.XtraEditors.Repository;
using PPEAppointmentCalculation = RBD.Client.Forms.Controls.Planning.MVP.PPEAppointmentCalculation;

namespace RBD.Client.Forms.Controls.Planning
{
	[SecureAccess(ObjectType = SecureObjectType.PPEAppointmentExamControl, AvailablePermissions = Permissions.View), GiaControl(typeof(PPEAppointmentExamGiaControl))]
	public partial class PPEAppointmentExamControl : UserControlPlanning, IPPEAppointmentExam
	{
		/// <summary>
		/// Holds the parameter panel resolved by SetupParametersControl. The Load handler and
		/// FilterChanged call it without a null check, so SetupParametersControl must run before
		/// the control loads.
		/// </summary>
		IPlanningParamControl _additionalParams;

		/// <summary>
		/// The three Choose states of a station row: every in-filter exam chosen, none chosen, or a
		/// mixed or locked state shown as -1.
		/// </summary>
		const int Checked = 1;
		const int NotChecked = 0;
		const int Inderminated = -1;

		/// <summary>
		/// StationID of the station whose tooltip is showing, so moving within the same cell does
		/// not rebuild the hint; Guid.Empty means no station tooltip is active.
		/// </summary>
		Guid currentTooltip;


		public PPEAppointmentExamControl()
		{
			InitializeComponent();
			Text = titlePanel.Text = "Назначение ППЭ на экзамены";
			writtenVolumeGridColumn.Visible = false;

			// Filter events are wired only if ExamFilter is already set when the control loads;
			// otherwise no search, clear or change handling is attached.
			Load += (sender, e) =>
			{
				if (ExamFilter != null)
				{
					ExamFilter.OnSearch += (sch, arg) =>
					{
						if (ExamFilter != null && OnSearchClick != null)
						{
							// A search hides the "filter changed" panel and re-enables the grid
							// and buttons that FilterChanged disabled, then asks the presenter for
							// data.
							pn_info.Visible = false;
							pn_buttons.Enabled = gridControlStations.Enabled = true;
							OnSearchClick(this, null);
						}
					};

					ExamFilter.OnClear += ExamFilter_OnClear;
					ExamFilter.OnSubjectChange += FilterChanged;
					ExamFilter.OnGovernmentAreaChange += FilterChanged;
					AdditionalParams.OnParamsChanged += FilterChanged;

					// Column visibility must be set before the parameter panel reads the filter,
					// the same order FilterChanged uses.
					SetupColumnVisibility();
					AdditionalParams.SetupParams(ExamFilter);
				}   
				
				SizeChanged += PPEAppointmentExamControl_SizeChanged;
			};

			gridViewExam.CustomRowCellEdit += GridViewExamOnCustomRowCellEdit;

			// The Tag values let both CustomRowCellEdit handlers recognise a technology column by
			// type and read which technology it edits.
			columnPrintEvvetia.Tag = ExamTechnology.PrintEvvetia;
			columnScanInStation.Tag = ExamTechnology.ScanInPpe;
			standardGridColumn.Tag = ExamTechnology.Standard;
			voiceGridColumn.Tag = ExamTechnology.Voice;
		}

		private void PPEAppointmentExamControl_SizeChanged(object sender, EventArgs e)
		{
			SetupControlParamsHeight();
		}

		public void SetLaboratoryVolumeMode(bool value)
		{
			// Switches the volume column between the laboratory capacity and the general capacity
			// property of the station rows.
			FVolume.FieldName = value ? "VolumeLab" : "Volume";
		}

		public event EventHandler OnOpenTechnologyDialog;

		public IPlanningParamControl AdditionalParams
		{
			get => _additionalParams;
			private set => _additionalParams = value;
		}


		public void SetupParametersControl<T>()
            where T : IPlanningParamControl
        {
            // Any earlier parameter panel is removed, so only one child stays in the container;
            // SetupControlParamsHeight reads that single child.
            dockPanel2_Container.Controls.Clear();
            
			AdditionalParams = WinsdorContainer.GetContainer.Resolve<T>();

            Control dockPanel = (Control)AdditionalParams;

            FixedParamasControlHeight(dockPanel);

			dockPanel.Dock = DockStyle.Top;
            
            dockPanel2_Container.Controls.Add(dockPanel);
            
            dockPanel.Resize += parametersControl_Resize;
        }

        private void parametersControl_Resize(object sender, EventArgs e)
        {
            FixedParamasControlHeight((Control)sender);
        }

        private void FixedParamasControlHeight(Control control)
        {
        }

        private void FilterChanged(object sender, EventArgs e)
		{
			// Any filter or parameter change hides stale results behind an info panel and disables
			// the grid until the user searches again.
			l_info.Text = FilterStateChange;
			pn_info.Visible = true;
			pn_info.Dock = DockStyle.Fill;
			pn_buttons.Enabled = gridControlStations.Enabled = false;
			SetupColumnVisibility();
			AdditionalParams.SetupParams(ExamFilter);
			// In the oral form the print column is made read-only and non-editable.
			columnPrintEvvetia.OptionsColumn.ReadOnly = ExamFilter.GiaForm == GiaForm.Verbal; 
			columnPrintEvvetia.OptionsColumn.AllowEdit = ExamFilter.GiaForm != GiaForm.Verbal;
		}

		private void SetupColumnVisibility()
		{
			// Written exams show places and volume, and oral exams show the oral volume, place and
			// preparation columns instead. Both columns come up only for the mixed
			// written-and-oral form.
			Places.Visible = FVolume.Visible = !ExamFilter.IsVerbalExam;
			FVerbalVolume.Visible = ExamFilter.IsVerbalExam;
			writtenVolumeGridColumn.Visible = ExamFilter.GiaForm == GiaForm.StandardAndVoice;
			FVerbalPlaceCount.Visible = ExamFilter.IsVerbalExam;
			FVerbalVolumePrepare.Visible = ExamFilter.IsVerbalExam;
			FReserved.VisibleIndex = 20;
			controlParamsPanelControl.Visible = !ExamFilter.IsVerbalExam;
			// The technology column is shown only for the Ege test type outside the GIA-9
			// distribution; the dialog button also needs the written form.
			technologiesNamesGridColumn.Visible = ExamFilter.TestType == TestTypeCode.Ege && ExamFilter.TestType != null && !UserControlBase.ConfigService.IsDistribGia9;
			technologyDialogSimpleButton.Visible = ExamFilter.TestType == TestTypeCode.Ege && ExamFilter.TestType != null && !UserControlBase.ConfigService.IsDistribGia9 && ExamFilter.GiaForm == GiaForm.Written;
		}

		void ExamFilter_OnClear(object sender, EventArgs e)
		{
			AdditionalParams.ClearFilter();
			gridControlStations.DataSource = null;
			pivot_Calculation.DataSource = null;
		}

		PPEAppointmentCalculation.ExamCalculationTotals[] _examCalculation;

		public IEnumerable<PPEAppointmentCalculation.ExamCalculationTotals> ExamCalculation
		{
			set
			{
				// A snapshot array is kept so SetupControlParamsHeight can count distinct types
				// and exams later, including on resize.
				_examCalculation = value.ToArray();
				pivot_Calculation.DataSource = value;
				SetupControlParamsHeight();
			}
		}

		private void SetupControlParamsHeight()
		{
			// Height of the pivot dock panel: 100 until totals arrive, otherwise 54 plus 20 per
			// distinct total type plus 21 when the parameter strip is visible. For example, 3
			// types with the strip visible give 54 + 60 + 21 = 135.
			var pivotRowCount = 100;

			if (_examCalculation != null)
			{
				var distinctTypes = _examCalculation.Select(x => x.TypeName).Distinct().Count();
				var distinctExam = _examCalculation.Select(x => x.ExamId).Distinct().Count();

				var controlParamsHeight = controlParamsPanelControl.Visible ? 21 : 0;

				pivotRowCount = 54 + 20 * distinctTypes + controlParamsHeight;
			    // Estimated pivot width is one field width per distinct exam plus the row header;
			    // when it exceeds the control width, 18 more is added (135 becomes 153 in the
			    // example above).
			    var pivotWidth = (pivotGridField1.Width * distinctExam) + Row.Width;
                if (pivotWidth > pivot_Calculation.Width)
                {
                    // Добавляем полосу прокрутки
                    pivotRowCount += 18;
                }
            }
            // Relies on SetupParametersControl having added the parameter child first; the
            // parameter dock is sized to that child plus 30.
            var child = (Control)dockPanel2_Container.Controls.First();
		    dockPanel2.Height = child.Height + 30;
			if (dockPanel1.Height != pivotRowCount) 
				dockPanel1.Height = pivotRowCount;
		}

		public event EventHandler OnSearchClick;

		public event EventHandler<CustomEventArgs<List<StationAppointmentEntity>>> OnApplyExamsClick;
		bool _lockExamDate;

		public bool LockExamDate
		{
			get { return _lockExamDate; }
			set
			{ 
				// The title is reset before the suffix is appended, so setting the value
				// repeatedly never stacks the lock notice.
				titlePanel.Text = "Назначение ППЭ на экзамены";
				titlePanel.Text += !value ? "" : " [На данную дату есть бланки. Редактирование невозможно]";

				bt_Save.Enabled = !value;
				_lockExamDate = value;
			}
		}


		public int StationVolumeRerise
		{
			get { return tb_stationVolumeRerise.Text.To<int>(); }
		}

		public IList<StationAppointmentEntity> Stations
		{
			get
			{
				// Returns a new empty list when no list is bound, so callers can enumerate without
				// a null check, but additions to it are not kept.
				return (gridControlStations.DataSource as IList<StationAppointmentEntity>) ??
				       new List<StationAppointmentEntity>();
			}
			set
			{
				// An empty result shows a "no data" message and disables the grid; a non-empty one
				// hides the panel. The action buttons start disabled either way because nothing
				// has changed yet.
				if (value.Count == 0)
				{
					l_info.Text = "Не найдено данных удовлетворяющих запросу.";
					pn_info.Visible = true;
					pn_info.Dock = DockStyle.Fill;
					pn_buttons.Enabled = gridControlStations.Enabled = false;
				}
				else
				{
					pn_info.Visible = false;
				}

				gridControlStations.DataSource = value;
				pn_actionButton.Enabled = false;
			}
		}


		/// <summary>
		/// Only fully checked rows (Choose == 1) are returned; rows in the -1 state are left out.
		/// </summary>
		public List<StationAppointmentEntity> StationExamsSelections
		{
			get
			{
				var result = new List<StationAppointmentEntity>();

				for (var i = 0; i < gridViewStations.RowCount; i++)
				{
					StationAppointmentEntity stationRow = (gridViewStations.GetRow(i) as StationAppointmentEntity);

					if (stationRow != null)
					{
						if (stationRow.Choose == Checked) result.Add(stationRow);
					}
				}
				return result;

			}
		}

		public int ParticipantRise
		{
			get { return tb_participantRise.Text.To<int>(); }
		}

		/// <summary>
		/// Toggles all in-filter exams of one station from a click on its Choose cell, then flips
		/// the row state.
		/// </summary>
		private void RowCheckChange(int rowHandle)
		{
			var rowStation = (gridViewStations.GetRow(rowHandle) as StationAppointmentEntity);
			if (rowStation == null) return;

			// Unchecking is refused outright while any exam of the station has participants or
			// workers assigned; no exam is changed.
			if(rowStation.Choose == Checked)
			{
				var hasParticipantAppoinment = rowStation.AppointmentExam.Any(x => x.ParticipantsApplied != 0);
				if (hasParticipantAppoinment)
				{
					XtraMessageBox.Show(this, "Имеются распределения участников на экзамен в это ППЭ.\n\rДля отмены назначения ППЭ, необходимо предварительно отменить распределение", "Операция недопустима",
						MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					return;
				}
				var hasWorkerAppoinment = rowStation.AppointmentExam.Any(x => x.HasWorker);
				if (hasWorkerAppoinment)
				{
					XtraMessageBox.Show(this, "Имеются работники, назначенные в ППЭ на экзамен.\n\rДля отмены назначения ППЭ, необходимо предварительно отменить назначения работников", "Операция недопустима",
						MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					return;
				}
			}
			else if(rowStation.Choose == NotChecked)
			{
				// When checking, a lab restriction only produces a warning; the loop below still
				// runs and skips the restricted exams one by one.
				var chemicalLock = rowStation.AppointmentExam.Any(ChemicalExamLock);
				if (chemicalLock)
				{
					DevExpress.XtraEditors.XtraMessageBox.Show(this, "ППЭ не назначено на экзамен по Химии,\n\rт.к. в их аудиторном фонде отсутствуют аудитории-лаборатории", "Операция недопустима",
						MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				}
			}

			bool changes = false;
			foreach (var exam in rowStation.AppointmentExam)
			{
				// Only exams selected in the filter are touched; exams with locks or a lab
				// restriction keep their current choice.
				if (ExamFilter.Exams.Contains(exam.ExamGlobalId))
				{
                    if (exam.HasLocks)
                    {
                        continue;
                    }
                    if (ChemicalExamLock(exam))
                    {
                        continue;
                    }

                    // At the first exam whose mixed-language flag does not fit the filter's form,
                    // the whole method ends, skipping the refresh and the row-state flip below.
                    if (ExamFilter.GiaForm == GiaForm.StandardAndVoice && !exam.IsMixedLingvo || ExamFilter.GiaForm != GiaForm.StandardAndVoice && exam.IsMixedLingvo)
                        return;

					changes = true;
					// From the -1 state every eligible exam becomes chosen; otherwise each exam is
					// inverted.
					if (rowStation.Choose == Inderminated)
					{
						exam.Choose = true;
					}
					else
					{
						exam.Choose = !exam.Choose;
						// A newly chosen Ege written exam outside the GIA-9 distribution takes its
						// print setting from the station's CanPrintEvvetia flag.
						if (exam.Choose && ExamFilter.TestType == TestTypeCode.Ege && ExamFilter.TestType != null && !UserControlBase.ConfigService.IsDistribGia9 && !ExamFilter.IsVerbalExam)
						{
							exam.PrintEvvetia = rowStation.StationFlags.ContainsFlag(StationFlags.CanPrintEvvetia);
						}
					}
				}
			}
			if (changes)
			{
				gridViewExam.RefreshData();
				// Checked becomes NotChecked and any other state, including -1, becomes Checked,
				// which matches the per-exam results above.
				rowStation.Choose = (rowStation.Choose == Checked ? NotChecked : Checked);
				gridViewStations.RefreshRow(rowHandle);
			}
		}

		private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			ReportingService.ExportGrDtoBaseExcel(gridControlStations, "Назначение ППЭ");
		}

		private void gridViewStations_RowClick(object sender, RowClickEventArgs e)
		{
			GridView grid = sender as GridView;
			DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo info = grid.CalcHitInfo(e.X, e.Y);
			if (info.Column == null) return;
			// Which column was hit decides the action: Choose toggles the station, PPEAppointed
			// opens the exam popup editor, StationCode opens the station card.
			switch (info.Column.FieldName)
			{
				case "Choose":
					if(LockExamDate)
					{
						XtraMessageBox.Show(this, "Дата экзамена заблокирована", "Редактирование невозможно",
							MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
						return;
					}
					RowCheckChange(e.RowHandle);
					break;
                case "PPEAppointed":
                    if(LockExamDate)
                    {
						XtraMessageBox.Show(this, "Дата экзамена заблокирована", "Редактирование невозможно",
							MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    }
                    gridViewStations.ShowEditor();
					break;
				case "StationCode":
					// The station card uses the focused row, not the clicked row handle from the
					// event.
					int rowHandle = gridViewStations.FocusedRowHandle;
					StationAppointmentEntity rowStation = (gridViewStations.GetRow(rowHandle) as StationAppointmentEntity);

					if (rowStation != null) CardCaller.OpenStation(rowStation.StationID);
					break;
			}
		}

		private void bt_SelectAll_Click(object sender, EventArgs e)
		{
			bool hasChemicalForbidden = false;
			// Every row goes through SetChangeButton with Checked, including rows already checked.
			// Exams with a lab restriction are skipped inside it, so the warning is collected only
			// from rows that were not already checked.
			for (int i = 0; i < gridViewStations.RowCount; i++)
			{
				StationAppointmentEntity rowStation = (gridViewStations.GetRow(i) as StationAppointmentEntity);
				if (rowStation != null && rowStation.Choose != Checked)
				{
					bool chemicalLock = rowStation.AppointmentExam.Any(ChemicalExamLock);
					if (chemicalLock)
					{
						hasChemicalForbidden = true;
					}
				}
				SetChangeButton(i, Checked);
			}
			if (hasChemicalForbidden)
			{
				DevExpress.XtraEditors.XtraMessageBox.Show(this, "Не все ППЭ были назначены на экзамен,\n\rт.к. в их аудиторном фонде отсутствуют аудитории-лаборатории", "Операция недопустима",
					MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
			ChechChange();
		}

		private void bt_UnselectAll_Click(object sender, EventArgs e)
		{
			bool hasParticipantAppoinment = false;
			bool hasWorkerAppoinment = false;
			// Rows with assigned participants or workers are skipped entirely and keep their
			// state. Only one message is shown, and the participant one takes precedence.
			for (int i = 0; i < gridViewStations.RowCount; i++)
			{
				var rowStation = (gridViewStations.GetRow(i) as StationAppointmentEntity);
				if (rowStation != null && rowStation.Choose != NotChecked)
				{
					var rowParticipantAppointment = rowStation.AppointmentExam.Any(x => x.ParticipantsApplied != 0);
					if (rowParticipantAppointment)
					{
						hasParticipantAppoinment = true;
						continue;
					}
					var rowWorkerAppointment = rowStation.AppointmentExam.Any(x => x.HasWorker);
					if (rowWorkerAppointment)
					{
						hasWorkerAppoinment = true;
						continue;
					}
				}
				SetChangeButton(i, NotChecked);
			}

	        if (hasParticipantAppoinment)
	        {
		        XtraMessageBox.Show(this, "Участники распределены на экзамен.\n\rДля отмены назначения ППЭ, необходимо предварительно отменить распределение", "Операция недопустима",
		                            MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
	        }
	        else if (hasWorkerAppoinment)
	        {
		        XtraMessageBox.Show(this, "Работники назначены на экзамен.\n\rДля отмены назначения ППЭ, необходимо предварительно отменить назначение работников", "Операция недопустима",
		                            MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
	        }
			ChechChange();
		}

		StationAppointmentEntity SelectedStation
		{
			get
			{
				var index = gridViewStations.FocusedRowHandle;
				var station = (gridViewStations.GetRow(index) as StationAppointmentEntity);
				return station;
			}
		}

		bool IsRowSelected
		{
			get
			{
				return SelectedStation != null;
			}
		}

		private void repositoryItemPopupContainerEdit1_Popup(object sender, EventArgs e)
		{
			// On a locked exam date the exam grid opens disabled, so the popup is view-only.
			gridControlExam.Enabled = !LockExamDate;
			
			if (IsRowSelected)
			{
				// The popup grid is bound straight to the focused station's exam list, so edits
				// there change the station's items in place.
				var examList = SelectedStation.AppointmentExam;
				gridControlExam.DataSource = examList;
				gridControlExam.RefreshDataSource();
			}
			SetupEnabledTechnologies();
		}

		private void SetupEnabledTechnologies()
		{
			// The four technology columns are visible only for the Ege test type outside the GIA-9
			// distribution.
			columnScanInStation.Visible = standardGridColumn.Visible = voiceGridColumn.Visible = columnPrintEvvetia.Visible = ExamFilter.TestType == TestTypeCode.Ege && ExamFilter.TestType != null && !UserControlBase.ConfigService.IsDistribGia9;

			if (LockExamDate)
			{
				columnPrintEvvetia.OptionsColumn.AllowEdit = false;
				columnScanInStation.OptionsColumn.AllowEdit = false;
				standardGridColumn.OptionsColumn.AllowEdit = false;
			}
			else
			{
				// The print column is not re-enabled here; its edit state comes from
				// FilterChanged, which ties it to the oral form.
				columnScanInStation.OptionsColumn.AllowEdit = true;
				standardGridColumn.OptionsColumn.AllowEdit = true;
			}
		}

		private void GridViewExamOnCustomRowCellEdit(object sender, CustomRowCellEditEventArgs e)
		{
			var gridView = sender as GridView;
			if (gridView == null)
				return;
			var choosenRow = gridView.GetRow(e.RowHandle) as StationAppointmentExam;
			if (choosenRow == null)
				return;
			// Technology cells get a live check editor only for chosen Ege exams that allow that
			// technology; all other cells get an empty item, so nothing can be edited there.
			if (e.Column.Tag is ExamTechnology)
			{
				var technology = (ExamTechnology) e.Column.Tag;
				if (choosenRow.Choose && choosenRow.TestTypeCode == TestTypeCode.Ege &&
				    choosenRow.CanTechnology(technology))
				{
					var editor = new RepositoryItemCheckEdit();
					// The handler flips the bound flag itself instead of reading the editor value.
					// Standard and print are kept exclusive: turning Standard on clears print, and
					// toggling print clears Standard.
					editor.CheckedChanged += delegate
					{
						switch (technology)
						{
							case ExamTechnology.Standard:
								choosenRow.StandardTechnology = !choosenRow.StandardTechnology;
								if (choosenRow.StandardTechnology)
									choosenRow.PrintEvvetia = false;
								break;
							case ExamTechnology.PrintEvvetia:
								choosenRow.PrintEvvetia = !choosenRow.PrintEvvetia;
								if (choosenRow.StandardTechnology)
									choosenRow.StandardTechnology = false;
								break;
							case ExamTechnology.ScanInPpe:
								choosenRow.ScanInStation = !choosenRow.ScanInStation;
								break;
						}
						gridView.RefreshRow(e.RowHandle);
					};

					e.RepositoryItem = editor;
				}
				else
				{
					e.RepositoryItem = new RepositoryItem();
				}
			}
		}

		private void gridViewExam_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
		{
			var row = ((GridView)sender).GetRow(e.RowHandle) as StationAppointmentExam;
			if (row != null)
			{
				if (row.IsOldRecord)
				{
					// Old records are greyed out; a chosen Ege exam with no technology chosen is
					// then painted red over the technology cells.
					e.Appearance.BackColor = e.Appearance.BackColor2 = Color.LightGray;
					e.Appearance.ForeColor = Color.Black;
				}

				if ((e.Column == standardGridColumn || e.Column == columnScanInStation || e.Column == columnPrintEvvetia) && row.Choose && row.NotChooseTechnology && row.TestTypeCode == TestTypeCode.Ege)
				{
					e.Appearance.BackColor = e.Appearance.BackColor2 = Color.Red;
				}
			}
		}

		private void repositoryItemPopupContainerEdit1_Closed(object sender, DevExpress.XtraEditors.Controls.ClosedEventArgs e)
		{
			if (IsRowSelected)
			{
				var selectedStation = SelectedStation;
				gridViewExam.PostEditor();
				// Rebuilds the station's Choose state from the exam choices after the popup
				// closes. Each count of chosen exams is compared with the number of filter exams.
				// With 2 filter exams: 2 chosen gives 1, none chosen gives 0, and 1 chosen stays
				// -1.
				var choose = -1;
				// For the written-and-oral form only mixed-language exams are counted, and this branch never
				// yields 0.
				if (ExamFilter.GiaForm == GiaForm.StandardAndVoice)
				{
					if (selectedStation.AppointmentExam.Where(x => x.IsMixedLingvo).Count(x => x.Choose) == ExamFilter.Exams.Length)
					{
						choose = 1;
					}
				}
				else
				{
					if (selectedStation.AppointmentExam.Where(x => !x.IsMixedLingvo).Count(x => x.Choose) == ExamFilter.Exams.Length)
					{
						choose = 1;
					}
					else if (selectedStation.AppointmentExam.Count(x => x.Choose) == 0)
					{
						choose = 0;
					}
				}

				var index = gridViewStations.FocusedRowHandle;

				gridViewStations.SetRowCellValue(index, gridViewStations.Columns["Choose"], choose);
				// PPEAppointed is written back so the station row shows the exam summary updated
				// by the popup edits.
				gridViewStations.SetRowCellValue(index, gridViewStations.Columns["PPEAppointed"], selectedStation.PPEAppointed);
				if (gridViewExam.HasColumnErrors)
				{
					gridViewExam.UpdateCurrentRow();
				}
			}
			// The station row is committed even when no row is focused, then the action buttons
			// are re-evaluated.
			gridViewStations.UpdateCurrentRow();
			ChechChange();
		}

		private void gridViewStations_CustomRowCellEdit(object sender, CustomRowCellEditEventArgs e)
		{
			var rowGridStationAppointment = (gridViewStations.GetRow(e.RowHandle) as StationAppointmentEntity);
			// A locked station gets an empty editor in the Choose column, so its state cannot be
			// edited in the cell.
			if (e.Column.FieldName == "Choose" && rowGridStationAppointment != null && rowGridStationAppointment.IsStationLocked > 0)
			{
				e.RepositoryItem = new RepositoryItem();
			}
		}

		private void repositoryItemTextEdit1_EditValueChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
		{
			var index = gridViewExam.FocusedRowHandle;
			var row = (gridViewExam.GetRow(index) as StationAppointmentExam);

			//не даем менять места для предметов не из основного фильтра
			if (row != null && !ExamFilter.Exams.Contains(row.ExamGlobalId))
			{
				e.Cancel = true;
				return;
			}

			// When a checked editor is about to change (that is, be unchecked), the change is
			// cancelled if participants are already assigned to that exam.
			var editor = sender as CheckEdit;
			if (editor != null && editor.Checked)
			{
				if (row.ParticipantsApplied > 0)
				{
					e.Cancel = true;
				}
			}
		}

		private bool IsValidExamData(object sender, out string message)
		{
			message = "";
			var index = gridViewExam.FocusedRowHandle;
			var row = (gridViewExam.GetRow(index) as StationAppointmentExam);

			var editor = sender as TextEdit;
			// An empty field or "0" is accepted without any capacity check.
			if (editor.Text == "" || editor.Text == "0") return true;
			if (editor != null)
			{
				// The entered place count may not drop below the number of participants already
				// assigned. The error goes on the Places column so gridViewExam_ValidatingEditor
				// can show it.
				if (row.ParticipantsApplied > editor.Text.To<int>())
				{
					editor.ErrorText = message = "Минимальное кол-во зарезервированных мест не может быть меньше кол-ва распределенных участников (" + row.ParticipantsApplied + ")";
					gridViewExam.SetColumnError(gridViewExam.Columns["Places"],message); 
					return false;
				}

				editor.ErrorText = "";
				gridViewExam.SetColumnError(gridViewExam.Columns["Places"], "");
			}

			var indexStation = gridViewStations.FocusedRowHandle;
			var rowStation = (gridViewStations.GetRow(indexStation) as StationAppointmentEntity);
			var appoined = 0;
			// Sums what the other exams of the station use: their Places when set, otherwise their
			// assigned participants. For example, a station with volume 100, another exam with 60
			// places and one with 30 participants and no places gives 90. Entering 15 makes 105,
			// which is over 100, so the entry is rejected with "90".
			rowStation.AppointmentExam.Where(x => x.ExamGlobalId != row.ExamGlobalId).Do(x => appoined += x.Places.HasValue ? x.Places.Value : x.ParticipantsApplied);
			var newValue = appoined + editor.Text.To<int>();
			// Exams that need laboratories are also checked against the lab volume, using the
			// entered value alone.
			if (rowStation.Volume < newValue || (RbdSettings.NeedLaboratories(row.ExamGlobalId) &&  rowStation.VolumeLab < editor.Text.To<int>()))
			{
				editor.ErrorText = message = String.Format("Превышено максимально возможное число мест.\nВ ППЭ уже используется {0} мест", appoined); ;
				gridViewExam.SetColumnError(gridViewExam.Columns["Places"], message);
				return false;
			}

			editor.ErrorText = "";
			gridViewExam.SetColumnError(gridViewExam.Columns["Places"], "");
			message = "";
			return true;
		}

		private void repositoryItemTextEdit1_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			string message;
			e.Cancel = !IsValidExamData(sender, out message);
		}

		private void gridViewExam_ValidatingEditor(object sender, DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventArgs e)
		{
			if (e.Valid)
				gridViewExam.SetColumnError(gridViewExam.Columns["Places"], "");
			else
			{
				// A rejected value reuses the text that IsValidExamData stored as the Places
				// column error.
				e.ErrorText = gridViewExam.GetColumnError(gridViewExam.Columns["Places"]);
			}
		}


		private void bt_Save_Click(object sender, EventArgs e)
		{
			if (OnApplyExamsClick != null)
			{
				// Only stations that have at least one changed exam are passed to the presenter,
				// which does the saving.
				var allLoistWithChange = gridViewStations.DataSource as List<StationAppointmentEntity>;
				if (allLoistWithChange != null)
				{
					var listWithChanges =
						allLoistWithChange.Where(x => x.AppointmentExam.Any(y => y.HasChange)).ToList();

					OnApplyExamsClick(this, new CustomEventArgs<List<StationAppointmentEntity>>(listWithChanges));
				}
			}
		}

		private void simpleButton1_Click(object sender, EventArgs e)
		{
			// Closes any open in-place editor on the stations grid, such as the exam popup.
			gridViewStations.HideEditor();
		}

		private void gridViewStations_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
		{
			var row = ((GridView)sender).GetRow(e.RowHandle) as StationAppointmentEntity;
			if (row == null) return;
			// The LightSalmon colour for changed stations is set after the grey, so on the
			// PPEAppointed cell a change wins over an old record.
			if (row.AppointmentExam.Any(x => x.IsOldRecord) && e.Column.FieldName == "PPEAppointed")
			{
				e.Appearance.BackColor = e.Appearance.BackColor2 = Color.LightGray;
			}
			var anyChange = row.AppointmentExam.Any(x => x.HasChange);
			if (anyChange)
			{
				e.Appearance.BackColor = e.Appearance.BackColor2 = Color.LightSalmon;
			}

			if (e.Column == technologiesNamesGridColumn)
			{

				// Red on the technology column marks a station with a chosen Ege exam that has no
				// technology picked, as long as the filter is also Ege.
				var anyNotChosenTechnology = ExamFilter.TestType == TestTypeCode.Ege && ExamFilter.TestType != null && row.AppointmentExam.Where(x => x.Choose).Where(x => x.TestTypeCode == TestTypeCode.Ege).Any(x => x.NotChooseTechnology);

				if (anyNotChosenTechnology)
				{
					e.Appearance.BackColor = e.Appearance.BackColor2 = Color.Red;
					e.Appearance.ForeColor = Color.White;
				}
			}
		}

		private void bt_Cancel_Click(object sender, EventArgs e)
		{
			if (OnSearchClick != null) OnSearchClick(this, null);
		}


		private void gridViewExam_MouseMove(object sender, MouseEventArgs e)
		{
			// Hit-testing is done against the stations grid. The tooltip lists the chosen exams,
			// or the name, the address or a technology warning, depending on the cell under the
			// pointer.
			var hi = gridViewStations.CalcHitInfo(e.Location);
			if (hi.Column == null) return;
			if (hi.InRowCell)
			{
				var row = gridViewStations.GetRow(hi.RowHandle) as StationAppointmentEntity;
				if (row != null)
				{
					switch (hi.Column.FieldName)
					{
						case "PPEAppointed":
						{
							// The exam list is built once per station; moving within the same
							// station's cell does nothing until another cell resets
							// currentTooltip.
							if (currentTooltip == row.StationID) return;
							var hint = "";
							// Chosen exams are listed in subject-code order, each followed by its
							// place count in brackets when one is set.
							foreach (var exam in row.AppointmentExam.OrderBy(x => x.SubjectCode))
							{
								if (exam.Choose)
								{
									hint += exam.SubjectName;
									if (exam.Places.HasValue)
										hint += "(" + exam.Places.Value + ")";
									hint += "\n\r";
								}
							}

							if (hint.Length > 0)
								toolTipExamInfo.ShowHint(hint, Control.MousePosition);
							currentTooltip = row.StationID;

							break;
						}
						case "StationName":
						{
							currentTooltip = Guid.Empty;
							toolTipExamInfo.ShowHint(row.StationName, Control.MousePosition);
							break;
						}
						case "StationAddress":
						{
							currentTooltip = Guid.Empty;
							toolTipExamInfo.ShowHint(row.StationAddress, Control.MousePosition);
							break;
						}
						case "TechnologyNames":
						{
							if (currentTooltip == row.StationID) return;
							if (ExamFilter.TestType == TestTypeCode.Ege && ExamFilter.TestType != null && row.AppointmentExam.Where(x => x.Choose).Where(x => x.TestTypeCode == TestTypeCode.Ege).Any(x => x.NotChooseTechnology))
							{
								var hint = "Не для всех выбранных экзаменов указана технология";

								toolTipExamInfo.ShowHint(hint, Control.MousePosition);
								currentTooltip = row.StationID;
							}
							break;
						}
                        default:
						{
							toolTipExamInfo.HideHint();
							currentTooltip = Guid.Empty;
							break;
						}
					}
				}
			}
			else
			{
				toolTipExamInfo.HideHint();
				currentTooltip = Guid.Empty;
			}
		}

		private void gridViewStations_MouseLeave(object sender, EventArgs e)
		{
			toolTipExamInfo.HideHint();
			currentTooltip = Guid.Empty;
		}

		private void dockManager_ActivePanelChanged(object sender, DevExpress.XtraBars.Docking.ActivePanelChangedEventArgs e)
		{
			if (e.Panel != null)
			{
				// Any panel that becomes active is forced visible, so an auto-hidden dock panel
				// stays open once activated.
				if (e.Panel.Visibility != DevExpress.XtraBars.Docking.DockVisibility.Visible)
				{
					e.Panel.Visibility = DevExpress.XtraBars.Docking.DockVisibility.Visible;
				}
			}
		}

		private void pivot_Calculation_CustomDrawCell(object sender, DevExpress.XtraPivotGrid.PivotCustomDrawCellEventArgs e)
		{
			if (e.ColumnValueType == DevExpress.XtraPivotGrid.PivotGridValueType.Value)
			{
				// Only data cells on the result, oral result and oral-preparation rows are
				// coloured, and only when the displayed number is above 0.
				var value = e.GetFieldValue(e.RowField, e.RowIndex).ToString();
				if (value == PPEAppointmentCalculation.ExamCalculationTotalsType.Result.GetDescription()
				    || value == PPEAppointmentCalculation.ExamCalculationTotalsType.ResultVerbal.GetDescription()
				    || value == PPEAppointmentCalculation.ExamCalculationTotalsType.ResultVerbalPrepare.GetDescription())
				{
					if (e.DisplayText.To<int>() > 0)
					{
						e.Appearance.BackColor = Color.LightPink;
					}
				}
			}
		}

		private void gridViewExam_CustomRowCellEdit(object sender, CustomRowCellEditEventArgs e)
		{
			var row = ((GridView)sender).GetRow(e.RowHandle) as StationAppointmentExam;
			if (row == null) return;
			if (e.Column.FieldName == "Choose")
			{
			    // The Choose cell shows a warning image instead of a checkbox under the same
			    // conditions that make gridViewExam_RowClick ignore a click: seating done, or an
			    // old record that is out of filter, has workers, has participants while chosen or
			    // has the wrong mixed-language flag, or a lab restriction.
			    if(row.LockBySeat)
			    {
				    e.RepositoryItem = RepositoryItems.GetImage(RbdImages.Warn);
			    }
			    else if (row.IsOldRecord)
				{
					if (!ExamFilter.Exams.Contains(row.ExamGlobalId) ||
					    row.HasWorker ||
					    (row.Choose && row.ParticipantsApplied > 0) ||
					    ExamFilter.GiaForm == GiaForm.StandardAndVoice && !row.IsMixedLingvo ||
					    ExamFilter.GiaForm != GiaForm.StandardAndVoice && row.IsMixedLingvo)
					{
						e.RepositoryItem = RepositoryItems.GetImage(RbdImages.Warn);
					}
				}
				else if (ChemicalExamLock(row))
				{
					e.RepositoryItem = RepositoryItems.GetImage(RbdImages.Warn);
				}
			}
			else if (e.Column.Tag is ExamTechnology)
			{
				// Technology columns get a plain check editor here for eligible exams;
				// GridViewExamOnCustomRowCellEdit, wired in the constructor, supplies the editor
				// that toggles the flag.
				if (row.Choose && row.TestTypeCode == TestTypeCode.Ege && row.CanTechnology((ExamTechnology)e.Column.Tag))
				{
					e.RepositoryItem = new RepositoryItemCheckEdit();
				}
				else
				{
					e.RepositoryItem = new RepositoryItem();
				}
			}
		}

		private void gridViewExam_RowClick(object sender, RowClickEventArgs e)
		{
			GridView grid = sender as GridView;
			DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo info = grid.CalcHitInfo(e.X, e.Y);
			if(info.Column == null) return;
			if (info.Column.FieldName == "Choose")
			{
				
				// Each guard leaves the exam unchanged: out-of-filter, assigned workers, chosen
				// with participants, seating done, wrong mixed-language form, or a lab
				// restriction.
				var rowMain = (gridViewExam.GetRow(e.RowHandle) as StationAppointmentExam);
				if (!ExamFilter.Exams.Contains(rowMain.ExamGlobalId))
				{
					return;
				}
				if (rowMain.HasWorker)
				{
					return;
				}
				if (rowMain.Choose && rowMain.ParticipantsApplied > 0)
					return;
				if (rowMain.LockBySeat)
				{
					return;
				}

				if (ExamFilter.GiaForm == GiaForm.StandardAndVoice && !rowMain.IsMixedLingvo || ExamFilter.GiaForm != GiaForm.StandardAndVoice && rowMain.IsMixedLingvo)
				{
					return;
				}
				if (ChemicalExamLock(rowMain))
					return;
				
				rowMain.Choose = !rowMain.Choose;
				grid.RefreshRow(info.RowHandle);
				// Re-applies the technology column state after the toggle, so editing stays
				// blocked on a locked date.
				SetupEnabledTechnologies();
			}
		}

		private void gridViewExamMouseMove(StationAppointmentExam rowMain)
		{
			currentTooltip = Guid.Empty;
			var warn = "";
			var info = "";
			// Builds the reason text for the Choose cell: warn lists what blocks removing the
			// exam, info lists what blocks adding it. If both are present, only the warn text is
			// shown.
			if (!ExamFilter.Exams.Contains(rowMain.ExamGlobalId) || ExamFilter.GiaForm == GiaForm.StandardAndVoice && !rowMain.IsMixedLingvo || ExamFilter.GiaForm != GiaForm.StandardAndVoice && rowMain.IsMixedLingvo)
			{
				warn = "Экзамен не выбран в фильтре\n\r";
			}
			if (rowMain.HasWorker)
			{
				warn += "Работники назначены на экзамен в ППЭ\n\r";
			}
		    if (rowMain.LockBySeat)
		    {
		        if (rowMain.Choose)
		            warn += "В ППЭ проведена рассадка\n\r";
		        else
                    info += "В ППЭ проведена рассадка\n\r";
            }
		    if (rowMain.ParticipantsApplied > 0)
			{
				warn += "Участники назначены на экзамен в ППЭ\n\r";
			}
			if (ChemicalExamLock(rowMain))
			{
				info += "В аудиторном фонде отсутствуют аудитории-лаборатории\n\r";
			}
			if (warn.Length > 0)
			{
				toolTipExamInfo.ShowHint("Снять назначение экзамена с ППЭ невозможно.\n\r" + warn, Control.MousePosition);
			}
			else if (info.Length > 0)
			{
				toolTipExamInfo.ShowHint("Назначить ППЭ на экзамен невозможно.\n\r" + info, Control.MousePosition);
			}
		}

		/// <summary>
		/// True only for subject code 4 when lab control is on, the exam has the Ege test type,
		/// and the venue has no lab. Such an exam cannot be assigned here.
		/// </summary>
		private bool ChemicalExamLock(StationAppointmentExam appointmentExam)
		{
			// The lookup of the exam's test type by global id runs only after the subject and
			// setting checks have passed.
			if (appointmentExam.SubjectCode != 4) return false;
			if (!RbdSettings.ChemicalLabControl) return false;
			if (DatExams.Find(appointmentExam.ExamGlobalId).TestTypeCode != (int)TestTypeCode.Ege) return false;
			if (appointmentExam.Station.HasLab) return false;
			return true;
		}


		private void gridViewExam_MouseMove_1(object sender, MouseEventArgs e)
		{
			var hi = gridViewExam.CalcHitInfo(e.Location);
			if (hi.Column == null) return;
			if (hi.InRowCell)
			{
				var rowMain = gridViewExam.GetRow(hi.RowHandle) as StationAppointmentExam;

				if (rowMain != null)
				{
					// Only the Choose column has a tooltip in the exam grid; other cells inside a
					// row leave the current hint as it is.
					switch (hi.Column.FieldName)
					{
						case "Choose":
						{
							currentTooltip = Guid.Empty;
							gridViewExamMouseMove(rowMain);
							break;
						}
					}
				}
			}
			else
			{
				toolTipExamInfo.HideHint();
				currentTooltip = Guid.Empty;
			}
		}

		private void gridViewStations_KeyUp(object sender, KeyEventArgs e)
		{
			var keyCode = e.KeyValue;
			switch (keyCode)
			{
				// обработка нажатия пробела
				case 32:
				{
					var index = gridViewStations.FocusedRowHandle;
					var rowMain =
						  gridViewStations.GetRow(index) as StationAppointmentEntity;
					if (rowMain == null) return;
					// Space follows the same refusal rules as a click on a checked row, then
					// toggles the row through SetChangeButton and moves focus down one row.
					if (rowMain.Choose == Checked)
					{
						var hasParticipantAppoinment = rowMain.AppointmentExam.Any(x => x.ParticipantsApplied != 0);
						if (hasParticipantAppoinment)
						{
							XtraMessageBox.Show(this, "Имеются распределения участников на экзамен в это ППЭ.\n\rДля отмены назначения ППЭ, необходимо предварительно отменить распределение", "Операция недопустима",
								MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
							return;
						}
						var hasWorkerAppoinment = rowMain.AppointmentExam.Any(x => x.HasWorker);
						if (hasWorkerAppoinment)
						{
							XtraMessageBox.Show(this, "Имеются работники, назначенные в ППЭ на экзамен.\n\rДля отмены назначения ППЭ, необходимо предварительно отменить назначения работников", "Операция недопустима",
								MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
							return;
						}
					}
					SetChangeButton(gridViewStations.FocusedRowHandle, null);
					gridViewStations.FocusedRowHandle++;
					break;
				}
			}
			// Runs after every key release, not only space, so the action buttons always reflect
			// the current changes.
			ChechChange();
		}

		/// <summary>
		/// Sets a station's exams from a target state: null toggles from the current Choose, 0
		/// unchecks and 1 checks. The first loop covers every exam of the station, not only
		/// in-filter ones.
		/// </summary>
		private void SetChangeButton(int rowHandle, int? newState)
		{
			var row = (gridViewStations.GetRow(rowHandle) as StationAppointmentEntity);
			if (row == null) return;
			var isLoacked = 0;
			foreach (var exam in row.AppointmentExam)
			{
				// When unchecking, old records are left alone, and a locked exam keeps its choice
				// and marks the row as -1.
				if (!newState.HasValue && row.Choose == Checked || newState == NotChecked)
				{
					if (exam.IsOldRecord) continue;
					if (exam.HasLocks)
					{
						isLoacked = -1;
						continue;
					}
				}	
				else if (newState == Checked)
				{
					// When checking, exams with a lab restriction stay unchosen.
					if (ChemicalExamLock(exam)) continue;
				}
				// Toggling turns every exam off if the row was Checked and on otherwise; an
				// explicit state sets true for 1 and false for 0.
				exam.Choose = !newState.HasValue ?  (row.Choose==Checked? false:true): (newState != NotChecked);
			}

			// The row becomes -1 if any lock was met; otherwise it gets the requested or toggled
			// state. The Choose value written here is what the loop below reads.
			gridViewStations.SetRowCellValue(rowHandle, gridViewStations.Columns["Choose"], isLoacked==-1? -1: newState ?? (row.Choose != Checked ? Checked : NotChecked));
			foreach (var exam in row.AppointmentExam)
			{
				if (!ExamFilter.Exams.Contains(exam.ExamGlobalId)) continue;
				if (ChemicalExamLock(exam)) continue;
				if (isLoacked == -1 && exam.HasLocks) continue;
				// In-filter eligible exams are then aligned with the new row state. The first exam
				// with the wrong mixed-language flag ends the method before RefreshRow. For
				// example, a Checked row with one locked exam toggled by null becomes -1, so
				// unlocked exams are set to false.
				if (ExamFilter.GiaForm == GiaForm.StandardAndVoice && !exam.IsMixedLingvo || ExamFilter.GiaForm != GiaForm.StandardAndVoice && exam.IsMixedLingvo) return;
				exam.Choose = (row.Choose==Checked);
			}
			gridViewStations.RefreshRow(rowHandle);
		}

		private void ChechChange()
		{
			// The action buttons are enabled only while some exam of some station has HasChange; a
			// list that is not bound leaves their state as it is.
			var allLoistWithChange = gridViewStations.DataSource as List<StationAppointmentEntity>;
			if (allLoistWithChange != null)
			{
				var anyChange = allLoistWithChange.Any(x => x.AppointmentExam.Any(y => y.HasChange));
				if (anyChange)
				{
					pn_actionButton.Enabled = true;
				}
				else
				{
					pn_actionButton.Enabled = false;
				}
			}
		}

		private void gridViewExam_KeyUp(object sender, KeyEventArgs e)
		{
			// The exam popup has no change event of its own here, so key and mouse releases
			// re-check whether there is anything to save.
			ChechChange();
		}

		private void gridViewExam_MouseUp(object sender, MouseEventArgs e)
		{
			ChechChange();
		}

		private void technologyDialogSimpleButton_Click(object sender, EventArgs e)
		{
			// Opening the technology dialog is left to whoever handles OnOpenTechnologyDialog;
			// with no subscriber the button does nothing.
			if (OnOpenTechnologyDialog != null)
			{
				OnOpenTechnologyDialog(this, EventArgs.Empty);
			}
		}
	}
}
