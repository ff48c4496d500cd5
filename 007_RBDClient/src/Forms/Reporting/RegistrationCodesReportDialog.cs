/*
 * Collects the PL-09 filters: the stage from a lookup bound on Load, and municipality, district,
 * school and grouping through selector callbacks.
 */
using System;
using RBD.Client.Domain;
using RBD.Client.Forms.Reporting.MVP;
using RBD.Common.Enums;
using DevExpress.XtraEditors;

namespace RBD.Client.Forms.Reporting
{
    /// <summary>
    /// PL-09 filter (IRegistraionCodesReport): stage, municipality, district, school and grouping.
    /// </summary>
    public class RegistrationCodesReportDialog : ReportFilterDialog, IRegistraionCodesReport
    {
        private readonly LookUpEdit _waves;

        public RegistrationCodesReportDialog()
        {
            Text = "ПЛ-09 Коды регистрации участников";
            _waves = AddLookUp("Этап:");
            AddMoyoSelector(id => SelectedMoyo = id);
            AddAteSelector(id => SelectedAte = id);
            // The school selector reads the current municipality and district through these
            // getters; of the returned IDs only the first is kept, and none gives null.
            AddOySelector(false, () => SelectedMoyo, () => SelectedAte, ids => SelectedOy = ids.Length > 0 ? (Guid?)ids[0] : null);
            AddGrouping(kind => RerportKind = kind);
            Load += (s, e) => _waves.Bind(DatWaves.FindNameEntityAll());
        }

        public Guid? SelectedMoyo { get; set; }

        public Guid? SelectedOy { get; set; }

        public Guid? SelectedAte { get; set; }

        public int? SelectedWave
        {
            get { return (int?)_waves.EditValue; }
            set { _waves.EditValue = value; }
        }

        /// <summary>
        /// Only the grouping callback sets it.
        /// </summary>
        public ReportDataType RerportKind { get; private set; }
    }
}
