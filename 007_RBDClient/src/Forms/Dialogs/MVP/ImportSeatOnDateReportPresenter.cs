/*
 * Gives the report view its import type and exam subjects and reads back its DontAskAgain choice.
 * ExamSubjectItem supplies value equality over date and subject name.
 */
using System;
using System.Linq;
using RBD.Client.Common.Entity;
using RBD.Client.MVP;
using RBD.Common.Enums;

namespace RBD.Client.Forms.Dialogs.MVP
{
	public class ImportSeatOnDateReportPresenter : Presenter<IImportSeatOnDateReport, System.Windows.Forms.Form>
	{
		public ImportSeatOnDateReportPresenter(Type form)
			: base(form)
		{

		}

		public ImportPlanningType ImportType
		{
			set
			{
				View.ImportType = value;
			}
		}

	   public bool DontAskAgain
	   {
		   get { return View.DontAskAgain; }
	   }

		public ExamSubjectEntity[] ExamSubject
		{
			set
			{
				// Distinct depends on the Equals and GetHashCode overrides below, so two entities
				// with the same date and subject name give one item.
				var extracted = value.Select(c => new ExamSubjectItem {Date = c.Date, SubjectName = c.SubjectName});
				View.ExamSubject = extracted.Distinct().ToArray();

			}
		}
	}

	public class ExamSubjectItem : IEquatable<ExamSubjectItem>
	{
		public DateTime Date { get; set; }
		public string SubjectName { get; set; }

		public bool Equals(ExamSubjectItem obj)
		{
			if (ReferenceEquals(null, obj)) return false;
			if (ReferenceEquals(this, obj)) return true;
		   return Equals(obj.Date, Date) && obj.SubjectName == SubjectName;
		}

		public override bool Equals(object obj)
		{
			if (ReferenceEquals(null, obj)) return false;
			if (ReferenceEquals(this, obj)) return true;
			// The exact type check means an instance of a derived type never equals an
			// ExamSubjectItem.
			if (obj.GetType() != typeof (ExamSubjectItem)) return false;
			return Equals((ExamSubjectItem) obj);
		}

		public override int GetHashCode()
		{
			int result = Date.GetHashCode();
			result = (result * 397) ^ (SubjectName != null ? SubjectName.GetHashCode() : 0);
			return result;
		}

	}
}
