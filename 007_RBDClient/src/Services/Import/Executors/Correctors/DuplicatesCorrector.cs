/*
 * Merges duplicated participants during an import. MergeDuplicated returns at once when the sender
 * is RbdServiceHelper. Otherwise it compares each participant's import flag IsDuplicate with the
 * same flag on its database record. Each combination that applies to the current import direction
 * becomes an id set, handed to the matching DuplicatesLogic handler. PopulateDuplicatesProperties
 * links each main participant to its duplicates, taken from database rows and from the import's
 * ParticipantDouble values. It runs between the first and second non-down cases because the second
 * one reads the HasDuplicatesInDb flag it sets.
 */
namespace RBD.Client.Services.Import.Executors.Correctors
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Castle.ActiveRecord.Queries;
    using Common;
    using Common.Entities.ImportEntities;
    using DataSource;
    using DataSource.FormatCheckers.Base;
    using ImportWizard.Base;
    using Messaging;
    using NHibernate.Transform;

    /// <summary>
    /// Корректор обработки дублированных участников.
    /// </summary>
    public static class DuplicatesCorrector
    {
        /// <summary>
        /// Проводит обработку дублей участников в сервисе импорта.
        /// </summary>
        /// <param name="source">DataSource для анализа.</param>
        public static void MergeDuplicated(this ImportDataSource source)
        {
            // Returns before any progress message is sent, so nothing is processed for this
            // sender.
            if (WizardSettings.Sender == RBD.Common.Enums.ImportSenderType.RbdServiceHelper)
                return;

            // One set serves every case; it is cleared before each later case so ids never carry
            // over between handlers.
            HashSet<Guid> ids = new HashSet<Guid>();

            MessageManager.SendInfoMessage("Объединение дублей.");

            if (!WizardSettings.IsDownImport)
            {
                // Non-down import: participants not marked duplicate in the import but marked
                // duplicate in the database; those without a database record are skipped.
                ids.UnionWith(
    source.Participants.Where(
        c => c.DbItem != null && !c.Item.IsDuplicate && c.DbItem.IsDuplicate).Select(c => c.DtoId));
                if (ids.Count > 0)
                    DuplicatesLogic.DuplicateNotImportButInDbLogic.ApplyDuplicateNotImportButInDbLogic(source, ids);
            }

            // Runs in both directions; the next filter depends on the HasDuplicatesInDb flags set
            // here.
            PopulateDuplicatesProperties(source);

            if (!WizardSettings.IsDownImport)
            {
                ids.Clear();
                // Non-down import: participants not duplicate in the import that are mains of
                // database duplicates.
                ids.UnionWith(
                    source.Participants.Where(
                        c =>
                         !c.Item.IsDuplicate && c.Item.HasDuplicatesInDb)
                        .Select(c => c.DtoId));
                if (ids.Count > 0)
                    DuplicatesLogic.DuplicateNotImportButHasDuplicatesInDbLogic.ApplyDuplicateNotImportButHasDuplicatesInDbLogic(source, ids);
            }

            if (WizardSettings.IsDownImport)
            {
                ids.Clear();
                // Down import: duplicate in the import but not in the database.
                ids.UnionWith(source.Participants.Where(c => c.DbItem != null && c.Item.IsDuplicate && !c.DbItem.IsDuplicate).Select(c => c.DtoId));
                if (ids.Count > 0)
                    DuplicatesLogic.DuplicateInImportButNotInDbLogic.ApplyDuplicateInImportButNotInDbLogic(source, ids);
            }

            if (WizardSettings.IsDownImport)
            {
                ids.Clear();
                // Down import: duplicate both in the import and in the database.
                ids.UnionWith(source.Participants.Where(c => c.DbItem != null && c.Item.IsDuplicate && c.DbItem.IsDuplicate).Select(c => c.DtoId));
                if (ids.Count > 0)
                    DuplicatesLogic.DuplicateInImportAndInDbLogic.ApplyDuplicateInImportAndInDbLogic(source, ids);
            }
            MessageManager.SendInfoMessage("Объединение дублей завершено.");
        }

        /// <summary>
        /// Заполняет свойства дублей участников.
        /// </summary>
        /// <param name="source">DataSource для анализа.</param>
        public static void PopulateDuplicatesProperties(this ImportDataSource source)
        {
            HashSet<MainDuplicateEntity> dublicates = new HashSet<MainDuplicateEntity>();

            // Each row is a database participant whose ParticipantDouble points to its main; the
            // aliases let AliasToBean fill MainDuplicateEntity properties by name.
            SimpleQuery<MainDuplicateEntity> query = new SimpleQuery<MainDuplicateEntity>(
                typeof(RBD.Client.Domain.RbdParticipants),
                QueryLanguage.Sql,
                @"SELECT ParticipantID as DuplicateId, ParticipantDouble as MainId
                  FROM rbd_Participants WHERE ParticipantDouble IS NOT NULL");
            query.SetResultTransformer(Transformers.AliasToBean(typeof(MainDuplicateEntity)));
            
            dublicates.UnionWith(query.Execute());

            HashSet<Guid> mainIds = new HashSet<Guid>();
            mainIds.UnionWith(
                source.Participants.Where(c => c.Item.ParticipantDouble.HasValue).Select(
                    c => c.Item.ParticipantDouble.Value));
            // Main ids come from both sources, but only mains present in source.Participants are
            // visited below.
            mainIds.UnionWith(dublicates.Select(c => c.MainId));

            // Example: database pair (D1 to M) and import item D2 with ParticipantDouble M give M
            // HasDuplicatesInDb true and DuplicatesIds {D1, D2}.
            foreach (var mainItem in source.Participants.Where(c => mainIds.Contains(c.DtoId)))
            {
                HashSet<Guid> duplicatesIds = new HashSet<Guid>();
                duplicatesIds.UnionWith(
                    dublicates.Where(c => mainItem.DtoId == c.MainId).Select(c => c.DuplicateId));
                // Set only from database pairs, never from import links, and never reset to false
                // here.
                if (duplicatesIds.Count > 0)
                    mainItem.Item.HasDuplicatesInDb = true;
                duplicatesIds.UnionWith(
    source.Participants.Where(c => mainItem.DtoId == c.Item.ParticipantDouble).Select(c => c.DtoId));
                // Adds to the existing set, so repeated calls accumulate ids rather than replace
                // them.
                mainItem.Item.DuplicatesIds.UnionWith(duplicatesIds);
            }
        }

        /// <summary>
        /// Получает менеджер сообщений в интерфейсе.
        /// </summary>
        public static WizardMessageManager MessageManager
        {
            get
            {
                // Resolved on every access; nothing is cached.
                return WizardManagers.GetManager.Resolve<WizardMessageManager>();
            }
        }

        /// <summary>
        /// Получает менеджер "настроек" импорта.
        /// </summary>
        public static WizardSettingsManager WizardSettings
        {
            get
            {
                return WizardManagers.GetManager.Resolve<WizardSettingsManager>();
            }
        }
    }
}
