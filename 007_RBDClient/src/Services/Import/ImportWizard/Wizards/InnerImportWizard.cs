/*
 * Builds the list of import wizard steps from the flags of the inherited Key and the sender type
 * passed to the constructor. The constructor picks one builder. Each builder calls the inherited
 * InsertWizardStep with a step presenter, a Russian step title and the executors tied to that
 * step. Parsing executors (linker, merge, format check) sit on the step where the source is
 * chosen. Database import and file copy sit on the final comparison step. Any Key and sender pair
 * with no matching branch ends with no steps added.
 */
using System.Collections.Generic;
using RBD.Client.Services.Import.Common;
using RBD.Client.Services.Import.Executors;
using RBD.Client.Services.Import.ImportSteps.MVP.Presenter;
using RBD.Client.Services.Import.ImportSteps.MVP.Presenter.PreviewDataStepPresenter;
using RBD.Client.Services.Import.ImportWizard.Base;
using RBD.Common.Enums;

namespace RBD.Client.Services.Import.ImportWizard.Wizards
{
    /// <summary>
    /// Wizard whose steps are all added in the constructor; nothing in this class adds or removes
    /// steps later.
    /// </summary>
    public class InnerImportWizard : WizardBase
    {
        /// <summary>
        /// The Key flags are checked in the order IsEmpty, IsValnoren, IsMoyo, IsSchool, and the
        /// first true flag wins, so if two were true only the earlier builder would run. If none is
        /// true, this class adds no steps.
        /// </summary>
        public InnerImportWizard(ImportSenderType sender)
        {
            if (Key.IsEmpty)
            {
                // With an empty Key the sender is not consulted at all: every sender gets the same
                // key-selection wizard.
                BuildKeyWizard();
                return;

            }

            // From here on the sender matters, since each keyed builder adds steps only for
            // certain senders.
            if (Key.IsValnoren)
            {
                BuildValnorenWizard(sender);
                return;
            }

            if (Key.IsMoyo)
            {
                BuildMoyoWizard(sender);
                return;
            }

            if (Key.IsSchool)
            {
                // Last check, so no return is needed here.
                BuildOyWizard(sender);
            }
        }

        private void BuildKeyWizard()
        {
            // The true argument goes with a title about choosing a key or a file. With it, the
            // source step itself carries the linker, merge and format-check executors, and no
            // separate source-selection step follows.
            InsertWizardStep(new ImportSourceSelectorStepPreserner(true), "Выбор ключа для импорта", new List<Services.Import.Executors.Base.IStepExecutor>
                                 {
                                     new ObjectsLinkerExecutor(),
                                     new MergeDeserializedExecutor(),
                                     new CheckFormatExecutor()
                                 });

            InsertWizardStep(new PlanningSelectExamsStepPresenter(), "Выбор классов объектов и дат экзаменов", new List<Services.Import.Executors.Base.IStepExecutor>());
            InsertWizardStep(new ObjectsSelectorStepPresenter(), "Выбор типов данных", new List<Services.Import.Executors.Base.IStepExecutor>());
            // Only this builder adds UpdateVersionRecordExecutor and GiaLicensingExecutor after
            // the import and copy executors, so the empty Key path is the only one that carries
            // them.
            InsertWizardStep(new PreviewDataStepPresenter(), "Сравнение данных импорта с существующими в БД", new List<Services.Import.Executors.Base.IStepExecutor>
                                                                                      {
                                                                                          new ImportToDbExecutor(),
                                                                                          new CopyImportedFilesExecutor(),
                                                                                          new UpdateVersionRecordExecutor(),
                                                                                          new GiaLicensingExecutor()
                                                                                      });
        }

        private void BuildValnorenWizard(ImportSenderType sender)
        {
            // Only the MSU and school senders get steps for this key; other senders leave the
            // wizard empty.
            if(sender != ImportSenderType.Moyo && sender != ImportSenderType.School)
                return;

            // With false, the title asks for a folder and this step gets an empty executor list.
            // The parsing executors move to the FilesSelectorStepPresenter step that follows,
            // which is the pattern every false call in this class uses.
            InsertWizardStep(new ImportSourceSelectorStepPreserner(false), "Выбор папки для импорта", new List<Services.Import.Executors.Base.IStepExecutor>());
            InsertWizardStep(new FilesSelectorStepPresenter(), "Выбор источников данных", new List<Services.Import.Executors.Base.IStepExecutor>
                                 {
                                     new ObjectsLinkerExecutor(),
                                     new MergeDeserializedExecutor(),
                                     new CheckFormatExecutor()
                                 });
            // Exam selection carries no executors in any builder here.
            InsertWizardStep(new PlanningSelectExamsStepPresenter(), "Выбор классов объектов и дат экзаменов", new List<Services.Import.Executors.Base.IStepExecutor>());
            InsertWizardStep(new ObjectsSelectorStepPresenter(), "Выбор типов данных", new List<Services.Import.Executors.Base.IStepExecutor>());
            // The final step runs database import then file copy; unlike the empty Key path, it
            // has no version or licensing executors.
            InsertWizardStep(new PreviewDataStepPresenter(), "Сравнение данных импорта с существующими в БД", new List<Services.Import.Executors.Base.IStepExecutor>
                                                                                      {
                                                                                          new ImportToDbExecutor(),
                                                                                          new CopyImportedFilesExecutor()
                                                                                      });
        }

