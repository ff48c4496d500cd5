/*
 * Shows the worker filter dialog: fills its subject and position lists, copies a saved
 * PPEWFilterVals into the fields, then opens it modally.
 */
using System.Windows.Forms;
using RBD.Client.Domain;
using RBD.Client.Domain.Base;
using RBD.Client.MVP;

namespace RBD.Client.Forms.Dialogs.MVP
{
	public class PPEWFilterPresenter : Presenter<IPPEWFilterDialog, Form>
	{
		public PPEWFilterPresenter(System.Type form) : this(form, null) { }

		public PPEWFilterPresenter(System.Type form, PPEWFilterVals vals) : base(form)
		{
			Vals = vals;
		}
		
		/// <summary>
		/// Stored on the view, not the presenter, so the dialog reads and writes the same object; a
		/// null value leaves the fields untouched.
		/// </summary>
		public PPEWFilterVals Vals
		{
			get { return View.vals; }
			set { View.vals = value; }
		}
		
		public DialogResult ShowForm(IWin32Window owner)
		{
			View.SubjList = DatSubjects.FindNameEntitySpecializationWithoutVoice();
			View.PositionList = RbdcDictionary<RbdcSWorkerPositions>.FindNameEntityAll();
			PopulateDialogInfo();
			return CurrentView.ShowDialog(owner);
		}
		
		private void PopulateDialogInfo()
		{
			if (Vals != null)
			{
				View.Code = Vals.code;
				View.MOYOCode = Vals.moyoCode;
				View.YOCode = Vals.yoCode;
				View.Workplace = Vals.wplace;
				View.FIO = Vals.fio;
				View.PositionSelected = Vals.pos;
				View.SubjSelected = Vals.subj;
				View.LastY = Vals.lasty;
			}
		}
	}
}
