/*
 * Lets a planner assign auditoriums of exam stations (ППЭ) to exams and see the seat totals. It
 * reacts to the shared ExamFilter: on Load it subscribes to the filter's search, clear, subject
 * and area events, then shows only the columns and parameter panels that fit the test type and
 * exam form. A search or reload supplies rows through AppliedStations, which feeds both the grid
 * and RecalculateTotals. Commands such as automatic assignment, cancelling and manual assignment
 * raise events for a presenter. Before bulk operations, stations already in seating are unticked
 * through Locker.IsPPEInSeat.
 */
#region

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraPivotGrid;
using RBD.Client.Forms.Controls.ControlCommon;
using RBD.Client.Forms.Controls.Planning.MVP;
using RBD.Client.MVP;
using RBD.Common;
using RBD.Common.Enums;
using RBD.Common.EventArgs;
using RBD.Common.Interfaces;
using RBD.Client.Common;
using RBD.Client.Common.Entity;
using RBD.Client.Common.Enums;
using PPEAppointmentCalculation = RBD.Client.Forms.Controls.Planning.MVP.PPEAppointmentCalculation;

#endregion

namespace RBD.Client.Forms.Controls.Planning
{
	[SecureAccess(ObjectType = SecureObjectType.ExamAuditoriumAssign, AvailablePermissions = Permissions.View)]
	public partial class AuditoriumsAppointmentExamControl : UserControlPlanning, IAuditoriumsAppointmentExam, IShowMessage
	{
		#region Константы

		#region Что чмтать ошибками (дата или настройка)

		/// <summary>
		/// Write-only. The setter rebuilds Text from the base title each time, so the locked suffix
		/// never piles up. A true value disables the automatic-assignment and cancel buttons.
		/// </summary>
		public bool LockExamDate
		{
			set
			{
				Text = "Назначение аудиторий ППЭ на экзамены";
				Text += value ? " [На данную дату есть бланки. Редактирование невозможно]" : "";

				//панель назначения рассадки на аудитории (кнопки)
				bt_ApplyFreeAuditoriums.Enabled = bt_CancelApplying.Enabled = !value;
			}
		}

		#endregion

		#endregion

		#region События

		public event EventHandler OnSearchClick;

		public event EventHandler OnDeleteAppointmentsClick; //Нажатие на кнопку "Отменить".(Удаление выделенных записей)

		/// <summary>
		/// Starts with an empty handler, so it can be raised without a null check.
		/// </summary>
		public event EventHandler OnReload = (a, b) => { }; //Перезагрузка страницы (при смене соответствия ППЭ-Аудитории)

		public event Action OnApplyAuthomatically; // Автоматическое назначение ППЭ на аудитории

		/// <summary>
		/// Starts with an empty handler, so the manual-assignment paths invoke it with no null
		/// check.
		/// </summary>
		public event EventHandler<CustomEventArgs<AuditoriumExamsApointmentEntity>>
			OnApplingAuditoriums = (a, b) => { }; // Ручное назначение ППЭ на определнную аудиторию

		#endregion

		/// <summary>
		/// StationID of the row whose subject tooltip is showing. Guid.Empty means none, which
		/// stops the hint from being re-shown on every mouse move over the same cell.
		/// </summary>
		private Guid currentTooltip;

		/// <summary>
		/// Holds the list last given to AppliedStations. RecalculateTotals sums over it.
		/// </summary>
		private IList<AuditoriumExamsApointmentEntity> AppliedStationsList;

		public IEnumerable<PPEAppointmentCalculation.ExamCalculationTotals> GveExamTotals
		{
			set	{ pivotGveControlParams.DataSource = value; }
		}
		
		#region IView

		bool IView.Enabled { get { return Enabled; } set { Enabled = value; } }

		event EventHandler IView.Load { add { Load += value; } remove { Load -= value; } }

		public AuditoriumsAppointmentExamControl()
		{
			InitializeComponent();
			Text = "Назначение аудиторий ППЭ на экзамены";

			// All setup waits for Load, because it needs ExamFilter. Resize is hooked only once a
			// filter exists, since ComputeControlPanelsHeight reads ExamFilter.TestType.
			Load += (a, b) => {
					//обезопасимся и проверим, не стала ли фильтрация null
					if (ExamFilter != null)
					{
						GveAuditoryOnly = ExamFilter.TestType == TestTypeCode.Gve;

						//подписываемся на событие фильтрации - для очистки своих гридов
						ExamFilter.OnSearch           += bt_Search_Click;
						ExamFilter.OnClear            += bt_ClearFilter_Click;
						ExamFilter.OnSubjectChange    += FilterChanged;
						ExamFilter.OnGovernmentAreaChange += FilterChanged;

						chNotUseExecuteAuditoriums.CheckedChanged += AdditionalFilterParamChanged;
						cb_LimitAuditoriumsOnly.CheckedChanged += AdditionalFilterParamChanged;
						ce_ExcludeSpec.CheckedChanged += AdditionalFilterParamChanged;
						videoControlCheckEdit.CheckedChanged += AdditionalFilterParamChanged;

						SetColumnsVisible();
						SetControlParamsPanelVisible();
						Resize += AuditoriumsAppointmentExamControl_Resize;
					}

					SetAdditionalFilterParam();
				};
		}

