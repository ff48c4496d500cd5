/*
 * Shows the participant filter dialog with the full subject list, copies a saved FilterVals into
 * its fields when one is given, and returns the modal result.
 */
using System;
using System.Windows.Forms;
using RBD.Client.Domain;
using RBD.Client.MVP;

namespace RBD.Client.Forms.Dialogs.MVP
{
	public class ParticipantFilterPresenter : Presenter<IParticipantFilterDialog, Form>
	{
		public ParticipantFilterPresenter(System.Type form) : this(form, null) { }

		public ParticipantFilterPresenter(System.Type form, FilterVals vals) : base(form)
		{
			Vals = vals;
		}
		
		/// <summary>
		/// Kept on the view so the dialog edits the same FilterVals; a null value, as from the
		/// one-argument constructor, skips the field copy.
		/// </summary>
		public FilterVals Vals
		{
			get { return View.vals; }
			set { View.vals = value; }
		}

		public DialogResult ShowForm(IWin32Window owner)
		{	
			View.SubjList = DatSubjects.FindNameEntityAll();
			PopulateDialogInfo();
			return CurrentView.ShowDialog(owner);
		}
		
		private void PopulateDialogInfo()
		{
			if (Vals != null)
			{
				View.Code = Vals.code;
				View.DelOnly = Vals.DeletedOnly;
				View.DocNumber = Vals.docNumber;
				View.DocSeries = Vals.docSeries;
				View.YOCode = Vals.yoCode;
				View.FIO = Vals.fio;
				View.SubjSelected = Vals.subj;
				View.HasDouble = Vals.HasDoubles;
			}
		}
	}
}
