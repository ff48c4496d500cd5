/*
 * Loads an expert by id through ActiveRecord, shows the expert's Fio and the exams that
 * RbdExpertsExams.FindByExpert returns, and ShowForm opens the view modally.
 */
using System;
using System.Windows.Forms;
using Castle.ActiveRecord;
using RBD.Client.Common.Entity;
using RBD.Client.Domain;
using RBD.Client.MVP;
using RBD.Common.Enums;
using RBD.Resources;

namespace RBD.Client.Forms.Dialogs.MVP
{
	public class ExpertExamsPresenter: Presenter<IExpertExamsView, Form>
	{
		public ExpertExamsPresenter(Type form, Guid expertid)
			:base(form)
		{
			var expert = ActiveRecordBase<RbdExperts>.Find(expertid);
			View.ExpertName = expert.Fio.ToString();
			
			View.ExpertExams = RbdExpertsExams.FindByExpert(expertid);
		}

		public DialogResult ShowForm(IWin32Window owner)
		{
			return CurrentView.ShowDialog(owner);
		}
	}
}
