/*
 * Presenter for the IS-02 auditorium sheet. It shares the base class's count refresh on parameter
 * changes and makes the count visible. Prepare runs InterviewParticipantInAuditoriumReport instead
 * of the base GetData, with the same four filters. An empty result shows the shared warning and
 * returns null. Otherwise it passes region code, exam date, subject and the rows, without an
 * sv_itemscount parameter.
 */
using System;
using RBD.Client.Forms.Reporting.MVP;
using RBD.Client.Common.Entity.Reporting.Opus;
using RBD.Client.Services.Reporting;
using RBD.Client.MVP;
using RBD.Client.Domain;
using Castle.ActiveRecord;

namespace RBD.Client.Forms.Reporting.Opus.MVP
{
    /// <summary>
    /// ИС-02
    /// </summary>
    public class InterviewParticipantInAuditoriumPresenter : InterviewBySchoolPresenter
    {
        public InterviewParticipantInAuditoriumPresenter(Type form)
            : base(form)
        {
            View.OnParamsChanged += View_OnParamsChanged;

            View.ParticipantCountVisible = true;

            View.FormTitle = "ИС-02 Ведомость учета проведения ИС в аудитории";
        }

        protected override string ReportName
        {
            get { return "IV02_InterviewParticipantInAuditorium"; }
        }
        
        

        protected override ReportingService Prepare()
        {

            // SelectedExam.Value requires a chosen exam, which the inherited CheckBeforeRunReport
            // requires as well.
            InterviewParticipantInAuditoriumItem[] reportItems = new InterviewParticipantInAuditoriumReport()
            {
                AreaId = View.SelectedAte,
                GovernmentId = View.SelectedMoyo,
                SchoolIds = View.SchoolIds,
                ExamGlobalId = View.SelectedExam.Value
            }.Execute();

            // Empty results reuse the base warning text so all interview reports report a missing
            // match the same way.
            if (reportItems.Length == 0)
            {
                NotFoundDataMessage();
                return null;
            }
            DatExams exam = DatExams.Find(View.SelectedExam);
            return ServicesPresenter.ReportingSerivce
                .AddParam("RegionCode", ServicesPresenter.Key.RegionCode)
                .AddParam("examDate", DateTime.Parse(exam.ExamDate).ToShortDate())
                .AddParam("subject", exam.SubjectCode.SubjectName)
                .AddDataSource("reportItems", reportItems);

        }
    }
}
