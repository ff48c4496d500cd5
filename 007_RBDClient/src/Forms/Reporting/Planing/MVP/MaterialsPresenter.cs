/*
 * Prepares the materials planning report. It checks that a wave is chosen, queries MaterialsItem
 * rows for that wave and an optional region, and hands them to the reporting service together with
 * labels and calculation parameters. The calculation parameters persist through the profile
 * service under the key "MaterialsReportParameters": the constructor restores them into the view,
 * and Prepare writes them back before each run. The wave and region lists are filled when the view
 * raises Load, not in the constructor. When the query finds no rows, Prepare warns the user and
 * returns null instead of a reporting service.
 */
using System;
using System.Collections.Generic;
using RBD.Client.Common.Entity.Reporting;
using RBD.Client.Domain;
using RBD.Client.MVP;
using RBD.Client.Reporting;
using RBD.Client.Services;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using RBD.Client.Services.Reporting;
using ReportingService = RBD.Client.Services.Reporting.ReportingService;

namespace RBD.Client.Forms.Reporting.Planing.MVP
{
    public class MaterialsPresenter : ReportPresenter<IMaterialsReport, Form>
    {
        public MaterialsPresenter(Type form)
            : base(form)
        {
            View.Load += View_OnLoad;

            // Restores the parameters that Prepare last saved under the same profile key.
            View.CalculationParameters = Profile.GetObject<CalculationPrm>("MaterialsReportParameters");                                                            
        }

        protected override string ReportName
        {
            get { return "PL05_Materials"; }
        }

