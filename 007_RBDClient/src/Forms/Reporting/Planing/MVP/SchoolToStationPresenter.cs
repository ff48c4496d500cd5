/*
 * Builds one report run: the presenter refuses to run until an exam is chosen, then gathers two
 * item lists for that exam and the view's MOYO and ATE filters. It loads the exam record and
 * passes its wave, date and subject, plus the report kind, to the shared reporting service along
 * with both lists. Prepare reads SelectedExam.Value, which throws when no exam is set, so it
 * depends on the check in CheckBeforeRunReport having passed.
 */
using System;
using RBD.Common.Enums;
using RBD.Client.MVP;
using RBD.Client.Services.Reporting;
using System.Windows.Forms;
using RBD.Common.Extensions;
using RBD.Client.Domain;
using Castle.ActiveRecord;
using RBD.Client.Reporting;

namespace RBD.Client.Forms.Reporting.Planing.MVP
{
    public class SchoolToStationPresenter : ReportPresenter<ISchoolToStationReport, Form>
    {
        public SchoolToStationPresenter(Type form)
            : base(form)
        {}

        protected override string ReportName
        {
            get
            {
                return "PL02_SchoolToStationReport";
            }
        }

        protected override bool CheckBeforeRunReport()
        {
        if (!View.SelectedExam.HasValue)
            {
                View.ShowInfoMessage("Выберите экзамен (этап, предмет, дата экзамена)");
                return false;
            }

            return true;
        }



        protected override ReportingService Prepare()
        {
            // Both queries get the same three filters; either filter may be null, and which one is
            // set follows the report kind chosen in the view.
            var connectedItems = SchoolToStationReport.GetItemsConnected(View.SelectedExam.Value, View.SelectedMoyo, View.SelectedAte);
            var disconnectedItems = SchoolToStationReport.GetItemsDisconnected(View.SelectedExam.Value, View.SelectedMoyo, View.SelectedAte);


            var examinfo = ActiveRecordBase<DatExams>.Find(View.SelectedExam);

            // DateTime.Parse reads ExamDate with the current culture and throws if the stored
            // string doesn't parse. The report kind enum is passed as its int value.
            return
                ServicesPresenter.ReportingSerivce
                .AddParam("wave", examinfo.WaveObjectCode.WaveName)
                .AddParam("examDate",System.DateTime.Parse(examinfo.ExamDate).ToShortDate())
                .AddParam("subject", examinfo.SubjectCode.SubjectCode+" - "+examinfo.SubjectCode.SubjectName)
                .AddParam("sv_reportkind", (int)View.RerportKind)
                .AddDataSource("reportItemsConnected",connectedItems )
                .AddDataSource("reportItemsDisconnected", disconnectedItems );
          
        }


    }
}
