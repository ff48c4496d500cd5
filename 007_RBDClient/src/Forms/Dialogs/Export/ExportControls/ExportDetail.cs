/*
 * A user control that lists export records in a DevExpress grid, lets the user tick rows for
 * export, and shows progress and a colour for each row while an export runs. Rows are ticked by
 * clicking the Choose column, pressing the space bar or using the select-all and unselect buttons;
 * each change refreshes footer summaries and raises OnCheckRow or OnCheckAll for the host form.
 * Two toggle buttons show or hide the collection and planning count columns, and
 * RebuildVisibleIndexes then reorders those columns. SetProgress and SetColor can be called from a
 * worker thread and marshal to the UI thread through private events bound in the constructor. An
 * exam-date checked combo supplies SelectedExamDates and SelectedExamIds and raises reload events
 * when its value changes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using RBD.Client.Common.Entity;
using RBD.Client.Services.Export;
using RBD.Client.Services.Import.Common;
using RBD.Client.Services.Import.Common.Entities.ControlEntities;
using RBD.Client.Services.Reporting;
using RBD.Common.Enums;
using RBD.Common.EventArgs;
using RBD.Common.Interfaces;

namespace RBD.Client.Forms.Dialogs.Export.ExportControls
{
    /// <summary>
    /// Представляет собой компонент для отображения данных на форме экспорта
    /// </summary>
    public class ExportDetail : UserControl
    {/// <summary>
     /// Вызывается при нажатии кнопки: Показать данные сбора
     /// </summary>
        public event Action OnSborCountsShow = delegate { };
        /// <summary>
        /// Вызывается при нажатии кнопки: Показать данные планирования
        /// </summary>
        public event Action OnPlanningCountsShow = delegate { };

        /// <summary>
        /// Вызывается при выборе/снятии всех групповых предметов
        /// </summary>
        public event Action<bool> OnCheckAll = delegate { };
        /// <summary>
        /// Вызывается при выборе/снятии определенного предмета
        /// </summary>
        public event Action<IExportObjectId, bool> OnCheckRow = delegate { };

        /// <summary>
        /// Устанавливает процент выполнения записи в потоке интерфейса
        /// </summary>
        private event EventHandler<ExportEvent> OnSetProgress;
        /// <summary>
        /// Устанавливает цвет записи в потоке интерфейса
        /// </summary>
        private event EventHandler<ExportColorEvent> OnSetColor;
        /// <summary>
        /// Сообщает, есть ли выделенные записи
        /// </summary>
        public event EventHandler<CustomEventArgs<bool>> OnEnabelButton = delegate { };

        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.PanelControl panelControl2;
        private DevExpress.XtraEditors.PanelControl panelControl3;
        private DevExpress.XtraEditors.SimpleButton checkUnSelect;
        private DevExpress.XtraEditors.SimpleButton checkSelectAll;
        private DevExpress.XtraEditors.CheckButton cb_HidePlanningColumns;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private DevExpress.XtraEditors.CheckButton cb_HideSborColumns;
        private DevExpress.XtraEditors.CheckedComboBoxEdit cb_ExamDates;
        private DevExpress.XtraGrid.GridControl gc_Export;
        private DevExpress.XtraGrid.Views.Grid.GridView gv_Export;
        /// <summary>
        /// The only column built here. The other columns come from PopulateColumns. Its boolean
        /// value maps to the entity's Choose flag, which the click, space-bar and select-all paths
        /// write in code because the view itself is not editable.
        /// </summary>
        private DevExpress.XtraGrid.Columns.GridColumn FChoose;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit repositoryItemSpinEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemProgressBar repositoryItemProgressBar1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView4;

        /// <summary>
        /// Десечение выделенных значений объектов идентификации экспорта
        /// </summary>
        public IEnumerable<IExportObjectId> ExportDataSelected
        {
            get
            {
                // Recomputed on every read from the currently ticked rows, so each call returns a
                // new list.
                return GridGetCheck(gv_Export);
            }
        }

        /// <summary>
        /// Конструктор
        /// </summary>
        public ExportDetail()
        {
            InitializeComponent();
            // Footer summaries recalculated later by UpdateTotalSummary rely on this custom
            // summary hook being attached before any data is bound.
            GridViewHelper.AttachCustomSummaryCalculateEvent(gv_Export);
            // ClearStatus removes this handler and AttachEvents adds it again. Callers pair the
            // two calls so that only one handler is active, because each active handler toggles
            // the tick once per click.
            gv_Export.RowClick += new RowClickEventHandler(gridView_RowClick);
            gv_Export.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(CustomDrawCell);

            // These private events give Invoke a delegate with the (sender, args) shape, so
            // SetProgress and SetColor can hand work to the UI thread.
            OnSetProgress += new EventHandler<ExportEvent>(ExportDataControl_SetProgress);
            OnSetColor += new EventHandler<ExportColorEvent>(ExportDataControl_SetColor);

            // Skipped at design time, so the config service is only resolved at run time. Outside
            // the planning stage, the planning columns and their toggle are removed as soon as the
            // control loads.
            Load += (a, b) => { if (!this.DesignMode) if (!ConfigService.IsPlanningStage) HidePlanning(); };
        }

        /// <summary>
        /// Отображает дополнительную информацию о состоянии данных
        /// </summary>
        private void CustomDrawCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
        {
            // Runs for every painted cell. A row that is not an ExportAbstractEntity keeps the
            // grid's default appearance.
            ExportAbstractEntity entity = gv_Export.GetRow(e.RowHandle) as ExportAbstractEntity;
            if (entity == null)
                return;
            // Color is set by SetColor and cleared by ClearStatus. It tints the text of every cell
            // in the row.
            if (entity.Color != null)
            {
                e.Appearance.ForeColor = entity.Color.Value;
            }
            // The background applies only to the one column whose field name matches ColumnName;
            // the other cells in the row keep the even or odd row colours.
            if (entity.CellBackgroundColor != null && e.Column.FieldName == entity.CellBackgroundColor.ColumnName)
            {
                e.Appearance.BackColor = entity.CellBackgroundColor.BackColor;
                e.Appearance.BackColor = entity.CellBackgroundColor.BackColor;
            }
        }

        /// <summary>
        /// Устанавливает данные в колонки
        /// </summary>
        /// <param name="columns"></param>
        public void PopulateColumns(List<GridColumnEntity> columns)
        {
            // The collection and planning columns that the toggle handlers look up by field name
            // exist only after this call. Before it, the ColumnByFieldName checks find nothing and
            // skip those columns.
            GridViewHelper.CreateColumns(gv_Export, columns);
        }

        /// <summary>
        /// Устанавливает данные в колонки
        /// </summary>
        /// <param name="data">Записи для отображения</param>
        public void BindSborDetailList(ExportAbstractEntity[] data)
        {
            // The tick state and the progress are stored on the entities in this array, so they
            // stay with these objects until a new array is bound.
            gc_Export.DataSource = data;
            gc_Export.Focus();
        }

        /// <summary>
        /// Показывает/скрывает данные сбора(колонки с права от фильтров)
        /// </summary>
        public bool ShowSborColumns
        {
            set
            {
                // The change is applied through cb_HideSborColumns_CheckedChanged, which runs only
                // when the checked state actually changes.
                cb_HideSborColumns.Checked = value;
            }

        }

        /// <summary>
        /// Показывает/скрывает данные планирования(колонки с лева от строк)
        /// </summary>
        public bool ShowPlanningColumns
        {
            set
            {
                cb_HidePlanningColumns.Checked = value;
            }
        }

        /// <summary>
        /// Скрывает столбцы планирования
        /// </summary>
        public void HidePlanning()
        {
            // Unchecking first runs the handler, which hides the planning columns. The button is
            // then hidden so the user cannot bring them back.
            cb_HidePlanningColumns.Checked = false;
            cb_HidePlanningColumns.Visible = false;
        }
        /// <summary>
        /// Скрывает столбцы сбора
        /// </summary>
        public void HideSbor()
        {
            // Same sequence as HidePlanning, applied to the collection columns.
            cb_HideSborColumns.Checked = false;
            cb_HideSborColumns.Visible = false;
        }

        /// <summary>
        /// Нажатие по строке (для мультиселект чебокса)
        /// </summary>
        void gridView_RowClick(object sender, RowClickEventArgs e)
        {
            GridView view = sender as GridView;
            // A hit test restricts toggling to clicks that land on the Choose column; clicks
            // elsewhere in the row do nothing here.
            DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo hitInfo = view.CalcHitInfo(e.X, e.Y);
            if (hitInfo.Column != null && hitInfo.Column.FieldName == "Choose")
            {
                ExportAbstractEntity data = view.GetRow(e.RowHandle) as ExportAbstractEntity;
                if (data == null)
                    return;
                // изменяем значение выделенной записи
                view.SetRowCellValue(e.RowHandle, view.Columns["Choose"], !data.Choose);
                view.UpdateTotalSummary();
                // обновляем гриды
                Application.DoEvents();
                // сообщаем наружу о том что пользователь клацнул на предмет
                OnCheckRow((IExportObjectId)data, data.Choose);
                // The flag is true while at least one row remains ticked after this click.
                OnEnabelButton(this, new CustomEventArgs<bool>(GridGetCheck(gv_Export).Count > 0));
            }
        }

        /// <summary>
        /// Сводит список выделенных эелементов в коллекцию root элементов
        /// </summary>
        /// <param name="grid">Энтитью определенного грида</param>
        /// <returns>Коллекция выделенных записей в гриде</returns>
        public List<IExportObjectId> GridGetCheck(GridView grid)
        {
            // An empty selection returns a new empty list. Otherwise every ticked entity is cast
            // to IExportObjectId, and Cast throws InvalidCastException for any entity that does
            // not implement it.
            List<ExportAbstractEntity> check = grid.GridGetCheck<ExportAbstractEntity>();
            if (check.Count == 0)
                return new List<IExportObjectId>();
            return check.Cast<IExportObjectId>().ToList();
        }

        /// <summary>
        /// Определяет наибольшее число экзаменов
        /// </summary>
        /// <returns>Кол-во экзаменов для сети экспорта</returns>
        public int GetExamsCount()
        {
            List<ExportAbstractEntity> check = gv_Export.GridGetCheck<ExportAbstractEntity>();
            // The empty check comes first because Max throws on an empty sequence. For example,
            // ticked rows with 3, 5 and 2 planned exams return 5, and no ticked rows return 0.
            if (check.Count == 0) return 0;
            return check.Max(p => p.ExamPlannedCount);
        }
        
        /// <summary>
        /// Доступ к контролам
        /// </summary>
        public void EnableControls(bool enabled)
        {
            // The chained assignment gives the four buttons the same state. The grid and the
            // exam-date combo are not affected.
            cb_HideSborColumns.Enabled = cb_HidePlanningColumns.Enabled = checkSelectAll.Enabled = checkUnSelect.Enabled = enabled;
        }
        
        /// <summary>
        /// Режим для просмотра
        /// </summary>
        public void SetReadOnly()
        {
            // Hides the buttons together with the Choose and Progress columns. Nothing in this
            // control makes them visible again.
            cb_HideSborColumns.Visible = cb_HidePlanningColumns.Visible = checkSelectAll.Visible = checkUnSelect.Visible = false;
            gv_Export.Columns["Choose"].Visible = false;
            gv_Export.Columns["Progress"].Visible = false;
        }

        /// <summary>
        /// Снимает выделение со всех записей
        /// </summary>
        private void Uncheck_CheckedChanged(object sender, EventArgs e)
        {
            // Wired to the Click event of the "Снять выделение" button, despite the handler's
            // name.
            GridCheckChange(false);
        }

        /// <summary>
        /// Выделяет все записи
        /// </summary>
        private void Check_CheckedChanged(object sender, EventArgs e)
        {
            // Wired to the Click event of the "Выбрать все" button.
            GridCheckChange(true);
        }

        /// <summary>
        /// Выделяет или снимает выделение со всех записей в таблице выгрузки
        /// </summary>
        /// <param name="check">истина для выделения всех записей или ложь для снятия выделения со всех записей</param>
        private void GridCheckChange(bool check)
        {
            // Writes the flag for row handles 0 to RowCount-1, then refreshes the summaries once
            // after the loop rather than once per row.
            for (int i = 0; i < gv_Export.RowCount; i++)
            {
                gv_Export.SetRowCellValue(i, gv_Export.Columns["Choose"], check);
            }
            UpdateTotalSummary();
            OnCheckAll(check);
            // The enable flag follows the requested state directly instead of recounting the
            // ticked rows.
            OnEnabelButton(this, new CustomEventArgs<bool>(check));
        }

        /// <summary>
        /// Перестраивает порядок видимых столбцов
        /// </summary>
        /// <param name="reciever">Получатель</param>
        /// <param name="sender">Отправитель</param>
        public void HideColumn(MainTreeType reciever, MainTreeType sender)
        {
            // The new order depends only on the current checked states of the two toggle buttons.
            RebuildVisibleIndexes();
        }

        /// <summary>
        /// Устанавливает процент выполнения записи
        /// </summary>
        /// <param name="controlId">Идентификатор экзамена</param>
        /// <param name="progress">Процент выполнения записи</param>
        public void SetProgress(string controlId, int progress)
        {
            // Only ticked rows receive progress. A null controlId updates every ticked row;
            // otherwise CompareControlName decides which rows match.
            for (int i = 0; i < gv_Export.RowCount; i++)
            {
                ExportAbstractEntity entity = gv_Export.GetRow(i) as ExportAbstractEntity;
                if (entity != null)
                {
                    if (entity.Choose)
                    {
                        if (controlId == null || CompareControlName(entity.GetControlName(), controlId))
                        {
                            if (InvokeRequired)
                            {
                                // Invoke runs synchronously, so the calling thread waits until the
                                // UI thread has written this row's progress.
                                Invoke(OnSetProgress, this, new ExportEvent(i, progress));
                            }
                            else
                            {
                                ExportDataControl_SetProgress(this, new ExportEvent(i, progress));
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Сравнивает два имени контрола при экспорте штрихкодных стикеров
        /// если controlName ЭКЗАМЕН_ПАРАЛЛЕЛЬ_БУКВА и у сравниваемого все три параметра
        /// </summary>
        bool CompareControlName(string name1, string name2)
        {
            // An exact match short-circuits. Otherwise the name splits on underscores and matches
            // when every distinct part of name1 also appears in name2. For example, "A_B" against
            // "B_A_C" intersects to {A, B}, which has 2 parts, equal to the 2 parts of name1, so
            // the result is true.
            if (name1 == name2) return true;
            string[] parts1 = name1.Split('_');
            string[] parts2 = name2.Split('_');
            // Intersect yields distinct elements while Count counts duplicates. A name1 such as
            // "A_A" therefore matches only by exact equality.
            if (parts1.Intersect(parts2).Count() == parts1.Count())
                return true;
            return false;
        }

        /// <summary>
        /// Устанавливает цвет записи
        /// </summary>
        /// <param name="controlId">Идентификатор</param>
        /// <param name="color">Цвет записи</param>
        public void SetColor(string controlId, Color color)
        {
            for (int i = 0; i < gv_Export.RowCount; i++)
            {
                ExportAbstractEntity entity = gv_Export.GetRow(i) as ExportAbstractEntity;
                if (entity != null)
                {
                    // Unlike SetProgress, this checks every row whether ticked or not, and it
                    // compares the control name exactly.
                    if (controlId == null || entity.GetControlName() == controlId)
                    {
                        if (InvokeRequired)
                        {
                            Invoke(OnSetColor, this, new ExportColorEvent(i, color));
                        }
                        else
                        {
                            ExportDataControl_SetColor(this, new ExportColorEvent(i, color));
                        }
                        // With a specific controlId, only the first matching row is coloured; with
                        // null, every row is coloured.
                        if (controlId != null)
                            return;
                    }
                }
            }
        }

        /// <summary>
        /// Устанавливает процент выполнения записи
        /// </summary>
        /// <param name="sender">источник события</param>
        /// <param name="e">данные о событии</param>
        void ExportDataControl_SetProgress(object sender, ExportEvent e)
        {
            // The tick is checked again when the UI thread runs this, so a row unticked after the
            // call was queued keeps its progress value.
            ExportAbstractEntity data = gv_Export.GetRow(e.Row) as ExportAbstractEntity;
            if (data != null && data.Choose)
                gv_Export.SetRowCellValue(e.Row, gv_Export.Columns["Progress"], e.Process);
        }

        /// <summary>
        /// Устанавливает цвет записи
        /// </summary>
        /// <param name="sender">источник события</param>
        /// <param name="e">данные о событии</param>
        void ExportDataControl_SetColor(object sender, ExportColorEvent e)
        {
            ExportAbstractEntity data = gv_Export.GetRow(e.Row) as ExportAbstractEntity;
            if (data != null)
            {
                // The stored colour is read by CustomDrawCell, and RefreshRow makes it repaint
                // right away.
                data.Color = e.Color;
                gv_Export.RefreshRow(e.Row);
            }
        }

        /// <summary>
        /// Доступ к прогрессбару
        /// </summary>
        public int GetProgress
        {
            get
            {
                List<ExportAbstractEntity> check = gv_Export.GridGetCheck<ExportAbstractEntity>();
                // Integer average of Progress over the ticked rows. For example, 100 and 51 sum to
                // 151, and 151 / 2 gives 75. No ticked rows return 0, which avoids a division by
                // zero.
                return check.Count == 0 ? 0 : (int)check.Sum(x => x.Progress) / check.Count;
            }
        }

        /// <summary>
        /// Очищает статус произведенных записей
        /// </summary>
        public void ClearStatus()
        {
            // Clears the colour and resets the progress to 0 on each row; the Choose ticks are
            // left unchanged.
            for (int i = 0; i < gv_Export.RowCount; i++)
            {
                ExportAbstractEntity data = gv_Export.GetRow(i) as ExportAbstractEntity;
                if (data != null)
                    data.Color = null;
                gv_Export.SetRowCellValue(i, gv_Export.Columns["Progress"], 0);
            }
            // After this, row clicks no longer toggle ticks until AttachEvents subscribes the
            // handler again.
            gv_Export.RowClick -= new RowClickEventHandler(gridView_RowClick);
        }

        #region Контроллер выгрузки экзамена
        /// <summary>
        /// Подключить события
        /// </summary>
        public void AttachEvents()
        {
            // Each call adds another handler, so it is called only after ClearStatus has removed
            // the previous one.
            gv_Export.RowClick += new RowClickEventHandler(gridView_RowClick);
        }
        #endregion Контроллер выгрузки экзамена

        #region Контроллер экспорта данных грида
        /// <summary>
        /// Экспорт в эксель данных грида, с учетом видимых столбцов и фильтра. 
        /// </summary>
        public void ExportToExcel()
        {
            var x = new ReportingService();
            // A new ReportingService is created for each call and receives the grid control
            // together with a fixed file-name stem.
            x.ExportGrDtoBaseExcel(gv_Export.GridControl, "Экспорт_Данных");
        }
        #endregion Контроллер экспорта данных грида

        #region Переключение скрытия сбора и планирования
        void cb_HideSborColumns_CheckedChanged(object sender, EventArgs e)
        {
            // The host event fires first, on every toggle in either direction, before any column
            // visibility changes.
            OnSborCountsShow();

            // Each lookup is guarded by field name, so a grid built without one of these columns
            // simply skips it.
            if (gv_Export.Columns.ColumnByFieldName("ParticipantCount") != null)
                gv_Export.Columns["ParticipantCount"].Visible = cb_HideSborColumns.Checked;
            if (gv_Export.Columns.ColumnByFieldName("PPECount") != null)
                gv_Export.Columns["PPECount"].Visible = cb_HideSborColumns.Checked;
            if (gv_Export.Columns.ColumnByFieldName("WorkerCount") != null)
                gv_Export.Columns["WorkerCount"].Visible = cb_HideSborColumns.Checked;
            cb_HideSborColumns.Text = cb_HideSborColumns.Checked ? "Скрыть данные сбора <<<" : "Показать данные сбора >>>";
            // The reordering runs between the two groups of visibility changes: OyCount and
            // ExpertCount are shown or hidden after their positions have been assigned.
            RebuildVisibleIndexes();
            if (gv_Export.Columns.ColumnByFieldName("OyCount") != null)
                gv_Export.Columns["OyCount"].Visible = cb_HideSborColumns.Checked;
            if (gv_Export.Columns.ColumnByFieldName("ExpertCount") != null)
                gv_Export.Columns["ExpertCount"].Visible = cb_HideSborColumns.Checked;
            UpdateTotalSummary();
        }

        void cb_HidePlanningColumns_CheckedChanged(object sender, EventArgs e)
        {
            OnPlanningCountsShow();
            // The same pattern as the collection toggle, applied to the six planning columns; then
            // the caption is updated, the columns are reordered and the footer is refreshed.
            if (gv_Export.Columns["ExamPlannedCount"] != null) gv_Export.Columns["ExamPlannedCount"].Visible = cb_HidePlanningColumns.Checked;
            if (gv_Export.Columns["PPEPlannedCount"] != null) gv_Export.Columns["PPEPlannedCount"].Visible = cb_HidePlanningColumns.Checked;
            if (gv_Export.Columns["ParticipantPlannedCount"] != null) gv_Export.Columns["ParticipantPlannedCount"].Visible = cb_HidePlanningColumns.Checked;
            if (gv_Export.Columns["ParticipantForPpe"] != null) gv_Export.Columns["ParticipantForPpe"].Visible = cb_HidePlanningColumns.Checked;
            if (gv_Export.Columns["WorkerPlannedCount"] != null) gv_Export.Columns["WorkerPlannedCount"].Visible = cb_HidePlanningColumns.Checked;
            if (gv_Export.Columns["AuditoriumPlannedCount"] != null) gv_Export.Columns["AuditoriumPlannedCount"].Visible = cb_HidePlanningColumns.Checked;
            cb_HidePlanningColumns.Text = cb_HidePlanningColumns.Checked ? "Скрыть данные планирования <<<" : "Показать данные планирования >>>";
            RebuildVisibleIndexes();
            UpdateTotalSummary();
        }
        /// <summary>
        /// Перемещает видимые столбцы к последним позициям по сторонам панелей(sbor, planning)
        /// </summary>
        void RebuildVisibleIndexes()
        {
            int index;
            // Collection columns are placed right after LastExportDate in the order OyCount,
            // ParticipantCount, PPECount, WorkerCount, ExpertCount. For example, with
            // LastExportDate at 4 and all five present, they take positions 5 to 9. A missing
            // column leaves no gap because index advances only when a column is placed.
            if (cb_HideSborColumns.Checked)
            {
                index = 1;
                if (gv_Export.Columns.ColumnByFieldName("OyCount") != null)
                {
                    // Requires a LastExportDate column whenever any collection column exists,
                    // because its VisibleIndex is read without a null check.
                    gv_Export.Columns["OyCount"].VisibleIndex = gv_Export.Columns["LastExportDate"].VisibleIndex + index;
                    index++;
                }
                if (gv_Export.Columns.ColumnByFieldName("ParticipantCount") != null)
                {
                    gv_Export.Columns["ParticipantCount"].VisibleIndex =
                        gv_Export.Columns["LastExportDate"].VisibleIndex + index;
                    index++;
                }
                if (gv_Export.Columns.ColumnByFieldName("PPECount") != null)
                {
                    gv_Export.Columns["PPECount"].VisibleIndex =
                        gv_Export.Columns["LastExportDate"].VisibleIndex + index;
                    index++;
                }
                if (gv_Export.Columns.ColumnByFieldName("WorkerCount") != null)
                {
                    gv_Export.Columns["WorkerCount"].VisibleIndex =
                        gv_Export.Columns["LastExportDate"].VisibleIndex + index;
                    index++;
                }
                if (gv_Export.Columns.ColumnByFieldName("ExpertCount") != null)
                    gv_Export.Columns["ExpertCount"].VisibleIndex = gv_Export.Columns["LastExportDate"].VisibleIndex + index;
            }
            if (cb_HidePlanningColumns.Checked)
            {
                // Counts the collection columns that exist (0 to 5). That count is the starting
                // offset from the end of the column list for the planning columns.
                index = (gv_Export.Columns.ColumnByFieldName("OyCount") == null ? 0 : 1)
                    + (gv_Export.Columns.ColumnByFieldName("ParticipantCount") == null ? 0 : 1)
                    + (gv_Export.Columns.ColumnByFieldName("PPECount") == null ? 0 : 1)
                    + (gv_Export.Columns.ColumnByFieldName("WorkerCount") == null ? 0 : 1)
                    + (gv_Export.Columns.ColumnByFieldName("ExpertCount") == null ? 0 : 1);
                if (gv_Export.Columns.ColumnByFieldName("ExamPlannedCount") != null)
                {
                    // Worked example: with 20 columns in total and all five collection columns
                    // present, index starts at 5, so ExamPlannedCount goes to 15 and the following
                    // planning columns go to 16 through 20 as index counts down to 0.
                    gv_Export.Columns["ExamPlannedCount"].VisibleIndex = gv_Export.Columns.Count - index;
                    index--;
                }
                if (gv_Export.Columns.ColumnByFieldName("PPEPlannedCount") != null)
                {
                    gv_Export.Columns["PPEPlannedCount"].VisibleIndex = gv_Export.Columns.Count - index;
                    index--;
                }
                if (gv_Export.Columns.ColumnByFieldName("ParticipantPlannedCount") != null)
                {
                    gv_Export.Columns["ParticipantPlannedCount"].VisibleIndex = gv_Export.Columns.Count - index;
                    index--;
                }
                if (gv_Export.Columns.ColumnByFieldName("ParticipantForPpe") != null)
                {
                    gv_Export.Columns["ParticipantForPpe"].VisibleIndex = gv_Export.Columns.Count - index;
                    index--;
                }
                if (gv_Export.Columns.ColumnByFieldName("WorkerPlannedCount") != null)
                {
                    gv_Export.Columns["WorkerPlannedCount"].VisibleIndex = gv_Export.Columns.Count - index;
                    index--;
                }
                if (gv_Export.Columns.ColumnByFieldName("AuditoriumPlannedCount") != null)
                    gv_Export.Columns["AuditoriumPlannedCount"].VisibleIndex = gv_Export.Columns.Count - index;
            }
            // Columns.Count is at least as large as any index assigned above, so Progress always
            // ends up as the last visible column.
            if (gv_Export.Columns.ColumnByFieldName("Progress") != null)
                gv_Export.Columns["Progress"].VisibleIndex = gv_Export.Columns.Count;
        }

        /// <summary>
        /// Переключает колонку на видимость и невидимость
        /// </summary>
        /// <param name="column">Колонка</param>
        /// <param name="visible">Видимость</param>
        public void SetColumnVisible(string column, bool visible)
        {
            // An unknown column name is silently ignored.
            if (gv_Export.Columns[column] != null)
            {
                gv_Export.Columns[column].Visible = visible;
            }
        }
        #endregion Переключение скрытия сбора и планирования

        /// <summary>
        /// Хоткей SpaceBar
        /// </summary>
        private void gc_Export_KeyUp(object sender, KeyEventArgs e)
        {
            int k = e.KeyValue;
            // 32 is the key code of the space bar; other keys leave the rows unchanged.
            if (k != ((char)32))
                return; //клацнули не spacebar
            ExportAbstractEntity data = gv_Export.GetFocusedRow() as ExportAbstractEntity;
            if (data == null)
                return;
            // изменяем значение выделенной записи
            gv_Export.SetRowCellValue(gv_Export.FocusedRowHandle, gv_Export.Columns["Choose"], !data.Choose);
            UpdateTotalSummary();
            // сообщаем наружу о том что пользователь клацнул на предмет
            OnCheckRow((IExportObjectId)data, data.Choose);
            // Focus moves down one row, so pressing space repeatedly ticks consecutive rows.
            gv_Export.FocusedRowHandle = gv_Export.FocusedRowHandle + 1;

        }

        /// <summary>
        /// Подготавливает массив выбранных дат
        /// </summary>
        public string[] SelectedExamDates
        {
            get
            {
                var ids = new HashSet<string>();
                // Only checked items are included, and each Value is cast to string. The HashSet
                // drops duplicate values, and the resulting array does not keep the item order.
                ids.UnionWith(cb_ExamDates.Properties.GetItems()
                                .OfType<DevExpress.XtraEditors.Controls.CheckedListBoxItem>()
                                .Where(c => c.CheckState == CheckState.Checked)
                                .Select(c => (string)c.Value));
                return ids.ToArray();
            }
        }

        /// <summary>
        /// Делает выпадающий список доступным
        /// </summary>
        public void EnableSelectExamData()
        {
            // The combo starts hidden, and this is the only place in the control that shows it.
            cb_ExamDates.Visible = true;
        }
        /// <summary>
        /// Выводит даты проведения экзаменов для экспорта
        /// </summary>
        /// <param name="dates">Список вариантов</param>
        public void PopulateExamDates(List<INameEntity<string>> dates, bool checkAll)
        {
            // The handler is detached so that adding items and setting the placeholder do not fire
            // the reload events. It is reattached at the end of the method.
            cb_ExamDates.EditValueChanged -= cb_ExamDates_EditValueChanged;
            // Each item carries the date's Data, which SelectedExamIds later casts to int[].
            var items = dates.Select(c => new CheckedListBoxItemWithData
            {
                CheckState = checkAll ? CheckState.Checked : CheckState.Unchecked,
                Value = c.ID,
                Description = c.Name,
                Data = c.Data
            }).ToArray();

            // AddRange appends to any items already present, so calling this twice lists the dates
            // twice.
            cb_ExamDates.Properties.Items.AddRange(items);
            // When the dates start unticked, the reload is raised once here because the change
            // handler is detached. When checkAll is true, no reload is raised here.
            if (!checkAll)
                OnReloadDataSource();

            // With nothing checked, the edit value is replaced by a prompt text.
            if (SelectedExamDates.Length == 0)
                cb_ExamDates.EditValue = "Пожалуйста, выберите экзамены для экспорта ...";
            cb_ExamDates.EditValueChanged += cb_ExamDates_EditValueChanged;
        }
        /// <summary>
        /// Для перезагрузки источника данных при выборе дат проведения экзаменов
        /// </summary>
        public event Action OnReloadDataSource = delegate { };
        /// <summary>
        /// Для переопределения формы сообщения о переходных датах
        /// </summary>
        public event Action OnExamDatesChanged = delegate { };
        /// <summary>
        /// Модификация внешнего вида поля выбора дат
        /// </summary>
        void cb_ExamDates_EditValueChanged(object sender, EventArgs e)
        {
            // Sets the prompt again when every date is unticked. Then the dates-changed event
            // fires before the reload, in that order.
            if (SelectedExamDates.Length == 0)
                cb_ExamDates.EditValue = "Пожалуйста, выберите экзамены для экспорта ...";
            OnExamDatesChanged();
            OnReloadDataSource();
        }

        /// <summary>
        /// Обновляет данные в таблице с нормальным стилем
        /// </summary>
        void UpdateTotalSummary()
        {
            // Skips the summary refresh until a data source has been bound.
            if(gv_Export.DataSource != null)
            {
                gv_Export.UpdateTotalSummary();
            }
        }

        private static IConfigService ConfigService
        {
            // The service is resolved from the container on every access and is not cached.
            get { return WinsdorContainer.GetContainer.Resolve<IConfigService>(); }
        }

        /// <summary>
        /// Определяет выделенный экзамен для экспорта
        /// </summary>
        public HashSet<int> SelectedExamIds
        {
            get
            {
                var ids = new HashSet<int>();
                // Only CheckedListBoxItemWithData items that are checked contribute.
                var selected = cb_ExamDates.Properties.GetItems()
                                .OfType<CheckedListBoxItemWithData>()
                                .Where(c => c.CheckState == CheckState.Checked);
                foreach(var item in selected)
                {
                    // Data must be an int[]: another type throws InvalidCastException, and null
                    // makes UnionWith throw ArgumentNullException. For example, items holding
                    // [1,2] and [2,3] give {1,2,3}.
                    var allIds = (int[])item.Data;
                    ids.UnionWith(allIds);
                }
                return ids;
            }
        }

        /// <summary>
        /// Освобождает используемые ресурсы
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout. Column moving is disabled here, so the column order changes only
        /// through RebuildVisibleIndexes. Both toggle buttons start checked, so both column groups
        /// start shown. Their CheckedChanged handlers are attached after Checked is set, so they do
        /// not run during construction.
        /// </summary>
        private void InitializeComponent()
        {
            this.cb_HidePlanningColumns = new DevExpress.XtraEditors.CheckButton();
            this.checkUnSelect = new DevExpress.XtraEditors.SimpleButton();
            this.checkSelectAll = new DevExpress.XtraEditors.SimpleButton();
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.panelControl3 = new DevExpress.XtraEditors.PanelControl();
            this.gc_Export = new DevExpress.XtraGrid.GridControl();
            this.gv_Export = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.FChoose = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.repositoryItemSpinEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.repositoryItemProgressBar1 = new DevExpress.XtraEditors.Repository.RepositoryItemProgressBar();
            this.gridView4 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.panel1 = new System.Windows.Forms.Panel();
            this.cb_ExamDates = new DevExpress.XtraEditors.CheckedComboBoxEdit();
            this.panel2 = new System.Windows.Forms.Panel();
            this.cb_HideSborColumns = new DevExpress.XtraEditors.CheckButton();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
            this.panelControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).BeginInit();
            this.panelControl3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gc_Export)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gv_Export)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemProgressBar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView4)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cb_ExamDates.Properties)).BeginInit();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // cb_HidePlanningColumns
            // 
            this.cb_HidePlanningColumns.Checked = true;
            this.cb_HidePlanningColumns.Location = new System.Drawing.Point(221, 10);
            this.cb_HidePlanningColumns.Margin = new System.Windows.Forms.Padding(10);
            this.cb_HidePlanningColumns.Name = "cb_HidePlanningColumns";
            this.cb_HidePlanningColumns.Padding = new System.Windows.Forms.Padding(10);
            this.cb_HidePlanningColumns.Size = new System.Drawing.Size(215, 21);
            this.cb_HidePlanningColumns.TabIndex = 13;
            this.cb_HidePlanningColumns.Text = "Скрыть данные планирования <<<";
            this.cb_HidePlanningColumns.CheckedChanged += new System.EventHandler(this.cb_HidePlanningColumns_CheckedChanged);
            // 
            // checkUnSelect
            // 
            this.checkUnSelect.Location = new System.Drawing.Point(117, 10);
            this.checkUnSelect.Name = "checkUnSelect";
            this.checkUnSelect.Size = new System.Drawing.Size(108, 21);
            this.checkUnSelect.TabIndex = 9;
            this.checkUnSelect.Text = "Снять выделение";
            this.checkUnSelect.Click += new System.EventHandler(this.Uncheck_CheckedChanged);
            // 
            // checkSelectAll
            // 
            this.checkSelectAll.Location = new System.Drawing.Point(3, 10);
            this.checkSelectAll.Name = "checkSelectAll";
            this.checkSelectAll.Size = new System.Drawing.Size(108, 21);
            this.checkSelectAll.TabIndex = 8;
            this.checkSelectAll.Text = "Выбрать все";
            this.checkSelectAll.Click += new System.EventHandler(this.Check_CheckedChanged);
            // 
            // panelControl2
            // 
            this.panelControl2.Controls.Add(this.panelControl3);
            this.panelControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl2.Location = new System.Drawing.Point(0, 0);
            this.panelControl2.Name = "panelControl2";
            this.panelControl2.Size = new System.Drawing.Size(770, 398);
            this.panelControl2.TabIndex = 9;
            // 
            // panelControl3
            // 
            this.panelControl3.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl3.Controls.Add(this.gc_Export);
            this.panelControl3.Controls.Add(this.panel1);
            this.panelControl3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl3.Location = new System.Drawing.Point(2, 2);
            this.panelControl3.Name = "panelControl3";
            this.panelControl3.Size = new System.Drawing.Size(766, 394);
            this.panelControl3.TabIndex = 9;
            // 
            // gc_Export
            // 
            this.gc_Export.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gc_Export.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gc_Export.EmbeddedNavigator.Buttons.CancelEdit.Enabled = false;
            this.gc_Export.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gc_Export.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gc_Export.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gc_Export.EmbeddedNavigator.TextStringFormat = "Запись {0} из {1}";
            this.gc_Export.Location = new System.Drawing.Point(0, 40);
            this.gc_Export.MainView = this.gv_Export;
            this.gc_Export.Name = "gc_Export";
            this.gc_Export.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemSpinEdit1,
            this.repositoryItemCheckEdit1,
            this.repositoryItemProgressBar1});
            this.gc_Export.Size = new System.Drawing.Size(766, 354);
            this.gc_Export.TabIndex = 7;
            this.gc_Export.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gv_Export,
            this.gridView4});
            this.gc_Export.KeyUp += new System.Windows.Forms.KeyEventHandler(this.gc_Export_KeyUp);
            // 
            // gv_Export
            // 
            this.gv_Export.Appearance.EvenRow.BackColor = System.Drawing.Color.Gainsboro;
            this.gv_Export.Appearance.EvenRow.BackColor2 = System.Drawing.Color.White;
            this.gv_Export.Appearance.EvenRow.BorderColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.gv_Export.Appearance.EvenRow.Options.UseBackColor = true;
            this.gv_Export.Appearance.EvenRow.Options.UseBorderColor = true;
            this.gv_Export.Appearance.FooterPanel.Options.UseTextOptions = true;
            this.gv_Export.Appearance.FooterPanel.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gv_Export.Appearance.FooterPanel.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gv_Export.Appearance.FooterPanel.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.gv_Export.Appearance.OddRow.BackColor = System.Drawing.Color.WhiteSmoke;
            this.gv_Export.Appearance.OddRow.BackColor2 = System.Drawing.Color.FromArgb(224, 224, 224);
            this.gv_Export.Appearance.OddRow.Options.UseBackColor = true;
            this.gv_Export.Appearance.OddRow.Options.UseBorderColor = true;
            this.gv_Export.Appearance.OddRow.Options.UseImage = true;
            this.gv_Export.Appearance.Row.Options.UseBackColor = true;
            this.gv_Export.Appearance.Row.Options.UseBorderColor = true;
            this.gv_Export.Appearance.Row.Options.UseImage = true;
            this.gv_Export.Appearance.Row.Options.UseTextOptions = true;
            this.gv_Export.Appearance.RowSeparator.BackColor = System.Drawing.Color.Gray;
            this.gv_Export.Appearance.RowSeparator.BackColor2 = System.Drawing.Color.Gray;
            this.gv_Export.Appearance.RowSeparator.BorderColor = System.Drawing.Color.Black;
            this.gv_Export.Appearance.RowSeparator.Options.UseBackColor = true;
            this.gv_Export.Appearance.RowSeparator.Options.UseBorderColor = true;
            this.gv_Export.ColumnPanelRowHeight = 35;
            this.gv_Export.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.FChoose});
            this.gv_Export.CustomizationFormBounds = new System.Drawing.Rectangle(1064, 527, 216, 178);
            this.gv_Export.DetailHeight = 390;
            this.gv_Export.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.gv_Export.GridControl = this.gc_Export;
            this.gv_Export.GroupFooterShowMode = DevExpress.XtraGrid.Views.Grid.GroupFooterShowMode.Hidden;
            this.gv_Export.HorzScrollVisibility = DevExpress.XtraGrid.Views.Base.ScrollVisibility.Always;
            this.gv_Export.Name = "gv_Export";
            this.gv_Export.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.gv_Export.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this.gv_Export.OptionsBehavior.CacheValuesOnRowUpdating = DevExpress.Data.CacheRowValuesMode.Disabled;
            this.gv_Export.OptionsBehavior.Editable = false;
            this.gv_Export.OptionsBehavior.KeepFocusedRowOnUpdate = false;
            this.gv_Export.OptionsCustomization.AllowColumnMoving = false;
            this.gv_Export.OptionsCustomization.AllowGroup = false;
            this.gv_Export.OptionsCustomization.AllowQuickHideColumns = false;
            this.gv_Export.OptionsDetail.EnableMasterViewMode = false;
            this.gv_Export.OptionsDetail.ShowDetailTabs = false;
            this.gv_Export.OptionsDetail.SmartDetailExpand = false;
            this.gv_Export.OptionsMenu.EnableColumnMenu = false;
            this.gv_Export.OptionsMenu.EnableFooterMenu = false;
            this.gv_Export.OptionsMenu.EnableGroupPanelMenu = false;
            this.gv_Export.OptionsNavigation.AutoFocusNewRow = true;
            this.gv_Export.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gv_Export.OptionsView.AnimationType = DevExpress.XtraGrid.Views.Base.GridAnimationType.AnimateFocusedItem;
            this.gv_Export.OptionsView.ColumnAutoWidth = false;
            this.gv_Export.OptionsView.EnableAppearanceEvenRow = true;
            this.gv_Export.OptionsView.EnableAppearanceOddRow = true;
            this.gv_Export.OptionsView.ShowAutoFilterRow = true;
            this.gv_Export.OptionsView.ShowFooter = true;
            this.gv_Export.OptionsView.ShowGroupPanel = false;
            this.gv_Export.OptionsView.ShowIndicator = false;
            this.gv_Export.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
            // 
            // FChoose
            // 
            this.FChoose.ColumnEdit = this.repositoryItemCheckEdit1;
            this.FChoose.FieldName = "Choose";
            this.FChoose.FilterMode = DevExpress.XtraGrid.ColumnFilterMode.DisplayText;
            this.FChoose.Fixed = DevExpress.XtraGrid.Columns.FixedStyle.Left;
            this.FChoose.MaxWidth = 25;
            this.FChoose.MinWidth = 25;
            this.FChoose.Name = "FChoose";
            this.FChoose.OptionsColumn.AllowEdit = false;
            this.FChoose.OptionsColumn.AllowMove = false;
            this.FChoose.OptionsColumn.FixedWidth = true;
            this.FChoose.OptionsColumn.ReadOnly = true;
            this.FChoose.OptionsColumn.ShowCaption = false;
            this.FChoose.OptionsFilter.AllowFilter = false;
            this.FChoose.UnboundType = DevExpress.Data.UnboundColumnType.Boolean;
            this.FChoose.Visible = true;
            this.FChoose.VisibleIndex = 0;
            this.FChoose.Width = 25;
            // 
            // repositoryItemCheckEdit1
            // 
            this.repositoryItemCheckEdit1.AutoHeight = false;
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            // 
            // repositoryItemSpinEdit1
            // 
            this.repositoryItemSpinEdit1.AutoHeight = false;
            this.repositoryItemSpinEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.repositoryItemSpinEdit1.Name = "repositoryItemSpinEdit1";
            // 
            // repositoryItemProgressBar1
            // 
            this.repositoryItemProgressBar1.Name = "repositoryItemProgressBar1";
            // 
            // gridView4
            // 
            this.gridView4.GridControl = this.gc_Export;
            this.gridView4.Name = "gridView4";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.cb_ExamDates);
            this.panel1.Controls.Add(this.checkUnSelect);
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Controls.Add(this.checkSelectAll);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(766, 40);
            this.panel1.TabIndex = 1;
            // 
            // cb_ExamDates
            // 
            this.cb_ExamDates.EditValue = "";
            this.cb_ExamDates.Location = new System.Drawing.Point(231, 11);
            this.cb_ExamDates.Name = "cb_ExamDates";
            this.cb_ExamDates.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cb_ExamDates.Properties.DropDownRows = 8;
            this.cb_ExamDates.Properties.SelectAllItemCaption = "Выбрать все";
            this.cb_ExamDates.Properties.ShowButtons = false;
            this.cb_ExamDates.Size = new System.Drawing.Size(304, 20);
            this.cb_ExamDates.TabIndex = 10;
            this.cb_ExamDates.Visible = false;
            this.cb_ExamDates.EditValueChanged += new System.EventHandler(this.cb_ExamDates_EditValueChanged);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.cb_HideSborColumns);
            this.panel2.Controls.Add(this.cb_HidePlanningColumns);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel2.Location = new System.Drawing.Point(320, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(446, 40);
            this.panel2.TabIndex = 0;
            // 
            // cb_HideSborColumns
            // 
            this.cb_HideSborColumns.Checked = true;
            this.cb_HideSborColumns.Location = new System.Drawing.Point(0, 10);
            this.cb_HideSborColumns.Margin = new System.Windows.Forms.Padding(10);
            this.cb_HideSborColumns.Name = "cb_HideSborColumns";
            this.cb_HideSborColumns.Padding = new System.Windows.Forms.Padding(10);
            this.cb_HideSborColumns.Size = new System.Drawing.Size(215, 21);
            this.cb_HideSborColumns.TabIndex = 14;
            this.cb_HideSborColumns.Text = "Скрыть данные сбора <<<";
            this.cb_HideSborColumns.CheckedChanged += new System.EventHandler(this.cb_HideSborColumns_CheckedChanged);
            // 
            // ExportDetail
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelControl2);
            this.Name = "ExportDetail";
            this.Size = new System.Drawing.Size(770, 398);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
            this.panelControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).EndInit();
            this.panelControl3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gc_Export)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gv_Export)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemProgressBar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView4)).EndInit();
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cb_ExamDates.Properties)).EndInit();
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
