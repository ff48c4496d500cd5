/*
 * A toolbar of DevExpress buttons for a record card, plus a tab context menu that mirrors seven of
 * those buttons. The Visible/Enabled properties write to both the panel button and, where one
 * exists, its menu item, but read back only from the panel button. The constructor builds the
 * designer layout, forwards each button's click to a public event, then builds the context menu.
 * The host calls Setup with itself to choose which buttons show. Setup also creates the drop-down
 * behind the "additional" button, so ClearAdditional and AddAdditionalLink only work after Setup.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils.Menu;
using TORNETOR.Client.Dto.Interfaces;
using DevExpress.XtraEditors;
using RBD.Common.Interfaces;
using RBD.Common.Enums;

namespace RBD.Client.Forms.Controls.ControlCommon
{
    /// <summary>
    /// Контрол кнопок управления карточки
    /// </summary>
    public class CardButtonsControl : System.Windows.Forms.UserControl
    {
        #region Свойства
        #region Контекстное меню вкладки
        /// <summary>
        /// Built once by CreateContextMenu in the constructor; the property's setter is private, so
        /// callers cannot replace it.
        /// </summary>
        private ContextMenuStrip _tabContextMenu;
        public System.Windows.Forms.ContextMenuStrip TabContextMenu
        {
            get { return _tabContextMenu; }
            private set { _tabContextMenu = value; }
        }
        #endregion

        #region Пункты в контекстном меню вкладки
        /// <summary>
        /// These are assigned in CreateContextMenu, which the constructor runs, so the paired
        /// property setters below depend on construction having finished.
        /// </summary>
        private ToolStripItem _btAdd;
        private ToolStripItem _btEdit;
        private ToolStripItem _btSave;
        private ToolStripItem _btCancel;
        private ToolStripItem _btDelete;
        private ToolStripItem _btReport;
        private ToolStripItem _btAddOyBased;
        #endregion

        #region Пункты в панели кнопок
        /// <summary>
        /// Кнопки. Добавить
        /// </summary>
        [Browsable(false)]
        public bool AddVisible
        {
            get { return btnAdd.Visible; }
            // The chained assignment sets the menu item first, then the panel button. The getter
            // uses the WinForms Visible getter, which reads false while the control's parent is
            // hidden, even after this setter was given true.
            set { btnAdd.Visible = _btAdd.Visible = value; }
        }
        [Browsable(false)]
        public bool AddEnabled
        {
            get { return btnAdd.Enabled; }
            set { btnAdd.Enabled = _btAdd.Enabled = value; }
        }

        /// <summary>
        /// Кнопки. Изменить
        /// </summary>
        [Browsable(false)]
        public bool EditVisible { 
            get { return btnEdit.Visible; } 
            set { btnEdit.Visible = _btEdit.Visible = value; } }
        [Browsable(false)]
        public bool EditEnabled
        {
            get { return btnEdit.Enabled; }
            set { btnEdit.Enabled = _btEdit.Enabled = value; }
        }

        /// <summary>
        /// Кнопки. Сохранить
        /// </summary>
        [Browsable(false)]
        public bool SaveVisible 
        { 
            get { return btnSave.Visible; } 
            set { btnSave.Visible = _btSave.Visible = value; } }
        [Browsable(false)]
        public bool SaveEnabled 
        { 
            get { return btnSave.Enabled; } 
            set { btnSave.Enabled = _btSave.Enabled = value; } }

        /// <summary>
        /// Кнопки. Удалить
        /// </summary>
        [Browsable(false)]
        public bool DeleteVisible 
        { 
            get { return btnDelete.Visible; } 
            set { btnDelete.Visible = _btDelete.Visible = value; } }
        [Browsable(false)]
        public bool DeleteEnabled 
        { 
            get { return btnDelete.Enabled; } 
            set { btnDelete.Enabled = _btDelete.Enabled = value; } }

        /// <summary>
        /// Кнопки. Отменить
        /// </summary>
        [Browsable(false)]
        public bool CancelVisible 
        { 
            get { return btnCancel.Visible; } 
            set { btnCancel.Visible = _btCancel.Visible = value; } }
        [Browsable(false)]
        public bool CancelEnabled 
        { 
            get { return btnCancel.Enabled; } 
            set { btnCancel.Enabled = _btCancel.Enabled = value; } }

        /// <summary>
        /// Кнопки. Отчет
        /// </summary>
        [Browsable(false)]
        public bool ReportVisible 
        { 
            get { return btnReport.Visible; } 
            set { btnReport.Visible = _btReport.Visible = value; } }
        [Browsable(false)]
        public bool ReportEnabled 
        { 
            get { return btnReport.Enabled; } 
            set { btnReport.Enabled = _btReport.Enabled = value; } }

        /// <summary>
        /// Кнопки. Восстановить
        /// </summary>
        [Browsable(false)]
        public bool RestoreVisible { get { return btnRestore.Visible; } set { btnRestore.Visible = value; } }
        /// <summary>
        /// Restore, History, Additional, Locks, Sync, Previous, Next and MarkBad have no
        /// context-menu item, so their properties change only the panel button.
        /// </summary>
        [Browsable(false)]
        public bool RestoreEnabled { get { return btnRestore.Enabled; } set { btnRestore.Enabled = value; } }

        /// <summary>
        /// Кнопки. История
        /// </summary>
        [Browsable(false)]
        public bool HistoryVisible { get { return btnHistory.Visible; } set { btnHistory.Visible = value; } }
        [Browsable(false)]
        public bool HistoryEnabled { get { return btnHistory.Enabled; } set { btnHistory.Enabled = value; } }

        /// <summary>
        /// Кнопки. Добавить на основе ОУ
        /// </summary>
        [Browsable(false)]
        public bool AddStationOUVisible 
        { 
            get { return btnAddStationOU.Visible; } 
            // Paired with the menu item captioned "Добавить на основе ОО", the same text as the
            // panel button.
            set { btnAddStationOU.Visible = _btAddOyBased.Visible = value; } 
        }
        [Browsable(false)]
        public bool AddStationOUEnabled 
        { 
            get { return btnAddStationOU.Enabled; } 
            set { btnAddStationOU.Enabled = _btAddOyBased.Enabled = value; } 
        }

        /// <summary>
        /// Кнопка вызова дополнительных ссылок
        /// </summary>
        [Browsable(false)]
        public bool AdditionalVisible { get { return btnAdditional.Visible; } set { btnAdditional.Visible = value; } }
        [Browsable(false)]
        public bool AdditionalEnabled { get { return btnAdditional.Enabled; } set { btnAdditional.Enabled = value; } }
        #endregion

        #region Кнопка дополнительных ссылок
        [Browsable(false)]
        private void btnAdditional_Click(object sender, EventArgs e)
        {
            // Clicking the main part of the button also opens the drop-down, so the whole button
            // behaves as a menu opener.
            btnAdditional.ShowDropDown();
        }

        /// <summary>
        /// Контрол дополнительных ссылок
        /// </summary>
        private DXPopupMenu AdditionalMenu
        {
            get
            {
                // The as-cast yields null while DropDownControl is unset or is not a DXPopupMenu,
                // which is the state before Setup has run.
                return btnAdditional.DropDownControl as DXPopupMenu;
            }
        }

        /// <summary>
        /// Очищает дополнительные ссылки
        /// </summary>
        public void ClearAdditional()
        {
            // Setup replaces the popup with a new empty one, so links added before a later Setup
            // call are lost.
            AdditionalMenu.Items.Clear();
        }

        /// <summary>
        /// Добавляет дополнительные ссылки
        /// </summary>
        public void AddAdditionalLink(string caption, EventHandler eventHandler)
        {
            // Each call appends an item without checking for duplicates; the handler runs when the
            // user picks that item.
            AdditionalMenu.Items.Add(new DXMenuItem(caption, eventHandler));
        }
        #endregion

        #region Кнопка блокировок
        [Browsable(false)]
        public bool LocksVisible { get { return btnLocks.Visible; } set { btnLocks.Visible = value; } }
        [Browsable(false)]
        public bool LocksEnabled { get { return btnLocks.Enabled; } set { btnLocks.Enabled = value; } }
        #endregion

        [Browsable(false)]
        public bool SyncVisible { get { return btnSync.Visible; } set { btnSync.Visible = value; } }
        [Browsable(false)]
        public bool SyncEnabled { get { return btnSync.Enabled; } set { btnSync.Enabled = value; } }

        [Browsable(false)]
        public bool PreviousVisible { get { return btnPrevious.Visible; } set { btnPrevious.Visible = value; } }
        [Browsable(false)]
        public bool NextVisible { get { return btnNext.Visible; } set { btnNext.Visible = value; } }

        [Browsable(false)]
        public bool PreviousEnabled { get { return btnPrevious.Enabled; } set { btnPrevious.Enabled = value; } }
        [Browsable(false)]
        public bool NextEnabled { get { return btnNext.Enabled; } set { btnNext.Enabled = value; } }

        [Browsable(false)]
        public bool MarkBadVisible { get { return btnMarkBad.Visible; } set { btnMarkBad.Visible = value; } }
        [Browsable(false)]
        public bool MarkBadEnabled { get { return btnMarkBad.Enabled; } set { btnMarkBad.Enabled = value; } }

        /// <summary>
        /// BlockCertButton* and MarkBad* are two names for the same btnMarkBad button, whose
        /// default caption is "Сломан".
        /// </summary>
        public string BlockCertButtonCaption { get { return btnMarkBad.Text; } set { btnMarkBad.Text = value; } }
        public bool BlockCertButtonEnabled { get { return btnMarkBad.Enabled; } set { btnMarkBad.Enabled = value; } }

        /// <summary>
        /// Overrides the designer caption "Далее".
        /// </summary>
        public string NextButtonCaption { get { return btnNext.Text; } set { btnNext.Text = value; } }
        #endregion

        #region Проверка прав пользователя
        /// <summary>
        /// Поверка прав пользователя
        /// </summary>
        protected static IConfigService ConfigService
        {
            // Resolved from the container on every access rather than cached.
            get { return WinsdorContainer.GetContainer.Resolve<IConfigService>(); }
        }

        protected IKeyCode Key
        {
            get
            {
                return WinsdorContainer.GetContainer.Resolve<IKeyCode>();
            }
        }
        #endregion

        #region Настройка кнопок в зависимости от типа контрола
        //Настройка повидимости и прочего
        public void Setup(Control parent)
        {
            #region Кнопки настраиваются по умолчаию
            // Hides ten buttons on every call, and hiding Save and Cancel also hides their menu
            // items. Add, Edit, Delete, Report and Additional are only ever switched off below and
            // never back on, so a second Setup call with a different host keeps them hidden.
            SaveVisible = false;
            CancelVisible = false;
            RestoreVisible = false;
            HistoryVisible = false;
            AddStationOUVisible = false;
            LocksVisible = false;
            SyncVisible = false;
            PreviousVisible = false;
            NextVisible = false;
            MarkBadVisible = false;
            #endregion

            // A new popup is created on each call; this is what AdditionalMenu returns from then
            // on.
            btnAdditional.DropDownControl = new DevExpress.Utils.Menu.DXPopupMenu();

            // Each test amounts to "parent is X", and only the first matching branch runs. A null
            // parent, or one of none of the listed types, keeps just the defaults above.
            if ((parent as UsersViewControl) is UsersViewControl)
            {
                ReportVisible = false;
                AdditionalVisible = false;
            }
            else if ((parent as RolesViewSborControl) is RolesViewSborControl)
            {
                ReportVisible = false;
                AdditionalVisible = false;
            }
            else if ((parent as PPECardControl) is PPECardControl)
            {
                // This is the only branch that shows the "add based on" button and its menu item.
                AddStationOUVisible = true;
                // The locks button is shown only when the key is VALNOREN or MOYO.
                LocksVisible = Key.IsValnoren || Key.IsMoyo;
                // Visibility follows the module flag rather than the user's key.
                HistoryVisible = RBD.Client.Services.Modules.SborObjectHistory;
            }
            else if ((parent as ParticipantsControl) is ParticipantsControl)
            {
                // Unlike the other card branches, history here depends on the configured
                // connection type being MSC.
                HistoryVisible = ConfigService.ConnectionType == ConnectionType.MSC;
                LocksVisible = Key.IsValnoren || Key.IsMoyo;
            }
            else if ((parent as PPEWorkersCardControl) is PPEWorkersCardControl)
            {
                LocksVisible = Key.IsValnoren || Key.IsMoyo;
                HistoryVisible = RBD.Client.Services.Modules.SborObjectHistory;
            }
            else if ((parent as ExpertsCardControl) is ExpertsCardControl)
            {
                HistoryVisible = RBD.Client.Services.Modules.SborObjectHistory;
            }
            else if ((parent as YOCardControl) is YOCardControl)
            {
                HistoryVisible = RBD.Client.Services.Modules.SborObjectHistory;
            }
            else if ((parent as MOYOCardControl) is MOYOCardControl)
            {
                AdditionalVisible = false;
            }
            else if ((parent as PPOICardControl) is PPOICardControl)
            {
                AdditionalVisible = false;
            }
            else if ((parent as ATECardControl) is ATECardControl)
            {
                AdditionalVisible = false;
            }
            else if ((parent as OrganizationRolesCardControl) is OrganizationRolesCardControl)
            {
                ReportVisible = false;
                AdditionalVisible = false;
            }
            else if ((parent as ExamRequestCardControl) is ExamRequestCardControl)
            {
                // Exam requests swap the whole edit set for Sync and Cancel. Setting CancelVisible
                // to true also shows the Cancel context-menu item.
                AddVisible = false;
                EditVisible = false;
                DeleteVisible = false;
                ReportVisible = false;
                AdditionalVisible = false;

                SyncVisible = true;
                CancelVisible = true;
            }
            else if ((parent as CertificatesCardControl) is CertificatesCardControl)
            {
                ReportVisible = false;
                AdditionalVisible = false;

                // Certificates get record navigation and the mark-bad button instead of report and
                // additional links.
                PreviousVisible = true;
                NextVisible = true;
                MarkBadVisible = true;
            }
        }
        #endregion

        #region События
        /// <summary>
        /// Each event starts with an empty delegate, so the forwarding lambdas can raise it without
        /// a null check even when nobody has subscribed.
        /// </summary>
        public event EventHandler OnAddClick = delegate { };
        public event EventHandler OnEditClick = delegate { };
        public event EventHandler OnSaveClick = delegate { };
        public event EventHandler OnDeleteClick = delegate { };
        public event EventHandler OnCancelClick = delegate { };
        public event EventHandler OnReportClick = delegate { };
        /// <summary>
        /// Raised by btnRestore.
        /// </summary>
        public event EventHandler OnResoreClick = delegate { };
        public event EventHandler OnHistoryClick = delegate { };
        public event EventHandler OnAddStationOUClick = delegate { };
        /// <summary>
        /// Forwards DevExpress's ShowDropDownControl from btnAdditional, letting a subscriber act
        /// just before the drop-down appears.
        /// </summary>
        public event DevExpress.XtraEditors.ShowDropDownControlEventHandler ShowAdditionalMenu = delegate { };
        public event EventHandler OnLocksClick = delegate { };
        public event EventHandler OnSyncClick = delegate { };
        public event EventHandler OnNextClick = delegate { };
        public event EventHandler OnPreviousClick = delegate { };
        public event EventHandler OnMarkBadClick = delegate { };
        #endregion

        #region Контекстное меню
        /// <summary>
        /// Menu items are raised through the same events as the panel buttons, so a subscriber can
        /// tell the two apart only by sender: a ToolStripItem here, a SimpleButton on the panel.
        /// </summary>
        private void CreateContextMenu()
        {
            TabContextMenu = new ContextMenuStrip();
            _btAdd = TabContextMenu.Items.Add("Добавить");
            _btAdd.Click += new EventHandler((s, e) => OnAddClick(s, e));
            _btAddOyBased = TabContextMenu.Items.Add("Добавить на основе ОО");
            _btAddOyBased.Click += new EventHandler((s, e) => OnAddStationOUClick(s, e));
            _btEdit = TabContextMenu.Items.Add("Изменить");
            _btEdit.Click += new EventHandler((s,e)=>OnEditClick(s,e));
            _btSave = TabContextMenu.Items.Add("Сохранить");
            // Starts hidden, matching the hidden Save button after Setup; SaveVisible toggles both
            // together.
            _btSave.Visible = false;
            _btSave.Click += new EventHandler((s,e)=>OnSaveClick(s,e));
            _btCancel = TabContextMenu.Items.Add("Отмена");
            // Starts hidden for the same reason; only the ExamRequestCardControl branch of Setup
            // shows it.
            _btCancel.Visible = false;
            _btCancel.Click += new EventHandler((s,e)=>OnCancelClick(s,e));
            _btDelete = TabContextMenu.Items.Add("Удалить");
            _btDelete.Click += new EventHandler((s,e)=>OnDeleteClick(s,e));
            _btReport = TabContextMenu.Items.Add("Отчет");
            _btReport.Click += new EventHandler((s,e)=>OnReportClick(s,e));
        }

        public void JoinContextMenu(DevExpress.XtraTab.XtraTabControl tabControl)
        {
            // TabContextMenu already exists once the constructor has run, so this can be called
            // any time after construction; the helper reference is not kept here.
            ClipboardCopierHelper whatever = new ClipboardCopierHelper(tabControl, TabContextMenu);
        }
        #endregion

        /// <summary>
        /// InitializeComponent must run first because the handlers below attach to button fields it
        /// creates; CreateContextMenu runs last.
        /// </summary>
        public CardButtonsControl()
        {
            InitializeComponent();
            btnAdd.Click += (s, e) => OnAddClick(s, e);
            btnEdit.Click += (s, e) => OnEditClick(s, e);
            btnSave.Click += (s, e) => OnSaveClick(s, e);
            btnDelete.Click += (s, e) => OnDeleteClick(s, e);
            btnCancel.Click += (s, e) => OnCancelClick(s, e);
            btnReport.Click += (s, e) => OnReportClick(s, e);
            btnRestore.Click += (s, e) => OnResoreClick(s, e);
            btnHistory.Click += (s, e) => OnHistoryClick(s, e);
            btnAddStationOU.Click += (s, e) => OnAddStationOUClick(s, e);
            // For btnAdditional the drop-down event is forwarded rather than Click, since Click is
            // already wired to open the drop-down.
            btnAdditional.ShowDropDownControl += (s, e) => ShowAdditionalMenu(s, e);
            btnLocks.Click += (s, e) => OnLocksClick(s, e);
            btnSync.Click += (s, e) => OnSyncClick(s, e);
            btnPrevious.Click += (s, e) => OnPreviousClick(s, e);
            btnNext.Click += (s, e) => OnNextClick(s, e);
            btnMarkBad.Click += (s, e) => OnMarkBadClick(s, e);
            CreateContextMenu();
        }
        #region Dispose
        protected override void Dispose(bool disposing)
        {
            // components owns toolTip1; the child controls are disposed by the base call.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Код конструктора компонентов
        /// <summary>
        /// Designer-created controls; they are null until InitializeComponent runs.
        /// </summary>
        private DevExpress.XtraEditors.PanelControl pn_Buttons;
        private DevExpress.XtraEditors.DropDownButton btnAdditional;
        private System.Windows.Forms.ToolTip toolTip1;
        private SimpleButton btnAdd;
        private SimpleButton btnEdit;
        private SimpleButton btnSave;
        private SimpleButton btnDelete;
        private SimpleButton btnCancel;
        private SimpleButton btnReport;
        private SimpleButton btnRestore;
        private SimpleButton btnHistory;
        private SimpleButton btnAddStationOU;
        private SimpleButton btnLocks;
        private SimpleButton btnSync;
        private SimpleButton btnNext;
        private SimpleButton btnPrevious;
        private SimpleButton btnMarkBad;
        /// <summary>
        /// Container for non-visual components (the tooltip), released in Dispose.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// All buttons are docked Left, and the control added last is docked first, so btnSync ends
        /// up leftmost at x = 2. Next comes btnAdd at 132 (2 + Sync's width of 130), and btnMarkBad
        /// is last at 1452. A hidden button gives up its slot, and the ones to its right shift
        /// left.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pn_Buttons = new DevExpress.XtraEditors.PanelControl();
            this.btnMarkBad = new DevExpress.XtraEditors.SimpleButton();
            this.btnNext = new DevExpress.XtraEditors.SimpleButton();
            this.btnPrevious = new DevExpress.XtraEditors.SimpleButton();
            this.btnAdditional = new DevExpress.XtraEditors.DropDownButton();
            this.btnLocks = new DevExpress.XtraEditors.SimpleButton();
            this.btnAddStationOU = new DevExpress.XtraEditors.SimpleButton();
            this.btnHistory = new DevExpress.XtraEditors.SimpleButton();
            this.btnRestore = new DevExpress.XtraEditors.SimpleButton();
            this.btnReport = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.btnDelete = new DevExpress.XtraEditors.SimpleButton();
            this.btnSave = new DevExpress.XtraEditors.SimpleButton();
            this.btnEdit = new DevExpress.XtraEditors.SimpleButton();
            this.btnAdd = new DevExpress.XtraEditors.SimpleButton();
            this.btnSync = new DevExpress.XtraEditors.SimpleButton();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.pn_Buttons)).BeginInit();
            this.pn_Buttons.SuspendLayout();
            this.SuspendLayout();
            // 
            // pn_Buttons
            // 
            this.pn_Buttons.Controls.Add(this.btnMarkBad);
            this.pn_Buttons.Controls.Add(this.btnNext);
            this.pn_Buttons.Controls.Add(this.btnPrevious);
            this.pn_Buttons.Controls.Add(this.btnAdditional);
            this.pn_Buttons.Controls.Add(this.btnLocks);
            this.pn_Buttons.Controls.Add(this.btnAddStationOU);
            this.pn_Buttons.Controls.Add(this.btnHistory);
            this.pn_Buttons.Controls.Add(this.btnRestore);
            this.pn_Buttons.Controls.Add(this.btnReport);
            this.pn_Buttons.Controls.Add(this.btnCancel);
            this.pn_Buttons.Controls.Add(this.btnDelete);
            this.pn_Buttons.Controls.Add(this.btnSave);
            this.pn_Buttons.Controls.Add(this.btnEdit);
            this.pn_Buttons.Controls.Add(this.btnAdd);
            this.pn_Buttons.Controls.Add(this.btnSync);
            this.pn_Buttons.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pn_Buttons.Location = new System.Drawing.Point(0, 0);
            this.pn_Buttons.Name = "pn_Buttons";
            this.pn_Buttons.Size = new System.Drawing.Size(1600, 29);
            this.pn_Buttons.TabIndex = 3;
            // 
            // btnMarkBad
            // 
            this.btnMarkBad.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnMarkBad.Location = new System.Drawing.Point(1452, 2);
            this.btnMarkBad.Name = "btnMarkBad";
            this.btnMarkBad.Size = new System.Drawing.Size(94, 25);
            this.btnMarkBad.TabIndex = 55;
            this.btnMarkBad.Text = "Сломан";
            this.toolTip1.SetToolTip(this.btnMarkBad, "Сломан");
            // 
            // btnNext
            // 
            this.btnNext.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnNext.Location = new System.Drawing.Point(1358, 2);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(94, 25);
            this.btnNext.TabIndex = 54;
            this.btnNext.Text = "Далее";
            this.toolTip1.SetToolTip(this.btnNext, "Далее");
            // 
            // btnPrevious
            // 
            this.btnPrevious.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnPrevious.Location = new System.Drawing.Point(1264, 2);
            this.btnPrevious.Name = "btnPrevious";
            this.btnPrevious.Size = new System.Drawing.Size(94, 25);
            this.btnPrevious.TabIndex = 53;
            this.btnPrevious.Text = "Назад";
            this.toolTip1.SetToolTip(this.btnPrevious, "Назад");
            // 
            // btnAdditional
            // 
            this.btnAdditional.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnAdditional.Location = new System.Drawing.Point(1097, 2);
            this.btnAdditional.Name = "btnAdditional";
            this.btnAdditional.Size = new System.Drawing.Size(167, 25);
            this.btnAdditional.TabIndex = 40;
            this.btnAdditional.Text = "Дополнительно";
            this.btnAdditional.Click += new System.EventHandler(this.btnAdditional_Click);
            // 
            // btnLocks
            // 
            this.btnLocks.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnLocks.Image = global::RBD.Client.Properties.Resources._lock;
            this.btnLocks.Location = new System.Drawing.Point(1003, 2);
            this.btnLocks.Name = "btnLocks";
            this.btnLocks.Size = new System.Drawing.Size(94, 25);
            this.btnLocks.TabIndex = 51;
            this.btnLocks.Text = "Блокировки";
            this.toolTip1.SetToolTip(this.btnLocks, "Просмотр блокировок");
            // 
            // btnAddStationOU
            // 
            this.btnAddStationOU.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnAddStationOU.Image = global::RBD.Client.Properties.Resources.add;
            this.btnAddStationOU.Location = new System.Drawing.Point(847, 2);
            this.btnAddStationOU.Name = "btnAddStationOU";
            this.btnAddStationOU.Size = new System.Drawing.Size(156, 25);
            this.btnAddStationOU.TabIndex = 50;
            this.btnAddStationOU.Text = "Добавить на основе ОО";
            this.toolTip1.SetToolTip(this.btnAddStationOU, "Добавить новую запись на основе ОО (Ctrl+M)");
            // 
            // btnHistory
            // 
            this.btnHistory.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnHistory.Image = global::RBD.Client.Properties.Resources.time;
            this.btnHistory.Location = new System.Drawing.Point(713, 2);
            this.btnHistory.Name = "btnHistory";
            this.btnHistory.Size = new System.Drawing.Size(134, 25);
            this.btnHistory.TabIndex = 49;
            this.btnHistory.Text = "История изменений";
            // 
            // btnRestore
            // 
            this.btnRestore.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnRestore.Image = global::RBD.Client.Properties.Resources.reload;
            this.btnRestore.Location = new System.Drawing.Point(609, 2);
            this.btnRestore.Name = "btnRestore";
            this.btnRestore.Size = new System.Drawing.Size(104, 25);
            this.btnRestore.TabIndex = 48;
            this.btnRestore.Text = "Восстановить";
            // 
            // btnReport
            // 
            this.btnReport.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnReport.Image = global::RBD.Client.Properties.Resources.info;
            this.btnReport.Location = new System.Drawing.Point(534, 2);
            this.btnReport.Name = "btnReport";
            this.btnReport.Size = new System.Drawing.Size(75, 25);
            this.btnReport.TabIndex = 47;
            this.btnReport.Text = "Отчет";
            this.toolTip1.SetToolTip(this.btnReport, "Сформировать отчёт с данными записи (Ctrl+R)");
            // 
            // btnCancel
            // 
            this.btnCancel.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnCancel.Image = global::RBD.Client.Properties.Resources.stop;
            this.btnCancel.Location = new System.Drawing.Point(459, 2);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 25);
            this.btnCancel.TabIndex = 46;
            this.btnCancel.Text = "Отмена";
            this.toolTip1.SetToolTip(this.btnCancel, "Не сохранять сделанные изменения (Escape)");
            // 
            // btnDelete
            // 
            this.btnDelete.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnDelete.Image = global::RBD.Client.Properties.Resources.trash;
            this.btnDelete.Location = new System.Drawing.Point(384, 2);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(75, 25);
            this.btnDelete.TabIndex = 45;
            this.btnDelete.Text = "Удалить";
            this.toolTip1.SetToolTip(this.btnDelete, "Удалить запись (Delete)");
            // 
            // btnSave
            // 
            this.btnSave.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnSave.Image = global::RBD.Client.Properties.Resources.save;
            this.btnSave.Location = new System.Drawing.Point(298, 2);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(86, 25);
            this.btnSave.TabIndex = 44;
            this.btnSave.Text = "Сохранить";
            this.toolTip1.SetToolTip(this.btnSave, "Сохранить сделанные изменения (Ctrl + S)");
            // 
            // btnEdit
            // 
            this.btnEdit.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnEdit.Image = global::RBD.Client.Properties.Resources.file_edit;
            this.btnEdit.Location = new System.Drawing.Point(215, 2);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new System.Drawing.Size(83, 25);
            this.btnEdit.TabIndex = 43;
            this.btnEdit.Text = "Изменить";
            this.toolTip1.SetToolTip(this.btnEdit, "Изменить запись (Enter)");
            // 
            // btnAdd
            // 
            this.btnAdd.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnAdd.Image = global::RBD.Client.Properties.Resources.add;
            this.btnAdd.Location = new System.Drawing.Point(132, 2);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(83, 25);
            this.btnAdd.TabIndex = 42;
            this.btnAdd.Text = "Добавить";
            this.toolTip1.SetToolTip(this.btnAdd, "Добавить новую запись (Ctrl + N)");
            // 
            // btnSync
            // 
            this.btnSync.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnSync.Image = global::RBD.Client.Properties.Resources.reload;
            this.btnSync.Location = new System.Drawing.Point(2, 2);
            this.btnSync.Name = "btnSync";
            this.btnSync.Size = new System.Drawing.Size(130, 25);
            this.btnSync.TabIndex = 52;
            this.btnSync.Text = "Синхронизировать";
            // 
            // toolTip1
            // 
            this.toolTip1.AutoPopDelay = 3000;
            this.toolTip1.InitialDelay = 1000;
            this.toolTip1.ReshowDelay = 500;
            this.toolTip1.ShowAlways = true;
            // 
            // CardButtonsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pn_Buttons);
            this.Name = "CardButtonsControl";
            this.Size = new System.Drawing.Size(1600, 29);
            ((System.ComponentModel.ISupportInitialize)(this.pn_Buttons)).EndInit();
            this.pn_Buttons.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