        /// <summary>
        /// Unlike the other keyed builders, this one branches on the sender and does not return
        /// early for unlisted senders. Those senders fall through both ifs.
        /// </summary>
        private void BuildMoyoWizard(ImportSenderType sender)
        {
            // The region and school branches are independent ifs, but one sender can match at most
            // one of them; any other sender adds no steps.
            if (sender == ImportSenderType.Valnoren)
            {
                // SetupWizardStepExecutor is appended after the format check. It appears only on
                // this branch and in BuildOyWizard, both of which use a true-flag file import.
                InsertWizardStep(new ImportSourceSelectorStepPreserner(true), "Выбор файла для импорта", new List<Services.Import.Executors.Base.IStepExecutor>
                                 {
                                     new ObjectsLinkerExecutor(),
                                     new MergeDeserializedExecutor(),
                                     new CheckFormatExecutor(),
                                     new SetupWizardStepExecutor()
                                 });
        
                InsertWizardStep(new PlanningSelectExamsStepPresenter(), "Выбор классов объектов и дат экзаменов", new List<Services.Import.Executors.Base.IStepExecutor>());
                InsertWizardStep(new ObjectsSelectorStepPresenter(), "Выбор типов данных", new List<Services.Import.Executors.Base.IStepExecutor>());
                InsertWizardStep(new PreviewDataStepPresenter(), "Сравнение данных импорта с существующими в БД", new List<Services.Import.Executors.Base.IStepExecutor>
                                                                                          {
                                                                                              new ImportToDbExecutor(),
                                                                                              new CopyImportedFilesExecutor()
                                                                                          });
            }

            if (sender == ImportSenderType.School)
            {
                // The school sender on this key gets no exam-selection step, unlike the other paths.
                InsertWizardStep(new ImportSourceSelectorStepPreserner(false), "Выбор папки для импорта", new List<Services.Import.Executors.Base.IStepExecutor>());
                // Same folder-then-sources layout as BuildValnorenWizard, with parsing attached to
                // the source-selection step rather than the folder step.
                InsertWizardStep(new FilesSelectorStepPresenter(), "Выбор источников данных", new List<Services.Import.Executors.Base.IStepExecutor>
                                 {
                                     new ObjectsLinkerExecutor(),
                                     new MergeDeserializedExecutor(),
                                     new CheckFormatExecutor()
                                 });
                InsertWizardStep(new ObjectsSelectorStepPresenter(), "Выбор типов данных", new List<Services.Import.Executors.Base.IStepExecutor>());
                // Same import and copy pair as the other non-empty Key paths.
                InsertWizardStep(new PreviewDataStepPresenter(), "Сравнение данных импорта с существующими в БД", new List<Services.Import.Executors.Base.IStepExecutor>
                                                                                          {
                                                                                              new ImportToDbExecutor(),
                                                                                              new CopyImportedFilesExecutor()
                                                                                          });
            }
        }

        /// <summary>
        /// Reached for a School Key. Step for step, it matches the Valnoren-sender branch of
        /// BuildMoyoWizard: the same presenters, titles and executors in the same order.
        /// </summary>
        private void BuildOyWizard(ImportSenderType sender)
        {
            // Only the region and MSU senders get steps; any other sender leaves the wizard
            // empty.
            if(sender != ImportSenderType.Valnoren && sender != ImportSenderType.Moyo)
                return;

            // Four executors here, ending with SetupWizardStepExecutor, so parsing and that setup
            // both hang on the file-choice step.
            InsertWizardStep(new ImportSourceSelectorStepPreserner(true), "Выбор файла для импорта", new List<Services.Import.Executors.Base.IStepExecutor>
                                 {
                                     new ObjectsLinkerExecutor(),
                                     new MergeDeserializedExecutor(),
                                     new CheckFormatExecutor(),
                                     new SetupWizardStepExecutor()
                                 });

            InsertWizardStep(new PlanningSelectExamsStepPresenter(), "Выбор классов объектов и дат экзаменов", new List<Services.Import.Executors.Base.IStepExecutor>());
            // ObjectsSelectorStepPresenter appears on every path this class builds, always with an
            // empty executor list.
            InsertWizardStep(new ObjectsSelectorStepPresenter(), "Выбор типов данных", new List<Services.Import.Executors.Base.IStepExecutor>());
            // The comparison step is the last one added in every builder, and it always holds
            // ImportToDbExecutor followed by CopyImportedFilesExecutor.
            InsertWizardStep(new PreviewDataStepPresenter(), "Сравнение данных импорта с существующими в БД", new List<Services.Import.Executors.Base.IStepExecutor>
                                                                                      {
                                                                                          new ImportToDbExecutor(),
                                                                                          new CopyImportedFilesExecutor()
                                                                                      });
        }
    }
}
