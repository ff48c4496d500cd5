/*
 * Card for educational organizations: a grid of schools above tab pages of fields built through
 * CardLayout, with read/write properties through which a presenter loads and collects every field.
 * Dictionary dialogs for МСУ and АТЕ are created on each selector click from the current region
 * and МСУ numbers, and the choices land in two Guid fields. SwitchToMode and the code setters
 * combine the mode, the access key and the virtual-school flag to decide which editors can be
 * edited. Rebuild writes a school row to the grid and refills the fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;
using RBD.Client.Common;
using RBD.Client.Common.Entity;
using RBD.Client.Common.Enums;
using RBD.Client.Domain;
using RBD.Client.Domain.View;
using RBD.Client.Forms.Controls.ControlCommon;
using RBD.Client.Forms.Controls.MVP;
using RBD.Client.Forms.Dialogs;
using RBD.Client.Forms.Dialogs.MVP;
using RBD.Common.Enums;

// Элемент карточки ОО (образовательная организация)

namespace RBD.Client.Forms.Controls
{
    /// <summary>
    /// Карточка ОО: таблица ОО и вкладки выбранной (общие сведения, руководство и контакты,
    /// лицензия и аккредитация, признаки). Устроена как карточка МСУ через CardLayout.
    /// </summary>
    [SecureAccess(ObjectType = SecureObjectType.School, AvailablePermissions = Permissions.All ^ Permissions.Calibrate, CanRestore = true)]
    public class YOCardControl : UserControlSbor, IYOCard
    {
        /// <summary>
        /// The layout's tab control, kept so SwitchToMode can lock the editors on every page at
        /// once.
        /// </summary>
        private readonly XtraTabControl xtraTabControl1;
        private readonly RbdTextEdit tb_code;
        private readonly TextEditUpperLetter tb_Name;
        private readonly TextEditUpperLetter tb_ShortName;
        private readonly DictionarySelector moyoSelector;
        private readonly DictionarySelector areaSelector;
        private readonly LookUpEdit cb_SchoolType;
        private readonly LookUpEdit cb_SchoolKind;
        private readonly LookUpEdit cb_SchoolProperty;
        private readonly LookUpEdit cb_TownType;
        private readonly RbdTextEdit tb_People11;
        private readonly RbdTextEdit tb_People9;
        private readonly TextEdit tb_Stations;
        private readonly ButtonEdit tb_LawAddress;
        private readonly ButtonEdit tb_FactAddress;
        private readonly RbdTextEditInfo tb_Phones;
        private readonly RbdTextEditInfo tb_Faxs;
        private readonly RbdTextEditInfo tb_Mails;
        private readonly RbdTextEditInfo tb_WWW;
        private readonly TextEditUpperLetter tb_ChargeFIO;
        private readonly TextEditUpperLetter tb_DPosition;
        private readonly TextEditUpperLetter tb_FIOEGE;
        private readonly RbdTextEditInfo tb_ChargePhones;
        private readonly RbdTextEditInfo tb_ChargeMails;
        private readonly TextEdit tb_LicRegNo;
        private readonly DateEdit de_LicIssue;
        private readonly DateEdit de_LicFinishing;
        private readonly TextEdit tb_RegNoAcc;
        private readonly DateEdit de_AccIssue;
        private readonly DateEdit de_AccFinishing;
        private readonly CheckEdit ch_IsTOM;
        private readonly CheckEdit ch_IsHome;
        private readonly CheckEdit ch_NationalComponent;
        private readonly CheckEdit ch_RegistrationPoint;
        private readonly CheckEdit ch_OpusPoint;

        /// <summary>
        /// Ids picked in the МСУ and АТЕ selectors; null until a selection is made or the presenter
        /// sets them through SelectedGovernment and SelectedArea.
        /// </summary>
        private Guid? selectedGovernment;
        private Guid? selectedArea;
        /// <summary>
        /// Remembered so that both SwitchToMode and the IsVirtualSchoolDisabled setter apply the
        /// same rule to the registration-point box.
        /// </summary>
        private bool isVirtualSchoolDisabled;

        public YOCardControl()
        {
            // Grid columns, each given as a caption and a bound member name.
            var layout = new CardLayout(this, "ОО",
                CardLayout.Column("МСУ", "X3"),
                CardLayout.Column("АТЕ", "X4"),
                CardLayout.Column("Код", "SchoolCode"),
                CardLayout.Column("Краткое наименование", "ShortName"),
                CardLayout.Column("Руководитель", "X1.ChargeFIO"),
                CardLayout.Column("Телефоны", "Phones"),
                CardLayout.Column("Населённый пункт", "Township"),
                CardLayout.Column("Юридический адрес", "LawAddress"));
            xtraTabControl1 = layout.Tabs;
            // The first page and the contacts page scroll; the license and flags pages do not set
            // AutoScroll here.
            layout.Page.AutoScroll = true;
            // Fields follow the page order: general data here, then contacts, license and flags
            // after each AddPage.
            tb_code = layout.Field("Код ОО:", new RbdTextEdit { Name = "tb_code" }, 80);
            tb_Name = layout.Field("Полное наименование:", new TextEditUpperLetter { Name = "tb_Name" }, 450);
            tb_ShortName = layout.Field("Краткое наименование:", new TextEditUpperLetter { Name = "tb_ShortName" }, 450);
            moyoSelector = layout.Field("МСУ:", new DictionarySelector { Name = "moyoSelector", Title = "Справочник МСУ", AllowMultiselect = false }, 450);
            areaSelector = layout.Field("АТЕ:", new DictionarySelector { Name = "areaSelector", Title = "Справочник АТЕ", AllowMultiselect = false }, 450);
            cb_SchoolType = layout.Field("Тип ОО:", new LookUpEdit { Name = "cb_SchoolType" }, 300);
            cb_SchoolKind = layout.Field("Вид ОО:", new LookUpEdit { Name = "cb_SchoolKind" }, 300);
            cb_SchoolProperty = layout.Field("Организационно-правовая форма:", new LookUpEdit { Name = "cb_SchoolProperty" }, 300);
            cb_TownType = layout.Field("Тип населённого пункта:", new LookUpEdit { Name = "cb_TownType" }, 300);
            tb_People11 = layout.Field("Выпускников 11 классов:", new RbdTextEdit { Name = "tb_People11" }, 80);
            tb_People9 = layout.Field("Выпускников 9 классов:", new RbdTextEdit { Name = "tb_People9" }, 80);
            tb_Stations = layout.Field("ППЭ в ОО:", new TextEdit { Name = "tb_Stations" }, 300);
            // Read-only: the station list comes only from SetStationsCode.
            tb_Stations.Properties.ReadOnly = true;

            layout.AddPage("pageContacts", "Руководство и контакты").AutoScroll = true;
            tb_LawAddress = layout.Field("Юридический адрес:", new ButtonEdit { Name = "tb_LawAddress" }, 450);
            tb_FactAddress = layout.Field("Фактический адрес:", new ButtonEdit { Name = "tb_FactAddress" }, 450);
            tb_Phones = layout.Field("Телефоны:", new RbdTextEditInfo { Name = "tb_Phones" }, 300);
            tb_Faxs = layout.Field("Факсы:", new RbdTextEditInfo { Name = "tb_Faxs" }, 300);
            tb_Mails = layout.Field("E-mail:", new RbdTextEditInfo { Name = "tb_Mails" }, 300);
            tb_WWW = layout.Field("WWW:", new RbdTextEditInfo { Name = "tb_WWW" }, 300);
            tb_ChargeFIO = layout.Field("ФИО руководителя:", new TextEditUpperLetter { Name = "tb_ChargeFIO" }, 450);
            tb_DPosition = layout.Field("Должность руководителя:", new TextEditUpperLetter { Name = "tb_DPosition" }, 450);
            // The caption takes the application's short name from the resources.
            tb_FIOEGE = layout.Field(string.Format("Ответственный за {0}:", Resource.AplicationShortName), new TextEditUpperLetter { Name = "tb_FIOEGE" }, 450);
            tb_ChargePhones = layout.Field("Телефоны ответственного:", new RbdTextEditInfo { Name = "tb_ChargePhones" }, 300);
            tb_ChargeMails = layout.Field("E-mail ответственного:", new RbdTextEditInfo { Name = "tb_ChargeMails" }, 300);

            layout.AddPage("pageLicense", "Лицензия и аккредитация");
            tb_LicRegNo = layout.Field("Рег. номер лицензии:", new TextEdit { Name = "tb_LicRegNo" }, 200);
            de_LicIssue = layout.Field("Дата выдачи лицензии:", new DateEdit { Name = "de_LicIssue" }, 120);
            de_LicFinishing = layout.Field("Дата окончания лицензии:", new DateEdit { Name = "de_LicFinishing" }, 120);
            tb_RegNoAcc = layout.Field("Рег. номер свидетельства:", new TextEdit { Name = "tb_RegNoAcc" }, 200);
            de_AccIssue = layout.Field("Дата выдачи свидетельства:", new DateEdit { Name = "de_AccIssue" }, 120);
            de_AccFinishing = layout.Field("Дата окончания свидетельства:", new DateEdit { Name = "de_AccFinishing" }, 120);

            layout.AddPage("pageFlags", "Признаки");
            ch_IsTOM = layout.Field("ТОМ:", new CheckEdit { Name = "ch_IsTOM" }, 30);
            ch_IsHome = layout.Field("ОО на дому:", new CheckEdit { Name = "ch_IsHome" }, 30);
            ch_NationalComponent = layout.Field("Национальный компонент:", new CheckEdit { Name = "ch_NationalComponent" }, 30);
            ch_RegistrationPoint = layout.Field("Место регистрации:", new CheckEdit { Name = "ch_RegistrationPoint" }, 30);
            ch_OpusPoint = layout.Field("Место написания сочинения:", new CheckEdit { Name = "ch_OpusPoint" }, 30);

            // A new dialog presenter is built on each click, so it uses the RegionNumber and
            // MOYONumber current at that moment; the АТЕ dialog is given the region only.
            moyoSelector.OnClick += (a, b) => moyoSelector.Presenter = new GovernmentsDictionaryDialogPresenter(typeof(CommonDictionaryDialog), RegionNumber, MOYONumber);
            // The cast to Guid? turns the selector's single choice into the stored id, which the
            // presenter reads through SelectedGovernment.
            moyoSelector.OnSelect += (s, e) => selectedGovernment = (Guid?)moyoSelector.SingleSelection;
            areaSelector.OnClick += (a, b) => areaSelector.Presenter = new AreasDictionaryDialogPresenter(typeof(CommonDictionaryDialog), RegionNumber);
            areaSelector.OnSelect += (s, e) => selectedArea = (Guid?)areaSelector.SingleSelection;
            // These handlers only re-raise the card's events, whose empty default handlers mean no
            // null check is needed.
            cb_SchoolType.EditValueChanged += (s, e) => OnSchoolTypesChange(this, EventArgs.Empty);
            tb_LawAddress.ButtonClick += (s, e) => OnLawAddressEdit(this, EventArgs.Empty);
            tb_FactAddress.ButtonClick += (s, e) => OnFactAdressEdit(this, EventArgs.Empty);

            // Called after every editor and page exists.
            SetupControls(layout.Tabs, layout.Buttons, layout.Grid);
        }

        public override void SubscribeToEvents()
        {
            base.SubscribeToEvents();
            // Adds the search and clear-filter toolbar actions on top of the base subscriptions.
            Toolbar.SetAction(ContentToolbarActions.Search, ToolbarSearch);
            Toolbar.SetAction(ContentToolbarActions.FilterClear, ToolbarClearFilter);
        }

        public override void SwitchToMode(ControlMode mode)
        {
            base.SwitchToMode(mode);
            // Card fields are locked in view mode and unlocked for new and edit.
            xtraTabControl1.DisableControls(IsViewMode, "moyoSelector", "areaSelector");
            // The selectors are left out of DisableControls and follow their own rule: editable
            // only outside view mode and for a key that is not a school's.
            moyoSelector.IsEnable = areaSelector.IsEnable = !IsViewMode && !Key.IsSchool;
            // Set after DisableControls so the station list stays enabled in every mode; its text
            // is still read-only.
            tb_Stations.Enabled = true;
            // Both conditions must hold: for example, in edit mode with IsVirtualSchoolDisabled
            // true the box stays disabled.
            ch_RegistrationPoint.Enabled = !IsViewMode && !isVirtualSchoolDisabled;
            if (IsNewMode || IsEditMode)
            {
                // Focus goes to the code only when the card is being filled in, not in view mode.
                tb_code.Focus();
            }
        }

        public override bool AllowUpdateExceptCode
        {
            set
            {
                // The base flag is stored first, then the code box is re-locked. With value false
                // and a regional-centre key it is editable, while value true or any other key
                // makes it read-only.
                base.AllowUpdateExceptCode = value;
                // As on the MSU card: the code is editable only by the regional centre.
                tb_code.Properties.ReadOnly = value || !Key.IsValnoren;
            }
        }

        protected override string ReportName
        {
            get { return "SchoolCardReport"; }
        }

        private static int? ToNullableInt(string text)
        {
            // Blank or all-space text gives null; anything else is trimmed and handed to To<int>.
            return string.IsNullOrEmpty(text.Trim()) ? (int?)null : text.Trim().To<int>();
        }

        private static DateTime? GetDate(DateEdit edit)
        {
            // An empty editor gives null instead of its DateTime value.
            return edit.EditValue == null ? (DateTime?)null : edit.DateTime;
        }

        #region IYOCard

        public SchoolGridClass SelectedRow
        {
            // Falls back to SchoolGridClass.NullObject when no row, or a row of another type, is
            // selected, so callers get that object instead of null.
            get { return SelectedObject as SchoolGridClass ?? SchoolGridClass.NullObject; }
        }

        /// <summary>
        /// SwitchToMode applies the same key rule again together with the view-mode check, so the
        /// later call decides.
        /// </summary>
        public void SetupRegionAttributes(TORNETOR.Client.Dto.Interfaces.IKeyCode key)
        {
            // The school's own key sees the card of its school only; the selectors stay locked.
            moyoSelector.IsEnable = areaSelector.IsEnable = !key.IsSchool;
        }

        /// <summary>
        /// Region and МСУ numbers passed to the dictionary dialogs when a selector is clicked.
        /// </summary>
        public int? RegionNumber { get; set; }
        public Guid? MOYONumber { get; set; }
        public Guid? ATENumber { get; set; }

        /// <summary>
        /// Both boxes are on the flags page; only the registration box is also governed by mode and
        /// virtual-school state.
        /// </summary>
        public bool IsOpusExecuteSpecialPoint { get { return ch_OpusPoint.Checked; } set { ch_OpusPoint.Checked = value; } }
        public bool IsRegistrationSpecialPoint { get { return ch_RegistrationPoint.Checked; } set { ch_RegistrationPoint.Checked = value; } }

        /// <summary>
        /// Write-only: each list is handed to its lookup editor's Bind.
        /// </summary>
        public List<INameEntity<short>> RbdcSchoolPropertiesList { set { cb_SchoolProperty.Bind(value); } }
        public List<INameEntity<int>> RbdcTownTypesList { set { cb_TownType.Bind(value); } }
        public List<INameEntity<int>> RbdcSchoolTypesList { set { cb_SchoolType.Bind(value); } }
        public List<INameEntity<short>> RbdcSchoolKindsList { set { cb_SchoolKind.Bind(value); } }

        public short? RbdcSchoolPropertiesSelected
        {
            // Null when nothing is chosen; otherwise EditValue goes through Convert.ToInt16.
            get { return cb_SchoolProperty.EditValue == null ? (short?)null : Convert.ToInt16(cb_SchoolProperty.EditValue); }
            set { cb_SchoolProperty.EditValue = value; }
        }

        /// <summary>
        /// EditValueInt reads the town-type and school-type choices; a school-type change also
        /// raises OnSchoolTypesChange through the handler set in the constructor.
        /// </summary>
        public int? RbdcTownTypesSelected { get { return cb_TownType.EditValueInt(); } set { cb_TownType.EditValue = value; } }
        public int? RbdcSchoolTypesSelected { get { return cb_SchoolType.EditValueInt(); } set { cb_SchoolType.EditValue = value; } }

        public short? RbdcSchoolKindsSelected
        {
            get { return cb_SchoolKind.EditValue == null ? (short?)null : Convert.ToInt16(cb_SchoolKind.EditValue); }
            set { cb_SchoolKind.EditValue = value; }
        }

        /// <summary>
        /// The id and the selector's display are set separately: SelectedArea and
        /// SelectedGovernment change only the stored ids, and AreaName and GovernmentName change
        /// only what the selectors show.
        /// </summary>
        public Guid? SelectedArea { get { return selectedArea; } set { selectedArea = value; } }
        public Guid? SelectedGovernment { get { return selectedGovernment; } set { selectedGovernment = value; } }
        public INameEntity<Guid> AreaName { set { areaSelector.SetSelectedValue(value); } }
        public INameEntity<Guid> GovernmentName { set { moyoSelector.SetSelectedValue(value); } }

        public int SchoolCode
        {
            // Reads the trimmed text through To<int>; writing 0 clears the box, so zero and an
            // empty code look the same.
            get { return tb_code.Text.Trim().To<int>(); }
            set { tb_code.Text = value == 0 ? string.Empty : value.ToString(); }
        }

        /// <summary>
        /// Text properties trim on read and write the value as given.
        /// </summary>
        public string SchoolName { get { return tb_Name.Text.Trim(); } set { tb_Name.Text = value; } }
        public string ShortName { get { return tb_ShortName.Text.Trim(); } set { tb_ShortName.Text = value; } }
        /// <summary>
        /// Empty text maps to null and null to empty text; for example, "  " reads as null and 25
        /// writes "25".
        /// </summary>
        public int? People11 { get { return ToNullableInt(tb_People11.Text); } set { tb_People11.Text = value.HasValue ? value.ToString() : string.Empty; } }
        public int? People9 { get { return ToNullableInt(tb_People9.Text); } set { tb_People9.Text = value.HasValue ? value.ToString() : string.Empty; } }
        /// <summary>
        /// The buttons of these two editors raise OnFactAdressEdit and OnLawAddressEdit.
        /// </summary>
        public string FactAddress { get { return tb_FactAddress.Text.Trim(); } set { tb_FactAddress.Text = value; } }
        public string LawAddress { get { return tb_LawAddress.Text.Trim(); } set { tb_LawAddress.Text = value; } }
        public string PhonesEGE { get { return tb_Phones.Text.Trim(); } set { tb_Phones.Text = value; } }
        public string Faxs { get { return tb_Faxs.Text.Trim(); } set { tb_Faxs.Text = value; } }
        public string Mails { get { return tb_Mails.Text.Trim(); } set { tb_Mails.Text = value; } }
        public string WWW { get { return tb_WWW.Text.Trim(); } set { tb_WWW.Text = value; } }
        public string ChargeFIO { get { return tb_ChargeFIO.Text.Trim(); } set { tb_ChargeFIO.Text = value; } }
        public string DPosition { get { return tb_DPosition.Text.Trim(); } set { tb_DPosition.Text = value; } }
        public string FIOEGE { get { return tb_FIOEGE.Text.Trim(); } set { tb_FIOEGE.Text = value; } }
        public string ChargePhones { get { return tb_ChargePhones.Text.Trim(); } set { tb_ChargePhones.Text = value; } }
        public string ChargeMails { get { return tb_ChargeMails.Text.Trim(); } set { tb_ChargeMails.Text = value; } }
        public string LicRegNo { get { return tb_LicRegNo.Text.Trim(); } set { tb_LicRegNo.Text = value; } }
        /// <summary>
        /// Dates read as null when the editor is empty.
        /// </summary>
        public DateTime? LicIssueDate { get { return GetDate(de_LicIssue); } set { de_LicIssue.EditValue = value; } }
        public DateTime? LicFinishingDate { get { return GetDate(de_LicFinishing); } set { de_LicFinishing.EditValue = value; } }
        public DateTime? AccCertIssueDate { get { return GetDate(de_AccIssue); } set { de_AccIssue.EditValue = value; } }
        public DateTime? AccCertFinishingDate { get { return GetDate(de_AccFinishing); } set { de_AccFinishing.EditValue = value; } }
        public string RegNoAcc { get { return tb_RegNoAcc.Text.Trim(); } set { tb_RegNoAcc.Text = value; } }
        public bool IsTOM { get { return ch_IsTOM.Checked; } set { ch_IsTOM.Checked = value; } }
        public bool IsHome { get { return ch_IsHome.Checked; } set { ch_IsHome.Checked = value; } }
        public bool NationalComponent { get { return ch_NationalComponent.Checked; } set { ch_NationalComponent.Checked = value; } }

        public event EventHandler OnRefresh = delegate { };
        public event EventHandler OnLawAddressEdit = delegate { };
        public event EventHandler OnFactAdressEdit = delegate { };
        public event EventHandler OnSchoolTypesChange = delegate { };

        /// <summary>
        /// Поля карточки из строки представления ОО (v_SchoolCard).
        /// </summary>
        public void Rebuild(SchoolCard schoolCard)
        {
            // A null card leaves the grid and the fields unchanged.
            if (schoolCard == null) return;
            // The row is added or updated in the grid first, and the fields are refilled
            // afterwards.
            GridController.AddOrUpdateRow(new SchoolGridClass(schoolCard));
            PopulateInfo();
        }

        public void SetStationsCode(IEnumerable<RbdStations> stations)
        {
            // A null list gives empty text; codes are joined with a comma and a space, so stations
            // 101 and 205 give "101, 205".
            tb_Stations.Text = string.Join(", ", (stations ?? new RbdStations[0]).Select(x => x.StationCode.ToString()).ToArray());
        }

        public bool IsVirtualSchoolDisabled
        {
            get { return isVirtualSchoolDisabled; }
            set
            {
                isVirtualSchoolDisabled = value;
                // Applied at once using the current mode; SwitchToMode applies the same rule again
                // on each mode change.
                ch_RegistrationPoint.Enabled = !IsViewMode && !value;
            }
        }

        public bool LockCode
        {
            // Same rule as the AllowUpdateExceptCode setter, but without touching the base flag.
            set { tb_code.Properties.ReadOnly = value || !Key.IsValnoren; }
        }

        public int RowCount
        {
            get { return GridView.RowCount; }
        }

        #endregion
    }
}
