/*
 * Holds the state shared by the exam-planning step's partial files: the dialog-mode flag and the
 * data source that SetSource and the event handlers read. It also wires the view's choose and
 * cell-click events, and turns selected or unselected grid rows into flat sets of exam ids.
 */
namespace RBD.Client.Services.Import.ImportSteps.MVP.Presenter {
    using System.Collections.Generic;
    using System.Windows.Forms;
    using Common.Controls;
    using Common.Entities.ImportEntities;
    using Common.Entities.UIEntities;
    using Common.MVP;
    using DataSource;
    using TORNETOR.Client.Dto;
    using RBD.Client.Services.Import.ImportSteps.MVP.Interface;
    using Services.Import.Common;
    using Services.Import.ImportSteps.Base;

    public partial class PlanningSelectExamsStepPresenter : StepPresenterBase<IPlanningSelectExamsStep> {
        /// <summary>
        /// False until ShowDialog sets it; no code shown here resets it for the instance.
        /// </summary>
        bool _dialogMode;
        ImportDataSource _datasource;

        public PlanningSelectExamsStepPresenter()
            : base(typeof(PlanningSelectExamsStep)) {
            // The view comes from the base constructor, so the handlers can be attached here
            // before any Fill or ShowDialog.
            View.OnChoose += View_OnChoose;
            View.OnCellClick += View_OnCellClick;
        }

        /// <summary>
        /// Each grid row covers all exams on one date, so the union of the rows' ExamsIds gives
        /// every exam id selected. Duplicates collapse, and no selection gives an empty set.
        /// </summary>
        public HashSet<int> Selections {
            get {
                HashSet<int> ids = new HashSet<int>();
                View.Selections.ForEach(c => ids.UnionWith(c.ExamsIds));
                return ids;
            }
        }

        /// <summary>
        /// Same union as Selections, taken over the rows the view reports as unselected.
        /// </summary>
        public HashSet<int> Unselections {
            get {
                HashSet<int> ids = new HashSet<int>();
                View.Unselections.ForEach(c => ids.UnionWith(c.ExamsIds));
                return ids;
            }
        }
    }
}