        /// <summary>
        /// Prepare reads SelectedWave.Value without checking it first, so it relies on this method
        /// returning false, with a message, when no wave is selected.
        /// </summary>
        protected override bool CheckBeforeRunReport()
        {
            if (View.SelectedWave == null)
            {
                View.ShowInfoMessage("Выберите этап");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Resolved from the container on each access rather than held in a field.
        /// </summary>
        public ProfileService Profile { get { return WinsdorContainer.GetContainer.Resolve<ProfileService>(); } }

        public void View_OnLoad(object sender, EventArgs e)
        {
            View.WavesList = DatWaves.FindNameEntityAll();
            View.RegionList = RbdRegions.FindNameEntityAll();
        }

        protected override ReportingService Prepare()
        {
            // Saved before the query, so edited parameters persist even when no records match and
            // no report is produced.
            Profile.SerializeToXML("MaterialsReportParameters", View.CalculationParameters);

            // The wave is required here, while SelectedRegion stays nullable and is passed as it
            // is.
            List<MaterialsItem> items = MaterialsReport.GetItems(View.SelectedWave.Value, View.SelectedRegion);
        	
            if (items.Count > 0)
            {
                // The wave's HasValue test is always true at this point, since .Value was already
                // read above. The region may be absent, which gives an empty region label. A
                // region with REGION 5 and RegionName "North" yields the label "5 - North".
                RbdRegions mr = (View.SelectedRegion.HasValue) ? RbdRegions.Find(View.SelectedRegion.Value) : null;
                DatWaves wave = (View.SelectedWave.HasValue) ? DatWaves.Find(View.SelectedWave.Value) : null;

                // Parameters go to the report by name. The calculation type is passed as its
                // integer value and StationDetailed as 1 or 0. Each Percent and Unit setting is
                // passed as text through NullableToString. The rows are attached as the data
                // source named "reportItems".
                return ServicesPresenter.ReportingSerivce                   
                   .AddParam("sv_calculationtype", (int)View.CalculationType)
                   .AddParam("sv_region", (mr != null) ? mr.REGION + " - " + mr.RegionName : String.Empty)
                   .AddParam("sv_wave", (wave != null) ? wave.Code + " - " + wave.WaveName : String.Empty)
                 .AddParam("sv_stationdetailed", View.StationDetailed ? 1 : 0)
                    .AddParam("c_ReserveStation15_Percent", NullableToString(View.CalculationParameters.ReserveStation15_Percent))
                    .AddParam("c_ReserveStation15_Unit", NullableToString(View.CalculationParameters.ReserveStation15_Unit))
                    .AddParam("c_ReserveStation5_Percent", NullableToString(View.CalculationParameters.ReserveStation5_Percent))
                    .AddParam("c_ReserveStation5_Unit", NullableToString(View.CalculationParameters.ReserveStation5_Unit))
                    .AddParam("c_ReserveStation6_Percent", NullableToString(View.CalculationParameters.ReserveStation6_Percent))
                    .AddParam("c_ReserveStation6_Unit", NullableToString(View.CalculationParameters.ReserveStation6_Unit))
                    .AddParam("c_SpareStation_Percent", NullableToString(View.CalculationParameters.SpareStation_Percent))
                    .AddParam("c_SpareStation_Unit", NullableToString(View.CalculationParameters.SpareStation_Unit))
                    .AddParam("c_AudioStation_Percent", NullableToString(View.CalculationParameters.AudioStation_Percent))
                    .AddParam("c_AudioStation_Unit", NullableToString(View.CalculationParameters.AudioStation_Unit))
                    .AddParam("c_ReserveGov15_Percent", NullableToString(View.CalculationParameters.ReserveGov15_Percent))
                    .AddParam("c_ReserveGov15_Unit", NullableToString(View.CalculationParameters.ReserveGov15_Unit))
                    .AddParam("c_ReserveGov5_Percent", NullableToString(View.CalculationParameters.ReserveGov5_Percent))
                    .AddParam("c_ReserveGov5_Unit", NullableToString(View.CalculationParameters.ReserveGov5_Unit))
                    .AddParam("c_ReserveGov6_Percent", NullableToString(View.CalculationParameters.ReserveGov6_Percent))
                    .AddParam("c_ReserveGov6_Unit", NullableToString(View.CalculationParameters.ReserveGov6_Unit))
                    .AddParam("c_SpareGov_Percent", NullableToString(View.CalculationParameters.SpareGov_Percent))
                    .AddParam("c_SpareGov_Unit", NullableToString(View.CalculationParameters.SpareGov_Unit))
                    .AddParam("c_ReserveRegion15_Percent", NullableToString(View.CalculationParameters.ReserveRegion15_Percent))
                    .AddParam("c_ReserveRegion15_Unit", NullableToString(View.CalculationParameters.ReserveRegion15_Unit))
                    .AddParam("c_ReserveRegion5_Percent", NullableToString(View.CalculationParameters.ReserveRegion5_Percent))
                    .AddParam("c_ReserveRegion5_Unit", NullableToString(View.CalculationParameters.ReserveRegion5_Unit))
                    .AddParam("c_ReserveRegion6_Percent", NullableToString(View.CalculationParameters.ReserveRegion6_Percent))
                    .AddParam("c_ReserveRegion6_Unit", NullableToString(View.CalculationParameters.ReserveRegion6_Unit))
                    .AddParam("c_SpareRegion_Percent", NullableToString(View.CalculationParameters.SpareRegion_Percent))
                    .AddParam("c_SpareRegion_Unit", NullableToString(View.CalculationParameters.SpareRegion_Unit))
                    .AddParam("c_Form2Region_Percent", NullableToString(View.CalculationParameters.Form2Region_Percent))
                    .AddDataSource("reportItems", items);
            }
            else
            {
                // A null result from this branch means there is no report to show.
                XtraMessageBox.Show(CurrentView, "Выбранному фильтру не соответствует ни одна запись в базе данных. Задайте другой фильтр", "Предупреждение", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return null;
            }
        }

        /// <summary>
        /// Turns 15 into "15" and null into an empty string, so unset parameters reach the report
        /// as empty text.
        /// </summary>
        private static string NullableToString(int? val)
        {
            return val.HasValue ? val.ToString() : string.Empty;
        }
    }
}
