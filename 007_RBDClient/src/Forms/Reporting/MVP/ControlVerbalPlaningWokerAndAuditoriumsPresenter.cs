/*
 * Prepares the K10 report on workers and auditoriums for a verbal exam. Prepare loads report rows
 * for the selected exam, SelectedMoyo and SelectedAte. It then finds stations for the EXM_SEC_3
 * position and fills each row's per-role worker counts from its matching station. Non-empty
 * results go to the reporting service with wave, date and subject parameters. An empty result
 * shows a warning and returns null.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using RBD.Client.BL;
using RBD.Client.Common.Entity;
using RBD.Client.Domain;
using RBD.Client.Forms.Controls.Planning.MVP.TrainingAuditoriumAppointments;
using RBD.Client.Forms.Reporting.Planing.MVP;
using RBD.Client.MVP;
using RBD.Client.Reporting.ReportQueries;
using RBD.Client.Services.Reporting;
using RBD.Common.Enums;
using RBD.Common.Extensions;
using RBD.Client.Services.Lockers;

namespace RBD.Client.Forms.Reporting.MVP
{
    public class ControlVerbalPlaningWokerAndAuditoriumsPresenter
        : ReportPresenter<IControlVerbalPlaningWokerAndAuditoriums, Form>
    {
        public ControlVerbalPlaningWokerAndAuditoriumsPresenter(Type form)
            : base(form)
        {
        }

        protected override string ReportName
        {
            get { return "K10_ControlVerbalPlaningWokerAndAuditoriums"; }
        }

        protected override bool CheckBeforeRunReport()
        {
            // Stops the run when no exam is chosen, because Prepare reads SelectedExam.Value
            // directly and would throw InvalidOperationException without one.
            if (!View.SelectedExam.HasValue)
            {
                View.ShowInfoMessage("Выберите экзамен (этап, предмет, дата экзамена)");
                return false;
            }

            return true;
        }

        protected override ReportingService Prepare()
        {
            var volunteerReportItems =
                new FillVerbalAuditoriumWorkersControlReportQuery(
                    View.SelectedExam.HasValue ? View.SelectedExam.Value : 0,
                    View.SelectedMoyo.HasValue ? View.SelectedMoyo.Value : Guid.Empty,
                    View.SelectedAte.HasValue ? View.SelectedAte.Value : Guid.Empty
                    ).Execute();

            var datExam = DatExams.Find(View.SelectedExam.Value);
            // A synthetic exam filter that carries only the exam date and test type and is flagged
            // as verbal, used for the station search.
            var filter = new SWorkersSeatingAlgorithms.ExamMainControlFake(datExam.ExamDate, null, null, (TestTypeCode) datExam.TestTypeCode)
                         {
                             IsVerbalExam = true,
                         };
            var stations = SWorkersSeatingAlgorithms.FindStationsSync(new SWorkersSeatingAlgorithms.StationWorkerParams()
                                                                      {
                                                                          examFilter = filter,
                                                                          workerPositionCode = WorkerPositionCode.EXM_SEC_3
                                                                      }, CurrentView);

            // Keeps only stations for which IsPPEInSeat is false on the normalized exam date;
            // ExamDateNormalize.Value throws if that date is null.
            var stationReviese = stations.Where(y =>
                                                !Locker.IsPPEInSeat(y.StationID, datExam.ExamDateNormalize.Value))
                .ToArray();

            StationAppointmentDtoEntity stationRevis = null;
            // Rows whose StationID matches none of the remaining stations keep the Want counts the
            // query gave them; each lookup scans the station array linearly.
            for (int i = 0; i < volunteerReportItems.Count(); i++)
            {
                stationRevis = stationReviese.FirstOrDefault(x => x.StationID == volunteerReportItems[i].StationID);
                if (stationRevis != null)
                {
                    // Each Want field is the number of WorkerDeficit entries with that role; for
                    // example, entries PrepWorker, PrepWorker, OperatorPC give 2 prepare, 0 voice
                    // and 1 operator.
                    volunteerReportItems[i].WantPrepareWorkers = stationRevis.WorkerDeficit.GetWorkerDeficitByRole(WorkerRoleCode.PrepWorker);
                    volunteerReportItems[i].WantVoiceWorkers = stationRevis.WorkerDeficit.GetWorkerDeficitByRole(WorkerRoleCode.VoiceRecordWorker);
                    volunteerReportItems[i].WantOperatorPC = stationRevis.WorkerDeficit.GetWorkerDeficitByRole(WorkerRoleCode.OperatorPC);
                }
            }

            if (volunteerReportItems.Length > 0)
            {
                var exam = DatExams.Find(View.SelectedExam);
                // The exam date string is parsed with DateTime.Parse under the current culture
                // before it is shortened, so an unparsable value throws here.
                return ServicesPresenter.ReportingSerivce
                    .AddParam("wave", exam.WaveObjectCode.WaveName)
                    .AddParam("examDate", DateExtensions.ToShortDate(DateTime.Parse(exam.ExamDate)))
                    .AddParam("subject", exam.SubjectCode.SubjectCode + " - " + exam.SubjectCode.SubjectName)
                    .AddDataSource("reportItems", volunteerReportItems);
            }

            // Reached only when the query returned no rows; the warning is shown modally over
            // CurrentView, and the method then returns null instead of a service.
            XtraMessageBox.Show(
                CurrentView,
                "Выбранному фильтру не соответствует ни одна запись в базе данных. Задайте другой фильтр",
                "Предупреждение", MessageBoxButtons.OK, MessageBoxIcon.Warning
                );
            return null;
        }
    }
}