		private void AuditoriumsAppointmentExamControl_Resize(object sender, EventArgs e)
		{
			ComputeControlPanelsHeight();
		}

		/// <summary>
		/// Sizes the dock panels to their content. For EGE, the second panel takes the taller of
		/// the two parameter panels plus 30. Example: visible children of 20+20+25=65 and 30+30=60
		/// give 95. GVE always uses 140.
		/// </summary>
		private void ComputeControlPanelsHeight()
		{
			dockPanel1.Height = flowLayoutPanel1.Height + 24;

			var pnlBaseEgeParamsHeight = pnlBaseEgeParams.Controls.Cast<Control>().Where(control => control.Visible).Select(control => control.Height).Sum();
			var pnlAdditionalEgeParamsHeight = pnlAdditionalEgeParams.Controls.Cast<Control>().Where(control => control.Visible).Select(control => control.Height).Sum();
			dockPanel2.Height = ExamFilter.TestType == TestTypeCode.Gve ? 140 : Math.Max(pnlBaseEgeParamsHeight, pnlAdditionalEgeParamsHeight) + 30;

			if(dockPanel3.Visible)
				dockPanel3.Height = 122;
		}
	
        /// <summary>
        /// Any change to a filter option marks the shown data as stale. It covers the grid with the
        /// info panel and disables the grid and main panel. They are enabled again only when
        /// AppliedStations gets a non-empty list.
        /// </summary>
        private void AdditionalFilterParamChanged(object sender, EventArgs e)
		{
			l_info.Text = FilterStateChange;
			pn_info.Visible = true;
			pn_info.Dock = DockStyle.Fill;

			pn_grid.Enabled = pn_main.Enabled = false;
		}

		/// <summary>
		/// A subject or area change can alter the exam form, so after marking data stale it also
		/// redoes the options, columns and panels.
		/// </summary>
		private void FilterChanged(object sender, EventArgs e)
		{
			AdditionalFilterParamChanged(sender, e);
			SetAdditionalFilterParam();
			SetColumnsVisible();
			SetControlParamsPanelVisible();
		}

		/// <summary>
		/// With no filter, the GVE-only flag is reset. For EGE, VideoControlVisible also ticks the
		/// video option, so it is set on again after each filter change.
		/// </summary>
		private void SetAdditionalFilterParam()
		{
			if (ExamFilter != null)
			{
				chNotUseExecuteAuditoriums.Visible = !ExamFilter.IsVerbalExam;
				ch_onlyGve.Visible = ExamFilter.TestType == TestTypeCode.Gve;
                VideoControlVisible(ExamFilter.TestType == TestTypeCode.Ege);
			}
            else
			    {
			        GveAuditoryOnly = false;
			    }
		}
        
