using System.Linq;
using RBD.Client.Domain;
using RBD.Common.Enums;



namespace RBD.Client.Forms.Controls.Planning
{
	public static class DatExamsExtensions
	{
		public static bool IsHideInExamDateControl(this DatExams exam)
		{
			// Essay (Opus) exams are always hidden: they are not planned in PPE, whatever the hidden-exam list says.
			if (exam.TestTypeCode == (int) TestTypeCode.Opus)
				return true;

			if (OrlExamsExtensions.IsEnabled)
			{
				// Loads the whole hidden list on each call, once per exam when used as a filter.
				var exceptedExamGlobalIdIds = OrlExamsExtensions
					.FindAll()
					.Where(x => x.IsHidden)
					.Select(x => x.ExamGlobalId)
					.ToArray();

				if (exceptedExamGlobalIdIds.Contains(exam.ExamGlobalID))
					return true;
			}

		    return false;
		}
	}
}
