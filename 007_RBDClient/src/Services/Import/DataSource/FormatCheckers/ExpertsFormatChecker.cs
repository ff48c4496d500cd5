/*
 * Runs the import-time checks for expert records from the shared data source. Check filters the
 * active entries and validates them, then runs the duplicate, code and change checks before the
 * specialization and birth-year passes. The three static methods read the same
 * DataSourceManager.DataSource and only set flags, warnings or info on expert entries, so each can
 * also be called on its own.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORNETOR.Client.Dto;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.DataSource.FormatCheckers.Base;
using RBD.Client.Services.Import.DataSource.FormatCheckers.CheckersExtensions;
using RBD.Client.Services.Import.DataSource.FormatCheckers.Validators;
using RBD.Common.Enums;

namespace RBD.Client.Services.Import.DataSource.FormatCheckers
{
    public class ExpertsFormatChecker : FormatCheckerBase
    {
        public override void Check()
        {
            var items = DataSourceManager.DataSource.Experts
                .Where(ActiveImportEntityFilter)
                .Validate()
                .ToArray();

            // An empty active set returns here, so CheckWithoutSpec and CheckBirthday are skipped
            // as well.
            if (!items.Any())
                return;

            // Duplicates are searched over the whole Experts collection, not only the filtered
            // items.
            DataSourceManager.DataSource.Experts.CheckDuplicates(ConfigService.DuplicateCheck);
            items.CheckCodeNonUnique();

            //Если не сервис ФСКА, то проверяем изменения
            if (WizardSettings.Sender != ImportSenderType.Fzpo)
            {
                items.CheckChanged();
                items.CheckCodeChanged();
                items.CheckObsolete();
                CheckChangedPersData();
            }

            CheckWithoutSpec();
            CheckBirthday();
        }

        /// <summary>
        /// Проверка на действующих экспертов без специализации
        /// </summary>
        public static void CheckWithoutSpec()
        {
            // An expert counts as specialised only if at least one non-deleted ExpertsSubjects row
            // points at its DtoId, so an expert whose only links are deleted rows is flagged.
            var experts = DataSourceManager.DataSource.Experts.Where(c => c.IsNotBrokenHidden && !c.IsDeletedPermanently);

            var expertsIds = new HashSet<Guid>();
            expertsIds.UnionWith(DataSourceManager.DataSource.ExpertsSubjects.Where(c => !c.IsDeleted).Select(c => c.Item.Expert).Distinct());

            var resultExperts = experts.Where(c => !expertsIds.Contains(c.DtoId));
            foreach (var expert in resultExperts)
            {
                expert.ExpertWithoutSpec = true;
                expert.AddWarning("Эксперт без специализации", false);
            }
        }

        /// <summary>
        /// Проверка изменений ФИО
        /// Тоесть, если, скажем, в ИЛЦ 1 Пупкин Вася 9922 918191,
        /// А в ЭИС 1 Пупкин Иван 9922 918191
        /// Т.е. по документу эксперт совпадает,
        /// По коду не совпадает, но в ЭИС остается обсолетом и информируем
        /// </summary>
        public static void CheckChangedPersData()
        {
            var experts = DataSourceManager.DataSource.Experts.Where(c => c.IsNotBrokenHidden && !c.IsDeletedPermanently);

            // Experts without a DbItem are skipped. A differing FIO, document series or document
            // number each sets the flag on its own, and no warning is added.
            var resultExperts = experts.Where(c => c.DbItem != null &&
                                                   (c.Item.FIO != c.DbItem.FIO || c.Item.DocumentSeries != c.DbItem.DocumentSeries || c.Item.DocumentNumber != c.DbItem.DocumentNumber));
            foreach (var expert in resultExperts)
            {
                expert.ExpertWithChangedPersData = true;
            }
        }

        /// <summary>
        /// Проверка годв рождения
        /// </summary>
        public static void CheckBirthday()
        {
            var experts = DataSourceManager.DataSource.Experts.Where(c => c.IsNotBrokenHidden && !c.IsDeletedPermanently);

            // Only a year later than the current one fails: a BirthYearInt equal to the current
            // year passes, while one year more marks the expert broken.
            var resultExperts = experts.Where(c => c.Item.BirthYearInt > DateTimeService.Now.Year);
            foreach (var expert in resultExperts)
            {
                expert.IsBroken = true;
                expert.AddInfo("Некорректный год рождения");
            }
        }

        /// <summary>
        /// The count covers all experts, including ones filtered out of the checks.
        /// </summary>
        public override string Name => $"Эксперты (Кол-во: {DataSourceManager.DataSource.Experts.Count})";
    }
}
