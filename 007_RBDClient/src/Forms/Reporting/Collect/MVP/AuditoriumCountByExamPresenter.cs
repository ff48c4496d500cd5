/*
 * Builds the PL-11 report of auditoriums appointed for the selected exams. CheckBeforeRunReport
 * validates the view's wave, GIA form and exam date. Prepare then queries appointed auditoriums,
 * looks up station names and subjects, and folds the items into one AuditoriumCountByExamRow per
 * auditorium. It hands those rows and the header parameters to the reporting service for the
 * report named PL11_AuditoriumCountByExam.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Castle.ActiveRecord;
using DevExpress.XtraEditors;
using RBD.Client.Common.Entity.Reporting.Collect;
using RBD.Client.Domain;
using RBD.Client.Forms.Reporting.Planing.MVP;
using RBD.Client.MVP;
using RBD.Client.Reporting.ReportingQueries;
using RBD.Client.Services.Reporting;
using RBD.Client.Forms.Controls.Reporting;
using RBD.Common.Enums;

namespace RBD.Client.Forms.Reporting.Collect.MVP
{
    /// <summary>
    /// ПЛ11 - Количество аудиторий, выделенных под экзамен
    /// </summary>
    public class AuditoriumCountByExamPresenter : ReportPresenter<IAuditoriumCountByExamRepor, Form>
    {
        public AuditoriumCountByExamPresenter(Type form) : base(form)
        {
        }

        #region Overrides of ReportPresenter<IAuditoriumCountByExamRepor, Form>

        protected override string ReportName { get { return "PL11_AuditoriumCountByExam"; } }

        protected override bool CheckBeforeRunReport()
        {
            // Collects every missing choice so the user sees them all at once. For example, no
            // wave and no date give two lines joined by a newline and a false result.
            var errors = new List<string>();

            if (!View.SelectedWave.HasValue)
                errors.Add("Выберите этап");
            if (View.SelectedGia == Gia.None)
                errors.Add("Выберите форму ГИА");
            if (string.IsNullOrEmpty(View.ExamDate))
                errors.Add("Выберите дату экзамена");

            if (errors.Count > 0)
                View.ShowInfoMessage(string.Join("\n", errors.ToArray()));

            return errors.Count == 0;

        }

        protected override ReportingService Prepare()
        {
            //Получаем список выделенных аудиторий по этапу и дате экзамена
            var reportItems = new AppointAuditoriumItemQuery
                                  {
                                      ExamGlobalIds = View.ExamGlobalIds,
                                      AreaId = View.SelectedArea,
                                      GovernmentId = View.SelectedGovernment
                                  }.Execute();
            // An empty result shows a warning and returns null instead of a service, so no report
            // is built.
            if (!reportItems.Any())
            {
                XtraMessageBox.Show("Выбранному фильтру не соответствует ни одна запись в базе данных. Задайте другой фильтр",
                                    "Предупреждение",
                                    MessageBoxButtons.OK, MessageBoxIcon.Warning);

                return null;
            }

            var stationsIds = reportItems.Select(x => x.StationId).Distinct().ToArray();

            var nameItemQuery = new StationNameItemQuery();
            // Above 200 distinct stations the id list is not passed, so the name query runs
            // without a station filter.
            if (stationsIds.Length <= 200) //ограничение разработчиков запроса
                nameItemQuery.StationIds = stationsIds;

            var names = nameItemQuery.Execute();

            // Both joins are inner, so an item whose station or subject code has no match is
            // dropped. Items are grouped by auditorium and station attributes, so one auditorium
            // hosting several subjects becomes a single row.
            var rows =
                (from i in reportItems
                 join st in names on i.StationId equals st.StationId
                 join s in DatSubjects.FindAll() on i.SubjectCode equals s.SubjectCode
                 select new {i, st, s} into a
                 group new { Item = a.i, Subject = a.s } by
                     new
                         {
                             a.i.AuditoriumCode,
                             a.st.StationCode,
                             a.st.GovernmentName,
                             a.st.GovernmentCode,
                             a.st.AreaCode,
                             a.st.AreaName,
                             a.i.AuditoriumName,
                             a.i.LimitPotencial,
                             a.i.PlacesCount,
                             a.st.StationName,
                             a.i.NoPrintEvvetia
                         }
                 into g
                 select new AuditoriumCountByExamRow
                            {
                                // LimitPotencial 1 maps to the specialised label, and any other
                                // value maps to the general one. SubjectNames lists the group's
                                // subjects ordered by subject code, each with its appointed
                                // places. For example, code 1 with 15 places and code 2 with 10
                                // places become "A (15), B (10)".
                                AuditoriumCode = g.Key.AuditoriumCode,
                                StationCode = g.Key.StationCode,
                                GovernmentName = g.Key.GovernmentName,
                                GovernmentCode = g.Key.GovernmentCode,
                                AreaCode = g.Key.AreaCode,
                                AreaName = g.Key.AreaName,
                                AuditoriumName = g.Key.AuditoriumName,
                                LimitPotencialName = g.Key.LimitPotencial == 1 ? "Специализированный" : "Общий",
                                PlacesCount = (int) g.Key.PlacesCount,
                                StationName = g.Key.StationName,
                                NoPrintEvvetia = g.Key.NoPrintEvvetia,
                                SubjectNames = string.Join(", ",
                                                           g.OrderBy(x => x.Item.SubjectCode)
                                                               .Select(x => string.Format("{0} ({1})", x.Subject.SubjectName, x.Item.AppointPlacesCount))
                                                               .ToArray())
                            }).ToArray();
            // The header lists the selected exams' subject names ordered by subject code,
            // regardless of which items were found.
            var exams =
                string.Join(", ",
                            DatExams.FindAll(View.ExamGlobalIds).OrderBy(x => x.SubjectCode.SubjectCode).
                                Select(x => x.SubjectCode.SubjectName).ToArray());

            // Value assumes a wave was chosen, which CheckBeforeRunReport requires.
            var wave = DatWaves.Find(View.SelectedWave.Value);

            // The report kind is passed as the enum's integer value, and the rows are bound under
            // the name reportItems.
            return ServicesPresenter.ReportingSerivce.AddParam("wave", wave.WaveGlobalID + " - " + wave.WaveName)
                .AddParam("giatype", View.SelectedGia.GetDescription())
                .AddParam("examDate", View.ExamDate)
                .AddParam("subjects", exams)
                .AddParam("sv_reportkind", (int)View.RerportKind)
                .AddDataSource("reportItems", rows);


        }

        #endregion

    }

    /// <summary>
    /// One flat report row per grouped auditorium. PlacesCount is the auditorium's total places,
    /// while the per-subject appointed places appear only inside SubjectNames.
    /// </summary>
    public class AuditoriumCountByExamRow
    {
        public int StationCode { get; set; }
        public string StationName { get; set; }
        public int GovernmentCode { get; set; }
        public string GovernmentName { get; set; }
        public int AreaCode { get; set; }
        public string AreaName { get; set; }
        public string AuditoriumCode { get; set; }
        public string AuditoriumName { get; set; }
        public string SubjectNames { get; set; }
        public string LimitPotencialName { get; set; }
        public int PlacesCount { get; set; }
        public string NoPrintEvvetia { get; set; }
    }
}
