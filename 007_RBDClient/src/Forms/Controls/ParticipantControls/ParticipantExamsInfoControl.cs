/*
 * Edits a participant's exam registrations with two DevExpress grids. The outer grid lists
 * subjects with a check, stage and date column, and the date column's popup holds a second grid
 * with the candidate exam dates for the focused subject. Toggling a subject's check raises the
 * register or unregister event, and clicking a date row toggles it so that only one enabled date
 * stays selected. The host reads CheckedExamList and calls RefreshSelectedSubjInfo to write the
 * subject's exams back into the outer grid. IsEnabled gates editing in both grids, and form-type
 * changes from the embedded changer control are forwarded through OnGiaChanged.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using NHibernate.Linq;
using Castle.Core;

using RBD.Client.Common;
using RBD.Client.Common.Entity;
using RBD.Client.Domain;
using RBD.Client.Domain.Helpers;
using RBD.Client.Forms.Controls.ControlCommon;
using RBD.Client.Forms.Controls.ParticipantControls.MVP;
using RBD.Client.Services;
using RBD.Client.Services.Import.Common;
using RBD.Common;
using RBD.Common.Attributes;
using RBD.Common.Enums;
using RBD.Common.Extensions;
using RBD.Resources;
using IContainer = System.ComponentModel.IContainer;

namespace RBD.Client.Forms.Controls.ParticipantControls
{
	public partial class ParticipantExamsInfoControl
		: UserControlBase, IParticipantExamsInfoControl, IShowMessage
	{
		#region Fields

		/// <summary>
		/// Lookup source for the format column of date rows whose subject code equals
		/// DatSubjects.GveRussianSubjectCode. It is built once in the constructor from the enum
		/// members marked with RussianGveFormatAttribute.
		/// </summary>
		private readonly List<INameEntity<int>> _listExamFormatCodeForRussian;
		/// <summary>
		/// Lookup source for every other subject, built the same way from the members marked with
		/// CommonGveFormatAttribute.
		/// </summary>
		private readonly List<INameEntity<int>> _listExamFormatCodeForNotRussian;
		/// <summary>
		/// Backing value for IsEnabled; only the property setter keeps it in step with column edit
		/// rights and the date-grid click handler.
		/// </summary>
		private bool _isenabled;
		
		#endregion

		public ParticipantExamsInfoControl()
		{
			InitializeComponent();
			// The date popup stays open when the user clicks outside it, so it closes only through
			// the editor itself.
			popupContainerControl1.PopupContainerProperties.CloseOnOuterMouseClick = false;

			gridViewExams.CellValueChanging += GridViewExamsCellValueChanging;
			gridViewExams.CellValueChanged += gridViewExams_CellValueChanged;
			gridViewExamDates.CustomRowCellEdit += GridViewExamDatesCustomRowCellEdit;
			gridViewExamDates.CustomDrawCell += GridViewExamDatesOnCustomDrawCell;
			// Cancelling the pending value keeps the check box unchanged while the control is
			// disabled, so no register or unregister event can come from it.
			cb_choose.EditValueChanging += (o, e) => { e.Cancel = !IsEnabled; };
			repositoryItemPopupContainerEdit1.QueryPopUp += repositoryItemPopupContainerEdit1_QueryPopUp;
			repositoryItemPopupContainerEdit1.CloseUp += repositoryItemPopupContainerEdit1_CloseUp;
			participantExamsTypeChangerControl1.OnGiaChanged += participantExamsTypeChangerControl1_OnGiaChanged;

			// The deadline highlight and tooltip on the date column are wired only when Key.IsValnoren
			// holds.
			if (Key.IsValnoren)
			{
				gridViewExams.CustomDrawCell += GridViewExamsOnCustomDrawCell;
				gridViewExams.MouseMove += gridViewExam_MouseMove;
			}

			// Each enum value becomes a pair of its integer code and its description, ready for
			// the lookup editor that GridViewExamDatesCustomRowCellEdit binds.
			_listExamFormatCodeForRussian = ExamFormatCodeHelper.GetGveFormats<RussianGveFormatAttribute>()
				.Select(x => new NameEntity<int>((int)x, x.GetDescription()))
				.OfType<INameEntity<int>>()
				.ToList();
			_listExamFormatCodeForNotRussian = ExamFormatCodeHelper.GetGveFormats<CommonGveFormatAttribute>()
				.Select(x => new NameEntity<int>((int)x, x.GetDescription()))
				.OfType<INameEntity<int>>()
				.ToList();

			GridViewHelper.CustomDateSort(gridViewExams, new[] { "ExamDate" });
		}

		#region Events

		/// <summary>
		/// Each private event starts with an empty handler so it can be raised without a null
		/// check; the public event only forwards add and remove to it.
		/// </summary>
		private event EventHandler _closeUpExamList = (a, b) => { };
		public event EventHandler OnCloseUpExamList
		{
			add { _closeUpExamList += value; }
			remove { _closeUpExamList -= value; }
		}

		private event EventHandler _popupExamList = (a, b) => { };
		public event EventHandler OnPopupExamList
		{
			add { _popupExamList += value; }
			remove { _popupExamList -= value; }
		}

		/// <summary>
		/// Raised with the popup's own CancelEventArgs, so a subscriber can cast it and set Cancel
		/// to keep the date list from opening.
		/// </summary>
		private event EventHandler _examDatesListQueryPopUp = (a, b) => { };
		public event EventHandler ExamDatesListQueryPopUp
		{
			add { _examDatesListQueryPopUp += value; }
			remove { _examDatesListQueryPopUp -= value; }
		}

		private event EventHandler _registerExam = (a, b) => { };
		public event EventHandler OnRegisterExam
		{
			add { _registerExam += value; }
			remove { _registerExam -= value; }
		}

		private event EventHandler _unregisterExam = (a, b) => { };
		public event EventHandler OnUnregisterExam
		{
			add { _unregisterExam += value; }
			remove { _unregisterExam -= value; }
		}

		private event EventHandler _selectRow = (a, b) => { };
		public event EventHandler OnSelectRow
		{
			add { _selectRow += value; }
			remove { _selectRow -= value; }
		}
		#endregion

		private bool _refresh = false;

		#region Properties

		public bool GiaAllowed { get; set; }

		/// <summary>
		/// Setting this switches edit rights on the check and date columns and rewires the
		/// date-grid RowClick handler. Removing the handler before adding it keeps at most one
		/// subscription, so assigning true twice does not make one click toggle a date twice.
		/// </summary>
		public bool IsEnabled
		{
			get
			{
				return _isenabled;
			}
			set
			{
				columnChoose.OptionsColumn.AllowEdit = value;
				columnNewExamDate.OptionsColumn.AllowEdit = value;

				gridViewExamDates.RowClick -= GridViewExamDatesOnRowClick;
				if (value)
					gridViewExamDates.RowClick += GridViewExamDatesOnRowClick;
				_isenabled = value;
			}
		}

		public String ParticipantExamDecisionsText
		{
			get { return participantExamsTypeChangerControl1.ParticipantExamDecisionsText; }
			set { participantExamsTypeChangerControl1.ParticipantExamDecisionsText = value; }
		}

		public RbdBinding<SubjectExamEntity> SubjectsExamsList
		{
			// Returns null when the data source is anything other than an RbdBinding of subjects.
			private get { return gridControlExams.DataSource as RbdBinding<SubjectExamEntity>; }
			set { gridControlExams.DataSource = value; }
		}

		public IEnumerable<ExamInfoEntity> DatesOfExamSource
		{
			private get { return gridControlExamDate.DataSource as IEnumerable<ExamInfoEntity>; }
			set
			{
				// RefreshDataSource makes the popup grid re-read its rows from the newly assigned
				// source.
				gridControlExamDate.DataSource = value;
				gridControlExamDate.RefreshDataSource();
			}
		}
		#endregion
		/// <summary>
		/// Получение индекса строки для редактируемого предмета
		/// </summary>
		/// <param name="exam"></param>
		/// <returns></returns>
		private int GetRowHandleByExam(SubjectExamEntity exam)
		{
			// Linear search by reference over the view's rows. It returns -1 when the subject is
			// not among them, and the caller passes that handle on to SetRowCellValue unchanged.
			for (int i = 0; i < gridViewExams.RowCount; i++)
			{
				if (gridViewExams.GetRow(i) as SubjectExamEntity == exam)
					return i;
			}
			return -1;
		}

		private void SetGridExamsValue(SubjectExamEntity exam, string fieldName, object value)
		{
			// The single cell write is bracketed by BeginUpdate and EndUpdate so the view repaints
			// once.
			gridViewExams.BeginUpdate();
			gridViewExams.SetRowCellValue(GetRowHandleByExam(exam), fieldName, value);
			gridViewExams.EndUpdate();
		}

		private void SetGridExamsValue(string fieldName, object value)
		{
			SetGridExamsValue(SelectedExamsRow, fieldName, value);
		}

		private void gridViewExams_CellValueChanged(object sender, CellValueChangedEventArgs e)
		{
			// After a date cell is committed, the stage column is rewritten from the focused
			// subject's WavesNameString so both columns describe the same exams.
			if (e.Column.FieldName == columnNewExamDate.FieldName && SelectedExamsRow != null)
			{
				SetGridExamsValue(columnWaves.FieldName, SelectedExamsRow.WavesNameString);
			}
		}
		/// <summary>
		/// Метод возвращает выбранные пользователем даты экзаменов 
		/// (для выбранного в гриде предмета)
		/// </summary>
		public IEnumerable<ExamInfoEntity> CheckedExamList
		{
			get
			{
				// Only a List of ExamInfoEntity is recognised; any other sequence assigned through
				// DatesOfExamSource makes this property and ExamList return an empty list.
				var list = gridControlExamDate.DataSource as List<ExamInfoEntity>;
				return list != null ? list.Where(x => x.Selected).ToList() : new List<ExamInfoEntity>();
			}
		}

		public IEnumerable<ExamInfoEntity> ExamList
		{
			get
			{
				var list = gridControlExamDate.DataSource as List<ExamInfoEntity>;
				return list ?? new List<ExamInfoEntity>();
			}
		}

		public void ExamListUpdateState()
		{
			gridControlExamDate.RefreshDataSource();
		}

		/// <summary>
		/// Метод возвращает выбранный пользователем в гриде предмет
		/// </summary>
		public SubjectExamEntity SelectedExamsRow 
		{
			// Null when no row is focused, for example on an empty grid.
			get { return gridViewExams.GetFocusedRow() as SubjectExamEntity; }
		}

		private void GridViewExamsCellValueChanging(object sender, CellValueChangedEventArgs e)
		{
			// e.Value carries the new check value before it is stored: true raises OnRegisterExam
			// and false raises OnUnregisterExam.
			if (IsEnabled)
			{
				string columnName = e.Column.FieldName;
				Object val = e.Value;
				if (columnName == columnChoose.FieldName)
				{
					if ((bool)val)
					{
						_registerExam(this, EventArgs.Empty);
					}
					else
					{
						_unregisterExam(this, EventArgs.Empty);
					}
				}
			}
		}
		private void GridViewExamsRowClick(object sender, RowClickEventArgs e)
		{
			GridHitInfo hitInfo = gridViewExams.CalcHitInfo(
					e.X, e.Y);

			// Clicks that hit no column are ignored.
			if (hitInfo.Column == null)
				return;

			// On a subject that is already chosen, only clicks on the check column raise
			// OnSelectRow; on an unchosen subject any column does.
			if (SelectedExamsRow.Choose && hitInfo.Column.FieldName != columnChoose.FieldName)
				return;

			_selectRow(this, EventArgs.Empty);
		}
		
		/// <summary>
		/// Перерисовывается список дат и выбранная дата для выбранного 
		/// в гриде предмета
		/// </summary>
		public void RefreshSelectedSubjInfo()
		{
			// The grid refresh in RefreshingBegin and RefreshingEnd brackets the cell writes for
			// the focused subject.
			RefreshingBegin();
			RefreshSelectedSubjInfo(SelectedExamsRow);
			RefreshingEnd();
		}

		/// <summary>
		/// Начать процессс обновления данных в гриде
		/// </summary>
		public void RefreshingBegin()
		{
			_refresh = true;
			gridViewExams.RefreshData();
		}
		/// <summary>
		/// Завершить процесс обновления данных
		/// </summary>
		public void RefreshingEnd()
		{
			_refresh = false;
			gridViewExams.RefreshData();
		}

		/// <summary>
		/// Перерисовываются для указанного предмета список ыдат и выбранная дата
		/// </summary>
		public void RefreshSelectedSubjInfo(SubjectExamEntity subj)
		{
			// Choose is set on the entity and also written through the grid, so the check, stage
			// and date cells all follow the current Exams. For example, an empty Exams list leaves
			// the row unchecked with empty stage and date text.
			subj.Choose = subj.Exams.Any();
			SetGridExamsValue(subj, columnChoose.FieldName, subj.Exams.Any());
			SetGridExamsValue(subj, columnWaves.FieldName, subj.WavesNameString);
			SetGridExamsValue(subj, columnNewExamDate.FieldName, subj.ExamDatesString);
		}

		private void gridViewExams_KeyUp(object sender, KeyEventArgs e)
		{
			// The Space key raises OnSelectRow just as a click does, but without the column checks
			// that mouse clicks go through.
			if (e.KeyCode == Keys.Space)
			{
				_selectRow(this, EventArgs.Empty);
			}
		}

		public event EventHandler<GiaEventArgs> OnGiaChanged;
		public bool ExamFormCodeColumntVisible
		{
			get
			{
				return columnExamFormat.Visible;
			}
			set
			{
				gridViewExamDates.BeginUpdate();
				columnExamFormat.Visible = value;
				// When shown, the format column is moved behind the selection and exam columns,
				// which hold indices 0 and 1.
				if (columnExamFormat.Visible)
					columnExamFormat.VisibleIndex = 3;
				gridViewExamDates.EndUpdate();
			}
		}

		private void participantExamsTypeChangerControl1_OnGiaChanged(object sender, GiaEventArgs e)
		{
			if (OnGiaChanged != null)
			{
				// Subscribers are notified first, and then the date grid re-reads its rows so
				// their changes are drawn.
				OnGiaChanged(this, e);
			}
			gridViewExamDates.RefreshData();
		}

		public void InitializeExamTypeChanger(Gia giaType)
		{
			participantExamsTypeChangerControl1.Initialize(giaType);
		}

		public Boolean TryToGiaTypeUnchecking(Gia gia)
		{
			// Collects the chosen subjects whose TestTypeCode is among the codes of the given
			// form. Any match blocks the change: a warning lists them one per line and the method
			// returns false.
			SubjectExamEntity[] entrys = SubjectsExamsList.Where(c => gia.ToTestTypeCodes().Contains(c.TestTypeCode) && c.Choose).ToArray();
			if (entrys.Length > 0)
			{
				String message = String.Format("Невозможно изменить данную форму ЕГЭ у участника имеются регистрации:\n\n{0}\n\nДля изменение формы ГИА участника необходимо снять данную регистрацию", string.Join("\n", entrys.Select(c => c.ToString()).ToArray()));
				XtraMessageBox.Show(this, message, "Невозможно изменить данную форму ЕГЭ", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return false;
			}
			return true;
		}

		#region Запросы редактирования дат экзаменов
		private void repositoryItemPopupContainerEdit1_QueryPopUp(object sender, CancelEventArgs e)
		{
			_examDatesListQueryPopUp(this, e);
		}

		private void repositoryItemPopupContainerEdit1_CloseUp(object sender, CloseUpEventArgs e)
		{
			_closeUpExamList(this, EventArgs.Empty);
		}
		#endregion
		#region Функционально дата + форма
		private void itemLookUpEdit_EditValueChanged(object sender, EventArgs e)
		{
			// The sender is the lookup editor built from the per-row item in
			// GridViewExamDatesCustomRowCellEdit; its value is copied into the focused date row's
			// format cell.
			var edit = sender as LookUpEdit;
			if (edit == null)
				return;

			gridViewExamDates.SetRowCellValue(
				gridViewExamDates.FocusedRowHandle,
				columnExamFormat,
				edit.EditValue);
		}

		#endregion
		#region Заливка строки, если экз. заблокирован.
		/// <summary>
		/// закраска ячеек на гриде
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void GridViewExamDatesOnCustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
		{
			var entry = gridViewExamDates.GetRow(e.RowHandle) as ExamInfoEntity;
			if (entry != null)
			{
				// Disabled date rows are painted light gray with black text; enabled rows keep the
				// default look.
				if (!entry.Enabled)
				{
					e.Appearance.SetBackColor(Color.LightGray);
					e.Appearance.ForeColor = Color.Black;
				}
			}
		}

		private void GridViewExamDatesOnRowClick(object sender, RowClickEventArgs e)
		{
			GridHitInfo hitInfo = gridViewExamDates.CalcHitInfo(e.X, e.Y);
			if (hitInfo.Column == null)
				return;

			var entry = gridViewExamDates.GetRow(e.RowHandle) as ExamInfoEntity;
			if (entry == null)
				return;

			// Only clicks on the selection or exam column toggle a row, and disabled rows never
			// change.
			if (hitInfo.Column.FieldName == columnSelected.FieldName || hitInfo.Column.FieldName == columnExamDate.FieldName)
			{
				if (!entry.Enabled)
					return;
				entry.Selected = !entry.Selected;
				if (entry.Selected)
				{
					// Selecting a date resets its format to Ege for the GVE Russian subject code
					// and to None for any other subject, which drops the format chosen earlier.
					entry.ExamFormatCode = entry.SubjectCode == DatSubjects.GveRussianSubjectCode
						                       ? (int)ExamFormatCode.Ege
						                       : (int)ExamFormatCode.None;
				}
				if (entry.Selected)
				{
					// Selecting a date clears every other enabled date with a different ExamId.
					// Disabled rows keep their state, so a disabled selected date can remain next
					// to the new one.
					DatesOfExamSource.Where(x => x.Enabled).Where(x => x.ExamId != entry.ExamId)
						.ForEach(x => x.Selected = false);
				}

				gridViewExamDates.RefreshData();
			}
		}

		private void GridViewExamDatesCustomRowCellEdit(object sender, CustomRowCellEditEventArgs e)
		{
			var entry = gridViewExamDates.GetRow(e.RowHandle) as ExamInfoEntity;
			if (entry == null)
				return;
			// Enabled rows get a live check box, while disabled rows show a read-only checked or
			// unchecked image chosen by Selected.
			if (e.Column.FieldName == columnSelected.FieldName)
			{
				if (entry.Enabled)
				{
					e.RepositoryItem = new RepositoryItemCheckEdit();
				}
				else
				{
					e.RepositoryItem = entry.Selected ? RepositoryItems.GetImage(RbdImages.Checked_1) : RepositoryItems.GetImage(RbdImages.Checked);
					e.RepositoryItem.ReadOnly = true;
				}
			} else if (e.Column.FieldName == columnExamFormat.FieldName)
			{
				// Only selected rows get a format lookup. It is read-only on disabled rows, and a
				// new editor with its own change handler is built on each call. Unselected rows
				// get a bare RepositoryItem instead.
				if (entry.Selected)
				{
					var ri = new RepositoryItemLookUpEdit
						         {
							         ShowHeader = false
						         };
					ri.Bind(entry.SubjectCode == DatSubjects.GveRussianSubjectCode
						        ? _listExamFormatCodeForRussian
						        : _listExamFormatCodeForNotRussian);
					ri.ReadOnly = !entry.Enabled;
					ri.EditValueChanged += itemLookUpEdit_EditValueChanged;
					e.RepositoryItem = ri;
				}
				else
				{
					e.RepositoryItem = new RepositoryItem();
				}
			}

		}
		/// <summary>
		/// подкрашивание ячеек с датами на гриде экзаменов (если дата заблокирована по срокам)
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void GridViewExamsOnCustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
		{
			// Marks a subject's date cell yellow when at least one of its exams has LockByDate
			// equal to 1.
			if (Key.IsValnoren && e.Column.FieldName == columnNewExamDate.FieldName)
			{
				var entry = gridViewExams.GetRow(e.RowHandle) as SubjectExamEntity;
				if (entry != null)
				{
					if (entry.Exams.Any(x=>x.LockByDate == 1))
					{
						e.Appearance.SetBackColor(Color.Yellow);
						e.Appearance.ForeColor = Color.Black;
					}
				}
			}
		}

		/// <summary>
		/// вывод дополнительной информации для экзамена на грид экзаменов
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void gridViewExam_MouseMove(object sender, MouseEventArgs e)
		{
			// Moving over a point outside any column leaves the current hint as it is.
			var hitInfo = gridViewExams.CalcHitInfo(e.Location);
			if (hitInfo.Column == null)
				return;
			if (hitInfo.InRowCell)
			{
				var entry = gridViewExams.GetRow(hitInfo.RowHandle) as SubjectExamEntity;
				if (entry != null)
				{
					if (hitInfo.Column.FieldName == columnNewExamDate.FieldName)
					{
						// Over the date cell, the hint lists each exam of that subject with
						// LockByDate equal to 1, one per line. Moving outside the row cells hides
						// the hint; other columns in a row leave it unchanged.
						var dates = entry.Exams.Where(x=>x.LockByDate == 1).ToList<ExamInfoEntity>();
						if (dates.Any<ExamInfoEntity>())
						{
							// Each line takes the form date(wave) followed by the lock text. For
							// example, two locked exams give two lines joined by a newline.
							var toolTipDates = String.Join<string>("\n", dates.Select(x => String.Format("{0}({1}) заблокирован по срокам", x.ExamDate, x.WaveName)).ToArray<string>());
							toolTipExamInfo.ShowHint(toolTipDates, Control.MousePosition);
						}
					}
				}
			}
			else
			{
				toolTipExamInfo.HideHint();
			}
		}
		#endregion
	}

	public partial class ParticipantExamsInfoControl
	{
		#region Component Designer generated code
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private IContainer components = null;
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			// Disposing the components container also releases the tooltip controller that was
			// created inside it.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ParticipantExamsInfoControl));
			this.toolTipExamInfo = new DevExpress.Utils.ToolTipController(this.components);
			this.gridControlExams = new DevExpress.XtraGrid.GridControl();
			this.gridViewExams = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.subjectCodeColumn = new DevExpress.XtraGrid.Columns.GridColumn();
			this.SubjectCodeName = new DevExpress.XtraGrid.Columns.GridColumn();
			this.columnChoose = new DevExpress.XtraGrid.Columns.GridColumn();
			this.cb_choose = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
			this.columnWaves = new DevExpress.XtraGrid.Columns.GridColumn();
			this.columnNewExamDate = new DevExpress.XtraGrid.Columns.GridColumn();
			this.repositoryItemPopupContainerEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemPopupContainerEdit();
			this.popupContainerControl1 = new DevExpress.XtraEditors.PopupContainerControl();
			this.gridControlExamDate = new DevExpress.XtraGrid.GridControl();
			this.gridViewExamDates = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.columnSelected = new DevExpress.XtraGrid.Columns.GridColumn();
			this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
			this.columnExamDate = new DevExpress.XtraGrid.Columns.GridColumn();
			this.columnExamFormat = new DevExpress.XtraGrid.Columns.GridColumn();
			this.cbExamDates2 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckedComboBoxEdit();
			this.gridView4 = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.participantExamsTypeChangerControl1 = new ParticipantExamsTypeChangerControl();
			((System.ComponentModel.ISupportInitialize)(this.gridControlExams)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridViewExams)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cb_choose)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemPopupContainerEdit1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.popupContainerControl1)).BeginInit();
			this.popupContainerControl1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gridControlExamDate)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridViewExamDates)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cbExamDates2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView4)).BeginInit();
			this.SuspendLayout();
			// 
			// toolTipExamInfo
			// 
			this.toolTipExamInfo.AllowHtmlText = true;
			this.toolTipExamInfo.Appearance.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
			this.toolTipExamInfo.Appearance.BackColor2 = System.Drawing.Color.FromArgb(255, 255, 192);
			this.toolTipExamInfo.Appearance.Options.UseBackColor = true;
			this.toolTipExamInfo.AutoPopDelay = 10000;
			this.toolTipExamInfo.CloseOnClick = DevExpress.Utils.DefaultBoolean.True;
			this.toolTipExamInfo.ToolTipType = DevExpress.Utils.ToolTipType.SuperTip;
			// 
			// gridControlExams
			// 
			this.gridControlExams.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gridControlExams.EmbeddedNavigator.Buttons.Append.Visible = false;
			this.gridControlExams.EmbeddedNavigator.Buttons.CancelEdit.Enabled = false;
			this.gridControlExams.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
			this.gridControlExams.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
			this.gridControlExams.EmbeddedNavigator.Buttons.Remove.Visible = false;
			this.gridControlExams.EmbeddedNavigator.TextStringFormat = "Запись {0} из {1}";
			this.gridControlExams.Location = new System.Drawing.Point(0, 25);
			this.gridControlExams.MainView = this.gridViewExams;
			this.gridControlExams.Name = "gridControlExams";
			this.gridControlExams.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
				this.cb_choose,
				this.cbExamDates2,
				this.repositoryItemPopupContainerEdit1});
			this.gridControlExams.Size = new System.Drawing.Size(794, 315);
			this.gridControlExams.TabIndex = 2;
			this.gridControlExams.UseEmbeddedNavigator = true;
			this.gridControlExams.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
				this.gridViewExams,
				this.gridView4});
			// 
			// gridViewExams
			// 
			this.gridViewExams.Appearance.EvenRow.BackColor = System.Drawing.Color.Gainsboro;
			this.gridViewExams.Appearance.EvenRow.BackColor2 = System.Drawing.Color.White;
			this.gridViewExams.Appearance.EvenRow.BorderColor = System.Drawing.Color.FromArgb(224, 224, 224);
			this.gridViewExams.Appearance.EvenRow.Options.UseBackColor = true;
			this.gridViewExams.Appearance.EvenRow.Options.UseBorderColor = true;
			this.gridViewExams.Appearance.OddRow.BackColor = System.Drawing.Color.WhiteSmoke;
			this.gridViewExams.Appearance.OddRow.BackColor2 = System.Drawing.Color.FromArgb(224, 224, 224);
			this.gridViewExams.Appearance.OddRow.Options.UseBackColor = true;
			this.gridViewExams.Appearance.OddRow.Options.UseBorderColor = true;
			this.gridViewExams.Appearance.OddRow.Options.UseImage = true;
			this.gridViewExams.Appearance.Row.Options.UseBackColor = true;
			this.gridViewExams.Appearance.Row.Options.UseBorderColor = true;
			this.gridViewExams.Appearance.Row.Options.UseImage = true;
			this.gridViewExams.Appearance.Row.Options.UseTextOptions = true;
			this.gridViewExams.Appearance.RowSeparator.BackColor = System.Drawing.Color.Gray;
			this.gridViewExams.Appearance.RowSeparator.BackColor2 = System.Drawing.Color.Gray;
			this.gridViewExams.Appearance.RowSeparator.BorderColor = System.Drawing.Color.Black;
			this.gridViewExams.Appearance.RowSeparator.Options.UseBackColor = true;
			this.gridViewExams.Appearance.RowSeparator.Options.UseBorderColor = true;
			this.gridViewExams.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
				this.subjectCodeColumn,
				this.SubjectCodeName,
				this.columnChoose,
				this.columnWaves,
				this.columnNewExamDate});
			this.gridViewExams.CustomizationFormBounds = new System.Drawing.Rectangle(1064, 527, 216, 178);
			this.gridViewExams.DetailHeight = 390;
			this.gridViewExams.GridControl = this.gridControlExams;
			this.gridViewExams.Name = "gridViewExams";
			this.gridViewExams.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
			this.gridViewExams.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
			this.gridViewExams.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseUp;
			this.gridViewExams.OptionsCustomization.AllowColumnMoving = false;
			this.gridViewExams.OptionsFilter.AllowColumnMRUFilterList = false;
			this.gridViewExams.OptionsFilter.AllowFilterEditor = false;
			this.gridViewExams.OptionsMenu.EnableColumnMenu = false;
			this.gridViewExams.OptionsMenu.EnableFooterMenu = false;
			this.gridViewExams.OptionsMenu.EnableGroupPanelMenu = false;
			this.gridViewExams.OptionsMenu.ShowGroupSortSummaryItems = false;
			this.gridViewExams.OptionsView.AnimationType = DevExpress.XtraGrid.Views.Base.GridAnimationType.AnimateFocusedItem;
			this.gridViewExams.OptionsView.EnableAppearanceEvenRow = true;
			this.gridViewExams.OptionsView.EnableAppearanceOddRow = true;
			this.gridViewExams.OptionsView.ShowDetailButtons = false;
			this.gridViewExams.OptionsView.ShowGroupExpandCollapseButtons = false;
			this.gridViewExams.OptionsView.ShowGroupPanel = false;
			this.gridViewExams.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowForFocusedRow;
			this.gridViewExams.RowClick += new DevExpress.XtraGrid.Views.Grid.RowClickEventHandler(this.GridViewExamsRowClick);
			this.gridViewExams.KeyUp += new System.Windows.Forms.KeyEventHandler(this.gridViewExams_KeyUp);
			// 
			// subjectCodeColumn
			// 
			this.subjectCodeColumn.Caption = "Код предмета";
			this.subjectCodeColumn.FieldName = "SubjectCode";
			this.subjectCodeColumn.Name = "subjectCodeColumn";
			this.subjectCodeColumn.OptionsColumn.AllowEdit = false;
			this.subjectCodeColumn.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
			this.subjectCodeColumn.SortMode = DevExpress.XtraGrid.ColumnSortMode.Value;
			this.subjectCodeColumn.UnboundType = DevExpress.Data.UnboundColumnType.Integer;
			this.subjectCodeColumn.Visible = true;
			this.subjectCodeColumn.VisibleIndex = 1;
			this.subjectCodeColumn.Width = 84;
			// 
			// SubjectCodeName
			// 
			this.SubjectCodeName.Caption = "Предмет";
			this.SubjectCodeName.FieldName = "SubjectName";
			this.SubjectCodeName.Name = "SubjectCodeName";
			this.SubjectCodeName.OptionsColumn.AllowEdit = false;
			this.SubjectCodeName.SortMode = DevExpress.XtraGrid.ColumnSortMode.DisplayText;
			this.SubjectCodeName.Visible = true;
			this.SubjectCodeName.VisibleIndex = 2;
			this.SubjectCodeName.Width = 200;
			// 
			// columnChoose
			// 
			this.columnChoose.Caption = "Выбор";
			this.columnChoose.ColumnEdit = this.cb_choose;
			this.columnChoose.FieldName = "Choose";
			this.columnChoose.MaxWidth = 75;
			this.columnChoose.Name = "columnChoose";
			this.columnChoose.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
			this.columnChoose.UnboundType = DevExpress.Data.UnboundColumnType.Boolean;
			this.columnChoose.Visible = true;
			this.columnChoose.VisibleIndex = 0;
			this.columnChoose.Width = 67;
			// 
			// cb_choose
			// 
			this.cb_choose.AutoHeight = false;
			this.cb_choose.Name = "cb_choose";
			// 
			// columnWaves
			// 
			this.columnWaves.Caption = "Этап";
			this.columnWaves.FieldName = "Waves";
			this.columnWaves.Name = "columnWaves";
			this.columnWaves.OptionsColumn.AllowEdit = false;
			this.columnWaves.OptionsColumn.AllowFocus = false;
			this.columnWaves.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
			this.columnWaves.OptionsColumn.ReadOnly = true;
			this.columnWaves.Visible = true;
			this.columnWaves.VisibleIndex = 3;
			this.columnWaves.Width = 78;
			// 
			// columnNewExamDate
			// 
			this.columnNewExamDate.Caption = "Дата экзамена";
			this.columnNewExamDate.ColumnEdit = this.repositoryItemPopupContainerEdit1;
			this.columnNewExamDate.FieldName = "ExamDate";
			this.columnNewExamDate.Name = "columnNewExamDate";
			this.columnNewExamDate.OptionsColumn.AllowEdit = false;
			this.columnNewExamDate.Visible = true;
			this.columnNewExamDate.VisibleIndex = 4;
			// 
			// repositoryItemPopupContainerEdit1
			// 
			this.repositoryItemPopupContainerEdit1.AutoHeight = false;
			this.repositoryItemPopupContainerEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.repositoryItemPopupContainerEdit1.Name = "repositoryItemPopupContainerEdit1";
			this.repositoryItemPopupContainerEdit1.PopupControl = this.popupContainerControl1;
			// 
			// popupContainerControl1
			// 
			this.popupContainerControl1.Appearance.BackColor = System.Drawing.Color.WhiteSmoke;
			this.popupContainerControl1.Appearance.Options.UseBackColor = true;
			this.popupContainerControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
			this.popupContainerControl1.ContentImage = ((System.Drawing.Image)(resources.GetObject("popupContainerControl1.ContentImage")));
			this.popupContainerControl1.ContentImageAlignment = System.Drawing.ContentAlignment.MiddleLeft;
			this.popupContainerControl1.Controls.Add(this.gridControlExamDate);
			this.popupContainerControl1.Location = new System.Drawing.Point(18, 109);
			this.popupContainerControl1.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
			this.popupContainerControl1.LookAndFeel.UseDefaultLookAndFeel = false;
			this.popupContainerControl1.Name = "popupContainerControl1";
			this.popupContainerControl1.Size = new System.Drawing.Size(409, 196);
			this.popupContainerControl1.TabIndex = 5;
			// 
			// gridControlExamDate
			// 
			this.gridControlExamDate.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gridControlExamDate.Location = new System.Drawing.Point(2, 2);
			this.gridControlExamDate.MainView = this.gridViewExamDates;
			this.gridControlExamDate.Name = "gridControlExamDate";
			this.gridControlExamDate.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
				this.repositoryItemCheckEdit1});
			this.gridControlExamDate.Size = new System.Drawing.Size(405, 192);
			this.gridControlExamDate.TabIndex = 0;
			this.gridControlExamDate.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
				this.gridViewExamDates});
			// 
			// gridViewExamDates
			// 
			this.gridViewExamDates.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
				this.columnSelected,
				this.columnExamDate,
				this.columnExamFormat});
			this.gridViewExamDates.GridControl = this.gridControlExamDate;
			this.gridViewExamDates.Name = "gridViewExamDates";
			this.gridViewExamDates.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
			this.gridViewExamDates.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
			this.gridViewExamDates.OptionsBehavior.CacheValuesOnRowUpdating = DevExpress.Data.CacheRowValuesMode.Disabled;
			this.gridViewExamDates.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseDown;
			this.gridViewExamDates.OptionsBehavior.FocusLeaveOnTab = true;
			this.gridViewExamDates.OptionsView.ShowDetailButtons = false;
			this.gridViewExamDates.OptionsView.ShowGroupPanel = false;
			// 
			// columnSelected
			// 
			this.columnSelected.Caption = "#";
			this.columnSelected.ColumnEdit = this.repositoryItemCheckEdit1;
			this.columnSelected.FieldName = "Selected";
			this.columnSelected.Name = "columnSelected";
			this.columnSelected.OptionsColumn.AllowEdit = false;
			this.columnSelected.Visible = true;
			this.columnSelected.VisibleIndex = 0;
			this.columnSelected.Width = 20;
			// 
			// repositoryItemCheckEdit1
			// 
			this.repositoryItemCheckEdit1.AutoHeight = false;
			this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
			// 
			// columnExamDate
			// 
			this.columnExamDate.Caption = "Экзамен";
			this.columnExamDate.FieldName = "WaveExamDateString";
			this.columnExamDate.Name = "columnExamDate";
			this.columnExamDate.OptionsColumn.AllowEdit = false;
			this.columnExamDate.Visible = true;
			this.columnExamDate.VisibleIndex = 1;
			// 
			// columnExamFormat
			// 
			this.columnExamFormat.Caption = "Форма экзамена";
			this.columnExamFormat.FieldName = "ExamFormatCode";
			this.columnExamFormat.FilterMode = DevExpress.XtraGrid.ColumnFilterMode.DisplayText;
			this.columnExamFormat.Name = "columnExamFormat";
			this.columnExamFormat.ToolTip = "Форма экзамена, имеющего форму ГВЭ";
			this.columnExamFormat.Width = 50;
			// 
			// cbExamDates2
			// 
			this.cbExamDates2.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
			this.cbExamDates2.AutoHeight = false;
			this.cbExamDates2.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.cbExamDates2.DisplayMember = "WaveExamDateString";
			this.cbExamDates2.Name = "cbExamDates2";
			this.cbExamDates2.SelectAllItemVisible = false;
			this.cbExamDates2.ShowAllItemVisible = false;
			this.cbExamDates2.ShowButtons = false;
			this.cbExamDates2.ValueMember = "ExamId";
			// 
			// gridView4
			// 
			this.gridView4.GridControl = this.gridControlExams;
			this.gridView4.Name = "gridView4";
			// 
			// participantExamsTypeChangerControl1
			// 
			this.participantExamsTypeChangerControl1.Dock = System.Windows.Forms.DockStyle.Top;
			this.participantExamsTypeChangerControl1.Location = new System.Drawing.Point(0, 0);
			this.participantExamsTypeChangerControl1.Name = "participantExamsTypeChangerControl1";
			this.participantExamsTypeChangerControl1.Size = new System.Drawing.Size(794, 25);
			this.participantExamsTypeChangerControl1.TabIndex = 3;
			// 
			// ParticipantExamsInfoControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.popupContainerControl1);
			this.Controls.Add(this.gridControlExams);
			this.Controls.Add(this.participantExamsTypeChangerControl1);
			this.Name = "ParticipantExamsInfoControl";
			this.Size = new System.Drawing.Size(794, 340);
			((System.ComponentModel.ISupportInitialize)(this.gridControlExams)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridViewExams)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cb_choose)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemPopupContainerEdit1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.popupContainerControl1)).EndInit();
			this.popupContainerControl1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.gridControlExamDate)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridViewExamDates)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cbExamDates2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView4)).EndInit();
			this.ResumeLayout(false);
		}

		#endregion

		private DevExpress.XtraGrid.GridControl gridControlExams;
		private DevExpress.XtraGrid.Views.Grid.GridView gridViewExams;
		private DevExpress.XtraGrid.Columns.GridColumn SubjectCodeName;
		private DevExpress.XtraGrid.Columns.GridColumn columnChoose;
		private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit cb_choose;
		private DevExpress.XtraGrid.Views.Grid.GridView gridView4;
		private DevExpress.XtraGrid.Columns.GridColumn subjectCodeColumn;
		private DevExpress.XtraEditors.Repository.RepositoryItemCheckedComboBoxEdit cbExamDates2;
		private DevExpress.XtraGrid.Columns.GridColumn columnWaves;
		private DevExpress.Utils.ToolTipController toolTipExamInfo;
		private ParticipantExamsTypeChangerControl participantExamsTypeChangerControl1;
		private DevExpress.XtraEditors.PopupContainerControl popupContainerControl1;
		private DevExpress.XtraGrid.GridControl gridControlExamDate;
		private DevExpress.XtraGrid.Views.Grid.GridView gridViewExamDates;
		private DevExpress.XtraGrid.Columns.GridColumn columnSelected;
		private DevExpress.XtraGrid.Columns.GridColumn columnExamDate;
		private DevExpress.XtraGrid.Columns.GridColumn columnNewExamDate;
		/// <summary>
		/// The date column's editor; its drop-down is popupContainerControl1, which holds the date
		/// grid gridControlExamDate.
		/// </summary>
		private DevExpress.XtraEditors.Repository.RepositoryItemPopupContainerEdit repositoryItemPopupContainerEdit1;
		private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
		private DevExpress.XtraGrid.Columns.GridColumn columnExamFormat;
	}
}
