using RBD.Client.Services.Import.ImportSteps.Base;
using RBD.Client.Services.Import.ImportSteps.MVP.Interface;
using RBD.Client.Services.Import.Templates;

namespace RBD.Client.Services.Import.ImportSteps.MVP.Presenter.PreviewDataStepPresenter
{
    public partial class PreviewDataStepPresenter : StepPresenterBase<IPreviewDataStep>
    {
        /// <summary>
        /// The import template whose filters the step shows and applies: picked in Fill, replaced
        /// when the user loads, saves or edits a template.
        /// </summary>
        private ImportTemplate CurrentImportTemplate { get; set; }
    }
}
