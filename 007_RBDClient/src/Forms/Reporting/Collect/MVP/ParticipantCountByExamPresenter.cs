/*
 * Drives the K-12 participant-count report form. A run needs a wave and a GIA form. Rows are then
 * fetched, filtered by government, area, row type, the not-empty flag and the chosen exam dates.
 * Only when rows exist are the date and subject headers fetched; they go to the reporting service
 * with the wave label, the numeric report settings and the rows. With no rows it shows a warning
 * and returns null.
 */
using System;
using System.Web;
using Castle.ActiveRecord;
using RBD.Client.Common.Entity.Reporting;
using RBD.Client.Domain;
using RBD.Client.Forms.Reporting.Planing.MVP;
using RBD.Client.MVP;
using RBD.Client.Reporting;
using RBD.Common.Enums;
using RBD.Client.Services.Reporting;
using DevExpress.XtraEditors;
using System.Windows.Forms;
using System.Collections.Generic;

namespace RBD.Client.Forms.Reporting.Collect.MVP
{
    /// <summary>
    /// Представление формы отчета К-12 Количество участников ЕГЭ/ГВЭ в разрезе ППЭ (Выборка по дате)
    /// </summary>
    public class ParticipantCountByExamPresenter : ReportPresenter<IParticipantCountByExamReport, Form>
    {
        public ParticipantCountByExamPresenter(Type form) : base(form)
        {
        }

        protected override string ReportName
        {
            get { return "SB08_ParticipantCountByExam"; }
        }

        protected override bool CheckBeforeRunReport()
        {
            // Gathers every problem first, so the user sees all missing selections in one message;
            // the method returns true only when the list is empty.
            var problems = new List<string>();

            if (!View.SelectedWave.HasValue) problems.Add("Выберите этап");
            if (View.SelectedGia == Gia.None) problems.Add("Выберите форму ГИА");

            if (problems.Count > 0) View.ShowInfoMessage(string.Join("\n", problems.ToArray()));

            return problems.Count == 0;
        }

        protected override ReportingService Prepare()
        {
            // SelectedWave.Value throws if no wave is set, so this relies on the validation having
            // accepted the view.
            var items = ParticipantCountByExam.GetItems(View.SelectedWave.Value, View.SelectedGia, View.SelectedGovernment,
                                                                                                    View.SelectedArea,
                                                                                                    View.RowType,
                                                                                                    View.NotEmpty,
                                                                                                    View.ExamDates);
            if (items.Length > 0)
            {
                // The headers use only the wave, GIA and date filters, not the government, area or
                // row-type filters applied to the rows.
                var dateHeaders = ParticipantCountByExam.GetDateHeader(View.SelectedWave.Value, View.SelectedGia, View.ExamDates);
                var subjectHeaders = ParticipantCountByExam.GetSubjectHeader(View.SelectedWave.Value, View.SelectedGia, View.ExamDates);
                var wave = ActiveRecordBase<DatWaves>.Find(View.SelectedWave.Value);

                // Report kind and row type are passed as their integer values, and Detailed as 1
                // or 0, e.g. true gives sv_rowdetailed = 1.
                return
                    ServicesPresenter.ReportingSerivce.AddParam("wave", wave.WaveGlobalID + " - " + wave.WaveName).AddParam(
                        "giatype",
                        View.SelectedGia.GetDescription())
                        .AddParam("sv_reportkind", (int) View.RerportKind)
                        .AddParam("sv_rowtype", (int) View.RowType)
                        .AddParam("sv_rowdetailed", View.Detailed ? 1 : 0)
                        .AddParam("dateHeaders", dateHeaders)
                        .AddParam("subjectHeaders", subjectHeaders)
                        .AddDataSource(
                            "reportItems",
                            items);
            }
            else
            {
                XtraMessageBox.Show("Выбранному фильтру не соответствует ни одна запись в базе данных. Задайте другой фильтр",
                                    "Предупреждение", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                // Null means nothing is reported after the warning.
                return null;
            }
        }
    }
}