		/// <summary>
		/// Needs a non-null ExamFilter. Every optional column is hidden first, then only the set
		/// for the current exam form is shown. This keeps no column from an earlier form visible.
		/// </summary>
		private void SetColumnsVisible()
		{
            VerbalVolume.Visible        = 
            AppVerbalVolume.Visible     =
            VerbalAuditoriumCount.Visible = 
            VerbalPlaceNeed.Visible       =
            VerbalPlaceExcess.Visible = 
            gridViewAppliedStations.Columns["PlacesTooMatch"].Visible =
            gridViewAppliedStations.Columns["PlacesNeeded"].Visible = 
            gridViewAppliedStations.Columns["AppliedAuditoriumsCount"].Visible =
            gridViewAppliedStations.Columns["AppliedAuditoriumsPlacesCount"].Visible =
            gridViewAppliedStations.Columns["Volume"].Visible = false;
            
            // The Verbal and StandardAndVoice branches reuse the same five columns. They only swap
            // captions and bound field names, so which entity properties are shown depends on the
            // form.
            if (ExamFilter.GiaForm == GiaForm.Verbal)
            {
                // Устный: независимо от применения рассадки в аудитории проведения, 
                // всегда отображается вместимость аудиторий проведения 
                FAppliedParticipantsCount.FieldName = "AppliedParticipantsCount";
                VerbalVolume.Caption = "Вместимость аудиторий проведения / подготовки";
                VerbalVolume.FieldName = "VerbalVolume";
                VerbalAuditoriumCount.Caption = "Кол-во назначенных аудиторий проведения / подготовки";
                VerbalAuditoriumCount.FieldName = "VerbalAuditoriumCount";
                AppVerbalVolume.Caption = "Вместимость назначенных аудиторий проведения / подготовки";
                AppVerbalVolume.FieldName = "AppVerbalVolume";
                VerbalPlaceNeed.Caption = "Не хватает мест в аудиториях проведения / подготовки";
                VerbalPlaceNeed.FieldName = "VerbalPlaceNeed";
                VerbalPlaceExcess.Caption = "Избыток мест в аудиториях проведения / подготовки";
                VerbalPlaceExcess.FieldName = "VerbalPlaceExcess";
                VerbalVolume.Visible = true;
                AppVerbalVolume.Visible = true;
                VerbalAuditoriumCount.Visible = true;
                VerbalPlaceNeed.Visible = true;
                VerbalPlaceExcess.Visible = true;
            }
            else if (ExamFilter.GiaForm == GiaForm.StandardAndVoice)
            {
                FAppliedParticipantsCount.FieldName = "AppliedParticipantsCount";
                VerbalVolume.Caption = "Вместимость аудиторий письм. / подготовки / проведения";
                VerbalVolume.FieldName = "StandardVerbalVolume";
                VerbalAuditoriumCount.Caption = "Кол-во назначенных аудиторий письм. / подготовки / проведения";
                VerbalAuditoriumCount.FieldName = "StandardVerbalAuditoriumCount";
                AppVerbalVolume.Caption = "Вместимость назначенных аудиторий письм. / подготовки / проведения";
                AppVerbalVolume.FieldName = "AppStandardVerbalVolume";
                VerbalPlaceNeed.Caption = "Не хватает мест в аудиториях письм. / подготовки / проведения";
                VerbalPlaceNeed.FieldName = "StandardVerbalPlaceNeed";
                VerbalPlaceExcess.Caption = "Избыток мест в аудиториях письм. / подготовки / проведения";
                VerbalPlaceExcess.FieldName = "StandardVerbalPlaceExcess";

                VerbalVolume.Visible = true;
                AppVerbalVolume.Visible = true;
                VerbalAuditoriumCount.Visible = true;
                VerbalPlaceNeed.Visible = true;
                VerbalPlaceExcess.Visible = true;
            }
            else
            {
                FAppliedParticipantsCount.FieldName = "AppliedParticipantsCount";
                gridViewAppliedStations.Columns["Volume"].Visible = true;
                gridViewAppliedStations.Columns["AppliedAuditoriumsPlacesCount"].Visible = true;
                gridViewAppliedStations.Columns["AppliedAuditoriumsCount"].Visible = true;
                gridViewAppliedStations.Columns["PlacesNeeded"].Visible = true;
                gridViewAppliedStations.Columns["PlacesTooMatch"].Visible = true;
            }
        }

		/// <summary>
		/// Needs a non-null ExamFilter. The distributed-total panel is always hidden. The
		/// auto-assign button, the EGE parameter panels and dockPanel3 show only for EGE, and
		/// within EGE the voice or standard panels are chosen by IsVerbalExam. Heights are computed
		/// last because they depend on which children are visible.
		/// </summary>
		private void SetControlParamsPanelVisible()
		{
			panelControlDistributedTotal.Visible = false;
			pnlGveParams.Visible = ExamFilter.TestType == TestTypeCode.Gve;
			voiceParametersPanelControl.Visible = ExamFilter.GiaForm == GiaForm.Verbal;
			bt_ApplyFreeAuditoriums.Visible = pnlAdditionalEgeParams.Visible = pnlBaseEgeParams.Visible = dockPanel3.Visible = ExamFilter.TestType == TestTypeCode.Ege;

			if (ExamFilter.TestType == TestTypeCode.Ege)
			{
				panelControlVolumeVoice.Visible = panelControlDeficitVoice.Visible = panelControlPreparationVolume.Visible
				= panelControlDeficitPreparation.Visible = ExamFilter.IsVerbalExam;

				panelControlDeficitPlaces.Visible = panelControlAppointVolumeStandard.Visible = groupBox2.Visible
				                                                                                = !ExamFilter.IsVerbalExam;
			}
			
			ComputeControlPanelsHeight();
		}

		#region Методы интерфейса 

		/// <summary>
		/// Totals are plain sums over the rows in AppliedStationsList. The participants-total box
		/// is filled only for verbal exams.
		/// </summary>
		public void RecalculateTotals()
		{
			if (ExamFilter.IsVerbalExam)
			{
				ReservedParticipants = AppliedStationsList.Sum(c => c.AppliedParticipantsCount);
				ReservedParticipantsTotal = AppliedStationsList.Sum(c => c.AppliedParticipantsTotalCount);
			}
			else
			{
				ReservedParticipants = AppliedStationsList.Sum(c => c.AppliedParticipantsCount);
			}

			PlacesReservedTotal = AppliedStationsList.Sum(c => c.AppliedAuditoriumsPlacesCount);

			ExecuteVerbalPlaceAppointedTotal = AppliedStationsList.Sum(c => c.AppExecuteVerbalVolume);
			PrepareVerbalPlaceAppointedTotal = AppliedStationsList.Sum(c => c.AppPrepareVerbalVolume);

			PrepareVerbalPlaceNeedTotal = AppliedStationsList.Sum(c => c.PrepareVerbalPlaceNeed);
			ExecuteVerbalPlaceNeedTotal = AppliedStationsList.Sum(c => c.ExecuteVerbalPlaceNeed);

			var pn = AppliedStationsList.Sum(x => x.PlacesNeeded);
			var ptm = AppliedStationsList.Sum(x => x.PlacesTooMatch);
			// One signed value: a shortage is positive, otherwise the excess is negative. Example:
			// needed 0 and excess 12 give -12. Needed 5 gives 5 whatever the excess.
			PlacesTooMatch = pn > 0 ? pn : -ptm;
		}

