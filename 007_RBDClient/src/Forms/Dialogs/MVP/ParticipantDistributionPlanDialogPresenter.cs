/*
 * Opens the distribution plan dialog after loading its participant matrix for one school and
 * class, optionally limited to special seats and narrowed by the given filter control.
 */
using System.Windows.Forms;
using Castle.ActiveRecord;
using RBD.Client.Domain;
using RBD.Client.Forms.Controls.Planning.MVP;
using RBD.Client.MVP;

namespace RBD.Client.Forms.Dialogs.MVP
{
	public class ParticipantDistributionPlanDialogPresenter : Presenter<IParticipantDistributionPlanDialog, Form>
	{
		public ParticipantDistributionPlanDialogPresenter(System.Type form) : base(form) {}
		
		/// <summary>
		/// The matrix is rebuilt on every call, before the modal dialog opens.
		/// </summary>
		public DialogResult ShowForm(IWin32Window owner, System.Guid schoolid, string sclass, bool slecialSeatsOnly, IExamMainControl filter)
		{
			View.ParticipantsMatrix = RbdParticipants.ParticipantDistributionMatrix(schoolid, sclass, slecialSeatsOnly, filter);
			return CurrentView.ShowDialog(owner);
		}
	}
}
