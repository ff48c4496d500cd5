/*
 * Keeps the preview step's school filter checkboxes and its participant import template in step
 * with the loaded data and the view. RefreshOYFilter recomputes each school checkbox from counts
 * over DataSource.Schools, then calls RefreshOyTemplate. ShowOyDuplicatesDialog opens a dialog
 * over the schools flagged as duplicates and reloads the data sources only when that dialog
 * returns OK. RefreshParticipantsTemplate copies the participant checkboxes into
 * CurrentImportTemplate and shows or hides the save-template button depending on whether the
 * template changed.
 */
using System.Linq;
using System.Windows.Forms;
using RBD.Client.Services.Import.Common.Controls;
using RBD.Client.Services.Import.Common.Entities.UIEntities;
using RBD.Client.Services.Import.Common.MVP.Duplicates;
using RBD.Client.Services.Import.ImportSteps.Base;
using RBD.Client.Services.Import.ImportSteps.MVP.Interface;

namespace RBD.Client.Services.Import.ImportSteps.MVP.Presenter.PreviewDataStepPresenter
{
    public partial class PreviewDataStepPresenter : StepPresenterBase<IPreviewDataStep>
    {
        /// <summary>
        /// For each school category, two counts are taken: all ReadyToProcess schools with the
        /// flag, and the subset that is not excluded. Both counts and the checkbox's current value
        /// go to CommonHelper.GetCheckState. When IsOYActive is false, every checkbox is set to
        /// true instead and no counts are taken.
        /// </summary>
        private void RefreshOYFilter()
        {
            // The flag stays set only while the checkbox values below are written, and is cleared
            // again before the template refresh.
            View.DisableCheckEvents = true;
            // Example: with 5 ready new schools, 3 of them not excluded, GetCheckState receives
            // (5, 3, current OYNew).
            View.OYNew = View.IsOYActive ? RBD.Client.Services.Import.Common.CommonHelper.GetCheckState(DataSourceManager.DataSource.Schools.Count(c => c.ReadyToProcess && c.IsNew), DataSourceManager.DataSource.Schools.Count(c => c.ReadyToProcess && !c.IsExcluded && c.IsNew), View.OYNew) : true;
            View.OYChanged = View.IsOYActive ? RBD.Client.Services.Import.Common.CommonHelper.GetCheckState(DataSourceManager.DataSource.Schools.Count(c => c.ReadyToProcess && c.IsChanged), DataSourceManager.DataSource.Schools.Count(c => c.ReadyToProcess && !c.IsExcluded && c.IsChanged), View.OYChanged) : true;
            View.OYObsolete = View.IsOYActive ? RBD.Client.Services.Import.Common.CommonHelper.GetCheckState(DataSourceManager.DataSource.Schools.Count(c => c.ReadyToProcess && c.IsObsolete), DataSourceManager.DataSource.Schools.Count(c => c.ReadyToProcess && !c.IsExcluded && c.IsObsolete), View.OYObsolete) : true;
            View.OYDeleted = View.IsOYActive ? RBD.Client.Services.Import.Common.CommonHelper.GetCheckState(DataSourceManager.DataSource.Schools.Count(c => c.ReadyToProcess && c.IsDeleted), DataSourceManager.DataSource.Schools.Count(c => c.ReadyToProcess && !c.IsExcluded && c.IsDeleted), View.OYDeleted) : true;
            // The same pattern is used for the deleted-with-participants, planning, code-changed,
            // critical-format and collection flags, each reading back its own checkbox as the
            // third argument.
            View.DeletedOYWithParticipants = View.IsOYActive ? RBD.Client.Services.Import.Common.CommonHelper.GetCheckState(DataSourceManager.DataSource.Schools.Count(c => c.ReadyToProcess && c.DeletedOYWithParticipants), DataSourceManager.DataSource.Schools.Count(c => c.ReadyToProcess && !c.IsExcluded && c.DeletedOYWithParticipants), View.DeletedOYWithParticipants) : true;
            View.DeletedOYWithPlanning = View.IsOYActive ? RBD.Client.Services.Import.Common.CommonHelper.GetCheckState(DataSourceManager.DataSource.Schools.Count(c => c.ReadyToProcess && c.DeletedOYWithPlanning), DataSourceManager.DataSource.Schools.Count(c => c.ReadyToProcess && !c.IsExcluded && c.DeletedOYWithPlanning), View.DeletedOYWithPlanning) : true;
            View.OYCodeChanged = View.IsOYActive ? RBD.Client.Services.Import.Common.CommonHelper.GetCheckState(DataSourceManager.DataSource.Schools.Count(c => c.ReadyToProcess && c.IsCodeChanged), DataSourceManager.DataSource.Schools.Count(c => c.ReadyToProcess && !c.IsExcluded && c.IsCodeChanged), View.OYCodeChanged) : true;
            View.OYCryticalFormat = View.IsOYActive ? RBD.Client.Services.Import.Common.CommonHelper.GetCheckState(DataSourceManager.DataSource.Schools.Count(c => c.ReadyToProcess && c.IsCryticalFormat), DataSourceManager.DataSource.Schools.Count(c => c.ReadyToProcess && !c.IsExcluded && c.IsCryticalFormat), View.OYCryticalFormat) : true;
            View.DeletedOYWithSbor = View.IsOYActive ? RBD.Client.Services.Import.Common.CommonHelper.GetCheckState(DataSourceManager.DataSource.Schools.Count(c => c.ReadyToProcess && c.DeletedOYWithSbor), DataSourceManager.DataSource.Schools.Count(c => c.ReadyToProcess && !c.IsExcluded && c.DeletedOYWithSbor), View.DeletedOYWithSbor) : true;

            View.DisableCheckEvents = false;
            // Called after all checkboxes are updated, so the template refresh sees the final
            // values.
            RefreshOyTemplate();
        }

