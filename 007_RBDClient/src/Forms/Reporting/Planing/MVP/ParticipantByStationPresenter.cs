/*
 * Builds the PL01 report for a single exam. It first refuses to run until an exam is chosen. It
 * then loads the report items for the view's exam, Moyo, Ate and Oy filters and looks up the exam
 * record. It sums the not-distributed counts and passes the header parameters and the items to the
 * reporting service.
 */
using System;
using System.Linq;
using TORNETOR.Client.Dto.Interfaces;
using RBD.Client.Forms.FormCommon;
using System.Windows.Forms;
using RBD.Client.Reporting;

using RBD.Client.MVP;
using RBD.Common.Extensions;

namespace RBD.Client.Forms.Reporting.Planing.MVP
{
    public class ParticipantByStationPresenter : ReportPresenter<IParticipantByStationReport, Form>
    {

        public ParticipantByStationPresenter(Type form)
            : base(form)
        {
        }

        protected override string ReportName
        {
            get { return "PL01_ParticipantByStation"; }
        }

        /// <summary>
        /// Returning false stops the run with an info message; Prepare reads
        /// View.SelectedExam.Value, which throws on a null int?, so this check is what keeps that
        /// call valid.
        /// </summary>
        protected override bool CheckBeforeRunReport()
        {
            if (!View.SelectedExam.HasValue)
            {
                View.ShowInfoMessage("Выберите экзамен");
                return false;
            }

            return true;
        }

        protected override Services.Reporting.ReportingService Prepare()
        {
            var items = ParticipantByStationReport.GetItems(View.SelectedExam.Value, View.SelectedMoyo, View.SelectedAte, View.SelectedOy);
            var exam = Castle.ActiveRecord.ActiveRecordBase<RBD.Client.Domain.DatExams>.Find(View.SelectedExam);

            // Filters by exam, Moyo and Ate only, then adds up NotDistributed across the matching
            // rows; e.g. rows holding 3 and 5 give 8.
            long notDistributed = RBD.Client.Reporting.SharedData.NotDistributed.GetAll(View.SelectedExam.Value, View.SelectedMoyo, View.SelectedAte).Sum(x => x.NotDistributed);
            
            // ExamDate is held as a string and parsed with DateTime.Parse, which throws on an
            // unparsable value; the report kind enum is passed as its int value and the item count
            // travels separately from the data source.
            var reportingSerivce = ServicesPresenter.ReportingSerivce
                .AddParam("wave", exam.WaveObjectCode.WaveName)
                .AddParam("examDate", DateTime.Parse(exam.ExamDate).ToShortDate())
                .AddParam("subject", exam.SubjectCode.SubjectCode + " - " + exam.SubjectCode.SubjectName)
                .AddParam("notDistributed", notDistributed)
                .AddParam("sv_reportkind", (int)View.RerportKind)
                .AddParam("sv_itemscount", items.Length)
                .AddDataSource("reportItems", items);
            return reportingSerivce;
        }
    }
}
