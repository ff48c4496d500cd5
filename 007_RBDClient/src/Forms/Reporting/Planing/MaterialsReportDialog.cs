/*
 * Edits the PL-05 filter and maps the material-count settings to and from CalculationPrm by
 * reflection. Each entry in Settings becomes one DataTable row shown in the grid. A key K is tied
 * to the public fields K_Percent and K_Unit, so CalculationParameters builds a new CalculationPrm
 * from the cells when read and fills the cells from a given one when set. A field that
 * CalculationPrm lacks is skipped when read and shown empty when set, and a missing unit field
 * also locks that row's unit cell in the grid.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using RBD.Client.Common.Entity;
using RBD.Client.Forms.Reporting.Planing.MVP;
using RBD.Common.Enums;

namespace RBD.Client.Forms.Reporting.Planing
{
    /// <summary>
    /// PL-05 filter (IMaterialsReport): stage, region, detail by PPE and the reserve/spare settings
    /// of the material count (CalculationPrm), one row a setting with its percent and units; an
    /// empty cell is a setting not given.
    /// </summary>
    public class MaterialsReportDialog : ReportFilterDialog, IMaterialsReport
    {
        /// <summary>
        /// Appended to a Settings key to name its CalculationPrm fields, e.g. ReserveStation15
        /// gives ReserveStation15_Percent and ReserveStation15_Unit.
        /// </summary>
        private const string PercentSuffix = "_Percent";
        private const string UnitSuffix = "_Unit";

        /// <summary>
        /// Sets the row order of the grid; each key must match a CalculationPrm field prefix
        /// exactly, since a key that finds no field has its values dropped.
        /// </summary>
        private static readonly KeyValuePair<string, string>[] Settings =
            {
                Setting("ReserveStation15", "Резерв ППЭ (15)"),
                Setting("ReserveStation5", "Резерв ППЭ (5)"),
                Setting("ReserveStation6", "Резерв ППЭ (6)"),
                Setting("SpareStation", "Запас ППЭ"),
                Setting("AudioStation", "Аудирование ППЭ"),
                Setting("ReserveGov15", "Резерв МСУ (15)"),
                Setting("ReserveGov5", "Резерв МСУ (5)"),
                Setting("ReserveGov6", "Резерв МСУ (6)"),
                Setting("SpareGov", "Запас МСУ"),
                Setting("ReserveRegion15", "Резерв региона (15)"),
                Setting("ReserveRegion5", "Резерв региона (5)"),
                Setting("ReserveRegion6", "Резерв региона (6)"),
                Setting("SpareRegion", "Запас региона"),
                Setting("Form2Region", "Форма 2, регион")
            };

        private readonly LookUpEdit _waves;
        private readonly LookUpEdit _regions;
        private readonly CheckBox _stationDetailed;
        private readonly DataTable _settings;

        public MaterialsReportDialog()
        {
            Text = "ПЛ-05 Материалы";
            _waves = AddLookUp("Этап:");
            _regions = AddLookUp("Регион:");
            _stationDetailed = AddCheck("С детализацией по ППЭ", false);
            // Key is kept in the table for the field lookup but has no grid column; Percent and
            // Unit are typed int, so a filled cell always converts in SetField and an empty one
            // stays DBNull.
            _settings = new DataTable();
            _settings.Columns.Add("Key", typeof(string));
            _settings.Columns.Add("Caption", typeof(string));
            _settings.Columns.Add("Percent", typeof(int));
            _settings.Columns.Add("Unit", typeof(int));
            foreach (var setting in Settings)
            {
                // Both values start empty (DBNull), i.e. not given, until CalculationParameters is
                // set.
                _settings.Rows.Add(setting.Key, setting.Value, DBNull.Value, DBNull.Value);
            }
            var grid = new DataGridView
                           {
                               AllowUserToAddRows = false,
                               AllowUserToDeleteRows = false,
                               RowHeadersVisible = false,
                               AutoGenerateColumns = false,
                               Height = 200,
                               DataSource = _settings
                           };
            grid.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "Caption", HeaderText = "Расчет", ReadOnly = true, AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill });
            grid.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "Percent", HeaderText = "%", Width = 60 });
            grid.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "Unit", HeaderText = "Шт.", Width = 60 });
            grid.CellBeginEdit += (s, e) =>
                                  {
                                      // Form2Region has only a percent
                                      var key = (string)_settings.Rows[e.RowIndex]["Key"];
                                      // Column 2 is the Шт. column; the edit is refused when
                                      // CalculationPrm has no matching _Unit field, because
                                      // SetField would discard whatever was typed there.
                                      if (e.ColumnIndex == 2 && Field(key + UnitSuffix) == null) e.Cancel = true;
                                  };
            AddRow("Параметры расчета:", grid);
            ClientSize = new System.Drawing.Size(560, 480);
        }

        private static KeyValuePair<string, string> Setting(string key, string caption)
        {
            return new KeyValuePair<string, string>(key, caption);
        }

        private static FieldInfo Field(string name)
        {
            // Null when no public instance field has that name; SetField and GetField treat that
            // as a setting without this part.
            return typeof(CalculationPrm).GetField(name, BindingFlags.Public | BindingFlags.Instance);
        }

        public int? SelectedWave
        {
            get { return (int?)_waves.EditValue; }
            set { _waves.EditValue = value; }
        }

        public int? SelectedRegion
        {
            get { return (int?)_regions.EditValue; }
            set { _regions.EditValue = value; }
        }

        public bool StationDetailed
        {
            get { return _stationDetailed.Checked; }
            set { _stationDetailed.Checked = value; }
        }

        /// <summary>
        /// Not shown in the filter; it is only read and written through the interface.
        /// </summary>
        public MaterialsCalculateType CalculationType { get; set; }

        public CalculationPrm CalculationParameters
        {
            get
            {
                // Held as object so each FieldInfo.SetValue writes into the one instance cast back
                // below; with a struct, passing a typed local would box a new copy per call and
                // the writes would be lost.
                object prm = new CalculationPrm();
                foreach (DataRow row in _settings.Rows)
                {
                    var key = (string)row["Key"];
                    // For example, the ReserveStation15 row with Percent 10 and an empty Unit
                    // gives ReserveStation15_Percent = 10 and ReserveStation15_Unit = null.
                    SetField(prm, key + PercentSuffix, row["Percent"]);
                    SetField(prm, key + UnitSuffix, row["Unit"]);
                }
                return (CalculationPrm)prm;
            }
            set
            {
                object prm = value;
                foreach (DataRow row in _settings.Rows)
                {
                    var key = (string)row["Key"];
                    // Missing fields and null values both become DBNull, leaving the cell empty.
                    row["Percent"] = GetField(prm, key + PercentSuffix);
                    row["Unit"] = GetField(prm, key + UnitSuffix);
                }
            }
        }

        private static void SetField(object prm, string name, object cell)
        {
            var field = Field(name);
            if (field == null) return;
            // An empty cell clears the field to null; any other value is converted to int and
            // stored as int?.
            field.SetValue(prm, cell == DBNull.Value ? null : (int?)Convert.ToInt32(cell));
        }

        private static object GetField(object prm, string name)
        {
            var field = Field(name);
            // Unboxing to int? accepts either a boxed int or null read from the field.
            var value = field == null ? null : (int?)field.GetValue(prm);
            return value.HasValue ? (object)value.Value : DBNull.Value;
        }

        public List<INameEntity<int>> WavesList
        {
            set { _waves.Bind(value); }
        }

        public List<INameEntity<int>> RegionList
        {
            set { _regions.Bind(value); }
        }
    }
}
