using RBD.Client.Services.Import.ImportSteps.Base;
using RBD.Client.Services.Import.ImportSteps.MVP.Interface;

namespace RBD.Client.Services.Import.ImportSteps.MVP.Presenter.PreviewDataStepPresenter
{
    public partial class PreviewDataStepPresenter : StepPresenterBase<IPreviewDataStep>
    {
    }
}
