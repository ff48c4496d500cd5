/*
 * Sets the default filter flags for an import preview and copies them into the view, and also asks
 * the user to confirm before an import that would delete auditoriums. FillImportTemplateDefaults
 * writes flags into the six sub-templates of CurrentImportTemplate, then calls ReloadBaseHashCode.
 * FillFilter reads those same flags back into the matching View properties, so the view only shows
 * the defaults if FillFilter runs after the defaults have been filled. PreValidate does not use
 * the template; it counts flagged auditoriums in DataSourceManager.DataSource and returns whether
 * the import may go on.
 */
using System;
using System.Linq;
using DevExpress.XtraEditors;

using TORNETOR.Client.Dto;

using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.ImportSteps.Base;
using RBD.Client.Services.Import.ImportSteps.MVP.Interface;
using RBD.Client.Services.Import.Templates;
using RBD.Common.Enums;

namespace RBD.Client.Services.Import.ImportSteps.MVP.Presenter.PreviewDataStepPresenter
{
    public partial class PreviewDataStepPresenter : StepPresenterBase<IPreviewDataStep>
    {
        /// <summary>
        /// Each section follows the same pattern: new, changed, obsolete and critical-format flags
        /// are set to true, while deletion, code-change and similar flags are set to the inverse of
        /// that section's Is...Active flag on the view. For example, with View.IsOYActive true,
        /// OYDeleted, DeletedOYWithParticipants, OYCodeChanged and DeletedOYWithPlanning become
        /// false, and the other five OY flags stay true. With IsOYActive false, all nine OY flags
        /// are true.
        /// </summary>
        private void FillImportTemplateDefaults()
        {
            this.CurrentImportTemplate.OyTemplate.OYNew = true;
            this.CurrentImportTemplate.OyTemplate.OYChanged = true;
            this.CurrentImportTemplate.OyTemplate.OYCryticalFormat = true;
            this.CurrentImportTemplate.OyTemplate.OYObsolete = true;
            // DeletedOYWithSbor is a deletion-type flag but is set to true unconditionally, unlike
            // the other OY deletion flags below it.
            this.CurrentImportTemplate.OyTemplate.DeletedOYWithSbor = true;
            this.CurrentImportTemplate.OyTemplate.OYDeleted = !this.View.IsOYActive;
            this.CurrentImportTemplate.OyTemplate.DeletedOYWithParticipants = !this.View.IsOYActive;
            this.CurrentImportTemplate.OyTemplate.OYCodeChanged = !this.View.IsOYActive;
            this.CurrentImportTemplate.OyTemplate.DeletedOYWithPlanning = !this.View.IsOYActive;

            this.CurrentImportTemplate.ParticipantsTemplate.ParticipantNew = true;
            this.CurrentImportTemplate.ParticipantsTemplate.ParticipantChanged = true;
            this.CurrentImportTemplate.ParticipantsTemplate.ParticipantCryticalFormat = true;
            this.CurrentImportTemplate.ParticipantsTemplate.ParticipantObsolete = true;
            // ParticipantCodeChanged is true whatever the section state, whereas OYCodeChanged,
            // StationCodeChanged and ExpertCodeChanged follow their section's active flag.
            this.CurrentImportTemplate.ParticipantsTemplate.ParticipantCodeChanged = true;
            this.CurrentImportTemplate.ParticipantsTemplate.ParticipantDeleted = !this.View.IsParticipantsActive;
            this.CurrentImportTemplate.ParticipantsTemplate.ParticipantCodeNonUnique = !this.View.IsParticipantsActive;
            this.CurrentImportTemplate.ParticipantsTemplate.ParticipantWithDeletedExams = !this.View.IsParticipantsActive;
            this.CurrentImportTemplate.ParticipantsTemplate.ParticipantWithoutExams = !this.View.IsParticipantsActive;
            this.CurrentImportTemplate.ParticipantsTemplate.ParticipantPersonalDataChanged = !this.View.IsParticipantsActive;
            this.CurrentImportTemplate.ParticipantsTemplate.ParticipantCryticalPlanningChanges = !this.View.IsParticipantsActive;

            this.CurrentImportTemplate.StationsTemplate.StationNew = true;
            this.CurrentImportTemplate.StationsTemplate.PPEChanged = true;
            this.CurrentImportTemplate.StationsTemplate.StationCryticalFormat = true;
            this.CurrentImportTemplate.StationsTemplate.StationObsolete = true;
            this.CurrentImportTemplate.StationsTemplate.PPEDeleted = !this.View.IsStationsActive;
            this.CurrentImportTemplate.StationsTemplate.StationCodeChanged = !this.View.IsStationsActive;
            this.CurrentImportTemplate.StationsTemplate.PPEWithIncorrectedAuditoriums = !this.View.IsStationsActive;
            // The OR lets the wizard setting force this flag on even when the stations section is
            // active. With IsStationsActive true it equals AllowAuditoriumsCorrection, and with
            // IsStationsActive false it is true either way.
            this.CurrentImportTemplate.StationsTemplate.PPEWithDeletedAuditoriums = !this.View.IsStationsActive || WizardSettings.AllowAuditoriumsCorrection;
            // When the sender is ImportSenderType.Publish this flag is true regardless of the
            // section state. The same rule is used for WorkerWithoutSpec and ExpertWithoutSpec.
            this.CurrentImportTemplate.StationsTemplate.PPEWithoutAuditoriums = !this.View.IsStationsActive || WizardSettings.Sender == ImportSenderType.Publish;
            this.CurrentImportTemplate.StationsTemplate.PPECryticalPlanningChanges = !this.View.IsStationsActive;

            this.CurrentImportTemplate.StationWorkersTemplate.StationWorkerNew = true;
            this.CurrentImportTemplate.StationWorkersTemplate.WorkerChanged = true;
            this.CurrentImportTemplate.StationWorkersTemplate.StationWorkerCryticalFormat = true;
            this.CurrentImportTemplate.StationWorkersTemplate.StationWorkerObsolete = true;
            // Like ParticipantCodeChanged, WorkerCodeChanged is unconditional, while the rest of
            // the worker deletion and change flags depend on IsStationWorkersActive.
            this.CurrentImportTemplate.StationWorkersTemplate.WorkerCodeChanged = true;
            this.CurrentImportTemplate.StationWorkersTemplate.WorkerDeleted = !this.View.IsStationWorkersActive;
            // The result is true if the workers section is inactive or the sender is Publish, and
            // false only when the section is active and the sender is something else.
            this.CurrentImportTemplate.StationWorkersTemplate.WorkerWithoutSpec = !this.View.IsStationWorkersActive || WizardSettings.Sender == ImportSenderType.Publish;
            this.CurrentImportTemplate.StationWorkersTemplate.WorkerWithChangedPersData = !this.View.IsStationWorkersActive;
            this.CurrentImportTemplate.StationWorkersTemplate.WorkerCodeNonUnique = !this.View.IsStationWorkersActive;
            this.CurrentImportTemplate.StationWorkersTemplate.DeletedWorkerPlannedInPPE = !this.View.IsStationWorkersActive;
            this.CurrentImportTemplate.StationWorkersTemplate.WorkerCryticalPlanningChanges = !this.View.IsStationWorkersActive;

            this.CurrentImportTemplate.ExpertsTemplate.ExpertNew = true;
            this.CurrentImportTemplate.ExpertsTemplate.ExpertChanged = true;
            this.CurrentImportTemplate.ExpertsTemplate.ExpertObsolete = true;
            this.CurrentImportTemplate.ExpertsTemplate.ExpertCryticalFormat = true;
            this.CurrentImportTemplate.ExpertsTemplate.ExpertDeleted = !this.View.IsExpertsActive;
            // This uses the same Publish override as WorkerWithoutSpec, here applied to the
            // experts section.
            this.CurrentImportTemplate.ExpertsTemplate.ExpertWithoutSpec = !this.View.IsExpertsActive || WizardSettings.Sender == ImportSenderType.Publish;
            this.CurrentImportTemplate.ExpertsTemplate.ExpertWithChangedPersData = !this.View.IsExpertsActive;
            this.CurrentImportTemplate.ExpertsTemplate.ExpertCodeChanged = !this.View.IsExpertsActive;
            this.CurrentImportTemplate.ExpertsTemplate.ExpertCodeNonUnique = !this.View.IsExpertsActive;

            // The planning section has no obsolete or critical-format flags. Only the new and
            // changed flags are forced true, and the four deletion flags depend on
            // IsPlanningActive.
            this.CurrentImportTemplate.PlanningTemplate.PlanningNew = true;
            this.CurrentImportTemplate.PlanningTemplate.ChangedPEOS = true;
            this.CurrentImportTemplate.PlanningTemplate.ChangedSWOE = true;
            this.CurrentImportTemplate.PlanningTemplate.DeletedPEOS = !this.View.IsPlanningActive;
            this.CurrentImportTemplate.PlanningTemplate.DeletedSWOE = !this.View.IsPlanningActive;
            this.CurrentImportTemplate.PlanningTemplate.DeletedSEA = !this.View.IsPlanningActive;
            this.CurrentImportTemplate.PlanningTemplate.DeletedEE = !this.View.IsPlanningActive;

            // This is called only after every sub-template flag has been assigned, so it runs on
            // the final default state rather than a partly filled template. Moving it earlier
            // would leave the later assignments out of whatever it reloads.
            this.CurrentImportTemplate.ReloadBaseHashCode();
        }

