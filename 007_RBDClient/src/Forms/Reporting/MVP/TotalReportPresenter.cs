/*
 * Builds the total report for one selected exam, refusing to run until an exam is chosen. The
 * report is captioned with the exam's wave, date and subject.
 */
using System;

using DevExpress.XtraEditors;

using Castle.ActiveRecord;

using RBD.Client.Common.Entity.Reporting;
using RBD.Client.Domain;
using RBD.Client.Forms.Reporting.Planing.MVP;
using RBD.Client.MVP;
using RBD.Client.Reporting;
using RBD.Client.Services;
using RBD.Client.Services.Reporting;
using ReportingService = RBD.Client.Services.Reporting.ReportingService;
using RBD.Common.Extensions;

namespace RBD.Client.Forms.Reporting.MVP
{
	public class TotalReportPresenter : ReportPresenter<ITotalReport,System.Windows.Forms.Form>
	{
		public TotalReportPresenter(Type form) : base(form)
		{
		}

		protected override string ReportName
		{
			get { return "K07_TotalReport"; }
		}

		/// <summary>
		/// Without this guard, Prepare would query and look up the exam with a null id.
		/// </summary>
		protected override bool CheckBeforeRunReport()
		{
			if (View.SelectedExam == null)
			{
				View.ShowInfoMessage("Выберите экзамен (этап, предмет, дата экзамена)");
				return false;
			}

			return true;
		}

		protected override ReportingService Prepare()
		{
			TotalItem[] reportItems = TotalReport.GetItems(View.SelectedExam, CurrentView);

			// ExamDate is kept as a string and parsed here, so a value that cannot be parsed
			// throws.
			DatExams exam = ActiveRecordBase<DatExams>.Find(View.SelectedExam);


			return
				ServicesPresenter.ReportingSerivce
				                 .AddParam("wave", exam.WaveObjectCode.WaveName)
				                 .AddParam("examDate", DateTime.Parse(exam.ExamDate).ToShortDate())
				                 .AddParam("subject", exam.SubjectCode.SubjectCode + " - " + exam.SubjectCode.SubjectName)
				                 .AddDataSource("reportItems", reportItems);
		}

	}
}