		#endregion IAuditoriumsAppointmentExam

		#region Обработчики событий контрола

		/// <summary>
		/// Iterates row handles 0..RowCount-1. Rows that aren't entities and locked stations are
		/// skipped, so their tick stays as it is.
		/// </summary>
		private void GridCheckChange(bool state)
		{
			for (int i = 0; i < gridViewAppliedStations.RowCount; i++)
			{
				var dr = gridViewAppliedStations.GetRow(i) as AuditoriumExamsApointmentEntity;
				if (dr == null)
					continue;
				if (dr.IsStationLocked)
					continue;

				gridViewAppliedStations.SetRowCellValue(i, gridViewAppliedStations.Columns["Choose"], state);
			}
		}

		/// <summary>
		/// Setting AppliedStations to null shows the "no data" panel and disables the grid. The
		/// totals are zeroed, and both radio groups go back to their first option.
		/// </summary>
		private void bt_ClearFilter_Click(object sender, EventArgs e)
		{
			cb_LimitAuditoriumsOnly.Checked = false;
			ce_ExcludeSpec.Checked = false;
			AppliedStations = null;
			ReservedParticipants =
			ReservedParticipantsTotal =
			PlacesReservedTotal =
			ExecuteVerbalPlaceAppointedTotal =
			PrepareVerbalPlaceAppointedTotal =
			PrepareVerbalPlaceNeedTotal =
			ExecuteVerbalPlaceNeedTotal = 
			PlacesTooMatch = 0;
            rgAuditoriumSpecialization.SelectedIndex = rgAuditoriumsCreterion.SelectedIndex = 0;
			pivotGveControlParams.DataSource = null;
		}
		

		/// <summary>
		/// Only the first selected row is passed on, even when several are selected.
		/// </summary>
		private void bt_AddApplyings_Click(object sender, EventArgs e)
		{
			if (gridViewAppliedStations.SelectedRowsCount == 0)
			{
				XtraMessageBox.Show(this, "Не выбрано ППЭ! Назначение аудиторий ППЭ невозможно.");
				return;
			}

			var res = gridViewAppliedStations.GetRow(gridViewAppliedStations.GetSelectedRows()[0]) as AuditoriumExamsApointmentEntity;
			if (res != null)
			{
				OnApplingAuditoriums(sender, new CustomEventArgs<AuditoriumExamsApointmentEntity>(res));
			}
		}
		
		
		/// <summary>
		/// Проверка архива назначения аудиторий для экзаменов из строки таблицы графа ППЭ
		/// </summary>
		/// Происходит проверка, есть ли бланки в архиве назначения аудиторий для экзаменов в этот день,
		/// если есть , то идет проверка, назначен ли ППЭ, (может обнуляться флаг "Выбор"), если назначен флаг выбора для ППЭ - обнуляется
		/// и заполняется строка, в которой упоминаются ППЭ,которые участвуют в рассадке(и их нельзя изменять)
	    private string CanChangeDataPPE(ColumnView grid)
		{
            // The exam date is passed on, so only seating on that date counts. Side effect:
            // matching rows lose their Choose tick. The callers then show the returned message but
            // still go on, working only with the rows that stay ticked. An empty string means no
            // row was unticked.
            if (ExamFilter == null) return "Ошибка состояния формы";
			//определим, что в выделенных ППЭ есть те, что не могут быть пропущены [#41396: Проверять, что из обрабатываемых аудиторий в назначении аудиторий участвуют аудитории]
			bool needCheck = false;
			var used = new List<int>();
			for (int i = 0; i < grid.RowCount; i++)
			{
				var row = grid.GetRow(i) as AuditoriumExamsApointmentEntity;
				if (row != null && row.Choose)
				{
					if (Locker.IsPPEInSeat(row.StationID, ExamFilter.ExamDate))
					{
						used.Add(row.StationCode);
						grid.SetRowCellValue(i, grid.Columns["Choose"], false);
						needCheck = true;
					}
				}
			}

			if (needCheck)
			{
                return String.Format("ППЭ: {0}\n\r участвуют в рассадке.\n\rОни будут пропущены при обработке.", used.ListToString());
            }

            return string.Empty;
		}