        /// <summary>
        /// Copies every template flag one-for-one onto the view property of the same name, with no
        /// conversion or conditions. The view ends up mirroring the template exactly, whether it
        /// holds the defaults or values changed since.
        /// </summary>
        private void FillFilter()
        {
            // Check events are turned off before the first property is set and turned back on only
            // after the last. While the checkboxes are being loaded, changes coming from this
            // method are therefore not handled as user check events.
            this.View.DisableCheckEvents = true;
            this.View.OYNew = this.CurrentImportTemplate.OyTemplate.OYNew;
            this.View.OYChanged = this.CurrentImportTemplate.OyTemplate.OYChanged;
            this.View.OYObsolete = this.CurrentImportTemplate.OyTemplate.OYObsolete;
            this.View.OYDeleted = this.CurrentImportTemplate.OyTemplate.OYDeleted;
            this.View.DeletedOYWithSbor = this.CurrentImportTemplate.OyTemplate.DeletedOYWithSbor;
            this.View.DeletedOYWithParticipants = this.CurrentImportTemplate.OyTemplate.DeletedOYWithParticipants;
            this.View.OYCodeChanged = this.CurrentImportTemplate.OyTemplate.OYCodeChanged;
            this.View.OYCryticalFormat = this.CurrentImportTemplate.OyTemplate.OYCryticalFormat;
            this.View.DeletedOYWithPlanning = this.CurrentImportTemplate.OyTemplate.DeletedOYWithPlanning;

            this.View.ParticipantNew = this.CurrentImportTemplate.ParticipantsTemplate.ParticipantNew;
            this.View.ParticipantObsolete = this.CurrentImportTemplate.ParticipantsTemplate.ParticipantObsolete;
            this.View.ParticipantChanged = this.CurrentImportTemplate.ParticipantsTemplate.ParticipantChanged;
            this.View.ParticipantDeleted = this.CurrentImportTemplate.ParticipantsTemplate.ParticipantDeleted;
            this.View.ParticipantCodeChanged = this.CurrentImportTemplate.ParticipantsTemplate.ParticipantCodeChanged;
            this.View.ParticipantCodeNonUnique = this.CurrentImportTemplate.ParticipantsTemplate.ParticipantCodeNonUnique;
            this.View.ParticipantCryticalFormat = this.CurrentImportTemplate.ParticipantsTemplate.ParticipantCryticalFormat;
            this.View.ParticipantWithDeletedExams = this.CurrentImportTemplate.ParticipantsTemplate.ParticipantWithDeletedExams;
            this.View.ParticipantWithoutExams = this.CurrentImportTemplate.ParticipantsTemplate.ParticipantWithoutExams;
            this.View.ParticipantPersonalDataChanged = this.CurrentImportTemplate.ParticipantsTemplate.ParticipantPersonalDataChanged;
            this.View.ParticipantCryticalPlanningChanges = this.CurrentImportTemplate.ParticipantsTemplate.ParticipantCryticalPlanningChanges;

            this.View.StationNew = this.CurrentImportTemplate.StationsTemplate.StationNew;
            this.View.PPEChanged = this.CurrentImportTemplate.StationsTemplate.PPEChanged;
            this.View.StationObsolete = this.CurrentImportTemplate.StationsTemplate.StationObsolete;
            this.View.PPEDeleted = this.CurrentImportTemplate.StationsTemplate.PPEDeleted;
            this.View.StationCodeChanged = this.CurrentImportTemplate.StationsTemplate.StationCodeChanged;
            this.View.PPEWithIncorrectedAuditoriums = this.CurrentImportTemplate.StationsTemplate.PPEWithIncorrectedAuditoriums;
            this.View.PPEWithDeletedAuditoriums = this.CurrentImportTemplate.StationsTemplate.PPEWithDeletedAuditoriums;
            this.View.PPEWithoutAuditoriums = this.CurrentImportTemplate.StationsTemplate.PPEWithoutAuditoriums;
            this.View.PPECryticalPlanningChanges = this.CurrentImportTemplate.StationsTemplate.PPECryticalPlanningChanges;
            this.View.StationCryticalFormat = this.CurrentImportTemplate.StationsTemplate.StationCryticalFormat;

            this.View.StationWorkerNew = this.CurrentImportTemplate.StationWorkersTemplate.StationWorkerNew;
            this.View.WorkerChanged = this.CurrentImportTemplate.StationWorkersTemplate.WorkerChanged;
            this.View.StationWorkerObsolete = this.CurrentImportTemplate.StationWorkersTemplate.StationWorkerObsolete;
            this.View.WorkerDeleted = this.CurrentImportTemplate.StationWorkersTemplate.WorkerDeleted;
            this.View.WorkerWithoutSpec = this.CurrentImportTemplate.StationWorkersTemplate.WorkerWithoutSpec;
            this.View.WorkerWithChangedPersData = this.CurrentImportTemplate.StationWorkersTemplate.WorkerWithChangedPersData;
            this.View.StationWorkerCryticalFormat = this.CurrentImportTemplate.StationWorkersTemplate.StationWorkerCryticalFormat;
            this.View.WorkerCodeChanged = this.CurrentImportTemplate.StationWorkersTemplate.WorkerCodeChanged;
            this.View.WorkerCodeNonUnique = this.CurrentImportTemplate.StationWorkersTemplate.WorkerCodeNonUnique;
            this.View.DeletedWorkerPlannedInPPE = this.CurrentImportTemplate.StationWorkersTemplate.DeletedWorkerPlannedInPPE;
            this.View.WorkerCryticalPlanningChanges = this.CurrentImportTemplate.StationWorkersTemplate.WorkerCryticalPlanningChanges;

            this.View.ExpertNew = this.CurrentImportTemplate.ExpertsTemplate.ExpertNew;
            this.View.ExpertChanged = this.CurrentImportTemplate.ExpertsTemplate.ExpertChanged;
            this.View.ExpertObsolete = this.CurrentImportTemplate.ExpertsTemplate.ExpertObsolete;
            this.View.ExpertDeleted = this.CurrentImportTemplate.ExpertsTemplate.ExpertDeleted;
            this.View.ExpertWithoutSpec = this.CurrentImportTemplate.ExpertsTemplate.ExpertWithoutSpec;
            this.View.ExpertWithChangedPersData = this.CurrentImportTemplate.ExpertsTemplate.ExpertWithChangedPersData;
            this.View.ExpertCryticalFormat = this.CurrentImportTemplate.ExpertsTemplate.ExpertCryticalFormat;
            this.View.ExpertCodeChanged = this.CurrentImportTemplate.ExpertsTemplate.ExpertCodeChanged;
            this.View.ExpertCodeNonUnique = this.CurrentImportTemplate.ExpertsTemplate.ExpertCodeNonUnique;

            // Each line is an independent copy, so setting the planning deletion flags before
            // PlanningNew and the changed flags gives the same result as any other order.
            this.View.DeletedPEOS = this.CurrentImportTemplate.PlanningTemplate.DeletedPEOS;
            this.View.DeletedSWOE = this.CurrentImportTemplate.PlanningTemplate.DeletedSWOE;
            this.View.DeletedSEA = this.CurrentImportTemplate.PlanningTemplate.DeletedSEA;
            this.View.DeletedEE = this.CurrentImportTemplate.PlanningTemplate.DeletedEE;

            this.View.PlanningNew = this.CurrentImportTemplate.PlanningTemplate.PlanningNew;
            this.View.ChangedPEOS = this.CurrentImportTemplate.PlanningTemplate.ChangedPEOS;
            this.View.ChangedSWOE = this.CurrentImportTemplate.PlanningTemplate.ChangedSWOE;
            // Check events are turned back on only here, after all planning flags are copied. Any
            // user checkbox change after this point is handled normally.
            this.View.DisableCheckEvents = false;
        }

