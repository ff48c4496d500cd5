/*
 * Collects the SB-11 filters: municipality, district and grouping arrive through selector
 * callbacks, while both detail flags are read and written straight on their check boxes.
 */
using System;
using System.Windows.Forms;
using RBD.Client.Forms.Reporting.MVP;
using RBD.Common.Enums;

namespace RBD.Client.Forms.Reporting
{
    /// <summary>
    /// SB-11 filter (IParamsVolumeAuditoriumsReport): municipality, district, grouping and the detail switches; no
    /// PPE is picked (SelectedStations empty: every PPE).
    /// </summary>
    public class ParamsVolumeAuditoriumsReportDialog : ReportFilterDialog, IParamsVolumeAuditoriumsReport
    {
        private readonly CheckBox _stationDetailed;
        private readonly CheckBox _doubleGroup;

        public ParamsVolumeAuditoriumsReportDialog()
        {
            Text = "СБ-11 Параметры и вместимость аудиторий ППЭ";
            AddMoyoSelector(id => SelectedMoyo = id);
            AddAteSelector(id => SelectedAte = id);
            AddGrouping(kind => RerportKind = kind);
            _stationDetailed = AddCheck("С детализацией по ППЭ", false);
            _doubleGroup = AddCheck("Двойная группировка", false);
            // An empty array is set here rather than null, and no control in this dialog changes
            // it.
            SelectedStations = new Guid[0];
        }

        public Guid? SelectedMoyo { get; set; }

        public Guid? SelectedAte { get; set; }

        public Guid[] SelectedStations { get; set; }

        public bool StationDetailed
        {
            get { return _stationDetailed.Checked; }
            set { _stationDetailed.Checked = value; }
        }

        public bool DoubleGroup
        {
            get { return _doubleGroup.Checked; }
            set { _doubleGroup.Checked = value; }
        }

        /// <summary>
        /// Only the grouping callback sets it; until then it keeps the enum's default.
        /// </summary>
        public ReportDataType RerportKind { get; private set; }
    }
}