		/// <summary>
		/// CanChangeDataPPE must run before the event is raised, so stations already in seating are
		/// unticked and left out of automatic assignment.
		/// </summary>
		private void bt_ApplyFreeAuditoriums_Click(object sender, EventArgs e)
		{
            //проверка данных по ППЭ
            string message = CanChangeDataPPE(gridViewAppliedStations);
		    if (!String.IsNullOrEmpty(message))
		    {
                XtraMessageBox.Show(this, message);
		    }

			if (OnApplyAuthomatically != null)
				OnApplyAuthomatically();
		}

		/// <summary>
		/// The selection is read after CanChangeDataPPE, so it counts only unlocked stations. If
		/// none are left, the operation stops.
		/// </summary>
		private void bt_CancelApplying_Click(object sender, EventArgs e)
		{
            string message = CanChangeDataPPE(gridViewAppliedStations);
            if (!String.IsNullOrEmpty(message))
            {
                XtraMessageBox.Show(this, message);
            }

            if(StationAppointmentsSelections.Count==0)
            {
                XtraMessageBox.Show(this, "Не выбрано ни одного ППЭ! Отмена назначений для аудиторий невозможна.");
                return;
            }
            //Сохранение текущего положения обновляемого грида
            int t = gridViewAppliedStations.FocusedRowHandle;
            if (OnDeleteAppointmentsClick != null)
                OnDeleteAppointmentsClick(sender, e);
            //Обновление позиции грида на текущей
            gridViewAppliedStations.FocusedRowHandle = gridViewAppliedStations.TopRowIndex = t;

			// This message is shown once the event has been raised, whether or not anyone handled
			// it.
			XtraMessageBox.Show(this, "Назначения аудиторий успешно отменены!");
		}

		private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			// Exports the grid as shown to Excel, with the form title as its name.
			ReportingService.ExportGrDtoBaseExcel(gridControlAppliedStations, "Назначение аудиторий ППЭ на экзамены");
		}

		/// <summary>
		/// Replaces the default group caption with "column caption: value (StationCodeName)". The
		/// station name is read from the group's first data row. e.Handled must be set, or the grid
		/// also draws its own group row.
		/// </summary>
		private void gridViewAppliedStations_CustomDrawGroupRow(object sender, RowObjectCustomDrawEventArgs e)
		{
			var view = sender as GridView;
			GridGroupRowInfo groupInfo = e.Info as GridGroupRowInfo;
			var painter = e.Painter as DevExpress.XtraGrid.Drawing.GridGroupRowPainter;

			int level = view.GetRowLevel(e.RowHandle);
			int dataRowHandle = view.GetDataRowHandleByGroupRowHandle(e.RowHandle);
			string tp = view.GetRowCellDisplayText(dataRowHandle, "StationCodeName");
			groupInfo.GroupText = String.Format("{0}: {1} ({2})",
												view.GroupedColumns[level].Caption,
												view.GetRowCellDisplayText(dataRowHandle, view.GroupedColumns[level]),tp);
			e.Appearance.DrawBackground(e.Cache, groupInfo.Bounds);
			painter.ElementsPainter.GroupRow.DrawObject(groupInfo);
			e.Handled = true; //если не обработать событие, то будет отрисовываться группа по дефолту
		}
		/// <summary>
		/// Clicks outside a column cell are ignored. A double click opens manual assignment. A
		/// single click on Choose toggles it unless the station is locked. A click on StationCode
		/// opens the station card of the focused row.
		/// </summary>
		private void gridViewAppliedStations_RowClick(object sender, RowClickEventArgs e)
		{
			var view = sender as GridView;
			GridHitInfo info = view.CalcHitInfo(e.X, e.Y);
			if (info.Column != null)
			{
				var ppe = view.GetRow(e.RowHandle) as AuditoriumExamsApointmentEntity;

				if (e.Clicks == 2)
				{
					//Открытие формы назначения аудиторий для ППе по двойному клику на данный ППЭ
					if (ppe != null)
					{
						OnApplingAuditoriums(sender, new CustomEventArgs<AuditoriumExamsApointmentEntity>(ppe));
					}
				}
				else
				{
					switch (info.Column.FieldName)
					{
						case "Choose":
							{
								if (ppe != null && !ppe.IsStationLocked)
									view.SetRowCellValue(e.RowHandle, view.Columns["Choose"], !ppe.Choose);
							}
							break;
						case "StationCode":
							{
								var focusRow = view.FocusedRowHandle;
								var st = view.GetRow(focusRow) as AuditoriumExamsApointmentEntity;
								if (st != null)
									CardCaller.OpenStation(st.StationID);
							}
							break;

					}
				}
			}
		}

