/*
 * A DevExpress user control shows a grid of PPEAppointmentEntity rows and lets the user tick rows
 * in the "Choose" column. Each tick or untick raises OnChanged with a signed count of free places.
 * Bind stores the data source, exam date and subject, and shows or hides columns from GiaForm,
 * IsGveExam, TestType and the config service, so those properties must be set before Bind is
 * called. SetLabOnly switches the capacity columns and the LabOnly flag that OnChanged counting
 * reads. Rows with IsStationLocked cannot be ticked, and CanChangeDataPPE unticks rows whose
 * station the ILocker reports as in seating. Mouse handlers track the last hovered cell in
 * _lastFocusedCell to decide when to show a hint and which text it carries.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using RBD.Client.Common;
using RBD.Client.Common.Entity;
using RBD.Client.Domain;
using RBD.Client.Forms.Controls.MVP;
using RBD.Client.Interfaces;
using RBD.Client.Services.OpenCard;
using RBD.Common;
using RBD.Common.EventArgs;
using RBD.Common.Enums;
using RBD.Common.Interfaces;

namespace RBD.Client.Forms.Controls.ControlCommon
{
    public partial class ParticipantsPPEAppointmentControl : DevExpress.XtraEditors.XtraUserControl, IParticipantsPPEAppointmentControl
    {
        public ParticipantsPPEAppointmentControl()
        {
            InitializeComponent();
            gridViewPPE.CustomDrawCell += gridViewPPE_CustomDrawCell;
            // Hidden from the start; Bind shows it again only for verbal exams.
            participantOtherExamGridColumn.Visible = false;
        }

        void gridViewPPE_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            // Only the appointment column is coloured: yellow for LessThanFifteen, red for
            // MoreTrueVolume, and any other warning keeps the default look.
            if (e.Column.FieldName == "ParticipantAppiontment")
            {
                var ppeAppointmentEntity = gridViewPPE.GetRow(e.RowHandle) as PPEAppointmentEntity;

                if (ppeAppointmentEntity != null)
                {
                    if (ppeAppointmentEntity.Warning == WarningType.LessThanFifteen)
                    {
                        e.Appearance.SetBackColor(Color.Yellow);
                        e.Appearance.ForeColor = Color.Black;
                    }
                    else if (ppeAppointmentEntity.Warning == WarningType.MoreTrueVolume)
                    {
                        e.Appearance.SetBackColor(Color.Red);
                        e.Appearance.ForeColor = Color.Black;
                    }
                }
            }
        }

        /// <summary>
        /// Дата экзамена
        /// </summary>
        private DateTime? ExamDate { get; set; }

        /// <summary>
        /// Использовать вместимость только на  работы ГЭ
        /// </summary>
        private bool LabOnly { get; set; }

        /// <summary>
        /// Outside code can set this flag through IsGveExam, but only this control reads it, in
        /// Bind.
        /// </summary>
        private bool _isGveExam;

        /// <summary>
        /// Это ГВЭ экзамен.
        /// </summary>
        public bool IsGveExam
        {
            private get { return _isGveExam; }
            set { _isGveExam = value; }
        }

        public TestTypeCode? TestType { get; set; }

        /// <summary>
        /// Устный экзамен (проект или подготовка)
        /// </summary>
        public bool IsVerbalExam
        {
            // Computed from GiaForm on each read, so a change to GiaForm shows in the columns only
            // on the next Bind.
            get { return GiaForm == GiaForm.Verbal; }
        }

        /// <summary>
        /// Форма проведения экзамена
        /// </summary>
        public GiaForm GiaForm { get; set; }

        /// <summary>
        /// Привязка данных
        /// </summary>
        /// <param name="PPEList">Список ППЭ</param>
        /// <param name="examDate">Дата экзамена</param>
        /// <param name="currentSubject">ID экзамена</param>
        public void Bind(RbdBinding<PPEAppointmentEntity> PPEList, DateTime? examDate, int currentSubject)
        {
            // ExamDate and CurrentSubject are stored because CanChangeDataPPE and the tooltips
            // later pass them to the locker and into messages.
            gridPPE.DataSource = PPEList;
            ExamDate = examDate;

            CurrentSubject = currentSubject;
            
            // A chained assignment, so all three columns get the same value: they are visible only
            // for non-verbal exams.
            gridViewPPE.Columns["FixCount"].Visible = CalcRealPlaceFree.Visible = FVolume.Visible = !IsVerbalExam;

            writtenVolumeGridColumn.Visible = GiaForm == GiaForm.Verbal;

            gridViewPPE.Columns["CalcFreeVerbalPlace"].Visible = participantOtherExamGridColumn.Visible =
                VerbalPrepareVolume.Visible = IsVerbalExam;

            // If the exam is both verbal and GVE, columnAuditoryResevedCount is given index 3
            // afterwards, so its assignment is applied last.
            if (IsVerbalExam)
                participantOtherExamGridColumn.VisibleIndex = 3;

            MaxQueue.Visible = GiaForm == GiaForm.Verbal;

            columnAuditoryResevedCount.Visible = IsGveExam;
            if (IsGveExam)
                columnAuditoryResevedCount.VisibleIndex = 3;
            // The warning column is shown only outside GIA-9 distribution and only for ЕГЭ (Ege)
            // exams.
            warningGridColumn.Visible = !ConfigService.IsDistribGia9 && TestType == TestTypeCode.Ege;
        }

        protected static IConfigService ConfigService
        {
            // Resolved from the container on every access; nothing is cached in the control.
            get { return WinsdorContainer.GetContainer.Resolve<IConfigService>(); }
        }

        /// <summary>
        /// Очистить данные
        /// </summary>
        public void Clear()
        {
            // Clears only the data and the stored exam context; column visibility, LabOnly and the
            // other flags keep their values.
            gridPPE.DataSource = null;
            CurrentSubject = 0;
            ExamDate = null;
        }
        /// <summary>
        /// Текущий экзамен
        /// </summary>
        public int CurrentSubject { get; set; }
        /// <summary>
        /// Название экзамена
        /// </summary>
        private string CurrentSubjectName
        {

            // Read only to build the message in CanChangeDataPPE.
            get { return DatSubjects.Find(this.CurrentSubject).SubjectName; }
        }

        /// <summary>
        /// Получить выбранные ППЭ
        /// </summary>
        public List<PPEAppointmentEntity> GetSelectedPPE
        {
            get { return gridViewPPE.GridGetCheck<PPEAppointmentEntity>(); }
        }

        /// <summary>
        /// Скрыть ссылки на ППЭ
        /// </summary>
        public bool HideLinkStation { get; set; }

        /// <summary>
        /// Код предмета
        /// </summary>
        public int? SubjectCode { get; set; }

        /// <summary>
        /// выделить или отменить выделение всех ППЭ
        /// </summary>
        /// <param name="state"></param>
        public void SelectAllPPE(bool state)
        {
            // Walks row handles 0 to RowCount - 1; a locked station keeps whatever Choose value it
            // already had.
            for (int i = 0; i < gridViewPPE.RowCount; i++)
            {
                var currentStation = gridViewPPE.GetRow(i) as PPEAppointmentEntity;
                if (currentStation == null)
                    continue;
                if (currentStation.IsStationLocked)
                {
                    continue;
                }
                else
                    gridViewPPE.SetRowCellValue(i, gridViewPPE.Columns["Choose"], state);
            }
        }
        /// <summary>
        /// Изменения данных по выбранным ППЭ доступно
        /// </summary>
        /// <returns>Сообщение об ошибке если есть</returns>
        public string CanChangeDataPPE()
        {
            // Becomes true as soon as one ticked station turns out to be in seating, and picks
            // which of the two returns is used.
            bool result = false;
            var cantChangeStation = new List<string>();

            for (int i = 0; i < gridViewPPE.RowCount; i++)
            {
                var ppeAppointmentEntity = gridViewPPE.GetRow(i) as PPEAppointmentEntity;
                if (ppeAppointmentEntity != null && ppeAppointmentEntity.Choose)
                {
                    // Without a TestType no station is checked, so every ticked row stays ticked
                    // and the result is an empty string.
                    if (TestType.HasValue && Locker.IsPPEInSeat(ppeAppointmentEntity.StationID, ExamDate, TestType.Value))
                    {
                        cantChangeStation.Add(ppeAppointmentEntity.Code.ToString());
                        // Unticking here means a later read of GetSelectedPPE no longer returns
                        // this station.
                        gridViewPPE.SetRowCellValue(i, gridViewPPE.Columns["Choose"], false);
                        result = true;
                    }
                }
            }
            // The message lists the rejected station codes with single quotes removed, followed by
            // the exam date and subject name; an empty string means every ticked station can be
            // changed.
            if (result)
                return String.Format("\n\rППЭ: {0}\n\rЗадействованы в рассадке на дату {1} {2}.\n\rРаботники данного(ых) ППЭ будут пропущены при обработке.",
                    StringExtension.ListToString(cantChangeStation).Replace("'", ""), ExamDate, CurrentSubjectName);
            return string.Empty;
        }
        /// <summary>
        /// обработчик события при измении выделения
        /// </summary>
        public event EventHandler<CustomEventArgs<int>> OnChanged;
        /// <summary>
        /// Resolved from the container on each access, like ConfigService.
        /// </summary>
        protected ILocker Locker
        {
            get
            {
                return WinsdorContainer.GetContainer.Resolve<ILocker>();
            }
        }

        private void gridViewPPE_RowClick(object sender, RowClickEventArgs e)
        {
            GridView gridView = sender as GridView;
            // Hit-tests the click position, so only clicks that land inside a data cell are
            // handled.
            GridHitInfo info = gridView.CalcHitInfo(e.X, e.Y);

            if (info.InRowCell)
            {
                switch (info.Column.FieldName)
                {
                    // A click on the Choose cell flips the tick unless the station is locked; the
                    // row is then redrawn and the method returns.
                    case "Choose":
                        var currentStation = gridView.GetRow(e.RowHandle) as PPEAppointmentEntity;
                        if (currentStation != null)
                        {
                            if (!currentStation.IsStationLocked)
                                gridView.SetRowCellValue(e.RowHandle, gridView.Columns["Choose"], !currentStation.Choose);
                        }

                        gridView.RefreshRow(e.RowHandle);
                        return;
                    // Opens the station card for the focused row rather than for e.RowHandle; when
                    // HideLinkStation is set, Code is also drawn as plain text in
                    // grid_CustomRowCellEdit.
                    case "Code":
                        /// Если указано, что на форме запуска рассадки ссылки на ППЭ недоступны    
                        if (!HideLinkStation)
                        {
                            int focusedPPE = gridView.FocusedRowHandle;
                            var grid = gridView.GetRow(focusedPPE) as PPEAppointmentEntity;
                            if (grid != null)
                                new CardOpenCaller().OpenStation(grid.StationID);
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// The cell last under the pointer, or null once the pointer leaves the rows; it stops the
        /// same hint from being shown again and feeds ShowToolTip.
        /// </summary>
        private PPEAppointmentGridCell _lastFocusedCell;

        private string ShowToolTip(PPEAppointmentGridCell cell)
        {
            // A Warning cell with no technology chosen always gets its fixed text. Otherwise a
            // description is shown on entering another row, or when the row has a warning and the
            // old or new cell is the appointment cell. A move within the same row gives an empty
            // string.
            if (cell.ColumnName == "Warning" && cell.Row.NotChooseTechnology)
            {
                return "Не указана технология";
            }
            else if (!cell.InOneRow(_lastFocusedCell) || (cell.Row.Warning != WarningType.None && (_lastFocusedCell.IsAppointmentCell || cell.IsAppointmentCell)))
            {
                return GetRowDescription(cell);
            }
            return string.Empty;
        }
        private string GetRowDescription(PPEAppointmentGridCell cell)
        {
            // Checked in order of priority: the row's warning text on the appointment cell, then
            // seating, then an export lock, and last the plain CodeName.
            if (cell.IsAppointmentCell && cell.Row.Warning != WarningType.None)
            {
                return cell.Row.WarningText;
            }
            else if (TestType.HasValue && Locker.IsPPEInSeat(cell.Row.StationID, ExamDate, TestType.Value))
            {
                return "ППЭ участвует в рассадке";
            }
            else if (cell.Row.IsStationLocked)
            {
                return "ППЭ заблокирован экспортом";
            }
            return cell.Row.CodeName;
        }

        private void gridViewPPE_MouseMove(object sender, MouseEventArgs e)
        {
            GridView view = sender as GridView;
            GridHitInfo hi = view.CalcHitInfo(e.X, e.Y);
            // Leaving the rows hides the hint and resets the last cell, so re-entering the same
            // cell shows the hint again.
            if (!hi.InRow)
            {
                toolTipController1.HideHint();
                _lastFocusedCell = null;
            }
            else
            {
                GridViewInfo viewInfo = view.GetViewInfo() as GridViewInfo;
                var cellInfo = viewInfo.GetGridCellInfo(hi);
                if (cellInfo == null)
                {
                    return;
                }

                var entity = view.GetRow(cellInfo.RowHandle) as PPEAppointmentEntity;
                if (entity == null) return;
                var cell = new PPEAppointmentGridCell(cellInfo.Column.FieldName, entity, cellInfo.RowHandle);

                string text = null;
                // The hint is worked out only when the pointer moves to a different cell; moving
                // within one cell does nothing.
                if (!cell.Equals(_lastFocusedCell))
                {
                    text = ShowToolTip(cell);

                    if (!String.IsNullOrEmpty(text))
                    {
                        toolTipController1.ShowHint(text, Control.MousePosition);
                    }
                }

                // Updated even when no hint was shown, so ShowToolTip always compares with the
                // cell just left.
                _lastFocusedCell = cell;

            }
        }

        private void gridViewPPE_RowStyle(object sender, RowStyleEventArgs e)
        {
            if (e.RowHandle != -1)
            {
                PPEAppointmentEntity PPE = gridViewPPE.GetRow(e.RowHandle) as PPEAppointmentEntity;
                if (PPE != null)
                {
                    // A row with exactly zero free places gets a LightSteelBlue background,
                    // whether or not it is ticked.
                    if (0 == PPE.CalcRealPlaceFree)
                    {
                        e.Appearance.BackColor = Color.LightSteelBlue;
                    }
                }
            }
        }

        // изменение вместимости
        private void gridViewPPE_CellValueChanging(object sender, CellValueChangedEventArgs e)
        {
            var entity = gridViewPPE.GetRow(e.RowHandle) as PPEAppointmentEntity;
            if (entity == null) return;
            if (OnChanged != null)
            {
                // Verbal exams count verbal places; otherwise LabOnly, set by SetLabOnly, picks
                // the lab-only or the full free count.
                int freePlacesCount = IsVerbalExam
                    ? entity.CalcFreeVerbalPlace
                    : (LabOnly ? entity.CalcRealPlaceFreeLab : entity.CalcRealPlaceFree);
                // e.Value is used as the new tick state: with 12 free places, ticking sends 12 and
                // unticking sends -12, so a listener can keep a running total.
                OnChanged(this, new CustomEventArgs<int>((bool)e.Value ? freePlacesCount : -freePlacesCount));
            }
        }

        private void grid_CustomRowCellEdit(object sender, CustomRowCellEditEventArgs e)
        {
            var row = gridViewPPE.GetRow(e.RowHandle) as PPEAppointmentEntity;

            if (row == null)
                return;
            if (e.Column.FieldName == "Choose")
            {
                // A locked row gets a read-only image editor from imageCollection1 in place of the
                // checkbox, with no dropdown, so its tick cannot be edited.
                if (row.IsStationLocked)
                {
                    e.RepositoryItem = new RepositoryItemImageEdit
                    {
                        Images = imageCollection1,
                        ReadOnly = true,
                        ShowDropDown = ShowDropDown.Never
                    };

                }
            }
            // With station links hidden, Code is shown as plain text instead of its usual link
            // editor.
            if (HideLinkStation)
            {
                if (e.Column.FieldName == "Code")
                {
                    e.RepositoryItem = new RepositoryItemTextEdit();
                }
            }
            // Shows the warning icon exactly when NotChooseTechnology is set, the same condition
            // that gives the "no technology" tooltip.
            if (e.Column == warningGridColumn)
            {
                e.RepositoryItem = row.NotChooseTechnology
                    ? RepositoryItems.GetImage(RbdImages.Warn)
                    : RepositoryItems.Empty;
            }
        }


        private void gridViewPPE_MouseLeave(object sender, EventArgs e)
        {
            toolTipController1.HideHint();
        }

        private void toolTipController1_CalcSize(object sender, ToolTipControllerCalcSizeEventArgs e)
        {
            SizeF s = SizeF.Empty;
            // The hint text is measured wrapped at a third of the working area's width; for
            // example, a 1920-pixel-wide area wraps the text at 640 pixels. The Graphics object is
            // disposed in finally, even if measuring throws.
            Graphics g = this.CreateGraphics();
            try
            {
                s = g.MeasureString(e.ToolTip, toolTipController1.Style.Font,
                    Screen.GetWorkingArea(this).Width / 3);
                e.Size = s.ToSize();
            }
            finally
            {
                g.Dispose();
            }
        }

        /// <summary>
        /// Вместимость с учетом только или без работ по английскому языку
        /// </summary>
        public void SetLabOnly(bool labOnly)
        {
            // Rebinds the two capacity columns by field name and sets LabOnly, which changes the
            // counts later sent by OnChanged; rows already ticked are not counted again.
            FVolume.FieldName = labOnly ? "VolumeLab" : "Volume";
            CalcRealPlaceFree.FieldName = labOnly ? "CalcRealPlaceFreeLab" : "CalcRealPlaceFree";
            LabOnly = labOnly;
        }
    }
}