        /// <summary>
        /// Returns true without prompting when no auditorium needs removal. Otherwise it shows a
        /// Yes/No confirmation and returns true only if the user chooses Yes.
        /// </summary>
        public override bool PreValidate()
        {
            // An auditorium is counted only if it is both ReadyToImport and IsDeletedCorrection.
            // For example, with five auditoriums where two have both flags and one is only
            // ReadyToImport, the count is 2.
            int removeInExamAuditoriumsCount = DataSourceManager.DataSource.Auditoriums.Count(c => c.ReadyToImport && c.IsDeletedCorrection);

            // Count never returns a negative value, so this returns true exactly when no
            // auditorium matches, and no dialog is shown.
            if (removeInExamAuditoriumsCount <= 0) return true;

            // The Russian message puts the computed count into {0}, warns that this many
            // auditoriums will be deleted during correction of the PPE auditorium set, and asks
            // whether to continue.
            String question = String.Format("При коррекции аудиторного фонда ППЭ, будет удалено {0} аудиторий!\n\nПродолжить?", removeInExamAuditoriumsCount);
            // Only DialogResult.Yes gives true. Any other answer from the dialog makes PreValidate
            // return false.
            return XtraMessageBox.Show(question, "Внимание!", System.Windows.Forms.MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes;
        }
    }
}
