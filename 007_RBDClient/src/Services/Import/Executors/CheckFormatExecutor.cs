/*
 * Runs the format-check step of the import wizard over the data held by DataSourceManager. It
 * first applies automatic corrections, then runs two ordered batches of format checkers, setting
 * up a progress bar for each batch and running corrections again between them. It ends with a
 * region settings check and a final correction pass. The last call passes the planning validity of
 * the data source to the wizard for the planning exam selection step.
 */
using System.Collections.Generic;
using RBD.Client.Services.Import.DataSource.FormatCheckers;
using RBD.Client.Services.Import.DataSource.FormatCheckers.Base;
using RBD.Client.Services.Import.DataSource.Helpers;
using RBD.Client.Services.Import.Executors.Base;
using RBD.Client.Services.Import.Executors.Correctors;
using RBD.Client.Services.Import.ImportSteps.MVP.Presenter;

namespace RBD.Client.Services.Import.Executors
{
    public class CheckFormatExecutor : StepExecutorBase
    {
        #region Methods

        public override void Execute()
        {
            MessageManager.SendInfoMessage("Корректировка данных...");
            DuplicatesCorrector.MergeDuplicated(DataSourceManager.DataSource);
            DataSourceManager.GlobalProcessObjectsBrokenTree();
            StationsCorrector.PopulateAuditoriumsAndPlacesInFact(DataSourceManager.DataSource);

            ExpertsCorrectors.CheckCategoryAndThirdCheckAllowed(DataSourceManager.DataSource);

            MessageManager.SendInfoMessage("Корректировка данных завершена.");

            MessageManager.SendInfoMessage("Пожалуйста подождите. Идет проверка формата...");

            // The list order is the order the checkers run in: region, areas and schools come
            // before participants, and stations come before station workers.
            var formatCheckers = new List<IFormatChecker>
                                     {
                                         new CurrentRegionFormatChecker(),
                                         new AreasFormatChecker(),
                                         new PCentersFormatChecker(),
                                         new GovernmentsFormatChecker(),
                                         new SchoolsFormatChecker(),
                                         new ParticipantsFormatChecker(),
                                         new ParticipantExamOnSchoolFormatChecker(), 
                                         new AuditoriumsFormatChecker(),
                                         new StationsFormatChecker(), 
                                         new StationWorkersFormatChecker(),
                                         new StationWorkersAccreditationsFormatChecker(),
                                         new ExpertsFormatChecker(),
                                         new ExpertSubjectsFormatChecker(),
                                        };

            // The progress maximum equals the number of checkers, so each DoProgressStep in the
            // loop advances by one, here over 13 steps.
            MessageManager.SetUpProgress(formatCheckers.Count);

            foreach (var formatChecker in formatCheckers)
            {
                MessageManager.SendSystemMessage(string.Format("Проверка формата - {0}", formatChecker.Name));
                formatChecker.Check();
                MessageManager.DoProgressStep();
            }

            MessageManager.SendInfoMessage("Корректировка данных...");
            // Tree processing and station population run again after the first batch, and the
            // address and time zone step is added. The exam-level checkers below therefore see the
            // data as these steps leave it.
            DataSourceManager.GlobalProcessObjectsBrokenTree();
            StationsCorrector.PopulateAuditoriumsAndPlacesInFact(DataSourceManager.DataSource);
            AddressCorrector.ActualizeAddressAndTimeZone(DataSourceManager.DataSource);
            MessageManager.SendInfoMessage("Корректировка данных завершена.");

            // The same list is emptied and reused for the second batch, which holds four
            // exam-level checkers and resets the progress to 4 steps.
            formatCheckers.Clear();

            formatCheckers.AddRange(new List<IFormatChecker>
                                    {
                                        new StationsExamsFormatChecker(),
                                        new ParticipantsExamsOnStationFormatChecker(),
                                        new StationWorkerOnExamFormatChecker(),
                                        new StationExamAuditoryFormatChecker(), 
                                    });

            MessageManager.SetUpProgress(formatCheckers.Count);

            foreach (var formatChecker in formatCheckers)
            {
                MessageManager.SendSystemMessage(string.Format("Проверка формата - {0}", formatChecker.Name));
                formatChecker.Check();
                MessageManager.DoProgressStep();
            }

            (new RegionSettingsFormatChecker()).Check();

            // The region settings check just above runs outside both batches, so it sends no
            // system message and no progress step.
            MessageManager.SendInfoMessage("Проверка формата завершена.");

            MessageManager.SendInfoMessage("Корректировка данных...");

            DataSourceFilters.RefreshLockedHiddenDeletionsToUpObjectsTree(DataSourceManager.DataSource);
            DataSourceManager.GlobalProcessObjectsBrokenTree();
            // The second argument is true only when the data source has no valid planning, taken
            // as it stands after the final tree processing.
            MessageManager.OnOffWizardStep(typeof(PlanningSelectExamsStepPresenter),
                                                       !DataSourceManager.DataSource.HasValidPlanning);
            MessageManager.SendInfoMessage("Корректировка данных завершена.");
        }

        #endregion

    }
}
