/*
 * Runs the import's linking stages over one data source and reports progress and status through
 * the wizard's message manager. LinkData first drops duplicates and corrects subjects, then runs
 * the collection and planning linkers. It repeats the planning linkers until a pass no longer
 * changes the item count. After that it corrects auditoriums and, for some sender types, separates
 * by completed exams. Both settings and messages are resolved from the wizard manager on every
 * property access.
 */
using System.Collections.Generic;
using RBD.Client.Services.Import.DataSource;
using RBD.Client.Services.Import.DataSource.Helpers;
using RBD.Client.Services.Import.Executors.Correctors;
using RBD.Client.Services.Import.Linkers.Base;
using RBD.Client.Services.Import.Messaging;
using RBD.Common.Enums;

namespace RBD.Client.Services.Import.Linkers
{
    public static class LinkersExtensions
    {
        /// <summary>
        /// All dictionary linkers share one progress step, taken once after the whole list has been
        /// linked.
        /// </summary>
        public static void LinkDictionaries(this ImportDataSource datasource)
        {
            LinkItems(LinkerBuilder.GetDictionaryLinkers(datasource));
            MessageManager.DoProgressStep();
        }

        public static void LinkData(this ImportDataSource datasource)
        {
            DataSourceFilters.ExcludeDuplicates(datasource, datasource);

            MessageManager.SendInfoMessage("Корректировка предметных специализаций...");
            SubjectsCorrector.CorrectSubjects(datasource);

            // The count is taken before both the collection and planning linkers run, so the loop
            // below starts if either stage changed it.
            int itemsCount = datasource.GetItemsCount();

            LinkItems(LinkerBuilder.GetSborLinkers(datasource));
            LinkItems(LinkerBuilder.GetPlanningLinkers(datasource));

            int newItemsCount = datasource.GetItemsCount();

            MessageManager.SendInfoMessage("Коррекция удаленных объектов планирования...");

            // The planning linkers are rerun until a full pass leaves the count unchanged. For
            // example, counts of 100 then 95 start the loop, a pass from 95 to 93 repeats it, and
            // a pass from 93 to 93 stops it.
            while (itemsCount != newItemsCount)
            {
                itemsCount = datasource.GetItemsCount();
                LinkItems(LinkerBuilder.GetPlanningLinkers(datasource));
                newItemsCount = datasource.GetItemsCount();
            }

            MessageManager.SendInfoMessage("Корректировка аудиторий... Пожалуйста подождите, это может занять несколько минут ...");

            // Auditorium locks are applied for every sender except Uczss_Planning and
            // DictionaryOffline. Auditorium correction below runs for all senders.
            if (WizardSettings.Sender != ImportSenderType.Uczss_Planning && WizardSettings.Sender != ImportSenderType.DictionaryOffline)
            {
                LocksCorrector.ApplyAuditoriumsLocks(datasource);
            }

            AuditoriumsCorrector.CorrectAuditoriums(datasource);

            // The split by completed exams is skipped for DictionaryOffline, for Uczss_Planning
            // and for down imports.
            if (WizardSettings.Sender != ImportSenderType.DictionaryOffline && 
                !WizardSettings.IsDownImport && 
                WizardSettings.Sender != ImportSenderType.Uczss_Planning)
            {
                DataSourceFilters.SeparateByCompletedExams(datasource, datasource.Exams);
            }
        }

        /// <summary>
        /// Links each linker in enumeration order and takes one progress step per linker, except
        /// for linkers in the Domain group.
        /// </summary>
        public static void LinkItems(this IEnumerable<ILinker> linkers)
        {
            foreach (ILinker linker in linkers)
            {
                linker.Link();
                if (linker.Group != ImportGroup.Domain)
                    MessageManager.DoProgressStep();
            }
        }

        public static WizardMessageManager MessageManager
        {
            get { return ImportWizard.Base.WizardManagers.GetManager.Resolve<WizardMessageManager>(); }
        }

        public static ImportWizard.Base.WizardSettingsManager WizardSettings
        {
            get { return ImportWizard.Base.WizardManagers.GetManager.Resolve<ImportWizard.Base.WizardSettingsManager>(); }
        }

    }
}