        /// <summary>
        /// parms is passed unchanged to the duplicates dialog.
        /// </summary>
        private void ShowOyDuplicatesDialog(ViewObjectsParamsEntity parms)
        {
            var presenter = new ImportOyDuplicatesPresenter(typeof(ImportObjectsDuplicatesDialog));
            // Where is lazy, so the IsDuplicate filter runs when the dialog enumerates the
            // sequence, not here.
            var filteredOY = DataSourceManager.DataSource.Schools.Where(c => c.IsDuplicate);
            // Any result other than OK leaves the data sources as they are; OK triggers a full
            // FillDataSources reload.
            if (presenter.ShowDialog(filteredOY, parms) == DialogResult.OK)
                FillDataSources();
        }

        /// <summary>
        /// Copies eleven participant flags one to one from the view into the template; no counts or
        /// filtering are applied here, unlike the school filter.
        /// </summary>
        public void RefreshParticipantsTemplate()
        {
            CurrentImportTemplate.ParticipantsTemplate.ParticipantNew = View.ParticipantNew;
            CurrentImportTemplate.ParticipantsTemplate.ParticipantChanged = View.ParticipantChanged;
            CurrentImportTemplate.ParticipantsTemplate.ParticipantDeleted = View.ParticipantDeleted;
            CurrentImportTemplate.ParticipantsTemplate.ParticipantCryticalFormat = View.ParticipantCryticalFormat;
            CurrentImportTemplate.ParticipantsTemplate.ParticipantObsolete = View.ParticipantObsolete;
            CurrentImportTemplate.ParticipantsTemplate.ParticipantCodeChanged = View.ParticipantCodeChanged;
            CurrentImportTemplate.ParticipantsTemplate.ParticipantCodeNonUnique = View.ParticipantCodeNonUnique;
            CurrentImportTemplate.ParticipantsTemplate.ParticipantWithDeletedExams = View.ParticipantWithDeletedExams;
            CurrentImportTemplate.ParticipantsTemplate.ParticipantWithoutExams = View.ParticipantWithoutExams;
            CurrentImportTemplate.ParticipantsTemplate.ParticipantPersonalDataChanged = View.ParticipantPersonalDataChanged;
            CurrentImportTemplate.ParticipantsTemplate.ParticipantCryticalPlanningChanges = View.ParticipantCryticalPlanningChanges;
            // Runs after every flag is copied, so IsChanged reflects all eleven values.
            View.ShowHideSaveChangesTemplateButton(CurrentImportTemplate.IsChanged);
        }
    }
}
