/*
 * Builds the people count report. When the form loads, the wave and GIA form lists are filled.
 * Before a run, it checks that a wave and a GIA form are selected. Prepare fetches the report
 * items matching the view's filters and sorts them by the chosen grouping. It then returns the
 * reporting service loaded with header parameters and the data source, or warns and returns null
 * when nothing matches.
 */
using System;
using System.Windows.Forms;
using RBD.Client.Forms.Reporting.Planing.MVP;
using RBD.Client.MVP;
using RBD.Client.Reporting;
using RBD.Client.Services.Reporting;
using RBD.Client.Domain;
using RBD.Common.Enums;
using System.Collections.Generic;
using System.Linq;
using RBD.Client.Common.Entity;

namespace RBD.Client.Forms.Reporting.MVP
{
    // B-03	Отчет по расписаниям
    public class PeopleCountReportPresenter : ReportPresenter<IPeopleCountReport, Form>
    {
        /// <summary>
        /// Reference name returned by ReportName.
        /// </summary>
        private const string ReportFileName = "SB03_PeopleCountReport";
        public PeopleCountReportPresenter(Type form)
            : base(form)
        {
            // Subscribes the load handler so both selection lists are filled once the form loads.
            View.Load += View_OnLoad;
        }
        // При загрузке формы вывода отчетов обучения
        public void View_OnLoad(object sender, EventArgs e)
        {
            View.WavesList = DatWaves.FindNameEntityAll();
            // Only two GIA forms are offered; each entry's ID is the enum's integer value and its
            // name is the enum description.
            View.GiaList = new List<INameEntity<int>> { 
               new NameEntity<int>((int)Gia.Gia11, Gia.Gia11.GetDescription()),
               new NameEntity<int>((int)Gia.Gia9, Gia.Gia9.GetDescription()) 
            };
        }
        // ссылочное имя отчета
        protected override string ReportName
        {
            get { return ReportFileName; }
        }

        // проверки до запуска
        protected override bool CheckBeforeRunReport()
        {
            // Collects every problem first, so the user sees all missing selections in one message
            // instead of one at a time.
            var errors = new List<string>();

            if (!View.SelectedWave.HasValue)
                errors.Add("Выберите этап");
            if (View.SelectedGia == Gia.None)
                errors.Add("Выберите форму ГИА");

            // With neither wave nor GIA form selected, both texts are joined by a newline into a
            // single two-line message.
            if (errors.Count > 0)
                View.ShowInfoMessage(string.Join("\n", errors.ToArray()));

            // True only when no selection is missing.
            return errors.Count == 0;
        }

        // формирование репорт сервиса для дальнейшей печати
        protected override ReportingService Prepare()
        {
            // Items are filtered by wave, GIA form, the selected Moyo and Ate values and the
            // NotEmpty flag. The sort key is picked per item: MOUO grouping sorts by
            // GovernmentCode, any other kind by AreaCode.
            var data = PeopleCountReport.GetItems(
                                    View.SelectedWave, View.SelectedGia, View.SelectedMoyo, View.SelectedAte,
                                    View.NotEmpty
                                    )
                                    .OrderBy(x => (View.RerportKind == ReportDataType.MOUO ? x.GovernmentCode : x.AreaCode))
                                    .ToArray();
            if (data.Length > 0)
            {
                // Reloads the wave list to find the caption for the selected wave.
                var waves = DatWaves.FindNameEntityAll();
                // Formats the matching wave as "ID - Name", e.g. ID 2 with name X becomes "2 - X".
                var wave = waves.Where(item => item.ID == View.SelectedWave.Value).Select(item => string.Format("{0} - {1}", item.ID, item.Name)).ToArray()[0];

                // The subject count for the chosen GIA form is sent to the report as sv_subjcount.
                var subjects = SharedReportData.GetSubjects(View.SelectedGia, null);

                // Boolean options go to the report as 1 or 0. Parameters dh1 to dh20 carry the
                // headers for subject indexes 0 through 19.
                return ServicesPresenter.ReportingSerivce
                    .AddParam("sv_subjcount", subjects.Count)   // Количество предметов            
                    .AddParam("sv_grouptype", (int)View.RerportKind)
                    .AddParam("sv_doublegroup", View.DoubleGroup.Value ? 1 : 0)
                    .AddParam("sv_detailed", View.StationDetailed.Value ? 1 : 0)
                    .AddParam("wave", wave)
                    .AddParam("giatype", View.SelectedGia.GetDescription())
                    .AddParam("dh1", SharedReportData.GetHeader(subjects, 0))
                    .AddParam("dh2", SharedReportData.GetHeader(subjects, 1))
                    .AddParam("dh3", SharedReportData.GetHeader(subjects, 2))
                    .AddParam("dh4", SharedReportData.GetHeader(subjects, 3))
                    .AddParam("dh5", SharedReportData.GetHeader(subjects, 4))
                    .AddParam("dh6", SharedReportData.GetHeader(subjects, 5))
                    .AddParam("dh7", SharedReportData.GetHeader(subjects, 6))
                    .AddParam("dh8", SharedReportData.GetHeader(subjects, 7))
                    .AddParam("dh9", SharedReportData.GetHeader(subjects, 8))
                    .AddParam("dh10", SharedReportData.GetHeader(subjects, 9))
                    .AddParam("dh11", SharedReportData.GetHeader(subjects, 10))
                    .AddParam("dh12", SharedReportData.GetHeader(subjects, 11))
                    .AddParam("dh13", SharedReportData.GetHeader(subjects, 12))
                    .AddParam("dh14", SharedReportData.GetHeader(subjects, 13))
                    .AddParam("dh15", SharedReportData.GetHeader(subjects, 14))
                    .AddParam("dh16", SharedReportData.GetHeader(subjects, 15))
                    .AddParam("dh17", SharedReportData.GetHeader(subjects, 16))
                    .AddParam("dh18", SharedReportData.GetHeader(subjects, 17))
                    .AddParam("dh19", SharedReportData.GetHeader(subjects, 18))
                    .AddParam("dh20", SharedReportData.GetHeader(subjects, 19))
                    .AddDataSource("reportItems", data);
            }
            else  //пусто
            {
                // Empty result: shows a warning over the current view and returns null instead of
                // a reporting service.
                DevExpress.XtraEditors.XtraMessageBox.Show(CurrentView, "Выбранному фильтру не соответствует ни одна запись в базе данных. Задайте другой фильтр", "Предупреждение", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return null;
            }
        }
    }
}
