/*
 * Collects the SB-02 filter values. Municipality, district, PPE and school choices are kept in
 * properties by selector callbacks, and the PPE and school pickers are limited by the municipality
 * and district chosen at the moment they are opened. The role and subject lists are loaded on
 * Load, each with an extra NotSet entry for an unspecified value, and the properties read the
 * ticked ids straight from the editors.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using RBD.Client.Common.Entity;
using RBD.Client.Domain;
using RBD.Client.Domain.Base;
using RBD.Client.Forms.Controls.ControlCommon;
using RBD.Client.Forms.Controls.Reporting;
using RBD.Client.Forms.Dialogs;
using RBD.Client.Forms.Dialogs.MVP;
using RBD.Client.Forms.Reporting.MVP;

namespace RBD.Client.Forms.Reporting
{
    /// <summary>
    /// SB-02 filter (IStationWorkersReport): municipality, district, PPE and school of the workers,
    /// their positions, roles and subjects (-1: "не указана"; "Все предметы" keeps only the workers
    /// with every subject ticked), and the split of the report.
    /// </summary>
    public class StationWorkersReportDialog : ReportFilterDialog, IStationWorkersReport
    {
        /// <summary>
        /// Id given to the "не указан" entries appended to the role and subject lists, so ticking
        /// them reads back as -1.
        /// </summary>
        private const int NotSet = -1;
        private readonly PositionSelectorControl _positions;
        private readonly CheckedComboBoxEdit _roles;
        private readonly CheckedComboBoxEdit _specs;
        private readonly CheckBox _allSpecs;
        private readonly LookUpEdit _split;

        public StationWorkersReportDialog()
        {
            Text = "СБ-02 Работники ППЭ";
            AddMoyoSelector(id => SelectedMoyo = id);
            AddAteSelector(id => SelectedArea = id);
            var station = AddRow("ППЭ:", new DictionarySelector { Title = "Справочник ППЭ", AllowMultiselect = false });
            station.OnSelect += (a, b) => SelectedStation = (Guid?)station.SingleSelection;
            // No municipality is passed as an empty array rather than null, while the district is
            // passed as it is, possibly null.
            station.OnClick += (a, b) => station.Presenter = new StationsDictionaryDialogPresenter(typeof(CommonDictionaryDialog),
                                                                                                   SelectedMoyo.HasValue ? new[] { SelectedMoyo.Value } : new Guid[0],
                                                                                                   SelectedArea, Key.OYId);
            // The picker is single-select: the first id is kept, or null when the selection is
            // empty.
            AddOySelector(false, () => SelectedMoyo, () => SelectedArea, ids => SelectedOy = ids.Length > 0 ? (Guid?)ids[0] : null);
            _positions = AddRow("Должность:", new PositionSelectorControl());
            _roles = AddCheckedCombo("Роль:");
            _specs = AddCheckedCombo("Предмет:");
            _allSpecs = AddCheck("Все предметы", false);
            _split = AddLookUp("Разбиение:");
            // Lists are filled on Load rather than in the constructor, so the dictionaries are
            // read only when the form is first shown; before that the editors are empty.
            Load += (s, e) => FillLists();
        }

        private void FillLists()
        {
            _positions.Init();
            var roles = RbdcDictionary<RbdcSWorkerRoles>.FindNameEntityAll();
            roles.Add(new NameEntity<int>(NotSet, "Роль не указана"));
            _roles.Bind(roles);
            var specs = DatSubjects.FindNameEntityAll();
            specs.Add(new NameEntity<int>(NotSet, "Предмет не указан"));
            _specs.Bind(specs);
            _split.BindEnum(StationWorkersReportSplit.None);
        }

        public Guid? SelectedMoyo { get; set; }

        public Guid? SelectedArea { get; set; }

        public Guid? SelectedStation { get; set; }

        public Guid? SelectedOy { get; set; }

        public List<int> SelectedPositions
        {
            get { return _positions.SelectedPositions; }
        }

        public int[] SelectedRoles
        {
            get { return _roles.GetCobmoSelected(); }
        }

        public List<int> SelectedSpecs
        {
            get { return _specs.GetCobmoSelected().ToList(); }
        }

        public bool AllSpecs
        {
            get { return _allSpecs.Checked; }
        }

        public StationWorkersReportSplit ReportSplit
        {
            // An empty EditValue reads as None; Convert.ToInt32 accepts the bound value whether it
            // is a boxed int or the enum itself.
            get { return _split.EditValue == null ? StationWorkersReportSplit.None : (StationWorkersReportSplit)Convert.ToInt32(_split.EditValue); }
        }
    }
}