		/// <summary>
		/// For a locked station that is in seating (checked here with no date), the Choose cell
		/// gets a read-only image editor from imageCollection1 in place of the usual editor, so the
		/// tick can't be changed in place.
		/// </summary>
		private void grid_CustomRowCellEdit(object sender, CustomRowCellEditEventArgs e)
		{
			var row = gridViewAppliedStations.GetRow(e.RowHandle) as AuditoriumExamsApointmentEntity;
			if (e.Column.FieldName == "Choose" && row != null && row.IsStationLocked)
			{
				if (Locker.IsPPEInSeat(row.StationID))
				{
					var image = new RepositoryItemImageEdit
					{
						Images = imageCollection1,
						ReadOnly = true,
						ShowDropDown = ShowDropDown.Never
					};
					e.RepositoryItem = image;
				}
			}
		}

		/// <summary>
		/// This handler and the next keep the two limit options mutually exclusive: ticking one
		/// unticks the other.
		/// </summary>
		private void cb_LimitAuditoriumsOnly_CheckedChanged(object sender, EventArgs e)
		{
			if (ce_ExcludeSpec.Checked && cb_LimitAuditoriumsOnly.Checked)
				ce_ExcludeSpec.Checked = false;
		}

		private void ce_ExcludeSpec_CheckedChanged(object sender, EventArgs e)
		{
			if (ce_ExcludeSpec.Checked && cb_LimitAuditoriumsOnly.Checked)
				cb_LimitAuditoriumsOnly.Checked = false;
		}
		
		#endregion
		
		/// <summary>
		/// Название по-привычнее
		/// </summary>
        private void bt_Search_Click(object sender, EventArgs e)
        {
			// Also runs when the filter's own search fires. Searching needs an exam date, and
			// OnSearchClick is raised only if one is set.
			if (ExamFilter == null) return;

			if (!ExamFilter.ExamDate.HasValue)
			{
				XtraMessageBox.Show(this, "В фильтре необходимо указать дату экзамена!");
				return;
			}

			if (OnSearchClick != null)
				OnSearchClick(sender, new EventArgs());
        }
		
		private void bt_SelectAll_Click(object sender, EventArgs e)
		{
			GridCheckChange(true);
		}
		
		private void bt_UnselectAll_Click(object sender, EventArgs e)
		{
			GridCheckChange(false);
		}

		/// <summary>
		/// A null or empty list shows the "no data" panel and disables the grid and main panel. Any
		/// other list hides the panel and enables them. The list is stored for RecalculateTotals
		/// either way and bound to the grid.
		/// </summary>
		public IList<AuditoriumExamsApointmentEntity> AppliedStations
		{
			get { return AppliedStationsList; }
			set
			{
				if (value == null || value.Count == 0)
				{
					pn_info.Visible = true;
					pn_info.Dock = DockStyle.Fill;
					l_info.Text = "Не найдено данных удовлетворяющих запросу.";
					pn_grid.Enabled = pn_main.Enabled = false;
				}
				else
				{
					pn_info.Visible = false;
					pn_grid.Enabled = pn_main.Enabled = true;
				}

				AppliedStationsList = value;
				gridControlAppliedStations.DataSource = value;
			}
		}

		/// <summary>
		/// Rows that the GridGetCheck helper reports as ticked, copied into a new list.
		/// </summary>
		public List<AuditoriumExamsApointmentEntity> StationAppointmentsSelections
		{
			get
			{
				return gridViewAppliedStations.GridGetCheck<AuditoriumExamsApointmentEntity>().ToList();
			}
		}

		/// <summary>
		/// One-based position of the first selected row. It assumes at least one row is selected.
		/// </summary>
		public int CurrentIndex
		{
			get { return gridViewAppliedStations.GetSelectedRows()[0] + 1; }
		}

		/// <summary>
		/// The exclude option wins: when it is ticked the result is None even if the limit box is
		/// ticked. Only limit gives Special, and neither gives null. The setter maps back the same
		/// way.
		/// </summary>
		public LimitPotencial? LimitPotencialRestrict
		{
			get
			{
				if (ce_ExcludeSpec.Checked)
					return LimitPotencial.None;
				if (cb_LimitAuditoriumsOnly.Checked)
					return LimitPotencial.Special;

				return null;
			}
			set
			{
				if (value == LimitPotencial.Special)
				{
					cb_LimitAuditoriumsOnly.Checked = true;
					ce_ExcludeSpec.Checked = false;
				}
				else if (value == LimitPotencial.None)
				{
					cb_LimitAuditoriumsOnly.Checked = false;
					ce_ExcludeSpec.Checked = true;
				}
				else
				{
					cb_LimitAuditoriumsOnly.Checked = false;
					ce_ExcludeSpec.Checked = false;
				}
			}
		}

		public bool GveAuditoryOnly
		{
			get { return ch_onlyGve.Checked; }
			set { ch_onlyGve.Checked = value; }
		}

        public bool VideoControlOnly
        {
            get { return videoControlCheckEdit.Checked; }
            set { videoControlCheckEdit.Checked = value; }
        }

