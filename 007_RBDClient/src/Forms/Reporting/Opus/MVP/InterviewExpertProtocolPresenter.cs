/*
 * Presenter for the IS-03 expert protocol form. It subscribes the base participant-count handler
 * to parameter changes and shows the count. Prepare runs no data query: it passes only region
 * code, page count, exam date and subject name. As a result the layout gets no "reportItems"
 * source, and no check is made for empty data.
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
    /// ИС-03
    /// </summary>
    public class InterviewExpertProtocolPresenter : InterviewBySchoolPresenter
    {
        public InterviewExpertProtocolPresenter(Type form)
            : base(form)
        {
            // This subscription, together with making the count visible, is what lets the
            // inherited View_OnParamsChanged actually compute a count.
            View.OnParamsChanged += View_OnParamsChanged;

            View.ParticipantCountVisible = true;

            View.FormTitle = "ИС-03 Форма протокола эксперта для оценивания ответов участников итогового собеседования";
        }

        

        protected override string ReportName
        {
            get { return "IV03_InterviewExpertProtocol"; }
        }

        protected override ReportingService Prepare()
        {
            DatExams exam = DatExams.Find(View.SelectedExam);

            return ServicesPresenter.ReportingSerivce
                .AddParam("RegionCode", ServicesPresenter.Key.RegionCode)
                .AddParam("PageCount", View.PageCount)
                .AddParam("examDate", DateTime.Parse(exam.ExamDate).ToShortDate())
                .AddParam("subject", exam.SubjectCode.SubjectName);

        }
    }
}
