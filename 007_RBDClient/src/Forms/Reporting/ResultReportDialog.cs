/*
 * Collects the SB-04 / PL-08 filter values for the presenter. Municipality, district and school
 * choices arrive through selector callbacks into plain properties, and the school picker reads the
 * current municipality and district when it is opened. The ОВЗ combo holds a leading "all" text
 * entry before one entry per LimitPotencial value, and IsLimitPotencial maps between that list
 * position and a nullable enum.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using RBD.Client.Common.Entity;
using RBD.Client.Forms.Reporting.MVP;
using RBD.Common.Enums;
using RBD.Common.Extensions;

namespace RBD.Client.Forms.Reporting
{
    /// <summary>
    /// SB-04 / PL-08 filter (IVerifyReport): stage, test type, GIA forms, municipality, district,
    /// schools, limited abilities, grouping and the output switches; the presenter sets the
    /// caption and which switches apply.
    /// </summary>
    public class ResultReportDialog : ReportFilterDialog, IVerifyReport
    {
        private readonly LookUpEdit _waves;
        private readonly LookUpEdit _testTypes;
        private readonly CheckedComboBoxEdit _gia;
        private readonly ComboBox _limitPotencial;
        private readonly CheckBox _onlyWithExams;
        private readonly CheckBox _hideDocumentAndBirthday;

        public ResultReportDialog()
        {
            Text = "СБ-04 Регистрация на экзамен. Выверка";
            _waves = AddLookUp("Этап:");
            _testTypes = AddLookUp("Тип тестирования:");
            _gia = AddCheckedCombo("Форма ГИА:");
            AddMoyoSelector(id => SelectedMoyo = id);
            AddAteSelector(id => SelectedAte = id);
            AddOySelector(true, () => SelectedMoyo, () => SelectedAte, ids => SelectedSchoolIds = ids);
            _limitPotencial = AddRow("ОВЗ:", new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList });
            _limitPotencial.Items.Add("Все участники");
            // Each enum value is stored as a NameEntity with its description, so its text comes
            // from Name, while the text entry at index 0 shows itself.
            foreach (LimitPotencial value in Enum.GetValues(typeof(LimitPotencial)))
            {
                _limitPotencial.Items.Add(new NameEntity<int>((int)value, value.GetDescription()));
            }
            _limitPotencial.DisplayMember = "Name";
            _limitPotencial.SelectedIndex = 0;
            // AddGrouping checks "По МСУ" as it is built, so RerportKind is already MOUO before
            // the user changes anything.
            AddGrouping(kind => RerportKind = kind);
            _onlyWithExams = AddCheck("Только участники с экзаменами", false);
            _hideDocumentAndBirthday = AddCheck("Не выводить документ и дату рождения", false);
            // Stays disabled until the presenter sets HideDocumentAndBirthdayEnabled.
            _hideDocumentAndBirthday.Enabled = false;
        }

        public Guid? SelectedMoyo { get; set; }
        public Guid[] SelectedSchoolIds { get; set; }
        public Guid? SelectedAte { get; set; }

        public int? SelectedWave
        {
            get { return (int?)_waves.EditValue; }
            set { _waves.EditValue = value; }
        }

        public TestTypeCode SelectedType
        {
            // An empty test-type picker reads as Gve.
            get { return _testTypes.EditValue == null ? TestTypeCode.Gve : (TestTypeCode)(int)_testTypes.EditValue; }
            set { _testTypes.EditValue = (int)value; }
        }

        public LimitPotencial? IsLimitPotencial
        {
            get
            {
                var item = _limitPotencial.SelectedItem as NameEntity<int>;
                // The "Все участники" text entry is not a NameEntity, so it yields null, meaning
                // no ОВЗ filter.
                return item == null ? (LimitPotencial?)null : (LimitPotencial)item.ID;
            }
            set
            {
                // FindIndex runs over the NameEntity items only, so 1 is added to skip the text
                // entry: the second enum value has index 1 there and 2 in the combo. A value not
                // in the list gives -1 + 1 = 0, the "all" entry.
                _limitPotencial.SelectedIndex = value.HasValue
                    ? _limitPotencial.Items.OfType<NameEntity<int>>().ToList().FindIndex(x => x.ID == (int)value.Value) + 1
                    : 0;
            }
        }

        public List<INameEntity<int>> WavesList
        {
            set { _waves.Bind(value); }
        }

        public List<INameEntity<int>> TestTypesList
        {
            set { _testTypes.Bind(value); }
        }

        public ReportDataType RerportKind { get; private set; }

        public bool OnlyWithExams
        {
            get { return _onlyWithExams.Checked; }
        }

        public string Caption
        {
            set { Text = value; }
        }

        public Gia SelectedGia
        {
            // Ticked values are ORed together, and nothing ticked gives default(Gia); ticks still
            // count while SetGiaFilterVisible has hidden the combo.
            get { return GetGia(_gia); }
        }

        public List<INameEntity<int>> GiaList
        {
            set { _gia.Bind(value); }
        }

        public void SetGiaFilterVisible(bool visible)
        {
            _gia.Visible = visible;
        }

        public bool HideDocumentAndBirthdayEnabled
        {
            set { _hideDocumentAndBirthday.Enabled = value; }
        }

        public bool HideDocumentAndBirthday
        {
            // Requires the box to be enabled as well, so a tick left in place when the presenter
            // disables it does not apply.
            get { return _hideDocumentAndBirthday.Enabled && _hideDocumentAndBirthday.Checked; }
        }
    }
}