		/// <summary>
		/// The three counters below are kept as text in their boxes, and the getters parse that
		/// text back with To&lt;int&gt;.
		/// </summary>
		public int ReservedParticipants
		{
			get { return tb_participants.Text.To<int>(); }
			set { tb_participants.Text = value.ToString(); }
		}

		public int ReservedParticipantsTotal
		{
			get { return tb_Total.Text.To<int>(); }
			set { tb_Total.Text = value.ToString(); }
		}

		public int PlacesReservedTotal
		{
			get { return tb_Reserved.Text.To<int>(); }
			set { tb_Reserved.Text = value.ToString(); }
		}

		public int ExecuteVerbalPlaceAppointedTotal
		{
			set { teAppVerbalVolume.Text = value.ToString(); }
		}

		public int PrepareVerbalPlaceAppointedTotal
		{
			set { teAppPrepareVerbalVolume.Text = value.ToString(); }
		}

		public int ExecuteVerbalPlaceNeedTotal
		{
			set { teVerbalPlaceNeed.Text = value.ToString(); }
		}

		public int PrepareVerbalPlaceNeedTotal
		{
			set { tePrepareVerbalPlaceNeed.Text = value.ToString(); }
		}

		/// <summary>
		/// Stored in a custom display control. It keeps the sign rule from RecalculateTotals:
		/// positive means missing places, negative means surplus.
		/// </summary>
		public int PlacesTooMatch
		{
			get { return textBoxValueAndDescription.PlacesNeeded; }
			set { textBoxValueAndDescription.PlacesNeeded = value; }
		}

		public bool ExcludeExecuteAuditorium
		{
			get { return chNotUseExecuteAuditoriums.Checked; }
		}

        /// <summary>
        /// Параметры учета предметной специализации аудиторий. Значение по умолчанию и единственный вариант
        /// для ГВЭ устной формы, в случае если нет данных о разрешенных аудиториях подготовки, и 
        /// для variant = OwnAuditory«Специализация аудиторий не должна совпадать с экзаменом». 
        /// </summary>
        public bool IsAuditoriumSpecNotAsExamsSpec
        {
            // The three specialization properties map the radio group indices 0, 1 and 2.
            get { return rgAuditoriumSpecialization.SelectedIndex == 0; }
            set { rgAuditoriumSpecialization.SelectedIndex = 0; }
        }

        /// <summary>
        /// Параметры учета предметной специализации аудиторий. Значение для variant = Distributing 
        /// «Специализация аудиторий должна совпадать с экзаменом». Сначала назначаются аудитории, 
        /// которые могут быть задействованы в экзамене, только затем, при необходимости, назначаются аудитории, 
        /// которые не могут быть задействованы в экзамене.
        /// </summary>
        public bool IsAuditoriumSpecAsExamsSpec
        {
            get { return rgAuditoriumSpecialization.SelectedIndex == 1; }
        }

        /// <summary>
        /// Параметры учета предметной специализации аудиторий. Значение для variant = AllAuditory 
        /// «Не учитывать предметную специализацию аудиторий». При этом назначаются ближайшие по вместимости аудитории, 
        /// при этом учитываются ограничения на ВЗПЗ и ВЗПП (они не могут быть превышены).
        /// </summary>
        public bool IsAuditoriumSpecNotUsing
        {
            get { return rgAuditoriumSpecialization.SelectedIndex == 2; }
        }

        /// <summary>
        /// Критерий оптимизации использования аудиторий ППЭ. 
        /// Значение по умолчанию, когда attributes.AssignmentMethod = BestCasePlacesMatch. 
        /// В этом случае при назначении аудиторий оптимизируется соответствие вместимости аудиторий количеству участников экзамена, 
        /// назначенных в ППЭ без учета, когда должен быть обеспечен лучший охват аудиторий. 
        /// На обеспечение данного критерия назначается максимальный вес.
        /// </summary>
        public bool IsAuditoriumCountMinimize
        {
            // Index 0 of the criterion group means minimizing the number of auditoriums. Index 1
            // means minimizing free places.
            get { return rgAuditoriumsCreterion.SelectedIndex == 0; }
            set { rgAuditoriumsCreterion.SelectedIndex = 0; }
        }

        /// <summary>
        /// Критерий оптимизации использования аудиторий ППЭ: минимизация кол-ва свободных мест.
        /// </summary>
        public bool IsFreePlacesMinimize
        {
            get { return rgAuditoriumsCreterion.SelectedIndex == 1; }
        }

		/// <summary>
		/// A panel that gets activated is forced to fully visible, so it doesn't stay collapsed.
		/// </summary>
		private void dockManager1_ActivePanelChanged(object sender, ActivePanelChangedEventArgs e)
		{
			if (e.Panel != null && e.Panel.Visibility != DockVisibility.Visible) e.Panel.Visibility = DockVisibility.Visible;
		}

