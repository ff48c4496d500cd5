/*
 * Builds the K12 report of participants with special conditions for one selected exam. The report
 * runs only after an exam is chosen. It looks up that exam's record, filters participants by
 * government, area, optional school and two condition flags, and passes the wave, date, subject
 * and row count as report parameters.
 */
using System;
using Castle.ActiveRecord;
using RBD.Client.Domain;
using RBD.Client.Domain.Reporting;
using RBD.Common;
using System.Windows.Forms;
using RBD.Client.Forms.Reporting.Planing.MVP;
using RBD.Common.Extensions;
using RBD.Client.Services.Reporting;
using RBD.Client.MVP;

namespace RBD.Client.Forms.Reporting.MVP
{
    class ParticipantSpecialConditionReportPresenter :
        ReportPresenter<IParticipantSpecConditionReport, Form>
    {
        public ParticipantSpecialConditionReportPresenter(Type form)
            : base(form)
        {
        }

        protected override string ReportName
        {
            get { return "K12_ParticipiantSpecialConditionReport"; }
        }

        protected override bool CheckBeforeRunReport()
        {
            // Prepare looks up the exam by this id, so with no exam selected the user is told to
            // pick one and false is returned.
            if (!View.SelectedExam.HasValue)
            {
                View.ShowInfoMessage("Выберите экзамен (предмет, дата экзамена)");
                return false;
            }
            return true;
        }

        protected override ReportingService Prepare()
        {
            // The exam record supplies the wave name, exam date and subject name shown in the
            // report header.
            var examDate = ActiveRecordBase<DatExams>.Find(View.SelectedExam);
            // данные отчета
                var reportQuery = new ParticipantSpecialConditionReportQuery
                {
                    SelectedExamId = View.SelectedExam,
                    MsuId = View.SelectedGovernment,
                    AteId = View.SelectedArea,
                    SchoolIds = View.SelectedSchool.HasValue
                                    ? new[] {View.SelectedSchool.Value}
                                    : new Guid[] {}, 
                    LimitPotencial = View.LimitPotencial,
                    IsOvz = View.IsOvz,
                };
            // The result is an array, so its Length gives the ItemCount parameter below.
            var reportItems = reportQuery.Execute();
            return ServicesPresenter.ReportingSerivce
                .AddParam("wave", examDate.WaveObjectCode.WaveName)
                .AddParam("examDate", DateTime.Parse(examDate.ExamDate).ToShortDate())
                .AddParam("subject", examDate.SubjectCode.SubjectName)
                .AddParam("ItemCount", reportItems.Length)
                .AddDataSource("items", reportItems);        
        }
    }
}
