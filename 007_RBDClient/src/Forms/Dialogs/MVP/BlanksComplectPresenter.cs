/*
 * Fills a complect dialog view from one complect and then shows it modally. ShowDialog first calls
 * LoadData, which reads ResComplects by id. It then loads the R, AB and C sheets that the record
 * points to, and each sheet that exists fills its own group of view fields. AdditionalInfo is a
 * virtual hook that runs after the R fields are set, so subclasses can add data from the same
 * sheet. The complect type and variant code are set last, whether or not any sheet was found.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using RBD.Client.Domain ;
using RBD.Client.Domain.Consolidation;
using RBD.Client.Domain.Consolidation.Blanks;
using RBD.Client.Extensions;
using RBD.Client.MVP;
using RBD.Common.Enums;

namespace RBD.Client.Forms.Dialogs.MVP
{
	public class BlanksComplectPresenter : Presenter<IBlanksComplect, Form>
	{
		/// <summary>
		/// Комплект
		/// </summary>
		protected readonly Guid ComplectId;
		/// <summary>
		/// Passed straight to View.ComplectType and never used in any other way.
		/// </summary>
		private readonly SheetComplectType _sheetType;

		public BlanksComplectPresenter(Type form, Guid complectId, SheetComplectType sheetType) : base(form)
		{
			ComplectId = complectId;
			_sheetType = sheetType;
		}

		protected virtual void LoadData()
		{
			ResComplects resComplects = ResComplects.Find(ComplectId);

			if(!resComplects.SheetFK_C.HasValue)
			{
				// The C sheet id is found by query and written onto the loaded record so that the
				// C section further down can find that sheet. Only the first id is checked.
				Guid?[] ids =new SheetCIdByComplectQueryWhenPp(resComplects.Id).Execute();
				if (ids.First().HasValue) resComplects.SheetFK_C = ids.First().Value;
			}

			Sheets_R SheetsR = resComplects.SheetFK_R.HasValue
				? Sheets_R.Find(resComplects.SheetFK_R)
				: null;

			if (SheetsR != null)
			{
				View.RSheetId = SheetsR.Id;
				View.RExamString = string.Format("{0} - {1} ({2})", SheetsR.SubjectCode,
					DatSubjects.FindByCode(SheetsR.SubjectCode).SubjectName, SheetsR.ExamDate.ToDateString());
				// The AB and C school codes are copied from the R sheet. They are not set at all
				// when there is no R sheet.
				View.CSchoolCode = View.ABSchoolCode = View.RSchoolCode = SheetsR.SchoolCode;
				View.RStationCode = SheetsR.StationCode;
				View.RAuditoriumCode = SheetsR.AuditoriumCode;
				View.RBarcode = SheetsR.Barcode;
				View.RFIO = SheetsR.Fio.ToString();
				View.RDocSeries = SheetsR.DocumentSeries;
				View.RDocNumber = SheetsR.DocumentNumber;
				View.RSex = SheetsR.Sex;
				View.RPartSign = SheetsR.HasSignature;
				// Reserve08 appears as text ("Есть"/"Нет"), while Reserve06 and Reserve07 become
				// booleans. Any value other than "1" counts as absent.
				View.ROrgSign = SheetsR.Reserve08 == "1" ? "Есть" : "Нет" ;
				View.RPartRemoved = SheetsR.Reserve06 == "1";
				View.RRemovedByValuableReason = SheetsR.Reserve07 == "1";
				RbdParticipants participant = RbdParticipants.Find(SheetsR.ParticipantID);
				View.ParticipantId = participant.Id;
				View.ParticipantName = participant.Fio.ToString();
				// Runs after all R fields and the participant are set, so an override can
				// overwrite them.
				AdditionalInfo(SheetsR);
			}

			Sheets_AB SheetsAb = resComplects.SheetFK_AB.HasValue
				? Sheets_AB.Find(resComplects.SheetFK_AB)
				: null;

			if (SheetsAb != null)
			{
				View.ABSheetId = SheetsAb.Id;
				View.ABExamString = string.Format("{0} - {1} ({2})", SheetsAb.SubjectCode,
					DatSubjects.FindByCode(SheetsAb.SubjectCode).SubjectName, SheetsAb.ExamDate.ToDateString());
				View.ABStationCode = SheetsAb.StationCode;
				View.ABAuditoriumCode = SheetsAb.AuditoriumCode;
				View.ABBarcode = SheetsAb.Barcode;
				View.ABVariant = SheetsAb.VariantCode;
				View.ABPartSign = SheetsAb.HasSignature;
			}

			Sheets_C SheetsC = resComplects.SheetFK_C.HasValue
				? Sheets_C.Find(resComplects.SheetFK_C)
				: null;

			if (SheetsC != null)
			{
				View.CSheetId = SheetsC.Id;
				View.CExamString = string.Format("{0} - {1} ({2})", SheetsC.SubjectCode,
					DatSubjects.FindByCode(SheetsC.SubjectCode).SubjectName, SheetsC.ExamDate.ToDateString());
				View.CStationCode = SheetsC.StationCode;
				View.CAuditoriumCode = SheetsC.AuditoriumCode;
				View.CBarcode = SheetsC.Barcode;
				View.CVariant = SheetsC.VariantCode;
				// Uses integer division, so ImageNumber 6 gives 6/2-1 = 2, and 7 also gives 2.
				View.CAdditionalBlanksCount = SheetsC.ImageNumber/2 - 1;
				View.CProtocols = SheetsC.ProtocolCodes;
				View.CBlankEmtpy = SheetsC.IsEmpty;
			}

			View.ComplectType = _sheetType;
			View.VariantCode = resComplects.VariantCode.ToString();
		}

		protected virtual void AdditionalInfo(Sheets_R sheetsR)
		{
		}

		public DialogResult ShowDialog(IWin32Window owner)
		{
			// The view is filled again on every call, before the modal dialog opens.
			LoadData();
			return CurrentView.ShowDialog(owner);
		}
	}
}
