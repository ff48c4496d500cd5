/*
 * Part of the presenter for the import preview step, keeping participant filter check boxes and
 * planning template settings in line with the loaded data and the view. RefreshParticipantsFilter
 * works out each participant category's check state from counts over the data source, then hands
 * off to RefreshParticipantsTemplate. ShowParticipantsDuplicatesDialog gathers duplicate
 * participants with their exam links and ready subjects for a modal dialog, and reloads the data
 * sources when it returns OK. RefreshPlanningTemplate copies the view's planning choices into the
 * current import template and updates the save-template button from the template's changed state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using TORNETOR.Client.Dto;
using RBD.Client.Services.Import.Common.Controls;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.Common.Entities.UIEntities;
using RBD.Client.Services.Import.Common.Enums;
using RBD.Client.Services.Import.Common.MVP.Duplicates;
using RBD.Client.Services.Import.ImportSteps.Base;
using RBD.Client.Services.Import.ImportSteps.MVP.Interface;
using RBD.Client.Services.Import.Common;

namespace RBD.Client.Services.Import.ImportSteps.MVP.Presenter.PreviewDataStepPresenter
{
	public partial class PreviewDataStepPresenter : StepPresenterBase<IPreviewDataStep>
	{			
		/// <summary>
		/// For each of the eleven participant categories, an inactive participants view forces the
		/// box to true. Otherwise CommonHelper.GetCheckState gets two counts and the box's current
		/// value. The first count is the ready-to-process participants in that category, and the
		/// second is those among them not excluded. For example, 5 ready new participants of which
		/// 2 are excluded give the arguments 5 and 3.
		/// </summary>
		private void RefreshParticipantsFilter()
		{
			// The flag is raised before all eleven assignments and lowered only after the last, so
			// it covers every write below.
			View.DisableCheckEvents = true;
			// Each category enumerates Participants twice, once per count, so cost grows with the
			// participant list times the category count.
			View.ParticipantNew = !View.IsParticipantsActive
				? true
				: CommonHelper.GetCheckState(DataSourceManager.DataSource.Participants.Count(c => c.ReadyToProcess && c.IsNew),
											 DataSourceManager.DataSource.Participants.Count(c => c.ReadyToProcess && !c.IsExcluded && c.IsNew), View.ParticipantNew);

			View.ParticipantChanged = !View.IsParticipantsActive
				? true
				: CommonHelper.GetCheckState(DataSourceManager.DataSource.Participants.Count(c => c.ReadyToProcess && c.IsChanged),
											 DataSourceManager.DataSource.Participants.Count(c => c.ReadyToProcess && !c.IsExcluded && c.IsChanged), View.ParticipantChanged);

			View.ParticipantDeleted = !View.IsParticipantsActive
				? true
				: CommonHelper.GetCheckState(DataSourceManager.DataSource.Participants.Count(c => c.ReadyToProcess && c.IsDeleted),
											 DataSourceManager.DataSource.Participants.Count(c => c.ReadyToProcess && !c.IsExcluded && c.IsDeleted), View.ParticipantDeleted);

			View.ParticipantCryticalFormat = !View.IsParticipantsActive
				? true
				: CommonHelper.GetCheckState(DataSourceManager.DataSource.Participants.Count(c => c.ReadyToProcess && c.IsCryticalFormat),
											 DataSourceManager.DataSource.Participants.Count(c => c.ReadyToProcess && !c.IsExcluded && c.IsCryticalFormat), View.ParticipantCryticalFormat);

			View.ParticipantObsolete = !View.IsParticipantsActive
				? true
				: CommonHelper.GetCheckState(DataSourceManager.DataSource.Participants.Count(c => c.ReadyToProcess && c.IsObsolete),
											 DataSourceManager.DataSource.Participants.Count(c => c.ReadyToProcess && !c.IsExcluded && c.IsObsolete), View.ParticipantObsolete);

			View.ParticipantCodeChanged = !View.IsParticipantsActive
				? true
				: CommonHelper.GetCheckState(DataSourceManager.DataSource.Participants.Count(c => c.ReadyToProcess && c.IsCodeChanged),
											 DataSourceManager.DataSource.Participants.Count(c => c.ReadyToProcess && !c.IsExcluded && c.IsCodeChanged), View.ParticipantCodeChanged);

			View.ParticipantCodeNonUnique = !View.IsParticipantsActive
				? true
				: CommonHelper.GetCheckState(DataSourceManager.DataSource.Participants.Count(c => c.ReadyToProcess && c.IsCodeNonUnique),
											 DataSourceManager.DataSource.Participants.Count(c => c.ReadyToProcess && !c.IsExcluded && c.IsCodeNonUnique), View.ParticipantCodeNonUnique);


			View.ParticipantWithDeletedExams = !View.IsParticipantsActive
				? true
				: CommonHelper.GetCheckState(DataSourceManager.DataSource.Participants.Count(c => c.ReadyToProcess && c.ParticipantWithDeletedExams),
											 DataSourceManager.DataSource.Participants.Count(c => c.ReadyToProcess && !c.IsExcluded && c.ParticipantWithDeletedExams), View.ParticipantWithDeletedExams);

			View.ParticipantWithoutExams = !View.IsParticipantsActive
				? true
				: CommonHelper.GetCheckState(DataSourceManager.DataSource.Participants.Count(c => c.ReadyToProcess && c.ParticipantWithoutExams),
											 DataSourceManager.DataSource.Participants.Count(c => c.ReadyToProcess && !c.IsExcluded && c.ParticipantWithoutExams), View.ParticipantWithoutExams);

			View.ParticipantPersonalDataChanged = !View.IsParticipantsActive
				? true
				: CommonHelper.GetCheckState(DataSourceManager.DataSource.Participants.Count(c => c.ReadyToProcess && c.ParticipantPersonalDataChanged),
											 DataSourceManager.DataSource.Participants.Count(c => c.ReadyToProcess && !c.IsExcluded && c.ParticipantPersonalDataChanged), View.ParticipantPersonalDataChanged);

			View.ParticipantCryticalPlanningChanges = !View.IsParticipantsActive
				? true
				: CommonHelper.GetCheckState(DataSourceManager.DataSource.Participants.Count(c => c.ReadyToProcess && c.CryticalPlanningChanges),
											 DataSourceManager.DataSource.Participants.Count(c => c.ReadyToProcess && !c.IsExcluded && c.CryticalPlanningChanges), View.ParticipantCryticalPlanningChanges);

			// The flag is cleared before RefreshParticipantsTemplate, so that call runs with check
			// events enabled again.
			View.DisableCheckEvents = false;
			RefreshParticipantsTemplate();
		}

		/// <summary>
		/// The dialog receives only participants marked IsDuplicate, the participant-exam links
		/// that point at them, and subjects ready to process, along with the caller's parameters
		/// and false.
		/// </summary>
		private void ShowParticipantsDuplicatesDialog(ViewObjectsParamsEntity parms)
		{
			var dialog = new ImportParticipantsDuplicatesPresenter(typeof(ImportObjectsDuplicatesDialog));
			// The Where queries here are deferred LINQ, so they are evaluated only when
			// enumerated, against the data source as it is at that time.
			var duplicatedParticipants = DataSourceManager.DataSource.Participants.Where(c => c.IsDuplicate);
			// A set of the duplicates' DtoIds gives fast Contains checks when filtering the exam
			// links. Repeated ids collapse into one entry.
			var pIds =  new HashSet<Guid>();
			 pIds.UnionWith(duplicatedParticipants.Select(c => c.DtoId));
			var part = DataSourceManager.DataSource.ParticipantsExams.Where(c => pIds.Contains(c.Item.Participant));
			var subjects = DataSourceManager.DataSource.Subjects.Where(c => c.ReadyToProcess);
			// Only an OK result triggers FillDataSources. Any other result leaves the current data
			// sources as they are.
			if (dialog.ShowDialog((duplicatedParticipants), part, subjects, parms, false) == DialogResult.OK)
				FillDataSources();
		}

		/// <summary>
		/// Seven planning options are written straight from the view into
		/// CurrentImportTemplate.PlanningTemplate, overwriting whatever the template held.
		/// </summary>
		public void RefreshPlanningTemplate()
		{
			CurrentImportTemplate.PlanningTemplate.DeletedPEOS = View.DeletedPEOS;
			CurrentImportTemplate.PlanningTemplate.ChangedPEOS = View.ChangedPEOS;
			CurrentImportTemplate.PlanningTemplate.DeletedSEA = View.DeletedSEA;
			CurrentImportTemplate.PlanningTemplate.DeletedSWOE = View.DeletedSWOE;
			CurrentImportTemplate.PlanningTemplate.ChangedSWOE = View.ChangedSWOE;
			CurrentImportTemplate.PlanningTemplate.DeletedEE = View.DeletedEE;
			CurrentImportTemplate.PlanningTemplate.PlanningNew = View.PlanningNew;
			// IsChanged is read only after every assignment above, so the save button reflects the
			// values just copied.
			View.ShowHideSaveChangesTemplateButton(CurrentImportTemplate.IsChanged);
		}
	}
}
