/*
 * Collects the SB-08 filters and keeps the exam-date list in step with the stage and GIA form.
 * Stages are bound on Load, and a change of either the stage or the form rebuilds the dates
 * through LoadDates. Municipality, district and grouping arrive through selector callbacks. Rows,
 * flags, dates and form are read from their controls when asked.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using RBD.Client.Common.Entity;
using RBD.Client.Domain;
using RBD.Client.Forms.Reporting.Collect.MVP;
using RBD.Common.Enums;
using RBD.Common.Extensions;

namespace RBD.Client.Forms.Reporting
{
    /// <summary>
    /// SB-08 filter (IParticipantCountByExamReport): stage, GIA form, exam dates of the stage
    /// (all when none is ticked), municipality, district, rows (schools or stations), grouping and
    /// the detail switches.
    /// </summary>
    public class ParticipantCountByExamReportDialog : ReportFilterDialog, IParticipantCountByExamReport
    {
        private readonly LookUpEdit _waves;
        private readonly ComboBox _gia;
        private readonly CheckedListBox _dates;
        private readonly CheckBox _detailed;
        private readonly CheckBox _notEmpty;
        private readonly RadioButton _schoolRows;

        public ParticipantCountByExamReportDialog()
        {
            Text = "СБ-08 Количество участников по экзаменам";
            _waves = AddLookUp("Этап:");
            _gia = AddRow("Форма ГИА:", new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = "Name" });
            // Items carry the enum value as ID and its description as text; SelectedGia casts the
            // ID back.
            _gia.Items.Add(new NameEntity<int>((int)Gia.Gia11, Gia.Gia11.GetDescription()));
            _gia.Items.Add(new NameEntity<int>((int)Gia.Gia9, Gia.Gia9.GetDescription()));
            _dates = AddRow("Даты экзаменов:", new CheckedListBox { CheckOnClick = true, Height = 90 });
            AddMoyoSelector(id => SelectedGovernment = id);
            AddAteSelector(id => SelectedArea = id);
            var rows = new FlowLayoutPanel { AutoSize = true, WrapContents = false };
            // School rows are preselected; the station button needs no field, since RowType checks
            // only this one.
            _schoolRows = new RadioButton { Text = "ОО", AutoSize = true, Checked = true };
            rows.Controls.Add(_schoolRows);
            rows.Controls.Add(new RadioButton { Text = "ППЭ", AutoSize = true });
            AddRow("Строки:", rows);
            AddGrouping(kind => RerportKind = kind);
            _detailed = AddCheck("С детализацией", false);
            _notEmpty = AddCheck("Только непустые строки", false);

            Load += (s, e) => _waves.Bind(DatWaves.FindNameEntityAll());
            // Both handlers rebuild the list, so ticks made earlier are lost whenever the stage or
            // form changes.
            _waves.EditValueChanged += (s, e) => LoadDates();
            _gia.SelectedIndexChanged += (s, e) => LoadDates();
        }

        private void LoadDates()
        {
            _dates.Items.Clear();
            // With no stage the list stays empty, and ExamDates then returns an empty list too.
            if (!SelectedWave.HasValue) return;
            // The always-true predicate leaves narrowing to stage and form. IDs are strings here,
            // as ExamDates casts the items back to string.
            foreach (var date in DatExams.FindDates(x => true, SelectedWave, SelectedGia, null).OrderBy(x => x.ID))
            {
                _dates.Items.Add(date.ID);
            }
        }

        public int? SelectedWave
        {
            get { return (int?)_waves.EditValue; }
            set { _waves.EditValue = value; }
        }

        public Guid? SelectedGovernment { get; set; }
        public Guid? SelectedArea { get; set; }

        public bool Detailed
        {
            get { return _detailed.Checked; }
            set { _detailed.Checked = value; }
        }

        public ReportDataType RowType
        {
            get { return _schoolRows.Checked ? ReportDataType.ByShoolInArea : ReportDataType.Station; }
        }

        public ReportDataType RerportKind { get; private set; }

        public bool NotEmpty
        {
            get { return _notEmpty.Checked; }
            set { _notEmpty.Checked = value; }
        }

        public IEnumerable<string> ExamDates
        {
            get
            {
                var ticked = _dates.CheckedItems.Cast<string>().ToList();
                // No ticks means every listed date: with three dates and none ticked, all three
                // are returned; with one ticked, only that one.
                return ticked.Count > 0 ? ticked : _dates.Items.Cast<string>().ToList();
            }
        }

        /// <summary>
        /// The form chosen, or Gia.None while none is
        /// </summary>
        public Gia SelectedGia
        {
            get
            {
                // No selection makes the cast null, so the form reads as Gia.None, which LoadDates
                // then passes on.
                var item = _gia.SelectedItem as NameEntity<int>;
                return item == null ? Gia.None : (Gia)item.ID;
            }
        }
    }
}
