/*
 * Edits a participant's registration parameters: the school, the school they graduated from, the
 * region, category, education form, GIA admission and form, GIA results, disability and limitation
 * type. Assigning SchoolsSelected, OutcomingSchool or the category runs a shared chain
 * (ApplyAnotherSchoolLogic, SetRegionSelectorEnabled, UpdateEnabledOutcomingSchool) that decides
 * which selectors are enabled and may overwrite the region or the graduation school. The
 * regionRefresh flag is raised around region assignments made by code so that the region change
 * handler skips that chain. SwitchToMode reads CurrentMode, so the host sets CurrentMode before
 * calling it. Key, ConfigService and DateTimeService are resolved from the Windsor container on
 * every access.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Castle.Windsor;
using TORNETOR.Client.Dto.Interfaces;
using NHibernate;
using NHibernate.Criterion;
using RBD.Client.Common.Entity;
using RBD.Client.Domain;
using RBD.Client.Extensions;
using RBD.Client.Forms.Controls.ControlCommon;
using RBD.Client.Forms.Controls.MVP;
using RBD.Client.Forms.Dialogs;
using RBD.Client.Forms.Dialogs.MVP;
using RBD.Client.Services;
using RBD.Common;
using RBD.Common.Enums;
using RBD.Common.EventArgs;
using RBD.Common.Interfaces;

namespace RBD.Client.Forms.Controls.ParticipantControls
{
    public partial class ParticipantParamInfoControl : XtraUserControl, ILockPlanning, IParticipantAdditional, IParticipantOpusInfo
    {
        #region локальные

        /// <summary>
        /// Backing value of Enable.
        /// </summary>
        private bool _enable;
        private List<INameEntity<int>> _regionList;
        /// <summary>
        /// Filled lazily from Key.RegionCode the first time it is read while null.
        /// </summary>
        private int? _regionInDb;
        /// <summary>
        /// Non-null means an exam result exists; it shows opusResultLabel and hides the valid-test
        /// checkbox and link.
        /// </summary>
        private Domain.Consolidation.MarksQueries.OpusExamResult _opusExamResult;
        private Guid? _schoolsSelected;
        /// <summary>
        /// FromAnotherSchool compares this value with _schoolsSelected.
        /// </summary>
        private Guid? _outcomingSchool;
        /// <summary>
        /// True only while code assigns SelectedRegion itself, so cb_region_EditValueChanged
        /// returns at once and neither recomputes enabling nor clears OutcomingSchool.
        /// </summary>
        private bool regionRefresh = false;

        #endregion

        #region публичные

        /// <summary>
        /// While true, a region change does not clear OutcomingSchool.
        /// </summary>
        public bool IsLoading;

        /// <summary>
        /// Returning false cancels unchecking that Gia item in the popup list.
        /// </summary>
        public delegate bool GiaTypeUncheckingEventHandler(Gia gia);
        public event GiaTypeUncheckingEventHandler OnGiaTypeUnchecking;

        /// <summary>
        /// Raised with Rus or Math naming the checkbox that changed, not the combined
        /// GiaResultSelected value.
        /// </summary>
        public event Action<GiaAccept> OnGiaAcceptChanged;
        /// <summary>
        /// Events given an empty delegate can be raised without a null check; the others are
        /// null-checked where raised.
        /// </summary>
        public event EventHandler OnSchoolChanged = delegate { };
        public event EventHandler OnFromAnotherSchoolChanged = delegate { };
        public event EventHandler OnGiaTypeChanged;
        public event EventHandler<CustomEventArgs<bool>> OnGiaAllowedChaged = delegate { };
        public event EventHandler<DevExpress.XtraEditors.Controls.ChangingEventArgs> OnGiaAllowedChanging = delegate { };
        /// <summary>
        /// A public field rather than an event, so it can be reassigned or nulled;
        /// bt_CommentEdit_Click checks it for null.
        /// </summary>
        public EventHandler OnShowCommentDialog = delegate { };
        public event EventHandler ParticipantCategoyChanged = delegate { };

        /// <summary>
        /// Setting true reapplies the graduation-school rule at once; setting false only stores the
        /// value.
        /// </summary>
        public bool Enable
        {
            get { return _enable; }
            set
            {
                _enable = value;
                if (_enable)
                    RefreshAnotherSchoolRule();
            }
        }

        #endregion

        public ParticipantParamInfoControl()
        {
            // The statements after InitializeComponent replace the designer's captions and the
            // label1 position with the ones used at run time.
            InitializeComponent();

            giaTypeComboBoxEdit.Popup += giaTypeComboBoxEdit_Popup;

            label1.Text = "Форма ГИА:";
            giaAllowedCheckEdit.Text = "Допуск к ГИА";

            label1.Location = new System.Drawing.Point(37, 133);

            giaTypeComboBoxEdit.BindFlags<Gia>(Gia.None);

            // Without the documents module the documents button is hidden and cb_limit widens to
            // cb_region's width.
            if (!Services.Modules.ParticipantDocuments)
            {
                ovzDocsSimpleButton.Visible = false;

                cb_limit.Width = cb_region.Width;
            }
        }

        /// <summary>
        /// The list control is found through the popup window each time it opens. The handler is
        /// removed before it is added, so opening the same list again does not attach it twice.
        /// </summary>
        void giaTypeComboBoxEdit_Popup(object sender, EventArgs e)
        {
            var popup = (sender as DevExpress.Utils.Win.IPopupControl).PopupWindow as DevExpress.XtraEditors.Popup.PopupContainerForm;

            var clcContainer = popup.ActiveControl as DevExpress.XtraEditors.CheckedListBoxControl;
            if (clcContainer != null)
            {
                clcContainer.ItemChecking -= ddl_ItemChecking;
                clcContainer.ItemChecking += ddl_ItemChecking;
            }
        }

        /// <summary>
        /// Only unchecking is checked. The item value is an EnumDescription whose Value is cast to
        /// Gia. If no subscriber exists, the uncheck is allowed; a subscriber returning false
        /// cancels it.
        /// </summary>
        void ddl_ItemChecking(object sender, DevExpress.XtraEditors.Controls.ItemCheckingEventArgs e)
        {
            var clcContainer = sender as DevExpress.XtraEditors.CheckedListBoxControl;
            if (e.NewValue == System.Windows.Forms.CheckState.Unchecked)
            {
                var gia = (Gia)(((DevExpress.XtraEditors.Controls.ListBoxItem)(clcContainer.Items[e.Index])).Value as EnumDescription).Value;
                if (this.OnGiaTypeUnchecking != null)
                {
                    if (!this.OnGiaTypeUnchecking(gia))
                        e.Cancel = true;
                }
            }
        }

        public ControlMode CurrentMode { get; set; }

        protected override void OnLoad(EventArgs e)
        {
            // Runs on load rather than in the constructor. The comment button and its separator
            // are shown only when both Key conditions hold.
            new UserControlToolTipHelper(this);

            cb_limit.BindFlags<LimitPotencial>(LimitPotencial.None);

            cb_ParticipiantCategory.EditValueChanged += cb_ParticipiantCategory_EditValueChanged;

            bt_CommentEdit.Visible = buttonSeparatorPanelControl.Visible =
                Key.IsRennefen && Key.IsGiaDistrib();
            base.OnLoad(e);
        }

        /// <summary>
        /// Category 1; a null category gives false.
        /// </summary>
        bool IsSchoolLeaver
        {
            get { return ParticipiantCategorySelected == 1; }
        }

        #region реализация IAddParticipantView

        public Guid Participant
        {
            get;
            set;
        }

        public Guid? MOYONumber { get; set; }

        public Guid? OYNumber { get; set; }

        /// <summary>
        /// The setter rebinds cb_region to the new list.
        /// </summary>
        public List<INameEntity<int>> RegionList
        {
            get
            {
                return _regionList;
            }
            set
            {
                _regionList = value;
                cb_region.Bind(_regionList);
            }
        }

        /// <summary>
        /// Hidden from the designer, so it is not serialized into InitializeComponent.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden)]
        public int? RegionInDb
        {
            get
            {
                if (!_regionInDb.HasValue)
                    _regionInDb = Key.RegionCode;//скрытая обл по-умолчнаию - текущий регион ИС
                return _regionInDb;
            }
            set
            {
                _regionInDb = value;
            }
        }

        /// <summary>
        /// Casts the lookup's EditValue, which is null when nothing is chosen. Assigning it raises
        /// cb_region_EditValueChanged unless regionRefresh is set.
        /// </summary>
        public int? SelectedRegion
        {
            get
            {
                return (int?)cb_region.EditValue;
                
            }
            set
            {
                cb_region.EditValue = value;
            }
        }

        public int SelectedRegionAnother { get; set; }
        
        public string SchoolOutcomingName { get; set; }

        bool HasOpusResult { get { return _opusExamResult != null; } }

        /// <summary>
        /// Write-only. A Mark5 of Five gives green "Зачёт: " plus the exam date; any other mark
        /// gives red "Незачёт". The label is moved onto hasValidCheckCheckEdit's spot, which
        /// UpdateEnabledOutcomingSchool hides while a result exists.
        /// </summary>
        public Domain.Consolidation.MarksQueries.OpusExamResult OpusExamResult
        {
            set
            {
                _opusExamResult = value;
                opusResultLabel.Visible = _opusExamResult != null;
                if (value != null)
                {
                    opusResultLabel.ForeColor = _opusExamResult.Mark5 == Marks.Five
                        ? System.Drawing.Color.Green
                        : System.Drawing.Color.Red;
                    opusResultLabel.Text = string.Format("{0}: {1}",
                        _opusExamResult.Mark5 == Marks.Five
                            ? "Зачёт"
                            : "Незачёт",
                        _opusExamResult.ExamDate);
                    opusResultLabel.Location = hasValidCheckCheckEdit.Location;
                }
            }
        }

        /// <summary>
        /// Both null gives false; one null and the other set gives true. ApplyAnotherSchoolLogic
        /// makes them equal for category 1 at a non-virtual school.
        /// </summary>
        public bool FromAnotherSchool
        {
            get
            {
                return OutcomingSchool != SchoolsSelected;
            }
        }

        /// <summary>
        /// A null lookup value reads as None; the setter stores the enum as its int value.
        /// </summary>
        public LimitPotencial LimitPotencialTypeSelected
        {
            get
            {
                return cb_limit.EditValue == null ? LimitPotencial.None : (LimitPotencial)cb_limit.EditValue;
            }
            set
            {
                cb_limit.EditValue = (int)value;
            }
        }

        /// <summary>
        /// Maps the two checkboxes to one value: only rus checked gives Rus, both give Both,
        /// neither gives None. The setter clears both for None, and each changed box raises
        /// OnGiaAcceptChanged.
        /// </summary>
        public GiaAccept GiaResultSelected
        {
            get
            {
                return rus.Checked && math.Checked 
                    ? GiaAccept.Both 
                    : rus.Checked 
                        ? GiaAccept.Rus 
                        : math.Checked ? GiaAccept.Math : GiaAccept.None;
            }
            set
            {
                math.Checked = value == GiaAccept.Both || value == GiaAccept.Math;
                rus.Checked = value == GiaAccept.Both || value == GiaAccept.Rus;
            }
        }

        /// <summary>
        /// The inverse of GiaLastYearEnabled; both drive the same two ReadOnly flags.
        /// </summary>
        public bool GiaResultReadonly
        {
            set { math.Properties.ReadOnly = rus.Properties.ReadOnly = value; }
        }

        public bool GiaVisible
        {
            set { label4.Visible = rus.Visible = math.Visible = value; }
        }

        /// <summary>
        /// Returns the class text trimmed; the setter stores it untrimmed.
        /// </summary>
        public string PClass
        {
            get
            {
                return tb_Klass.Text.Trim();
            }
            set
            {
                tb_Klass.Text = value;
            }
        }

        public List<INameEntity<int>> ParticipiantCategories
        {
            set
            {
                cb_ParticipiantCategory.Bind(value);
            }
        }

        public List<INameEntity<int>> EducationForms
        {
            set
            {
                cb_eduForm.Bind(value);
            }
        }

        public bool IsVirtualSchool { get; set; }

        /// <summary>
        /// For a non-null id, one query loads the school's code, name and virtual flag. The
        /// selector then shows "code-name" and the rule is reapplied. If no row comes back,
        /// IsVirtualSchool and the selector text keep their old values. For null, the rule runs
        /// before the selector is cleared. Region enabling and OnSchoolChanged run in every case,
        /// even when the value is unchanged.
        /// </summary>
        public Guid? SchoolsSelected
        {
            get
            {
                return _schoolsSelected;
            }
            set
            {
                _schoolsSelected = value;
                if (value != null)
                {
                    // Загрузка признака виртуальности ОО. Дабы избежать обращений к таблице из индексного представления
                    // при использовании проекциии не удаётся корректно преобразовать результирующий запрос, т.к. yggr для 
                    // сущностей ADO.NET реализует иные правила формирования имен полей
                    // поэтому используем подобный кастинг
                    var sq = new Castle.ActiveRecord.Queries.ScalarQuery<RBD.Client.Common.Entity.Tuple<Guid, int, string, bool>>(
                        typeof (RbdSchools),
                        "select s.Id as X1, s.SchoolCode as X2, s.SchoolName as X3, s.IsVirtualSchool as X4 from RbdSchools s where Id = :id");
                    // Maps the aliases X1 to X4 onto the tuple's properties of the same names.
                    sq.SetResultTransformer(NHibernate.Transform.Transformers.AliasToBean(typeof (RBD.Client.Common.Entity.Tuple<Guid, int, string, bool>)));
                    sq.SetParameter("id", value.Value);
                    var res = sq.Execute();
                    if (res != null)
                    {
                        IsVirtualSchool = res.X4;
                        shoolsSelector.SetSelectedValue(new NameEntity<Guid>(value.Value, string.Format("{0}-{1}", res.X2, res.X3)));
                        RefreshAnotherSchoolRule();
                    }
                    
                }
                else
                {
                    RefreshAnotherSchoolRule();
                    shoolsSelector.SetSelectedValue<Guid>(null);
                }
                SetRegionSelectorEnabled();
                this.OnSchoolChanged(this, new EventArgs());
            }
        }

        /// <summary>
        /// If TryFind finds no school, the selector keeps the id but shows empty text.
        /// </summary>
        public Guid? OutcomingSchool
        {
            get
            {
                return _outcomingSchool;
            }
            set
            {
                _outcomingSchool = value;
                if (value != null)
                {
                    var school = RbdSchools.TryFind(value.Value);
                    var edutext = school != null ? string.Format("{0}-{1}", school.SchoolCode, school.SchoolName) : string.Empty;
                    outcomingSchoolSelector.SetSelectedValue(new NameEntity<Guid>(value.Value, edutext));
                }
                else
                {
                    outcomingSchoolSelector.SetSelectedValue<Guid>(null);
                }
            }
        }

        /// <summary>
        /// Enabled for a virtual school, a graduation school different from the current one, or a
        /// category in CategoryNotThisYear, but never in Information mode.
        /// </summary>
        void SetRegionSelectorEnabled()
        {
            cb_region.Enabled = (IsVirtualSchool || FromAnotherSchool || CategoryNotThisYear) && (CurrentMode != ControlMode.Information);
        }

        public int? ParticipiantCategorySelected
        {
            get
            {
                return (int?) cb_ParticipiantCategory.EditValue;
            }
            set
            {
                cb_ParticipiantCategory.EditValue = value;
            }
        }

        public int? EducationFormSelected
        {
            get
            {
                return (int?)cb_eduForm.EditValue;
            }
            set
            {
                cb_eduForm.EditValue = value;
            }
        }

        /// <summary>
        /// For category 1 at a non-virtual school, the graduation school becomes the chosen school
        /// and the region becomes Key.RegionCode. The guard flag keeps that region assignment from
        /// clearing the school just set.
        /// </summary>
        void oySelector_OnSelect(object sender, EventArgs e)
        {
            SchoolsSelected = (Guid?)shoolsSelector.SingleSelection;
            if (ParticipiantCategorySelected == 1 && !IsVirtualSchool)
            {
                OutcomingSchool = SchoolsSelected;
                regionRefresh = true;
                SelectedRegion = Key.RegionCode;
                regionRefresh = false;
            }
        }

        /// <summary>
        /// Only makes the region lookup read-only; no exam date is touched here.
        /// </summary>
        public bool LockExamDate
        {
            set
            {
                cb_region.Properties.ReadOnly = value;
            }
        }

        #endregion реализация IAddParticipantView

        #region ILockPlanning

        /// <summary>
        /// Reports the school selector's own change flag.
        /// </summary>
        public bool IsSchoolChange
        {
            get
            {
                return shoolsSelector.IsChanged;
            }
        }

        public bool SchoolSelectorEnabled
        {
            set
            {
                shoolsSelector.IsEnable = value;
            }
        }

        public bool KlassEnabled
        {
            set
            {
                tb_Klass.Enabled = value;
            }
        }

        public bool RegionSelectorEnabled
        {
            get
            {
                return cb_region.Enabled;
            }
        }

        /// <summary>
        /// True makes both result checkboxes editable.
        /// </summary>
        public bool GiaLastYearEnabled
        {
            set
            {
                math.Properties.ReadOnly = rus.Properties.ReadOnly = !value;
            }
        }

        public bool btShowRegEnabled
        {
            set
            {
                bt_ShowReg.Enabled = value;
            }
        }

        #endregion

        #region обработчики элементов
        public void RefreshRule()
        {
            RefreshAnotherSchoolRule();
        }

        void cb_anotherOY_CheckedChanged(object sender, EventArgs e)
        {
            if (IsLoading) return;

            ApplyAnotherSchoolLogic();
            UpdateEnabledOutcomingSchool();
        }

        #endregion

        /// <summary>
        /// Does nothing in Information mode. For category 1 at a non-virtual school, the graduation
        /// school is set to the current school, so FromAnotherSchool becomes false before region
        /// enabling is recomputed.
        /// </summary>
        public void ApplyAnotherSchoolLogic()
        {
            if (CurrentMode == ControlMode.Information) return;
            if (ParticipiantCategorySelected == 1 && !IsVirtualSchool)
            {
                OutcomingSchool = SchoolsSelected;
            }
            SetRegionSelectorEnabled();
        }

        /// <summary>
        /// Runs the category handler with null arguments, which it does not read.
        /// </summary>
        public void RefreshOnNew()
        {
            cb_ParticipiantCategory_EditValueChanged(null, null);
        }

        private void RefreshAnotherSchoolRule()
        {
            ApplyAnotherSchoolLogic();
        }

        /// <summary>
        /// For the categories in CategoryNotThisYear, the graduation school is cleared and an empty
        /// region is filled. With a school selected, FromAnotherSchool is now true, so the region
        /// becomes RegionInDb; it stays null only with no school at a non-virtual school.
        /// Subscribers are notified before the graduation selector is updated.
        /// </summary>
        void cb_ParticipiantCategory_EditValueChanged(object sender, EventArgs e)
        {
            if (CategoryNotThisYear)
            {
                OutcomingSchool = null;
                if (SelectedRegion == null)
                    SelectedRegion = (!IsVirtualSchool && !FromAnotherSchool) ? null : RegionInDb;
            }
            SetRegionSelectorEnabled();
            RefreshAnotherSchoolRule();
            this.ParticipantCategoyChanged(this, new EventArgs());
            UpdateEnabledOutcomingSchool();
        }

        /// <summary>
        /// Example: category 4 gives true, 1 gives false, and null gives false.
        /// </summary>
        public bool CategoryNotThisYear
        {
            get
            {
                return ParticipiantCategorySelected.HasValue && new[] { 3, 4, 8, 9, 10 }.Contains(
                    ParticipiantCategorySelected.Value);
            }
        }

        /// <summary>
        /// Opens the dialog with the participant, whether OYNumber is set, the current school and
        /// the ids. On OK the priority school goes through the SchoolsSelected setter, so its
        /// lookup and events run. On any other result nothing changes.
        /// </summary>
        private void bt_ShowReg_Click(object sender, EventArgs e)
        {
            AllRegPlacesPresenter presenterDialog =
                new AllRegPlacesPresenter(typeof(AllRegPlacesDialog), Participant, OYNumber.HasValue)
                {
                    PrioritySchoolId = SchoolsSelected, SchoolParticipantsIds = SchoolParticipantsIds
                };
            if (presenterDialog.CurrentView.ShowDialog(this) == DialogResult.OK)
            {
                SchoolsSelected = presenterDialog.PrioritySchoolId;
                SchoolParticipantsIds = presenterDialog.SchoolParticipantsIds;
            }
        }

        public Guid[] SchoolParticipantsIds { get; set; }

        /// <summary>
        /// Resolved from the container on every access, with no caching.
        /// </summary>
        private static IKeyCode Key
        {
            get
            {
                return WinsdorContainer.GetContainer.Resolve<IKeyCode>();
            }
        }

        private static IDateTimeService DateTimeService
        {
            get
            {
                return WinsdorContainer.GetContainer.Resolve<IDateTimeService>();
            }
        }

        public void SetKlassFocus()
        {
            tb_Klass.Focus();
        }

        /// <summary>
        /// Limit, disability and GIA form restrictions are applied first; nothing here re-enables
        /// them. Enable follows CurrentMode, while the GIA admission checkbox follows the argument
        /// and ChangeGiaEnabled.
        /// </summary>
        public void SwitchToMode(ControlMode controlMode)
        {
            if (Key.IsMosOblast)
            {
                cb_limit.Enabled = false;
            }
            if (Services.Modules.ParticipantExtraParamsReadOnly)
            {
                cb_limit.Enabled = false;
                disabilityCheckEdit.Enabled = false;
                giaTypeComboBoxEdit.Enabled = false;
            }
            SetRegionSelectorEnabled();

            Enable = CurrentMode == ControlMode.Add || CurrentMode == ControlMode.Edit;

            giaAllowedCheckEdit.Enabled = (controlMode == ControlMode.Add || controlMode == ControlMode.Edit) && ChangeGiaEnabled;

            if (controlMode == ControlMode.Add)
            {
                // Задание режима "Сдавал в прошлом году"
                var lastWave = DatExams.FindAll().Where(x => x.WaveCode == 2 && x.ExamDateNormalize.HasValue);
                if (lastWave != null)
                {
                    var now = DateTimeService.Now;
                    var lastWaveTimeEnd = lastWave.Max(x => x.ExamDateNormalize);
                    if (now > lastWaveTimeEnd)
                    {
                        GiaResultReadonly = true;
                        GiaResultSelected = GiaAccept.Both;
                    }
                }
            }

            if (Enable)
            {
                UpdateEnabledOutcomingSchool();
            }
        }

        public bool SecondWaveControlVisible
        {
            set
            {
                bt_ShowReg.Visible = value;
            }
        }

        public bool GiaAllowed
        {
            get
            {
                return giaAllowedCheckEdit.Checked;
            }
            set
            {
                giaAllowedCheckEdit.Checked = value;
            }
        }

        /// <summary>
        /// Only code outside this class can read the value written here; the class reads it when
        /// enabling the GIA admission checkbox.
        /// </summary>
        public bool ChangeGiaEnabled { private get; set; }
        
        void shoolsSelector_OnClick(object sender, CancelHandler e)
        {
            // A new presenter is built on each click. The MOYO and OY ids come from Key when the
            // current user is of that kind, otherwise from this control's properties.
            shoolsSelector.Presenter = new SchoolsDictionaryDialogPresenter(typeof(SchoolDictionaryDialog),
                 Key.IsMoyo ? Key.MOYOId : MOYONumber,
                 Key.IsSchool ? Key.OYId : OYNumber,
                 null);
        }

        void outcomingSchoolSelector_OnClick(object sender, CancelHandler e)
        {
            // The graduation-school dialog is limited to non-virtual schools.
            outcomingSchoolSelector.Presenter = new SchoolsDictionaryDialogPresenter
            {
                IsVirtualSchool = false
            };
        }
        /// <summary>
        /// Можно выбрать ОО указания, такой что:
        /// 1. Категория участника - не выпускник текущего года
        /// 2. Текущий регион - выпускаемый (или регион не задан)   
        /// </summary>
        void UpdateEnabledOutcomingSchool()
        {
            // Enabled only for CategoryNotThisYear and when Key is Moyo or Valnoren. Category 1
            // forces the region to Key.RegionCode. Outside the GIA-9 distribution it also requires
            // an empty or current region. The valid-test checkbox and link show only outside that
            // distribution, for category 1, and with no exam result.
            outcomingSchoolSelector.Enabled = CanChooseOutcomingSchool() && (Key.IsMoyo || Key.IsValnoren);
            if (IsSchoolLeaver)
                SelectedRegion = Key.RegionCode;
            
            if (!ConfigService.IsDistribGia9)
                outcomingSchoolSelector.Enabled &= (SelectedRegion == null || Key.RegionCode == SelectedRegion.Value);

            hasValidCheckCheckEdit.Visible = cheHasValidTest.Visible = !ConfigService.IsDistribGia9 && ParticipiantCategorySelected==1 && ParticipiantCategorySelected.HasValue && !HasOpusResult;
        }

        bool CanChooseOutcomingSchool()
        {
            return CategoryNotThisYear;
        }

        /// <summary>
        /// Example: for category 4, choosing another region while the graduation school differs
        /// from the current school clears the graduation school unless IsLoading is set.
        /// </summary>
        private void cb_region_EditValueChanged(object sender, EventArgs e)
        {
            if (regionRefresh)
                return;
            UpdateEnabledOutcomingSchool();
            if (!IsLoading && FromAnotherSchool)
            {
                OutcomingSchool = null;
            }
        }

        /// <summary>
        /// The region follows the choice: Key.RegionCode when a school is picked, null when
        /// cleared, with the guard set so the handler does not clear it again.
        /// </summary>
        void outcomingSchoolSelector_OnSelect(object sender, EventArgs e)
        {
            OutcomingSchool = (Guid?)outcomingSchoolSelector.SingleSelection;
            regionRefresh = true;
            SelectedRegion = OutcomingSchool == null ? null : (int?)Key.RegionCode;
            regionRefresh = false;
        }

        /// <summary>
        /// Формирование иностранного государства
        /// </summary>
        public bool FormationForeignState { get; set; }

        /// <summary>
        /// Закрытое образование
        /// </summary>
        public bool ClosedEducation { get; set; }

        /// <summary>
        /// Участник планирует парвую волну ГИА и на предыдущей волне получил нерегистрируемый результат по двум предметам
        /// </summary>
        public bool TwoSubjects { get; set; }

        public bool Disability
        {
            get { return disabilityCheckEdit.Checked; }
            set { disabilityCheckEdit.Checked = value; }
        }

        /// <summary>
        /// The stored flag; HaveValidTest reports it only for category 1.
        /// </summary>
        bool _haveValidTest;

        public bool HaveValidTest
        {
            get { return _haveValidTest && ParticipiantCategorySelected == 1 && ParticipiantCategorySelected.HasValue; }
            // The setter also ticks the read-only checkbox.
            set { hasValidCheckCheckEdit.Checked = _haveValidTest = value; }
        }

        public bool Refugee { get; set; }

        private void additionalSimpleButton_Click(object sender, EventArgs e)
        {
            // The dialog gets this control and the current mode.
            var dialog = new ParticipantAdditionalDialog(this, this.CurrentMode);
            dialog.ShowDialog(this);
        }

        public Gia Gia
        {
            // Reads and writes the checked items as Gia bit flags.
            get { return (Gia)giaTypeComboBoxEdit.GetSelectedFlags(); }
            set
            {
                giaTypeComboBoxEdit.SetFlags(value);
            }
        }

        /// <summary>
        /// Raised on each change, whether the box was checked or unchecked.
        /// </summary>
        private void rus_CheckedChanged(object sender, EventArgs e)
        {
            if (OnGiaAcceptChanged != null)
            {
                OnGiaAcceptChanged(GiaAccept.Rus);
            }
        }

        private void math_CheckedChanged(object sender, EventArgs e)
        {
            if (OnGiaAcceptChanged != null)
            {
                OnGiaAcceptChanged(GiaAccept.Math);
            }
        }

        private void giaTypeComboBoxEdit_EditValueChanged(object sender, EventArgs e)
        {
            if (OnGiaTypeChanged != null)
            {
                OnGiaTypeChanged(this, EventArgs.Empty);
            }
        }

        private void giaAllowedCheckEdit_CheckedChanged(object sender, EventArgs e)
        {
            OnGiaAllowedChaged(sender, new CustomEventArgs<bool>(giaAllowedCheckEdit.Checked));
        }

        /// <summary>
        /// Also attached to hasValidCheckCheckEdit. Only a change to true is forwarded, so
        /// subscribers can cancel checking but not unchecking.
        /// </summary>
        private void giaAllowedCheckEdit_Properties_EditValueChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
        {
            if ((bool)e.NewValue)
                OnGiaAllowedChanging(sender, e);
        }

        /// <summary>
        /// For those Key flags outside Information mode, checking sets the limit to Special and
        /// unchecking sets it to None, overwriting any manual choice.
        /// </summary>
        private void disabilityCheckEdit_CheckedChanged(object sender, EventArgs e)
        {
            if ((Key.IsMosOblast || Key.IsRennefen) && CurrentMode != ControlMode.Information)
            {
                LimitPotencialTypeSelected = Disability ? LimitPotencial.Special : LimitPotencial.None;
            }
        }

        public ParticipantOvzInfo OvzInfo { get; set; }

        private void ovzDocsSimpleButton_Click(object sender, EventArgs e)
        {
            // The dialog edits the OvzInfo object it is given; this property is not reassigned
            // here.
            var dialog = new ParticipantOvzInfoDialog(OvzInfo, CurrentMode);
            dialog.ShowDialog(this);
        }

        private static IConfigService ConfigService
        {
            get
            {
                return WinsdorContainer.GetContainer.Resolve<IConfigService>();
            }
        }

        private void cheHasValidTest_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            var dialog = new ParticipantOpusInformationlDialog(this, CurrentMode);
            dialog.ShowDialog(this);
        }

        public bool HasComment
        {
            set
            {
                // True gives sea-green bold text, false gives black regular text; a new Font is
                // built on every assignment.
                bt_CommentEdit.ForeColor = value ? System.Drawing.Color.SeaGreen : System.Drawing.Color.Black;
                bt_CommentEdit.Font = new System.Drawing.Font(bt_CommentEdit.Font, value ? System.Drawing.FontStyle.Bold : System.Drawing.FontStyle.Regular);
            }
        }

        private void bt_CommentEdit_Click(object sender, EventArgs e)
        {
            // Needed because the delegate is a public field that can be set to null.
            if (OnShowCommentDialog != null)
            {
                OnShowCommentDialog(sender, e);    
            }            
        }
    }
}
