/*
 * Keeps the import template's station filter flags in step with the view's checkboxes, and opens
 * the duplicate-worker dialog. RefreshStationsTemplate copies ten view flags into
 * CurrentImportTemplate.StationsTemplate and then shows or hides the save-template button from the
 * template's IsChanged state. ShowWorkersDuplicatesDialog reloads the data sources only when the
 * dialog returns OK.
 */
using System.Collections.Generic;
using System.Linq;
using RBD.Client.Services.Import.Common;
using RBD.Client.Services.Import.Common.Controls;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.Common.Entities.UIEntities;
using RBD.Client.Services.Import.Common.MVP.Duplicates;
using RBD.Client.Services.Import.ImportSteps.Base;
using RBD.Client.Services.Import.ImportSteps.MVP.Interface;


namespace RBD.Client.Services.Import.ImportSteps.MVP.Presenter.PreviewDataStepPresenter {
    public partial class PreviewDataStepPresenter : StepPresenterBase<IPreviewDataStep> {
        public void RefreshStationsTemplate() {
            CurrentImportTemplate.StationsTemplate.StationNew = View.StationNew;
            CurrentImportTemplate.StationsTemplate.PPEChanged = View.PPEChanged;
            CurrentImportTemplate.StationsTemplate.StationObsolete = View.StationObsolete;
            CurrentImportTemplate.StationsTemplate.PPEDeleted = View.PPEDeleted;
            CurrentImportTemplate.StationsTemplate.StationCryticalFormat = View.StationCryticalFormat;
            CurrentImportTemplate.StationsTemplate.StationCodeChanged = View.StationCodeChanged;
            CurrentImportTemplate.StationsTemplate.PPEWithDeletedAuditoriums = View.PPEWithDeletedAuditoriums;
            CurrentImportTemplate.StationsTemplate.PPEWithIncorrectedAuditoriums = View.PPEWithIncorrectedAuditoriums;
            CurrentImportTemplate.StationsTemplate.PPEWithoutAuditoriums = View.PPEWithoutAuditoriums;
            CurrentImportTemplate.StationsTemplate.PPECryticalPlanningChanges = View.PPECryticalPlanningChanges;
            // Runs after all ten assignments, so the button reflects IsChanged with the new values
            // in place.
            View.ShowHideSaveChangesTemplateButton(CurrentImportTemplate.IsChanged);
        }

        void ShowWorkersDuplicatesDialog(ViewObjectsParamsEntity parms) {
            var presenter = new ImportWorkersDuplicatesPresenter(typeof (ImportObjectsDuplicatesDialog));
            // Only workers flagged IsDuplicate are passed, and the Where query is lazy, so the
            // dialog enumerates the current list.
            IEnumerable<ImportStationWorkerEntity> workers = DataSourceManager.DataSource.StationWorkers.Where(c => c.IsDuplicate);
            var res = presenter.ShowDialog(workers, parms);
            // Any result other than OK, such as Cancel, leaves the grids as they are.
            if (res != System.Windows.Forms.DialogResult.OK)
                return;
            // After OK, FillDataSources reloads the grids from the data source.
            FillDataSources();
        }
    }
}