		/// <summary>
		/// Shows a hint for the cell under the mouse. The subject hint puts each ';'-separated item
		/// on its own line and is shown once per station. The name hint is re-shown on every move.
		/// The Choose hint appears only for locked stations. Any other cell, or no cell, hides the
		/// hint and resets currentTooltip.
		/// </summary>
		private void gridViewAppliedStations_MouseMove(object sender, MouseEventArgs e)
		{
			GridHitInfo hInfo = gridViewAppliedStations.CalcHitInfo(e.Location);
			if (hInfo.Column == null) return;

			if (hInfo.InRowCell)
			{
				var station = gridViewAppliedStations.GetRow(hInfo.RowHandle) as AuditoriumExamsApointmentEntity;
				if (station != null)
				{
					switch (hInfo.Column.FieldName)
					{
						case "SubjectCodeName":
							if (currentTooltip == station.StationID) return;

							if (station.SubjectCodeName.Length > 0)
								toolTipExamInfo.ShowHint(station.SubjectCodeName.Replace(";", "\n\r"), MousePosition);
							currentTooltip = station.StationID;
							break;
						case "StationName":
							currentTooltip = Guid.Empty;
							toolTipExamInfo.ShowHint(station.StationName, MousePosition);
							break;
						case "Choose":
							currentTooltip = station.StationID;
							if (station.IsStationLocked)
							{
								toolTipExamInfo.ShowHint("ППЭ участвует в рассадке", MousePosition);
							}
							else
							{
								toolTipExamInfo.HideHint();
							}
							break;
						default:
							toolTipExamInfo.HideHint();
							currentTooltip = Guid.Empty;
							break;
					}
				}
			}
			else
			{
				toolTipExamInfo.HideHint();
				currentTooltip = Guid.Empty;
			}
		}

		private void gridViewAppliedStations_MouseLeave(object sender, EventArgs e)
		{
			toolTipExamInfo.HideHint();
			currentTooltip = Guid.Empty;
		}

		/// <summary>
		/// Toggles Choose on the focused row, then moves focus down one row, so repeated presses
		/// walk down the list.
		/// </summary>
		private void gridViewAppliedStations_KeyUp(object sender, KeyEventArgs e)
		{
			var keyValue = e.KeyValue;
			//space
			if (keyValue != 32) return;

			var row = gridViewAppliedStations.GetRow(gridViewAppliedStations.FocusedRowHandle) as AuditoriumExamsApointmentEntity;
			if (row == null) return;

			gridViewAppliedStations.SetRowCellValue(gridViewAppliedStations.FocusedRowHandle, "Choose", !row.Choose);
			var grid = gridViewAppliedStations;
			grid.FocusedRowHandle = grid.FocusedRowHandle + 1;
		}

        /// <summary>
        /// Returns null with no filter. It moves focus one row forward or back, then returns the
        /// first selected row. At either end focus doesn't move, so the same record comes back.
        /// </summary>
        public AuditoriumExamsApointmentEntity GetNextRecord(bool moveForward)
        {
			if (ExamFilter == null) return null;

            ChangeFocusedRowHandle(moveForward ? 1 : -1);

            return gridViewAppliedStations.GetRow(gridViewAppliedStations.GetSelectedRows()[0]) as AuditoriumExamsApointmentEntity;
        }

        /// <summary>
        /// Changes focus only if the new handle stays within 0..RowCount-1. Example: with 10 rows,
        /// 9 + 1 = 10 is out of range, so nothing changes.
        /// </summary>
        private void ChangeFocusedRowHandle(int delta)
        {
            int handle = gridViewAppliedStations.FocusedRowHandle + delta;
            if (handle >= 0 && handle <= gridViewAppliedStations.RowCount - 1)
            {
                gridViewAppliedStations.FocusedRowHandle = handle;
            }
        }

		public bool IgnoreLimitPotentialPreparation {
			get { return cb_IgnoreLimitPotentialPreparation.Checked; }
		}
        
        /// <summary>
        /// Showing the video option also ticks it, and hiding it unticks it, so a hidden option
        /// never filters.
        /// </summary>
        private void VideoControlVisible(bool val)
        {
            videoControlCheckEdit.Visible = val;
            VideoControlOnly = val;
        }

		#endregion

		/// <summary>
		/// In value cells of the GVE pivot, rows whose row field equals the description of the
		/// Result totals type get a light pink background when their shown number is above zero.
		/// </summary>
		private void pivotGveControlParams_CustomDrawCell(object sender, PivotCustomDrawCellEventArgs e)
		{
			if (e.ColumnValueType == PivotGridValueType.Value)
			{
				string result = e.GetFieldValue(e.RowField, e.RowIndex).ToString();
				if (result == PPEAppointmentCalculation.ExamCalculationTotalsType.Result.GetDescription())
				{
					if(e.DisplayText.To<int>() > 0)
					{
						e.Appearance.BackColor = Color.LightPink;
					}
				}
			}
		}
	}
}
