/*
 * Shows a pivot matrix with schools and their classes as rows and exam stations as columns, and
 * lets the user switch a school's or class's assignment to a station on or off by clicking a cell.
 * The caller supplies data through Stations and FillMatrix and reacts to OnPPEShow, OnAppiontment
 * and OnCancelLastAction. It reads the user's choices back through SelectedMainSubject, PPEShow
 * and PPELimit. The grid's DataSource list is shared state: the display-text, drawing and click
 * handlers all cast it back to List<ParticipantAppointmentMatrixEntity>, and clicks change entries
 * in that list and append to it. Stations must contain every station shown as a column before the
 * grid paints or is clicked, because headers and clicks look stations up by ID.
 */
namespace RBD.Client.Forms.Controls.Planning
{
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraPivotGrid;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.Threading;
    using System.Windows.Forms;
    using RBD.Client.Common.Entity;
    using RBD.Client.Domain;
    using RBD.Client.Forms.Controls.ControlCommon;
    using RBD.Client.Forms.Controls.Planning.MVP;
    using RBD.Common;
    using RBD.Common.Enums;
    using RBD.Common.EventArgs;
    using RBD.Common.Interfaces;
    using RBD.Resources;
    using System.Collections;

    /// <summary>
    /// Представление матрицы распределения участников
    /// </summary>
    public class ParticipantsPPEAppointmentMatrix 
        : UserControlPlanning, IParticipantsPPEAppointmentMatrix, ILockPlanning
    {
        #region Fields
        /// <summary>
        /// variable is needed for the designer
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// Station array
        /// </summary>
        private StationAppointmentMatrixEntity[] stations;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ParticipantsPPEAppointmentMatrix" /> class.
        /// </summary>
        public ParticipantsPPEAppointmentMatrix()
        {
            // The designer builds the controls first, so the title set next and the Load handler
            // can touch them.
            this.InitializeComponent();
            Text = "Матрица распределения";
            // ExamFilter handlers are wired in Load rather than here, because ExamFilter is
            // typically assigned after construction and the handler checks it once.
            this.Load += this.ParticipantsPPEAppointmentMatrix_Load;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Handles the Load event of the ParticipantsPPEAppointmentMatrix control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void ParticipantsPPEAppointmentMatrix_Load(object sender, EventArgs e)
        {
            // If ExamFilter is still null when the control loads, no filter events are subscribed
            // at all, and the subject list stays empty.
            if (this.ExamFilter != null)
            {
                this.FillSubjectList();
                // Clearing the filter resets all three selectors: it empties the subject list,
                // selects the first radioPPE item ("Все ППЭ") and unchecks ppeLimit.
                this.ExamFilter.OnClear +=
                    (a, b) =>
                    {
                        r_subjectList.Properties.Items.Clear();
                        this.radioPPE.SelectedIndex = 0;
                        this.ppeLimit.Checked = false;
                    };
                // A search from the filter goes through bt_Search_Click, so a subject must be
                // selected before OnPPEShow is raised.
                this.ExamFilter.OnSearch += this.bt_Search_Click;
                this.ExamFilter.OnSubjectChange +=
                    (a, b) =>
                    {
                        // This filter change and the two handlers below it disable the button
                        // panel (Applay and bt_CancelLastAction). They also show the
                        // pn_FilterChange overlay asking the user to press "Показать", so the user
                        // cannot act on a matrix that no longer matches the selection.
                        if (this.ExamFilter == null) return;
                        this.pn_mainPanel.Enabled = false;
                        this.FillSubjectList();
                        this.pn_FilterChange.Visible = true;
                    };
                // Picking another subject also invalidates the shown matrix, in the same way as a
                // filter change.
                r_subjectList.SelectedIndexChanged +=
                    (a, b) =>
                    {
                        this.pn_mainPanel.Enabled = false;
                        this.pn_FilterChange.Visible = true;
                    };
                this.ExamFilter.OnGovernmentAreaChange +=
                    (a, b) =>
                    {
                        this.pn_mainPanel.Enabled = false;
                        this.pn_FilterChange.Visible = true;
                    };
                // The overlay starts hidden even though the designer already hides it, so only a
                // later change can bring it up.
                this.pn_FilterChange.Visible = false;
            }
        }

        /// <summary>
        /// Fills the subject list.
        /// </summary>
        private void FillSubjectList()
        {
            // The list is cleared before the null check, so it ends up empty when there is no
            // filter.
            r_subjectList.Properties.Items.Clear();
            if (this.ExamFilter != null)
            {
                // The count is taken from the unsorted array before the loop; it decides the
                // caption length and the auto-selection for every item.
                var subjects_count = this.ExamFilter.Subjects.Length;
                foreach (int i_Subject in 
                    (from x in this.ExamFilter.Subjects 
                    orderby x 
                    select x))
                {
                    RadioGroupItem r_item = null;
                    // With more than five subjects, each caption is cut to the first three
                    // characters of SubjectName so the radio items fit on one row. For example,
                    // six subjects give six three-letter captions, while five keep their full
                    // names.
                    if (subjects_count > 5)
                    {
                        r_item = new RadioGroupItem(i_Subject, DatSubjects.Find(i_Subject).SubjectName.Substring(0, 3));
                    }
                    else
                    {
                        r_item = new RadioGroupItem(i_Subject, DatSubjects.Find(i_Subject).SubjectName);
                    }
                    r_subjectList.Properties.Items.Add(r_item);
                    // When there is exactly one subject, the loop runs once and that single item
                    // is selected, so the user does not have to pick it.
                    if (subjects_count == 1)
                        r_subjectList.SelectedIndex = 0;
                }
            }
        }

        /// <summary>
        /// Возвращает выбранный предмет для назначения
        /// </summary>
        /// <value>
        /// The selected main subject.
        /// </value>
        public int? SelectedMainSubject
        {
            get
            {
                // Returns null both when nothing is selected (SelectedIndex is -1) and when the
                // list is empty. Otherwise it returns the subject ID stored as the item's Value,
                // not its caption.
                if (this.r_subjectList.SelectedIndex == -1 || this.r_subjectList.Properties.Items.Count == 0)
                    return null;
                else
                    return (int)this.r_subjectList.Properties.Items[(this.r_subjectList.SelectedIndex)].Value;
            }
        }

        /// <summary>
        /// Присваивает или возвращает массив ППЭ
        /// </summary>
        /// <value>
        /// The stations.
        /// </value>
        public StationAppointmentMatrixEntity[] Stations
        {
            get { return this.stations; }
            set { this.stations = value; }
        }

        /// <summary>
        /// Возвращает выбранный параметр для отображение ППЭ
        /// </summary>
        /// <value>
        /// The PPE show.
        /// </value>
        public ShowType PPEShow
        {
            get 
            {
                // The radio index is cast straight to ShowType: index 0 is the "Все ППЭ" item and
                // index 1 is "Назначенные на экзамен", so the enum order must match the item
                // order.
                return (ShowType)this.radioPPE.SelectedIndex;
            }
        }

        /// <summary>
        /// Устанавливает возможность отменить последнюю операцию
        /// </summary>
        /// <value><c>true</c> if this instance can cancel last action; otherwise, <c>false</c>.</value>
        public bool CanCancelLastAction
        {
            // Only the button's Enabled state is set. The value is not stored and cannot be read
            // back.
            set { this.bt_CancelLastAction.Enabled = value; }
        }

        /// <summary>
        /// Включено ли ограничение по спец. рассадке?
        /// </summary>
        /// <value><c>true</c> if [PPE limit]; otherwise, <c>false</c>.</value>
        public bool PPELimit
        {
            get { return this.ppeLimit.Checked; }
        }

        /// <summary>
        /// Заполнением матрицы
        /// </summary>
        /// <param name="datasource">распределённые участники</param>
        public void FillMatrix(List<ParticipantAppointmentMatrixEntity> datasource)
        {
            // The list is used by reference and is later cast back to
            // List<ParticipantAppointmentMatrixEntity> by every handler, so cell clicks change and
            // extend this same list the caller passed in.
            this.pivotMatrix.DataSource = datasource;
        }

        #endregion

        #region Events

        /// <summary>
        /// Событие вызывается при выборе ППЭ для отображения
        /// </summary>
        public event EventHandler OnPPEShow;

        /// <summary>
        /// Событие вызывается при нажатии на кнопку "Распределить"
        /// </summary>
        public event EventHandler OnAppiontment;

        /// <summary>
        /// Событие вызывается при нажатии на кнопку "Отменить последнюю операцию"
        /// </summary>
        public event EventHandler OnCancelLastAction;

        #endregion

        /// <summary>
        /// Handles the FieldValueDisplayText event of the pivotMatrix control.
        /// Change column and rows header style representation
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="PivotFieldDisplayTextEventArgs"/> instance containing the event data.</param>
        private void pivotMatrix_FieldValueDisplayText(object sender, PivotFieldDisplayTextEventArgs e)
        {
            // Replaces the GUIDs shown in row and column headers with readable codes and totals.
            if (e.Field != null)
            {
                switch (e.Field.FieldName)
                {
                    // School header values are GUID strings. The matching entry's SchoolCode is
                    // shown padded to six digits, so code 4521 appears as "004521"; total rows of
                    // this field get "Итого".
                    case "SchoolID":
                        if (e.ValueType == PivotGridValueType.Value)
                        {
                            if (this.pivotMatrix.DataSource != null)
                                e.DisplayText = (this.pivotMatrix.DataSource as List<ParticipantAppointmentMatrixEntity>).FirstOrDefault(p => p.SchoolID == new Guid(e.DisplayText)).SchoolCode.ToString("000000");
                        }
                        else
                        {
                            e.DisplayText = "Итого";
                        }
                        break;

                    // The column whose StationId is Guid.Empty acts as the totals column. It is
                    // labeled "Итого", and the cell handlers skip it or fill it with sums.
                    case "StationId":
                        if (e.DisplayText == Guid.Empty.ToString())
                        {
                            e.DisplayText = "Итого";
                            break;
                        }

                        // A station header is looked up in Stations by ID. With StationCode 12,
                        // Volume 300 and FreeSpace 45 the header reads "ППЭ 0012 (300/45)".
                        StationAppointmentMatrixEntity station = this.Stations.FirstOrDefault(p => p.StationID == new Guid(e.DisplayText));
                        if (station == null)
                            e.DisplayText = "Ahtung";
                        else
                            e.DisplayText = string.Format("ППЭ {0} ({1}/{2})", station.StationCode.ToString("0000"), station.Volume, station.FreeSpace);
                        break;
                }
            }
        }

        /// <summary>
        /// Custom color cell
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="PivotCustomDrawCellEventArgs"/> instance containing the event data.</param>
        private void pivotMatrix_CustomDrawCell(object sender, PivotCustomDrawCellEventArgs e)
        {       
            // Only cells under a real station column are colored. Total-type columns and the
            // Guid.Empty column keep the grid's default look.
            if (e.ColumnValueType == PivotGridValueType.Value)
            {                
                // The column value is the StationId GUID. The first row field is School (row area
                // index 0), so it gives the SchoolID of the cell's row.
                Guid stationId = new Guid(e.GetFieldValue(e.ColumnField, e.ColumnIndex).ToString());                
                if (stationId == Guid.Empty)
                return;
                Guid schoolId = new Guid(e.GetFieldValue(e.GetRowFields()[0], e.RowIndex).ToString());

                switch (e.RowField.FieldName)
                {                
                    // For a class row, the cell is colored only if an entry for that school, class
                    // and station has HasChange set. It turns green when the assigned count is
                    // above zero and red when it is zero, marking a new assignment or a removed
                    // one.
                    case "Class":
                        // The second row field is ClassDesign (row area index 1), which holds the
                        // class name of this row.
                        String classdesign = e.GetFieldValue(e.GetRowFields()[1], e.RowIndex).ToString();
                        var p_items = from x in (pivotMatrix.DataSource as List<ParticipantAppointmentMatrixEntity>)
                            where x.SchoolID.Equals(schoolId) && x.Class == classdesign && x.StationId.Equals(stationId)
                            select x;
                        Boolean Changed = p_items.Any(x => x.HasChange.Equals(true));
                        if (Changed)
                        {
                            e.Appearance.BackColor = p_items.Sum(x => x.ParticipantsCountOnExams) > 0 ? Color.Green : Color.Red;
                        }
                        break;

                    // For a collapsed school row, every entry of that school at this station is
                    // checked. If all of them changed, green or red is chosen as for a class; if
                    // only some changed, the cell is orange. For example, 3 entries with 2 changed
                    // give orange.
                    case "SchoolID":
                        var p_class = (from x in pivotMatrix.DataSource as List<ParticipantAppointmentMatrixEntity>
                            where x.SchoolID.Equals(schoolId) && x.StationId.Equals(stationId)
                            select x).ToList();
                        Boolean Change = p_class.Any(x => x.HasChange.Equals(true));
                        if (Change)
                        {
                            int p_count = p_class.Count();
                            int p_class_count = p_class.Count(x => x.HasChange.Equals(true));
                            if(p_count == p_class_count)
                                e.Appearance.BackColor = p_class.Sum(x => x.ParticipantsCountOnExams) > 0 ? Color.Green : Color.Red;
                            else 
                                e.Appearance.BackColor = Color.Orange;
                        }
                        break;

		            // Rows whose innermost field is neither Class nor SchoolID are painted light
		            // gray.
		            default:
                        e.Appearance.BackColor = Color.LightGray;
                        break;
                }
            }            
        }

        /// <summary>
        /// Handles the CellClick event of the pivotMatrix control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="PivotCellEventArgs"/> instance containing the event data.</param>
        private void pivotMatrix_CellClick(object sender, PivotCellEventArgs e)
        {
            // Clicks outside a station column do nothing, including clicks on the Guid.Empty
            // totals column.
            if (e.ColumnField == null) return;

            Guid stationId = new Guid(e.GetFieldValue(e.ColumnField, e.ColumnIndex).ToString());
            if (stationId == Guid.Empty) return;
            
            // The handler works on the DataSource list itself, so every change below is made in
            // place.
            List<ParticipantAppointmentMatrixEntity> participants = (List<ParticipantAppointmentMatrixEntity>)this.pivotMatrix.DataSource;
            Guid schoolId = new Guid(e.GetFieldValue(e.GetRowFields()[0], e.RowIndex).ToString());
            String className = string.Empty;
            // p starts empty, so a row field other than Class or SchoolID leaves nothing to
            // change. The Where queries are lazy and re-read participants each time p is
            // enumerated.
            IEnumerable<ParticipantAppointmentMatrixEntity> p = new List<ParticipantAppointmentMatrixEntity>();

            switch (e.RowField.FieldName)
            {
                case "Class":
                    className = e.GetFieldValue(e.GetRowFields()[1], e.RowIndex).ToString();
                    p = participants.Where(x => x.SchoolID.Equals(schoolId) && x.Class == className);
                    break;

                case "SchoolID":
                    p = participants.Where(x => x.SchoolID.Equals(schoolId));
                    break;
            }

            // The displayed text drives a toggle: "0" (also the count field's EmptyCellText) means
            // the row has nothing at this station, so the row is assigned here. Any other number
            // means the row's entries at this station are unassigned.
            if (e.DisplayText == "0")
            {
                // удаляем существуюшие назначения                
                p.DeleteAppoint();                

                // назначаем на станцию                
                StationAppointmentMatrixEntity station = this.Stations.First(x => x.StationID == stationId);                
                IEnumerable<ParticipantAppointmentMatrixEntity> etalon = null;
                // If the row has no entry for this station yet, new entries are built from an
                // etalon selection of the list. Otherwise the existing entries are assigned.
                if (p.Count(x => x.StationId == stationId) == 0)
                {                    
                    // An empty className means the click was on a school row, so the etalon is
                    // taken for the whole school rather than for one class.
                    if (className == string.Empty)
                    {
                        etalon = participants.GetEtalon(schoolId);
                    }
                    else
                    {
                        etalon = participants.GetEtalon(schoolId, className);
                    }
                    
                    List<ParticipantAppointmentMatrixEntity> creatParticipants
                        = ParticipantAppointmentMatrixEntityExtension.CreateAndAppoint(etalon, stationId, station);
                    participants.AddRange(creatParticipants);
                    // The list already contains the new entries. Assigning it again hands the same
                    // reference back to the grid.
                    this.pivotMatrix.DataSource = participants;
                }
                else
                {
                    p.Where(x => x.StationId == stationId).Appoint(station);
                }
            }
            else
            {
                // удаляем существуюшие назначения
                p.Where(x => x.StationId == stationId).DeleteAppoint();
            }

            // Асинхронное обновление дагараммы
            Thread thread = new Thread(new ThreadStart(this.matrixUpdate));
            // The refresh is started from a new thread, which queues it back with BeginInvoke.
            // RefreshData therefore runs on the UI thread after this click handler has returned.
            thread.Start();
        }

        /// <summary>
        /// Обновление матрицы
        /// </summary>
        private void matrixUpdate()
        {
            // BeginInvoke is required because grid members may only be called on the thread that
            // created the control. It returns at once and does not wait for the refresh.
            this.BeginInvoke(new MethodInvoker(() => this.pivotMatrix.RefreshData()));

        }

        #region CustomAction

        /// <summary>
        /// Handles the Click event of the bt_Search control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void bt_Search_Click(object sender, EventArgs e)        
        {
            // Without a filter the search does nothing, not even the message.
            if (this.ExamFilter == null) return;
            if (this.SelectedMainSubject.HasValue)
            {
                // OnPPEShow is raised only with a selected subject; the caller can read
                // SelectedMainSubject, PPEShow and PPELimit in its handler.
                if (this.OnPPEShow != null) this.OnPPEShow(this, new EventArgs()); 
            }
            else
            {
                // With no subject selected, a message box asks the user to choose one, and no
                // event is raised.
                XtraMessageBox.Show(this, "Необходимо выбрать предмет для распределения", "Предмет не выбран", MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Handles the Click event of the Applay control            
        /// Вызывает событие Распределить
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        private void Applay_Click(object sender, EventArgs e)
        {
            // The event is raised with null EventArgs, so handlers must not dereference the
            // argument.
            if (this.OnAppiontment != null)
            {
                this.OnAppiontment(this, null);
            }
        }

        /// <summary>
        /// Handles the CustomCellDisplayText event of the pivotMatrix control.
        /// Добавляет кол-во участников с сумированных данных по выбранным ППЭ
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="PivotCellDisplayTextEventArgs"/> instance containing the event data.</param>
        private void pivotMatrix_CustomCellDisplayText(object sender, PivotCellDisplayTextEventArgs e)
        {
            // Computes cell text for station columns from the DataSource list instead of the
            // grid's own summary.
            if (e.ColumnValueType == PivotGridValueType.Value)
            {                
                // Row field 0 is School, so a schoolId is read for every row, including class
                // rows.
                Guid stationID = new Guid(e.GetFieldValue(e.ColumnField, e.ColumnIndex).ToString());
                Guid schoolId = new Guid(e.GetFieldValue(e.GetRowFields()[0], e.RowIndex).ToString());

                // In the Guid.Empty totals column the cell shows "total/assigned" for the row. It
                // is the sum of ParticipantCount over its entries and the sum of
                // ParticipantsCountOnExams; for example, entries with 10/8 and 15/10 give "25/18".
                if (stationID == Guid.Empty)
                {
                    // An empty list stands for rows whose field is neither Class nor SchoolID,
                    // which then show "0/0".
                    List<ParticipantAppointmentMatrixEntity> participants = new List<ParticipantAppointmentMatrixEntity>();

                    switch (e.RowField.FieldName)
                    {                        
                        case "Class":
                            String Class = e.GetFieldValue(e.GetRowFields()[1], e.RowIndex).ToString();   
                            participants = (pivotMatrix.DataSource as List<ParticipantAppointmentMatrixEntity>).Where(x=> x.SchoolID.Equals(schoolId) && x.Class == Class).ToList();
                            break;

                        case "SchoolID":
                            participants = (pivotMatrix.DataSource as List<ParticipantAppointmentMatrixEntity>).Where(x=>x.SchoolID.Equals(schoolId)).ToList();
                            break;
                    }

                    e.DisplayText = string.Format("{0}/{1}",
                        participants.Sum(x => x.ParticipantCount),
                        participants.Sum(x => x.ParticipantsCountOnExams));
                }
                else
                {
                    // Under a real station, a class row shows ParticipantsCountOnExams of the
                    // first matching entry, or "0" when there is none. A school row shows the sum
                    // over all its entries at that station. This "0" is the text CellClick treats
                    // as unassigned.
                    switch (e.RowField.FieldName)
                    {
                        case "Class":
                            String Class = e.GetFieldValue(e.GetRowFields()[1], e.RowIndex).ToString();
                            e.DisplayText = ((from x in (pivotMatrix.DataSource as List<ParticipantAppointmentMatrixEntity>)
                                              where x.SchoolID.Equals(schoolId) && x.Class == Class && x.StationId.Equals(stationID)
                                              select x).FirstOrDefault() == null ? "0" :(from x in (pivotMatrix.DataSource as List<ParticipantAppointmentMatrixEntity>)
                                              where x.SchoolID.Equals(schoolId) && x.Class == Class && x.StationId.Equals(stationID)
                                              select x).FirstOrDefault().ParticipantsCountOnExams.ToString());
                            break;

                        case "SchoolID":
                            int _Count = (from x in (pivotMatrix.DataSource as List<ParticipantAppointmentMatrixEntity>)
                                                  where x.SchoolID.Equals(schoolId) && x.StationId.Equals(stationID)
                                                  select x).Sum(x=>x.ParticipantsCountOnExams);
                            e.DisplayText = _Count.ToString();
                            break;
		                 
                    }
                }
            }
        }

        /// <summary>
        /// Handles the Click event of the bt_CancelLastAction control.
        /// Вызывает событие Отменить последнюю операцию
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void bt_CancelLastAction_Click(object sender, EventArgs e)
        {
            // The incoming click arguments are passed on unchanged.
            if (this.OnCancelLastAction != null)
            {
                this.OnCancelLastAction(this, e);
            }
        }

        /// <summary>
        /// Handles the LinkClicked event of the linkLabel1 control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="LinkLabelLinkClickedEventArgs"/> instance containing the event data.</param>
        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Exports the pivot grid to Excel with the title "Матрица распределения", which is the
            // same as the control's base caption.
            ReportingService.ExportGrDtoBaseExcel(this.pivotMatrix, "Матрица распределения");
        }

        #endregion

        #region ILockPlanning

        /// <summary>
        /// Write-only. Each set rebuilds Text from the base caption so the suffix never doubles,
        /// and disables Applay while the date is locked. bt_CancelLastAction is not affected.
        /// </summary>
        public bool LockExamDate
        {
            set
            {
                this.Text = "Матрица распределения";
                this.Text += (value) ? " [На данную дату есть бланки. Редактирование невозможно]" : "";
                this.Applay.Enabled = !value;
            }
        }

        #endregion

        #region ComponentDesigner

        /// <summary>
        /// Designer-created controls. pivotMatrix maps the School, ClassDesign, ppe and count
        /// fields to SchoolID, Class, StationId and ParticipantsCountOnExams; the handlers above
        /// rely on School being row index 0 and ClassDesign row index 1.
        /// </summary>
        private DevExpress.XtraTab.XtraTabControl tabControl1;
        private DevExpress.XtraEditors.PanelControl panel2;
        private TextEdit notAppoint;
        private TextEdit participantTotal;
        private Label label2;
        private Label label1;
        private PivotGridControl pivotMatrix;
        private PivotGridField School;
        private PivotGridField ClassDesign;
        private PivotGridField ppe;
        private PivotGridField count;
        private DevExpress.XtraEditors.PanelControl panel1;
        private DevExpress.XtraEditors.PanelControl panel4;
        private DevExpress.XtraEditors.PanelControl pn_mainPanel;
        private SimpleButton Applay;
        private SimpleButton bt_CancelLastAction;
        private LinkLabel linkLabel1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage1;
        private GroupBox groupBox1;
        private CheckEdit ppeLimit;
        private RadioGroup radioPPE;
        private RadioGroup r_subjectList;
        private GroupBox groupBox2;
        private RBD.Client.Forms.Controls.ControlCommon.TransparentPanel pn_FilterChange;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.PanelControl panelControl1;

     
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Child containers are disposed only on explicit disposal (disposing true), not during
            // finalization.
            if (disposing && components != null)
            {
                components.Dispose();
            }

            // The base class still disposes the child controls, so this call is needed even when
            // components is null.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.School = new DevExpress.XtraPivotGrid.PivotGridField();
            this.ClassDesign = new DevExpress.XtraPivotGrid.PivotGridField();
            this.count = new DevExpress.XtraPivotGrid.PivotGridField();
            this.tabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPage1 = new DevExpress.XtraTab.XtraTabPage();
            this.panel1 = new DevExpress.XtraEditors.PanelControl();
            this.panel4 = new DevExpress.XtraEditors.PanelControl();
            this.pn_FilterChange = new RBD.Client.Forms.Controls.ControlCommon.TransparentPanel();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.pivotMatrix = new DevExpress.XtraPivotGrid.PivotGridControl();
            this.ppe = new DevExpress.XtraPivotGrid.PivotGridField();
            this.pn_mainPanel = new DevExpress.XtraEditors.PanelControl();
            this.Applay = new DevExpress.XtraEditors.SimpleButton();
            this.bt_CancelLastAction = new DevExpress.XtraEditors.SimpleButton();
            this.panel2 = new DevExpress.XtraEditors.PanelControl();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.notAppoint = new DevExpress.XtraEditors.TextEdit();
            this.participantTotal = new DevExpress.XtraEditors.TextEdit();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.ppeLimit = new DevExpress.XtraEditors.CheckEdit();
            this.radioPPE = new DevExpress.XtraEditors.RadioGroup();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.r_subjectList = new DevExpress.XtraEditors.RadioGroup();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl1)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.xtraTabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panel1)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panel4)).BeginInit();
            this.panel4.SuspendLayout();
            this.pn_FilterChange.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pivotMatrix)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pn_mainPanel)).BeginInit();
            this.pn_mainPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panel2)).BeginInit();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.notAppoint.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.participantTotal.Properties)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ppeLimit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioPPE.Properties)).BeginInit();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.r_subjectList.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // School
            // 
            this.School.AllowedAreas = DevExpress.XtraPivotGrid.PivotGridAllowedAreas.RowArea;
            this.School.Area = DevExpress.XtraPivotGrid.PivotArea.RowArea;
            this.School.AreaIndex = 0;
            this.School.Caption = "ОО";
            this.School.ExpandedInFieldsGroup = false;
            this.School.FieldName = "SchoolID";
            this.School.Name = "School";
            this.School.Options.AllowDrag = DevExpress.Utils.DefaultBoolean.False;
            this.School.Options.AllowEdit = false;
            this.School.Options.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            this.School.Options.AllowSortBySummary = DevExpress.Utils.DefaultBoolean.True;
            this.School.Options.ReadOnly = true;
            this.School.SortMode = DevExpress.XtraPivotGrid.PivotSortMode.DisplayText;
            this.School.UnboundFieldName = "SchoolCode";
            this.School.UnboundType = DevExpress.Data.UnboundColumnType.String;
            this.School.Width = 90;
            // 
            // ClassDesign
            // 
            this.ClassDesign.AllowedAreas = DevExpress.XtraPivotGrid.PivotGridAllowedAreas.RowArea;
            this.ClassDesign.Area = DevExpress.XtraPivotGrid.PivotArea.RowArea;
            this.ClassDesign.AreaIndex = 1;
            this.ClassDesign.Caption = "Класс";
            this.ClassDesign.ExpandedInFieldsGroup = false;
            this.ClassDesign.FieldName = "Class";
            this.ClassDesign.Name = "ClassDesign";
            this.ClassDesign.Options.AllowDrag = DevExpress.Utils.DefaultBoolean.False;
            this.ClassDesign.Options.AllowEdit = false;
            this.ClassDesign.Options.ReadOnly = true;
            this.ClassDesign.SortMode = DevExpress.XtraPivotGrid.PivotSortMode.DisplayText;
            this.ClassDesign.Width = 80;
            // 
            // count
            // 
            this.count.AllowedAreas = DevExpress.XtraPivotGrid.PivotGridAllowedAreas.DataArea;
            this.count.Area = DevExpress.XtraPivotGrid.PivotArea.DataArea;
            this.count.AreaIndex = 0;
            this.count.Caption = "Кол-во";
            this.count.EmptyCellText = "0";
            this.count.FieldName = "ParticipantsCountOnExams";
            this.count.Name = "count";
            this.count.Options.AllowDrag = DevExpress.Utils.DefaultBoolean.False;
            this.count.ToolTips.ValueText = "Распределенные участники";
            this.count.TotalCellFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            // 
            // tabControl1
            // 
            this.tabControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(0, 90);
            this.tabControl1.Margin = new System.Windows.Forms.Padding(0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedTabPage = this.xtraTabPage1;
            this.tabControl1.Size = new System.Drawing.Size(847, 617);
            this.tabControl1.TabIndex = 0;
            this.tabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPage1});
            // 
            // xtraTabPage1
            // 
            this.xtraTabPage1.Controls.Add(this.panel1);
            this.xtraTabPage1.Controls.Add(this.panel2);
            this.xtraTabPage1.Name = "xtraTabPage1";
            this.xtraTabPage1.Size = new System.Drawing.Size(838, 586);
            this.xtraTabPage1.Text = "Участники, распределённые по ППЭ";
            // 
            // panel1
            // 
            this.panel1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panel1.Controls.Add(this.panel4);
            this.panel1.Controls.Add(this.pn_mainPanel);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 34);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(838, 552);
            this.panel1.TabIndex = 5;
            // 
            // panel4
            // 
            this.panel4.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panel4.Controls.Add(this.pn_FilterChange);
            this.panel4.Controls.Add(this.pivotMatrix);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel4.Location = new System.Drawing.Point(0, 0);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(838, 525);
            this.panel4.TabIndex = 1;
            // 
            // pn_FilterChange
            // 
            this.pn_FilterChange.Alpha = 30;
            this.pn_FilterChange.Controls.Add(this.labelControl5);
            this.pn_FilterChange.Location = new System.Drawing.Point(250, 193);
            this.pn_FilterChange.Name = "pn_FilterChange";
            this.pn_FilterChange.Padding = new System.Windows.Forms.Padding(35, 40, 0, 0);
            this.pn_FilterChange.Size = new System.Drawing.Size(334, 117);
            this.pn_FilterChange.TabIndex = 15;
            this.pn_FilterChange.Visible = false;
            // 
            // labelControl5
            // 
            this.labelControl5.Appearance.Font = new System.Drawing.Font("Tahoma", 9F);
            this.labelControl5.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.labelControl5.Appearance.Options.UseFont = true;
            this.labelControl5.Appearance.Options.UseForeColor = true;
            this.labelControl5.Location = new System.Drawing.Point(24, 42);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(189, 42);
            this.labelControl5.TabIndex = 0;
            this.labelControl5.Text = "Вы изменили параметры выбора.\r\nНажмите на кнопку \"Показать\"\r\nдля обновления данных.";
            // 
            // pivotMatrix
            // 
            this.pivotMatrix.Appearance.GrandTotalCell.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            this.pivotMatrix.Appearance.GrandTotalCell.Options.UseBackColor = true;
            this.pivotMatrix.Appearance.TotalCell.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.pivotMatrix.Appearance.TotalCell.Options.UseBackColor = true;
            this.pivotMatrix.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.pivotMatrix.Cursor = System.Windows.Forms.Cursors.Default;
            this.pivotMatrix.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pivotMatrix.Fields.AddRange(new DevExpress.XtraPivotGrid.PivotGridField[] {
            this.School,
            this.ClassDesign,
            this.ppe,
            this.count});
            this.pivotMatrix.Location = new System.Drawing.Point(0, 0);
            this.pivotMatrix.Name = "pivotMatrix";
            this.pivotMatrix.OptionsBehavior.ApplyBestFitOnFieldDragging = true;
            this.pivotMatrix.OptionsBehavior.CopyToClipboardWithFieldValues = true;
            this.pivotMatrix.OptionsCustomization.AllowDrag = false;
            this.pivotMatrix.OptionsCustomization.AllowEdit = false;
            this.pivotMatrix.OptionsCustomization.AllowHideFields = DevExpress.XtraPivotGrid.AllowHideFieldsType.Never;
            this.pivotMatrix.OptionsCustomization.AllowPrefilter = false;
            this.pivotMatrix.OptionsCustomization.AllowSort = false;
            this.pivotMatrix.OptionsCustomization.AllowSortBySummary = false;
            this.pivotMatrix.OptionsData.AllowCrossGroupVariation = false;
            this.pivotMatrix.OptionsData.CaseSensitive = false;
            this.pivotMatrix.OptionsSelection.CellSelection = false;
            this.pivotMatrix.OptionsSelection.EnableAppearanceFocusedCell = true;
            this.pivotMatrix.OptionsSelection.MultiSelect = false;
            this.pivotMatrix.OptionsView.GroupFieldsInCustomizationWindow = false;
            this.pivotMatrix.OptionsView.ShowButtonMode = DevExpress.XtraPivotGrid.PivotShowButtonModeEnum.ShowAlways;
            this.pivotMatrix.OptionsView.ShowColumnGrandTotals = false;
            this.pivotMatrix.OptionsView.ShowColumnTotals = false;
            this.pivotMatrix.OptionsView.ShowDataHeaders = false;
            this.pivotMatrix.OptionsView.ShowFilterHeaders = false;
            this.pivotMatrix.OptionsView.ShowRowGrandTotals = false;
            this.pivotMatrix.Prefilter.Enabled = false;
            this.pivotMatrix.Size = new System.Drawing.Size(838, 525);
            this.pivotMatrix.TabIndex = 4;
            this.pivotMatrix.CustomDrawCell += new DevExpress.XtraPivotGrid.PivotCustomDrawCellEventHandler(this.pivotMatrix_CustomDrawCell);
            this.pivotMatrix.FieldValueDisplayText += new DevExpress.XtraPivotGrid.PivotFieldDisplayTextEventHandler(this.pivotMatrix_FieldValueDisplayText);
            this.pivotMatrix.CustomCellDisplayText += new DevExpress.XtraPivotGrid.PivotCellDisplayTextEventHandler(this.pivotMatrix_CustomCellDisplayText);
            this.pivotMatrix.CellClick += new DevExpress.XtraPivotGrid.PivotCellEventHandler(this.pivotMatrix_CellClick);
            // 
            // ppe
            // 
            this.ppe.AllowedAreas = DevExpress.XtraPivotGrid.PivotGridAllowedAreas.ColumnArea;
            this.ppe.Area = DevExpress.XtraPivotGrid.PivotArea.ColumnArea;
            this.ppe.AreaIndex = 0;
            this.ppe.Caption = "ППЭ";
            this.ppe.FieldName = "StationId";
            this.ppe.Name = "ppe";
            this.ppe.Options.AllowDrag = DevExpress.Utils.DefaultBoolean.False;
            this.ppe.Options.AllowEdit = false;
            this.ppe.Options.ReadOnly = true;
            this.ppe.SortMode = DevExpress.XtraPivotGrid.PivotSortMode.DisplayText;
            // 
            // pn_mainPanel
            // 
            this.pn_mainPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pn_mainPanel.Controls.Add(this.Applay);
            this.pn_mainPanel.Controls.Add(this.bt_CancelLastAction);
            this.pn_mainPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pn_mainPanel.Location = new System.Drawing.Point(0, 525);
            this.pn_mainPanel.Name = "pn_mainPanel";
            this.pn_mainPanel.Size = new System.Drawing.Size(838, 27);
            this.pn_mainPanel.TabIndex = 0;
            // 
            // Applay
            // 
            this.Applay.Dock = System.Windows.Forms.DockStyle.Right;
            this.Applay.Location = new System.Drawing.Point(545, 0);
            this.Applay.Name = "Applay";
            this.Applay.Size = new System.Drawing.Size(104, 27);
            this.Applay.TabIndex = 61;
            this.Applay.Text = "Распределить";
            this.Applay.Click += new System.EventHandler(this.Applay_Click);
            // 
            // bt_CancelLastAction
            // 
            this.bt_CancelLastAction.Dock = System.Windows.Forms.DockStyle.Right;
            this.bt_CancelLastAction.Enabled = false;
            this.bt_CancelLastAction.Location = new System.Drawing.Point(649, 0);
            this.bt_CancelLastAction.Name = "bt_CancelLastAction";
            this.bt_CancelLastAction.Size = new System.Drawing.Size(189, 27);
            this.bt_CancelLastAction.TabIndex = 62;
            this.bt_CancelLastAction.Text = "Отменить последнюю операцию";
            this.bt_CancelLastAction.Click += new System.EventHandler(this.bt_CancelLastAction_Click);
            // 
            // panel2
            // 
            this.panel2.Appearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.panel2.Appearance.Options.UseBorderColor = true;
            this.panel2.Controls.Add(this.linkLabel1);
            this.panel2.Controls.Add(this.notAppoint);
            this.panel2.Controls.Add(this.participantTotal);
            this.panel2.Controls.Add(this.label2);
            this.panel2.Controls.Add(this.label1);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(838, 34);
            this.panel2.TabIndex = 0;
            // 
            // linkLabel1
            // 
            this.linkLabel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.linkLabel1.AutoSize = true;
            this.linkLabel1.Location = new System.Drawing.Point(814, 8);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Size = new System.Drawing.Size(19, 13);
            this.linkLabel1.TabIndex = 37;
            this.linkLabel1.TabStop = true;
            this.linkLabel1.Text = "xls";
            this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            // 
            // notAppoint
            // 
            this.notAppoint.Location = new System.Drawing.Point(190, 5);
            this.notAppoint.Name = "notAppoint";
            this.notAppoint.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.notAppoint.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.notAppoint.Properties.ReadOnly = true;
            this.notAppoint.Size = new System.Drawing.Size(40, 20);
            this.notAppoint.TabIndex = 12;
            // 
            // participantTotal
            // 
            this.participantTotal.EditValue = "";
            this.participantTotal.Location = new System.Drawing.Point(49, 5);
            this.participantTotal.Name = "participantTotal";
            this.participantTotal.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.participantTotal.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.participantTotal.Properties.ReadOnly = true;
            this.participantTotal.Size = new System.Drawing.Size(40, 20);
            this.participantTotal.TabIndex = 10;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(95, 8);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(99, 13);
            this.label2.TabIndex = 1;
            this.label2.Text = "Не распределено:";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(7, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(40, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Всего:";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.ppeLimit);
            this.groupBox1.Controls.Add(this.radioPPE);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox1.Location = new System.Drawing.Point(0, 45);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(847, 45);
            this.groupBox1.TabIndex = 61;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Параметры выбора ППЭ";
            // 
            // ppeLimit
            // 
            this.ppeLimit.Dock = System.Windows.Forms.DockStyle.Left;
            this.ppeLimit.Location = new System.Drawing.Point(328, 16);
            this.ppeLimit.Name = "ppeLimit";
            this.ppeLimit.Properties.Caption = "Показывать только ППЭ по спец. рассадке";
            this.ppeLimit.Size = new System.Drawing.Size(248, 19);
            this.ppeLimit.TabIndex = 57;
            // 
            // radioPPE
            // 
            this.radioPPE.Dock = System.Windows.Forms.DockStyle.Left;
            this.radioPPE.EditValue = true;
            this.radioPPE.Location = new System.Drawing.Point(3, 16);
            this.radioPPE.Margin = new System.Windows.Forms.Padding(0);
            this.radioPPE.Name = "radioPPE";
            this.radioPPE.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.radioPPE.Properties.Appearance.Options.UseBackColor = true;
            this.radioPPE.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.radioPPE.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(true, "Все ППЭ"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(false, "Назначенные на экзамен")});
            this.radioPPE.Size = new System.Drawing.Size(325, 26);
            this.radioPPE.TabIndex = 55;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.r_subjectList);
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox2.Location = new System.Drawing.Point(0, 0);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(847, 45);
            this.groupBox2.TabIndex = 62;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Выбор экзамена для распределения участника";
            // 
            // r_subjectList
            // 
            this.r_subjectList.Dock = System.Windows.Forms.DockStyle.Left;
            this.r_subjectList.Location = new System.Drawing.Point(3, 16);
            this.r_subjectList.Name = "r_subjectList";
            this.r_subjectList.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.r_subjectList.Properties.Appearance.Options.UseBackColor = true;
            this.r_subjectList.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.r_subjectList.Size = new System.Drawing.Size(841, 26);
            this.r_subjectList.TabIndex = 61;
            // 
            // panelControl1
            // 
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.tabControl1);
            this.panelControl1.Controls.Add(this.groupBox1);
            this.panelControl1.Controls.Add(this.groupBox2);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl1.Location = new System.Drawing.Point(0, 0);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(847, 707);
            this.panelControl1.TabIndex = 1;
            // 
            // ParticipantsPPEAppointmentMatrix
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelControl1);
            this.Name = "ParticipantsPPEAppointmentMatrix";
            this.Size = new System.Drawing.Size(847, 707);
            ((System.ComponentModel.ISupportInitialize)(this.tabControl1)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.xtraTabPage1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panel1)).EndInit();
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panel4)).EndInit();
            this.panel4.ResumeLayout(false);
            this.pn_FilterChange.ResumeLayout(false);
            this.pn_FilterChange.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pivotMatrix)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pn_mainPanel)).EndInit();
            this.pn_mainPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panel2)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.notAppoint.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.participantTotal.Properties)).EndInit();
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ppeLimit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioPPE.Properties)).EndInit();
            this.groupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.r_subjectList.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
