using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using RBD.Client.Common.Entity;
using RBD.Client.Forms.Reporting.MVP;
using RBD.Common.Enums;

namespace RBD.Client.Forms.Reporting
{
    /// <summary>
    /// SB-03 filter (IPeopleCountReport): stage, GIA forms, municipality, district, grouping and
    /// the detail switches.
    /// </summary>
    public class PeopleCountReportDialog : ReportFilterDialog, IPeopleCountReport
    {
        private readonly LookUpEdit _waves;
        private readonly CheckedComboBoxEdit _gia;
        private readonly CheckBox _stationDetailed;
        private readonly CheckBox _doubleGroup;
        private readonly CheckBox _notEmpty;

        public PeopleCountReportDialog()
        {
            Text = "СБ-03 Количество участников";
            _waves = AddLookUp("Этап:");
            _gia = AddCheckedCombo("Форма ГИА:");
            AddMoyoSelector(id => SelectedMoyo = id);
            AddAteSelector(id => SelectedAte = id);
            AddGrouping(kind => RerportKind = kind);
            _stationDetailed = AddCheck("С детализацией по ППЭ", false);
            _doubleGroup = AddCheck("Двойная группировка", false);
            _notEmpty = AddCheck("Только непустые строки", false);
        }

        public int? SelectedWave
        {
            get { return (int?)_waves.EditValue; }
            set { _waves.EditValue = value; }
        }

        public Guid? SelectedMoyo { get; set; }
        public Guid? SelectedAte { get; set; }

        public bool? StationDetailed
        {
            get { return _stationDetailed.Checked; }
            set { _stationDetailed.Checked = value ?? false; }
        }

        public ReportDataType RerportKind { get; private set; }

        public bool? DoubleGroup
        {
            get { return _doubleGroup.Checked; }
            set { _doubleGroup.Checked = value ?? false; }
        }

        public bool NotEmpty
        {
            get { return _notEmpty.Checked; }
            set { _notEmpty.Checked = value; }
        }

        public List<INameEntity<int>> WavesList
        {
            set { _waves.Bind(value); }
        }

        public Gia SelectedGia
        {
            get { return GetGia(_gia); }
        }

        public List<INameEntity<int>> GiaList
        {
            set { _gia.Bind(value); }
        }
    }
}
