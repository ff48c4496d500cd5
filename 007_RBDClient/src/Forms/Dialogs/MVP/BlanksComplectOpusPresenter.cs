/*
 * Adds result marks and a voice flag to the base complect dialog: after the base fills the view,
 * it loads the complect's ResMarks for the mark string and opus results.
 */
using System;
using System.Windows.Forms;
using RBD.Client.Domain ;
using RBD.Client.Domain.Consolidation;
using RBD.Client.Extensions;
using RBD.Common.Enums;

namespace RBD.Client.Forms.Dialogs.MVP
{
	public class BlanksComplectOpusPresenter : BlanksComplectPresenter
	{
		public BlanksComplectOpusPresenter(Type form, Guid complectId, SheetComplectType sheetType)
			: base(form, complectId, sheetType)
		{
		}

		protected override void LoadData()
		{
			base.LoadData();
			ResMarks resMarks = ResMarks.Find(ComplectId);
			View.Mark5StringResult = resMarks.Mark5.Mark5ToString();
			View.OpusResults.FillOpusResults(resMarks.TestResultA);
		}

		protected override void AdditionalInfo(Sheets_R s)
		{
			base.AdditionalInfo(s);
			// Runs only when the complect has an R sheet, because the base calls this hook just in
			// that case.
			View.VoiceOvz = s.Reserve10.IsVoiceOvz();
		}
	}
}
