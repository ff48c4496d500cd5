/*
 * Builds a paged grid of PPE workers with a tick column and, for the selected row, five tabs of
 * edit fields, all laid out in the constructor through CardLayout. A presenter reads and writes
 * the fields through the IPPEWorkersCard properties. This control raises events such as
 * OnDeleteGroup, OnWorkerPositionChanged or OnHolidaysAdd and does not act on the data itself. The
 * three dictionary selectors build their dialog presenters at click time and keep the chosen ids
 * in private fields. SwitchToMode works out which fields are enabled from the mode and from lock
 * flags, so the presenter should set IsStationWorkerLockedToChange, IsWorkerFioLocked and
 * StationsSelectorEnabled before switching mode.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraTab;
using RBD.Client.Common;
using RBD.Client.Common.Entity;
using RBD.Client.Common.Enums;
using RBD.Client.Domain;
using RBD.Client.Forms.Controls.ControlCommon;
using RBD.Client.Forms.Controls.MVP;
using RBD.Client.Forms.Dialogs;
using RBD.Client.Forms.Dialogs.MVP;
using RBD.Common;
using RBD.Common.Enums;
using RBD.Common.EventArgs;

// Элемент карточки работников ППЭ

namespace RBD.Client.Forms.Controls
{
    /// <summary>
    /// Карточка работников ППЭ: постраничная таблица работников и вкладки выбранного работника
    /// (личные данные, место работы, работа в ППЭ, экзамены, периоды отсутствия). Устроена как
    /// карточки МСУ и экспертов: CardLayout, групповые действия панели инструментов.
    /// </summary>
    [SecureAccess(ObjectType = SecureObjectType.Workers, AvailablePermissions = Permissions.All ^ Permissions.Calibrate, CanRestore = true)]
    public class PPEWorkersCardControl : UserControlBasePager, IPPEWorkersCard
    {
        private readonly XtraTabControl xtraTabControl1;
        private readonly XtraTabPage pageMain;
        private readonly RbdTextEdit tb_Code;
        private readonly TextEditUpperLetter tb_Surname;
        private readonly TextEditUpperLetter tb_Name;
        private readonly TextEditUpperLetter tb_SecondName;
        private readonly LookUpEdit cb_DocumentType;
        private readonly TextEditDocumentSeries tb_DocumentSeries;
        private readonly RbdTextEdit tb_DocumentNumber;
        private readonly LookUpEdit cb_Gender;
        private readonly RbdTextEdit tb_BirthYear;
        private readonly RbdTextEditInfo tb_Phones;
        private readonly RbdTextEditInfo tb_Mails;
        private readonly RbdTextEdit tb_Snils;
        private readonly DictionarySelector moyoSelector;
        private readonly CheckEdit ch_WorkedInSchool;
        private readonly DictionarySelector oySelector;
        private readonly TextEditUpperLetter tb_SchoolPosition;
        private readonly TextEditUpperLetter tb_NotSchoolJob;
        private readonly LookUpEdit cb_Education;
        private readonly RbdTextEdit tb_Seniority;
        private readonly CheckEdit ch_PrecendingYear;
        private readonly Panel panelWork;
        private readonly LookUpEdit cb_Position;
        private readonly LookUpEdit cb_Role;
        private readonly RbdTextEdit tb_Category;
        private readonly DictionarySelector stationSelector;
        private readonly CheckEdit ch_AutoBindPpe;
        private readonly CheckedComboBoxEdit cb_Subjects;
        private readonly CheckEdit ch_NoSubjects;
        private readonly CheckEdit ch_NeedCertificate;
        private readonly CheckEdit ch_GveWorker;
        private readonly CheckEdit ch_TrainingComplete;
        private readonly TextEdit tb_CertificateSubject;
        private readonly TextEdit tb_TokenSerial;
        private readonly TextEdit tb_CertificateStatus;
        private readonly SimpleButton btnAccreditation;
        private readonly SimpleButton btnHolidayAdd;
        private readonly WorkerExamsControl workerExamsControl;
        private readonly WorkerHolidaysControl workerHolidaysControl;

        /// <summary>
        /// These hold the ids picked in the dictionary dialogs. The presenter may also set them
        /// directly through SelectedGovernment, SelectedSchool and SelectedStation.
        /// </summary>
        private Guid? selectedGovernment;
        private Guid? selectedSchool;
        /// <summary>
        /// Starts as an empty array, and the SelectedStation setter turns null into an empty array,
        /// so readers never get null.
        /// </summary>
        private Guid[] selectedStations = new Guid[0];

        public PPEWorkersCardControl()
        {
            // The Choose column holds the per-row tick used by the group actions: GridSelectAll
            // sets it and GridDeleteAll reads it.
            var choose = new GridColumn { Caption = " ", FieldName = "Choose", Name = "colChoose", Width = 30 };
            var layout = new CardLayout(this, "Работник",
                choose,
                CardLayout.Column("МСУ", "GovernmentCode"),
                CardLayout.Column("Код", "StationWorkerCode"),
                CardLayout.Column("ФИО", "FIO"),
                CardLayout.Column("Документ", "PassportSeriaNumber"),
                CardLayout.Column("Место работы", "WorkPlace"),
                CardLayout.Column("Должность в ППЭ", "WorkerPosition"));
            // The view is made editable so that the Choose checkbox can be toggled in the grid.
            layout.View.OptionsBehavior.Editable = true;
            choose.OptionsColumn.AllowEdit = true;
            // Сортировка по столбцу передается пейджеру (WorkerFactory.SortString).
            layout.View.Columns["GovernmentCode"].Name = "FGovernmentCode";
            layout.View.Columns["StationWorkerCode"].Name = "FStationWorkerCode";
            layout.View.Columns["PassportSeriaNumber"].Name = "FPassportSeriaNumber";
            // The tab control and the first page come from the layout, and the page Tag marks it
            // as the main worker page.
            xtraTabControl1 = layout.Tabs;
            pageMain = layout.Page;
            pageMain.Tag = (int)PpeWorkerPages.Main;
            pageMain.AutoScroll = true;

            // Each editor is created inside the layout.Field call, which returns it so it can be
            // kept in a readonly field.
            tb_Code = layout.Field("Код работника:", new RbdTextEdit { Name = "tb_Code" }, 80);
            tb_Surname = layout.Field("Фамилия:", new TextEditUpperLetter { Name = "tb_Surname" }, 300);
            tb_Name = layout.Field("Имя:", new TextEditUpperLetter { Name = "tb_Name" }, 300);
            tb_SecondName = layout.Field("Отчество:", new TextEditUpperLetter { Name = "tb_SecondName" }, 300);
            cb_DocumentType = layout.Field("Тип документа:", new LookUpEdit { Name = "cb_DocumentType" }, 300);
            tb_DocumentSeries = layout.Field("Серия документа:", new TextEditDocumentSeries { Name = "tb_DocumentSeries" }, 120);
            tb_DocumentNumber = layout.Field("Номер документа:", new RbdTextEdit { Name = "tb_DocumentNumber" }, 120);
            cb_Gender = layout.Field("Пол:", new LookUpEdit { Name = "cb_Gender" }, 120);
            tb_BirthYear = layout.Field("Год рождения:", new RbdTextEdit { Name = "tb_BirthYear" }, 80);
            tb_Phones = layout.Field("Телефоны:", new RbdTextEditInfo { Name = "tb_Phones" }, 300);
            tb_Mails = layout.Field("E-mail:", new RbdTextEditInfo { Name = "tb_Mails" }, 300);
            tb_Snils = layout.Field("СНИЛС:", new RbdTextEdit { Name = "tb_Snils" }, 120);

            layout.AddPage("pageWork", "Место работы").AutoScroll = true;
            moyoSelector = layout.Field("МСУ:", new DictionarySelector { Name = "moyoSelector", Title = "Справочник МСУ", AllowMultiselect = false }, 400);
            ch_WorkedInSchool = layout.Field("Работает в ОО:", new CheckEdit { Name = "ch_WorkedInSchool" }, 30);
            oySelector = layout.Field("ОО:", new DictionarySelector { Name = "oySelector", Title = "Справочник ОО", AllowMultiselect = false }, 400);
            tb_SchoolPosition = layout.Field("Должность в ОО:", new TextEditUpperLetter { Name = "tb_SchoolPosition" }, 400);
            tb_NotSchoolJob = layout.Field("Место работы (не ОО):", new TextEditUpperLetter { Name = "tb_NotSchoolJob" }, 400);
            cb_Education = layout.Field("Образование:", new LookUpEdit { Name = "cb_Education" }, 300);
            tb_Seniority = layout.Field("Стаж:", new RbdTextEdit { Name = "tb_Seniority" }, 80);
            ch_PrecendingYear = layout.Field("Участвовал ранее:", new CheckEdit { Name = "ch_PrecendingYear" }, 30);

            var pagePpe = layout.AddPage("pagePpe", "Работа в ППЭ");
            pagePpe.AutoScroll = true;
            cb_Position = layout.Field("Должность в ППЭ:", new LookUpEdit { Name = "cb_Position" }, 300);
            cb_Role = layout.Field("Роль в ППЭ:", new LookUpEdit { Name = "cb_Role" }, 300);
            tb_Category = layout.Field("Категория:", new RbdTextEdit { Name = "tb_Category" }, 80);
            stationSelector = layout.Field("ППЭ:", new DictionarySelector { Name = "stationSelector", Title = "Справочник ППЭ", AllowMultiselect = true }, 400);
            ch_AutoBindPpe = layout.Field("Привязать к ППЭ ОО:", new CheckEdit { Name = "ch_AutoBindPpe" }, 30);
            cb_Subjects = layout.Field("Предметы:", new CheckedComboBoxEdit { Name = "cb_Subjects" }, 400);
            ch_NoSubjects = layout.Field("Нет предметов:", new CheckEdit { Name = "ch_NoSubjects" }, 30);
            ch_GveWorker = layout.Field("Работник ГВЭ:", new CheckEdit { Name = "ch_GveWorker" }, 30);
            ch_TrainingComplete = layout.Field("Обучение пройдено:", new CheckEdit { Name = "ch_TrainingComplete" }, 30);
            ch_NeedCertificate = layout.Field("Нужна ЭП:", new CheckEdit { Name = "ch_NeedCertificate" }, 30);
            tb_CertificateSubject = layout.Field("Сертификат:", new TextEdit { Name = "tb_CertificateSubject" }, 400);
            tb_TokenSerial = layout.Field("Токен:", new TextEdit { Name = "tb_TokenSerial" }, 200);
            tb_CertificateStatus = layout.Field("Статус сертификата:", new TextEdit { Name = "tb_CertificateStatus" }, 200);
            btnAccreditation = layout.Field("Аккредитация:", new SimpleButton { Name = "btnAccreditation", Text = "Аккредитация..." }, 120);
            panelWork = new Panel { Name = "panelWork", Visible = false };
            // The certificate fields are filled by the presenter and never edited here.
            // SwitchToMode keeps them enabled in every mode, so ReadOnly alone stops edits.
            tb_CertificateSubject.Properties.ReadOnly = tb_TokenSerial.Properties.ReadOnly = tb_CertificateStatus.Properties.ReadOnly = true;

            layout.AddPage("pageExams", "Экзамены");
            // The exams and holidays tabs each host one child control, which the presenter reaches
            // through WorkerExams and WorkerHolidays.
            workerExamsControl = new WorkerExamsControl { Name = "workerExamsControl", Dock = DockStyle.Fill };
            layout.Page.Controls.Add(workerExamsControl);

            layout.AddPage("pageHolidays", "Периоды отсутствия");
            workerHolidaysControl = new WorkerHolidaysControl { Name = "workerHolidaysControl", Dock = DockStyle.Fill };
            btnHolidayAdd = new SimpleButton { Name = "btnHolidayAdd", Text = "Добавить период", Dock = DockStyle.Top };
            layout.Page.Controls.Add(workerHolidaysControl);
            layout.Page.Controls.Add(btnHolidayAdd);

            // The subject checklist is bound once here, from the full subject list.
            cb_Subjects.Bind(DatSubjects.FindNameEntityAll());
            // A new dialog presenter is made on each click, so it uses the RegionNumber and
            // MOYONumber current at that moment.
            moyoSelector.OnClick += (a, b) => moyoSelector.Presenter = new GovernmentsDictionaryDialogPresenter(typeof(CommonDictionaryDialog), RegionNumber, MOYONumber);
            moyoSelector.OnSelect += (s, e) => SelectedGovernment = (Guid?)moyoSelector.SingleSelection;
            // The school dialog is scoped by the user's level. An MSU operator sees their own MSU,
            // others see the MSU chosen in moyoSelector, and a school operator is also limited to
            // their own school id. For example, a regional operator who picked MSU X gets X as the
            // MSU filter and no school filter.
            oySelector.OnClick += (a, b) => oySelector.Presenter = new SchoolsDictionaryDialogPresenter(typeof(SchoolDictionaryDialog), Key.IsMoyo ? Key.MOYOId : SelectedGovernment, Key.IsSchool ? Key.OYId : (Guid?)null);
            oySelector.OnSelect += (s, e) => SelectedSchool = (Guid?)oySelector.SingleSelection;
            // The station dialog is limited to the chosen MSU when there is one. With no MSU
            // chosen, it gets an empty id list.
            stationSelector.OnClick += (a, b) => stationSelector.Presenter = new StationsDictionaryDialogPresenter(typeof(CommonDictionaryDialog),
                SelectedGovernment.HasValue ? new[] { SelectedGovernment.Value } : new Guid[0], null, Guid.Empty);
            // Each selection replaces the whole station list with the ids now ticked in the
            // multi-select dialog.
            stationSelector.OnSelect += (s, e) => selectedStations = stationSelector.Selections.Cast<Guid>().ToArray();
            // Ticking or clearing the school flag swaps which work-place fields can be edited.
            ch_WorkedInSchool.CheckedChanged += (s, e) => SetWorkPlaceEnabled();
            // This is the same rule as at the end of SwitchToMode. The subject list is editable
            // only outside view mode and while no-subjects is cleared.
            ch_NoSubjects.CheckedChanged += (s, e) => cb_Subjects.Enabled = !IsViewMode && !ch_NoSubjects.Checked;
            // UI actions are forwarded to the presenter as events of this control, always with
            // this control as the sender.
            cb_Position.EditValueChanged += (s, e) => OnWorkerPositionChanged(this, EventArgs.Empty);
            ch_AutoBindPpe.CheckedChanged += (s, e) => AutoBindPpeChanged(this, EventArgs.Empty);
            btnAccreditation.Click += (s, e) => OnAccreditationClick(this, EventArgs.Empty);
            btnHolidayAdd.Click += (s, e) => OnHolidaysAdd(this, EventArgs.Empty);

            // SetupControls hands the tabs, button panel and grid to the base class. It runs after
            // every page is built, and Buttons is used only after it.
            SetupControls(layout.Tabs, layout.Buttons, layout.Grid);
            Buttons.OnLocksClick += (s, e) => ShowLocks(this, EventArgs.Empty);
        }

        /// <summary>
        /// Registers the toolbar handlers. Search, duplicate search and filter clear are set for
        /// everyone, and select all and unselect all are added as group actions. Group delete is
        /// added only when the user holds the Delete permission.
        /// </summary>
        public override void SubscribeToEvents()
        {
            base.SubscribeToEvents();
            Toolbar.SetAction(ContentToolbarActions.Search, ToolbarSearch);
            // Each duplicate search first registers the FilterClear handler again and then raises
            // OnDublicateFilter with the toolbar's event args.
            Toolbar.SetAction(ContentToolbarActions.FindDuplicates, (s, e) =>
                {
                    Toolbar.SetAction(ContentToolbarActions.FilterClear, ToolbarClearFilter);
                    OnDublicateFilter(this, e);
                });
            Toolbar.SetAction(ContentToolbarActions.FilterClear, ToolbarClearFilter);
            Toolbar.AddGroupAction(ContentToolbarActions.SelectAll, "Выделить все", (o, e) => GridSelectAll(true));
            Toolbar.AddGroupAction(ContentToolbarActions.UnselectAll, "Отменить выделение", (o, e) => GridSelectAll(false));
            if (AccessAllowed(Permissions.Delete))
                Toolbar.AddGroupAction(ContentToolbarActions.DeleteAll, "Удалить выделенные", (o, e) => GridDeleteAll());
        }

        /// <summary>
        /// Gives a typed view of the grid's bound list. It can be null before any page is loaded,
        /// and both group actions check for that.
        /// </summary>
        private RbdBinding<PPEWorkerCardEntity> DataSource
        {
            get { return GridController.GetSource<PPEWorkerCardEntity>(); }
        }

        /// <summary>
        /// Collects the ids of every ticked row in the bound list, not only the rows visible under
        /// the grid filter. With no ticked row it shows a message and raises nothing. For example,
        /// three ticked rows out of fifty give one OnDeleteGroup call with a three-id array. The
        /// control is disabled while the handlers run, and the finally block enables it again even
        /// if a handler throws.
        /// </summary>
        private void GridDeleteAll()
        {
            var selected = DataSource == null ? new List<Guid>() : DataSource.Where(x => x.Choose).Select(x => x.Id).ToList();
            if (selected.Count == 0)
            {
                XtraMessageBox.Show(this, "Для удаления необходимо выбрать хотя бы одного работника");
                return;
            }
            try
            {
                Enabled = false;
                OnDeleteGroup(this, new CustomEventArgs<Guid[]>(selected.ToArray()));
            }
            finally
            {
                Enabled = true;
            }
        }

        /// <summary>
        /// Ticks or clears only the rows that pass the current grid filter, then refreshes the grid
        /// so the checkboxes redraw. Rows hidden by the filter keep their tick, and GridDeleteAll
        /// still counts them.
        /// </summary>
        protected override void GridSelectAll(bool @select)
        {
            if (DataSource == null) return;
            GridController.GetFilteredData<PPEWorkerCardEntity>().Do(x => x.Choose = select);
            GridController.Grid.GridControl.RefreshDataSource();
        }

        /// <summary>
        /// Editing is allowed only outside view mode and without the station-worker lock. Within
        /// that, the school selector and school position follow the school flag, and the non-school
        /// job field takes the opposite state. For example, with the flag ticked in edit mode,
        /// oySelector and tb_SchoolPosition are enabled and tb_NotSchoolJob is disabled.
        /// </summary>
        private void SetWorkPlaceEnabled()
        {
            var edit = !IsViewMode && !IsStationWorkerLockedToChange;
            oySelector.IsEnable = edit && ch_WorkedInSchool.Checked;
            tb_SchoolPosition.Enabled = edit && ch_WorkedInSchool.Checked;
            tb_NotSchoolJob.Enabled = edit && !ch_WorkedInSchool.Checked;
        }

        public override void SwitchToMode(ControlMode mode)
        {
            // The base switch runs first, so IsViewMode reflects the new mode for every rule
            // below.
            base.SwitchToMode(mode);
            // Enables or disables the controls on every tab by view mode. The named child controls
            // and selectors are skipped, because they get their own rules next.
            xtraTabControl1.DisableControls(IsViewMode, "workerExamsControl", "workerHolidaysControl", "moyoSelector", "oySelector", "stationSelector");
            // The MSU can be changed only by users who are neither MSU nor school operators.
            moyoSelector.IsEnable = !IsViewMode && !Key.IsMoyo && !Key.IsSchool;
            stationSelector.IsEnable = !IsViewMode && StationsSelectorEnabled;
            tb_CertificateSubject.Enabled = tb_TokenSerial.Enabled = tb_CertificateStatus.Enabled = true;
            workerExamsControl.SwitchToMode(mode);
            workerHolidaysControl.SwitchToMode(mode);
            btnHolidayAdd.Enabled = !IsViewMode;
            if (!IsViewMode)
            {
                // The station-worker lock disables the whole main page. FioEnabled runs after it,
                // so the name fields follow only the FIO lock.
                if (IsStationWorkerLockedToChange)
                    pageMain.DisableControls(true);
                FioEnabled = !IsWorkerFioLocked;
                tb_Surname.Focus();
            }
            // These last two steps apply the subject and work-place rules again, on top of what
            // DisableControls set above.
            cb_Subjects.Enabled = !IsViewMode && !ch_NoSubjects.Checked;
            SetWorkPlaceEnabled();
        }

        #region IPPEWorkersCard

        public PPEWorkerCardEntity SelectedRow
        {
            // Returns the null object, not null, when no worker row is selected.
            get { return SelectedObject as PPEWorkerCardEntity ?? PPEWorkerCardEntity.NullObject; }
        }

        public void UpdateRowGrid(PPEWorkerCardEntity row)
        {
            // Any open edit is closed by switching to view mode before the grid row is added or
            // replaced.
            if (!IsViewMode)
            {
                SwitchToMode(ControlMode.View);
            }
            GridController.AddOrUpdateRow(row);
        }

        /// <summary>
        /// Работник ОО правит на уровне ОО только своих работников; на других уровнях — по правам.
        /// </summary>
        public bool SchoolEditRule(PPEWorkerCardEntity entity)
        {
            // For example, a school user whose OYId is A may edit a worker with SchoolID A but not
            // one with SchoolID B. Users at any other level always pass.
            return !Key.IsSchool || entity.SchoolID == Key.OYId;
        }

        /// <summary>
        /// Read when the MSU dialog presenter is built on a click.
        /// </summary>
        public int? RegionNumber { get; set; }
        public Guid? MOYONumber { get; set; }

        public INameEntity<Guid> GovernmentName { set { moyoSelector.SetSelectedValue(value); } }
        public IWorkerExams WorkerExams { get { return workerExamsControl; } }
        public IWorkerHolidays WorkerHolidays { get { return workerHolidaysControl; } }

        public Guid[] PPEName
        {
            set
            {
                // Null is read as no stations. Each station is shown as code-name and the parts
                // are joined with a semicolon and a space, so two stations give text such as
                // 101-NameA; 102-NameB.
                var names = RbdStations.FindAllByIds(value ?? new Guid[0])
                    .Select(x => string.Format("{0}-{1}", x.StationCode, x.StationName));
                stationSelector.Text = string.Join("; ", names.ToArray());
            }
        }

        public int? StationWorkerCode
        {
            // A blank or whitespace-only code gives null. Otherwise the trimmed text is converted
            // with To<int>.
            get { return string.IsNullOrEmpty(tb_Code.Text.Trim()) ? (int?)null : tb_Code.Text.Trim().To<int>(); }
            set { tb_Code.Text = value.HasValue ? value.ToString() : string.Empty; }
        }

        public string Surname { get { return tb_Surname.Text.Trim(); } set { tb_Surname.Text = value; } }
        public string WorkerName { get { return tb_Name.Text.Trim(); } set { tb_Name.Text = value; } }
        public string SecondName { get { return tb_SecondName.Text.Trim(); } set { tb_SecondName.Text = value; } }
        public string DocumentSeries { get { return tb_DocumentSeries.Text.Trim(); } set { tb_DocumentSeries.Text = value; } }
        public string DocumentNumber { get { return tb_DocumentNumber.Text.Trim(); } set { tb_DocumentNumber.Text = value; } }

        public Gender? Sex
        {
            // The combo holds the numeric Value bound from GenderTypes. It is unboxed as Gender
            // when read and written back as int? when set.
            get { return cb_Gender.EditValue != null ? (Gender?)(Gender)cb_Gender.EditValue : null; }
            set { cb_Gender.EditValue = (int?)value; }
        }

        public int BirthYear
        {
            get { return tb_BirthYear.Text.Trim().To<int>(); }
            // A year of 0 is shown as an empty field.
            set { tb_BirthYear.Text = value == 0 ? string.Empty : value.ToString(); }
        }

        public Guid? SelectedGovernment
        {
            get { return selectedGovernment; }
            set { selectedGovernment = value; }
        }

        public Guid[] SelectedStation
        {
            get { return selectedStations; }
            set { selectedStations = value ?? new Guid[0]; }
        }

        public string SchoolPosition { get { return tb_SchoolPosition.Text.Trim(); } set { tb_SchoolPosition.Text = value; } }
        public string NotSchoolJob { get { return tb_NotSchoolJob.Text.Trim(); } set { tb_NotSchoolJob.Text = value; } }

        public Guid? SelectedSchool
        {
            get { return selectedSchool; }
            set { selectedSchool = value; }
        }

        public string SchoolName { set { oySelector.Text = value; } }
        public bool WorkedInSchool { get { return ch_WorkedInSchool.Checked; } set { ch_WorkedInSchool.Checked = value; } }

        public int Seniority
        {
            get { return tb_Seniority.Text.Trim().To<int>(); }
            // Unlike BirthYear, a seniority of 0 is shown as the text 0.
            set { tb_Seniority.Text = value.ToString(); }
        }

        /// <summary>
        /// Участие ранее: 1 — да, 0 — нет.
        /// </summary>
        public int? PrecendingYear
        {
            // The getter never returns null. The setter ticks the box only for exactly 1, so null
            // and any other number clear it.
            get { return ch_PrecendingYear.Checked ? 1 : 0; }
            set { ch_PrecendingYear.Checked = value == 1; }
        }

        /// <summary>
        /// A plain value kept for the presenter, not tied to any editor.
        /// </summary>
        public bool CertificateExist { get; set; }
        public string CertificateSubject { get { return tb_CertificateSubject.Text; } set { tb_CertificateSubject.Text = value; } }
        public string TokenSerial { get { return tb_TokenSerial.Text; } set { tb_TokenSerial.Text = value; } }
        public string CertificateStatusName { get { return tb_CertificateStatus.Text; } set { tb_CertificateStatus.Text = value; } }
        public bool NoSubjects { get { return ch_NoSubjects.Checked; } set { ch_NoSubjects.Checked = value; } }

        public List<INameEntity<int>> WorkerPositions { set { cb_Position.Bind(value); } }
        public List<INameEntity<int>> WorkerRoles { set { cb_Role.Bind(value); } }
        public List<INameEntity<int>> EducationTypes { set { cb_Education.Bind(value); } }
        public List<EnumDescription> GenderTypes { set { cb_Gender.Bind(value, "Value", "Description"); } }

        public int? SelectedDocumentType { get { return cb_DocumentType.EditValueInt(); } set { cb_DocumentType.EditValue = value; } }

        public IEnumerable<int> SubjectsSelected
        {
            get { return cb_Subjects.GetCobmoSelected<int>(); }
            // A null selection is treated as no subjects ticked.
            set { cb_Subjects.SetCobmoSelected((value ?? new int[0]).ToArray()); }
        }

        public string SWorkerCategory { get { return tb_Category.Text.Trim(); } set { tb_Category.Text = value; } }
        public int? EducationTypeSelected { get { return cb_Education.EditValueInt(); } set { cb_Education.EditValue = value; } }
        public int? SelectedWorkerPosition { get { return cb_Position.EditValueInt(); } set { cb_Position.EditValue = value; } }
        public int? SelectedWorkerRole { get { return cb_Role.EditValueInt(); } set { cb_Role.EditValue = value; } }

        public List<INameEntity<int>> DocumentTypes
        {
            // Returns null when the bound data source is not a List of INameEntity<int>.
            get { return cb_DocumentType.Properties.DataSource as List<INameEntity<int>>; }
            set { cb_DocumentType.Bind(value); }
        }

        public bool FioEnabled
        {
            // View mode always wins: there, the three name fields are disabled whatever value is
            // set.
            set { tb_Surname.Enabled = tb_Name.Enabled = tb_SecondName.Enabled = value && !IsViewMode; }
        }

        /// <summary>
        /// Both lock flags are read by SwitchToMode and SetWorkPlaceEnabled, so they take effect on
        /// the next mode switch or school-flag change.
        /// </summary>
        public bool IsStationWorkerLockedToChange { get; set; }
        public bool IsWorkerFioLocked { get; set; }

        public bool WorkPanelVisible { set { panelWork.Visible = value; } }

        public bool AutoBindPpeVisible { get { return ch_AutoBindPpe.Visible; } set { ch_AutoBindPpe.Visible = value; } }
        public bool AutoBindPpe { get { return ch_AutoBindPpe.Checked; } set { ch_AutoBindPpe.Checked = value; } }
        /// <summary>
        /// Read only in SwitchToMode, to enable the station selector outside view mode.
        /// </summary>
        public bool StationsSelectorEnabled { get; set; }

        public bool IsNeedCertificate { get { return ch_NeedCertificate.Checked; } set { ch_NeedCertificate.Checked = value; } }
        public bool IsGveWorker { get { return ch_GveWorker.Checked; } set { ch_GveWorker.Checked = value; } }
        public string Mails { get { return tb_Mails.Text.Trim(); } set { tb_Mails.Text = value; } }
        public string Phones { get { return tb_Phones.Text.Trim(); } set { tb_Phones.Text = value; } }
        public bool IsTrainingComplete { get { return ch_TrainingComplete.Checked; } set { ch_TrainingComplete.Checked = value; } }
        public string Snils { get { return tb_Snils.Text.Trim(); } set { tb_Snils.Text = value; } }

        /// <summary>
        /// The empty default handlers let the constructor's lambdas raise these events without a
        /// null check.
        /// </summary>
        public event EventHandler OnDublicateFilter = delegate { };
        public event EventHandler<CustomEventArgs<Guid[]>> OnDeleteGroup = delegate { };
        public event EventHandler ShowLocks = delegate { };
        public event EventHandler OnWorkerPositionChanged = delegate { };
        public event EventHandler Refresh = delegate { };
        public event EventHandler AutoBindPpeChanged = delegate { };
        public event EventHandler OnAccreditationClick = delegate { };
        public event EventHandler OnHolidaysAdd = delegate { };
        public event EventHandler<CustomEventArgs<Guid[]>> OnCertificatesIssuance = delegate { };

        #endregion

        /// <summary>
        /// Name of the card report this control supplies to its base class.
        /// </summary>
        protected override string ReportName
        {
            get { return "PPEWorkerCardReport"; }
        }
    }
}
