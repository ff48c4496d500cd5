/*
 * Extension methods that run over the import wizard's entity collections and set review flags and
 * messages on each entry before import. Each check sets flags such as IsChanged, IsCodeChanged,
 * IsCodeNonUnique, IsObsolete and IsDuplicate, or group fields, and attaches texts through AddInfo
 * or AddWarning. Related rows come from the wizard's shared data source through DataSourceManager,
 * stored codes come from SQL handed to FormatCheckerHelper.GetCodeDuplicates, and duplicate
 * matching uses comparers chosen by DuplicateCheckType. The checks read each other's results: the
 * expert, participant and worker uniqueness checks look at IsDuplicate, which CheckDuplicates
 * sets, and a GroupId left by an earlier pass stops CheckDuplicates from opening a new group.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Castle.Core;
using TORNETOR.Client.Dto;
using TORNETOR.Client.Dto.Interfaces;
using RBD.Client.Domain;
using RBD.Client.Helpers;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.DataSource.FormatCheckers.Base;
using RBD.Common.Enums;
using RBD.Common.Interfaces;
using RBD.Client.Services.Import.ImportWizard.Base;
using WinsdorContainer = RBD.WinsdorContainer;

namespace RBD.Client.Services.Import.DataSource.FormatCheckers.CheckersExtensions
{
    /// <summary>
    /// Stateless holder of the checks. Every method changes the entities it is given in place, or
    /// returns a list of DtoId values, and keeps nothing between calls.
    /// </summary>
    public static class CheckersExtensions
    {
        /// <summary>
        /// Resolved from WizardManagers on every read, so each check sees whatever data source the
        /// wizard manager holds at the time of the call.
        /// </summary>
        public static WizardDataSourceManager DataSourceManager
        {
            get { return WizardManagers.GetManager.Resolve<WizardDataSourceManager>(); }
        }

        /// <summary>
        /// Resolved from the Windsor container on each access. Only the participant duplicate check
        /// reads it, to choose between the MSSQL query and the local query.
        /// </summary>
        private static IConfigService ConfigService
        {
            get { return WinsdorContainer.GetContainer.Resolve<IConfigService>(); }
        }

        #region CheckChanged

        /// <summary>
        /// Marks auditoriums that already exist as changed when one of their child rows is new or
        /// edited and ready to import. It makes two passes, one over subject rows and one over
        /// place rows, and each pass adds its own info note. An auditorium hit by both passes gets
        /// IsChanged once and both notes. The caller's sequence is enumerated once per pass, so a
        /// lazy query is re-evaluated each time.
        /// </summary>
        public static void CheckChanged(this IEnumerable<ImportEntity<AuditoriumsDto>> auditoriumsCollection)
        {
            // Holds the keys of auditoriums whose child rows qualify. Because it is a set, ten
            // changed subject rows for one auditorium still give a single entry.
            var auditoriumsChangedIds = new HashSet<AuditoriumSurrogateKey>();

            auditoriumsChangedIds.UnionWith(
                DataSourceManager.DataSource.AuditoriumsSubjects
                    .Where(c => (c.IsChanged || c.IsNew) && c.ReadyToImport)
                    .Select(c => c.Item.AuditoriumSurrogateKey));

            // Entries flagged IsNew are skipped. Only auditoriums that already exist receive the
            // flag and the note.
            foreach (var importEntity in auditoriumsCollection
                .Where(c => !c.IsNew && auditoriumsChangedIds.Contains(c.Item.AuditoriumSurrogateKey)))
            {
                var item = importEntity;
                item.IsChanged = true;
                item.AddInfo("Изменена предметная специализация");
            }

            // The set is emptied so that the next note names only the place rows. Without this
            // step, auditoriums with changed subjects would also get the places note.
            auditoriumsChangedIds.Clear();

            auditoriumsChangedIds.UnionWith(
                DataSourceManager.DataSource.Places
                    .Where(c => (c.IsChanged || c.IsNew) && c.ReadyToImport)
                    .Select(c => c.Item.AuditoriumSurrogateKey));

            foreach (var importEntity in auditoriumsCollection
                .Where(c => !c.IsNew && auditoriumsChangedIds.Contains(c.Item.AuditoriumSurrogateKey)))
            {
                var item = importEntity;
                item.IsChanged = true;
                item.AddInfo("Изменены места в аудитории");
            }
        }

        /// <summary>
        /// The same two-pass scheme as for auditoriums, applied to experts and keyed by Guid. Rows
        /// from ExpertsSubjects and ExpertsExams are matched to an expert entity when the row's
        /// Item.Expert equals the entity's DtoId.
        /// </summary>
        public static void CheckChanged(this IEnumerable<ImportExpertEntity> expertsCollection)
        {
            var expertsChangedIds = new HashSet<Guid>();

            expertsChangedIds.UnionWith(
                DataSourceManager.DataSource.ExpertsSubjects
                    .Where(c => (c.IsChanged || c.IsNew) && c.ReadyToImport)
                    .Select(c => c.Item.Expert));

            foreach (var importEntity in expertsCollection
                .Where(c => !c.IsNew && expertsChangedIds.Contains(c.DtoId)))
            {
                var item = importEntity;
                item.IsChanged = true;
                item.AddInfo("Изменена предметная специализация");
            }

            // Clearing here keeps the exam note from reaching experts whose only change was in
            // their subjects.
            expertsChangedIds.Clear();

            expertsChangedIds.UnionWith(
                DataSourceManager.DataSource.ExpertsExams
                    .Where(c => (c.IsChanged || c.IsNew) && c.ReadyToImport)
                    .Select(c => c.Item.Expert));

            foreach (var importEntity in expertsCollection
                .Where(c => !c.IsNew && expertsChangedIds.Contains(c.DtoId)))
            {
                var item = importEntity;
                item.IsChanged = true;
                item.AddInfo("Изменены экзамены");
            }
        }

        /// <summary>
        /// Marks existing participants as changed in seven passes, one for each kind of related
        /// row: subjects, profiling subjects, exams, additional school registrations, and three
        /// slices of participant properties. Each pass clears the shared set, gathers the
        /// participant ids of rows that are new or changed and ready to import, then adds its own
        /// note to every entry that is not new and whose DtoId is in the set.
        /// </summary>
        public static void CheckChanged(this IEnumerable<ImportParticipantEntity> participantsCollection)
        {
            var participantsChangedIds = new HashSet<Guid>();

            // A row counts only when it is both changed or new and ReadyToImport. A changed row
            // that has been excluded from import does not mark its participant.
            participantsChangedIds.UnionWith(
                DataSourceManager.DataSource.ParticipantsSubjects
                    .Where(c => (c.IsChanged || c.IsNew) && c.ReadyToImport)
                    .Select(c => c.Item.Participant));

            foreach (var participant in participantsCollection
                .Where(c => !c.IsNew && participantsChangedIds.Contains(c.DtoId)))
            {
                var ch = participant;
                ch.IsChanged = true;
                ch.AddInfo("Изменена предметная специализация");
            }

            participantsChangedIds.Clear();

            participantsChangedIds.UnionWith(
                DataSourceManager.DataSource.ParticipantsProfilingSubjects
                    .Where(c => (c.IsChanged || c.IsNew) && c.ReadyToImport)
                    .Select(c => c.Item.Participant));

            foreach (var participant in participantsCollection
                .Where(c => !c.IsNew && participantsChangedIds.Contains(c.DtoId)))
            {
                var ch = participant;
                ch.IsChanged = true;
                ch.AddInfo("Изменены профильные предметы");
            }

            participantsChangedIds.Clear();

            participantsChangedIds.UnionWith(
                DataSourceManager.DataSource.ParticipantsExams
                    .Where(c => (c.IsChanged || c.IsNew) && c.ReadyToImport)
                    .Select(c => c.Item.Participant));

            foreach (var participant in participantsCollection
                .Where(c => !c.IsNew && participantsChangedIds.Contains(c.DtoId)))
            {
                var ch = participant;
                ch.IsChanged = true;
                ch.AddInfo("Изменены экзамены");
            }

            participantsChangedIds.Clear();

            participantsChangedIds.UnionWith(
                DataSourceManager.DataSource.SchoolParticipants
                    .Where(c => (c.IsChanged || c.IsNew) && c.ReadyToImport)
                    .Select(c => c.Item.Participant));

            foreach (var participant in participantsCollection
                .Where(c => !c.IsNew && participantsChangedIds.Contains(c.DtoId)))
            {
                var ch = participant;
                ch.IsChanged = true;
                ch.AddInfo("Изменены доп. места регистрации в ОО");
            }

            participantsChangedIds.Clear();

            // Properties whose value is greater than WithoutMathExam, except HasPersonalTkoRating,
            // share the general note. WithoutMathExam and HasPersonalTkoRating each get a separate
            // pass below, and properties whose value is below WithoutMathExam produce no note at
            // all. This split depends on the numeric order of the enum.
            participantsChangedIds.UnionWith(
                DataSourceManager.DataSource.ParticipantProperties
                    .Where(c => c.Item.Property > ParticipantPropopertyType.WithoutMathExam && c.Item.Property != ParticipantPropopertyType.HasPersonalTkoRating
                         && (c.IsChanged || c.IsNew) && c.ReadyToImport)
                    .Select(c => c.Item.Participant));

            foreach (var participant in participantsCollection
                .Where(c => !c.IsNew && participantsChangedIds.Contains(c.DtoId)))
            {
                var ch = participant;
                ch.IsChanged = true;
                ch.AddInfo("Изменены дополнительные параметры");
            }

            participantsChangedIds.Clear();

            // Only the WithoutMathExam property is gathered here. A participant with changes in
            // several property kinds gets one note per kind.
            participantsChangedIds.UnionWith(
                DataSourceManager.DataSource.ParticipantProperties
                    .Where(c => c.Item.Property == ParticipantPropopertyType.WithoutMathExam && (c.IsChanged || c.IsNew) && c.ReadyToImport)
                    .Select(c => c.Item.Participant));

            foreach (var participant in participantsCollection
                .Where(c => !c.IsNew && participantsChangedIds.Contains(c.DtoId)))
            {
                var ch = participant;
                ch.IsChanged = true;
                ch.AddInfo("Изменение признака \"Допуск к ГИА\"");
            }

            participantsChangedIds.Clear();

            // The last pass is for HasPersonalTkoRating alone. No Clear follows it because the set
            // is not used after this loop.
            participantsChangedIds.UnionWith(
                DataSourceManager.DataSource.ParticipantProperties
                    .Where(c => c.Item.Property == ParticipantPropopertyType.HasPersonalTkoRating && (c.IsChanged || c.IsNew) && c.ReadyToImport)
                    .Select(c => c.Item.Participant));

            foreach (var participant in participantsCollection
                .Where(c => !c.IsNew && participantsChangedIds.Contains(c.DtoId)))
            {
                var ch = participant;
                ch.IsChanged = true;
                ch.AddInfo("Изменение признака \"Есть действующий зачет\"");
            }
        }

        /// <summary>
        /// Marks existing station workers as changed in five passes: subjects, station assignments,
        /// accreditations, and two single property types. Each pass clears the set, collects the
        /// worker ids of rows that are changed or new and ready to import, and notes every entry
        /// that is not new and whose DtoId is in the set.
        /// </summary>
        public static void CheckChanged(this IEnumerable<ImportStationWorkerEntity> workersCollection)
        {
            var workersChangedIds = new HashSet<Guid>();

            workersChangedIds.UnionWith(
                DataSourceManager.DataSource.StationWorkersSubjects
                    .Where(c => (c.IsChanged || c.IsNew) && c.ReadyToImport)
                    .Select(c => c.Item.StationWorker));

            foreach (var stationWorker in workersCollection
                .Where(c => !c.IsNew && workersChangedIds.Contains(c.DtoId)))
            {
                var worker = stationWorker;
                worker.IsChanged = true;
                worker.AddInfo("Изменена предметная специализация");
            }

            workersChangedIds.Clear();

            // Only assignments with WorkerType.Member are collected. A changed assignment of any
            // other worker type does not mark the worker here.
            workersChangedIds.UnionWith(
                DataSourceManager.DataSource.StationWorkerOnStation
                    .Where(c => c.Item.WorkerType == WorkerType.Member && (c.IsChanged || c.IsNew) && c.ReadyToImport)
                    .Select(c => c.Item.StationWorker));

            foreach (var stationWorker in workersCollection
                .Where(c => !c.IsNew && workersChangedIds.Contains(c.DtoId)))
            {
                var worker = stationWorker;
                worker.IsChanged = true;
                worker.AddInfo("Изменены назначения в ППЭ");
            }

            workersChangedIds.Clear();

            workersChangedIds.UnionWith(
                DataSourceManager.DataSource.StationWorkersAccreditations
                    .Where(c => (c.IsChanged || c.IsNew) && c.ReadyToImport)
                    .Select(c => c.Item.StationWorker));

            foreach (var stationWorker in workersCollection
                .Where(c => !c.IsNew && workersChangedIds.Contains(c.DtoId)))
            {
                var worker = stationWorker;
                worker.IsChanged = true;
                worker.AddInfo("Изменены сведения об аккредитации");
            }

            workersChangedIds.Clear();

            // Of the worker properties, only RegisterOsnaz reaches this pass. The next pass takes
            // Snils. Changes to any other property type do not mark the worker.
            workersChangedIds.UnionWith(
                DataSourceManager.DataSource.StationWorkerProperties.Where(x => x.Item.PropertyType == WorkerPropopertyType.RegisterOsnaz)
                    .Where(c => (c.IsChanged || c.IsNew) && c.ReadyToImport)
                    .Select(c => c.Item.StationWorker));

            foreach (var stationWorker in workersCollection
                .Where(c => !c.IsNew && workersChangedIds.Contains(c.DtoId)))
            {
                var worker = stationWorker;
                worker.IsChanged = true;
                worker.AddInfo("Изменён признак \"Участвует в ГВЭ\"");
            }

            workersChangedIds.Clear();

            workersChangedIds.UnionWith(
                DataSourceManager.DataSource.StationWorkerProperties.Where(x => x.Item.PropertyType == WorkerPropopertyType.Snils)
                    .Where(c => (c.IsChanged || c.IsNew) && c.ReadyToImport)
                    .Select(c => c.Item.StationWorker));

            foreach (var stationWorker in workersCollection
                .Where(c => !c.IsNew && workersChangedIds.Contains(c.DtoId)))
            {
                var worker = stationWorker;
                worker.IsChanged = true;
                worker.AddInfo("Изменён СНИЛС");
            }
        }

        /// <summary>
        /// Marks existing stations as changed in two passes, one for the HasAuditoriumName property
        /// and one for the CheckOnlineCameras property. Each pass gives its own note, and other
        /// property types are ignored. The foreach variable is changed directly because the
        /// entities are reference objects.
        /// </summary>
        public static void CheckChanged(this IEnumerable<ImportStationEntity> stations)
        {
            var changedIds = new HashSet<Guid>();

            changedIds.UnionWith(
                DataSourceManager.DataSource.StationProperties.Where(x=> x.Item.PropertyType == StationPropertyType.HasAuditoriumName)
                .Where(c => (c.IsChanged || c.IsNew) && c.ReadyToImport)
                    .Select(c => c.Item.Station));

            foreach (var station in stations.Where(c => !c.IsNew && changedIds.Contains(c.DtoId)))
            {
                station.IsChanged = true;
                station.AddInfo("Изменено наименование аудитории штаба ППЭ");
            }

            changedIds.Clear();

            changedIds.UnionWith(
                DataSourceManager.DataSource.StationProperties.Where(x => x.Item.PropertyType == StationPropertyType.CheckOnlineCameras)
                .Where(c => (c.IsChanged || c.IsNew) && c.ReadyToImport)
                    .Select(c => c.Item.Station));

            foreach (var station in stations.Where(c => !c.IsNew && changedIds.Contains(c.DtoId)))
            {
                station.IsChanged = true;
                station.AddInfo("Изменено наличие online видеонаблюдения штаба ППЭ");
            }

        }

        #endregion

        #region CheckChanging

        /// <summary>
        /// Sets IsCodeChanged on experts whose imported code differs from the code of their stored
        /// row. Entries without a DbItem are new and are skipped. The flag is only ever set, never
        /// cleared, so a value left true by an earlier run stays true.
        /// </summary>
        public static void CheckCodeChanged(this IEnumerable<ImportExpertEntity> expertsCollection)
        {
            foreach (var experts in expertsCollection.Where(c => c.DbItem != null && c.Item.ExpertCode != c.DbItem.ExpertCode))
            {
                experts.IsCodeChanged = true;
            }
        }

        public static void CheckCodeChanged(this IEnumerable<ImportSchoolEntity> schoolsCollection)
        {
            foreach (var school in schoolsCollection.Where(c => c.DbItem != null && c.Item.SchoolCode != c.DbItem.SchoolCode))
            {
                school.IsCodeChanged = true;
            }
        }

        /// <summary>
        /// ParticipantCode is a string and != compares text, so "12" against "012" counts as
        /// changed.
        /// </summary>
        public static void CheckCodeChanged(this IEnumerable<ImportParticipantEntity> participantsCollection)
        {
            foreach (var participants in participantsCollection
                .Where(c => c.DbItem != null && c.Item.ParticipantCode != c.DbItem.ParticipantCode))
            {
                participants.IsCodeChanged = true;
            }
        }

        /// <summary>
        /// The comparison uses lifted nullable semantics. A stored value of 5 against an imported
        /// null counts as changed, while null against null does not.
        /// </summary>
        public static void CheckCodeChanged(this IEnumerable<ImportStationWorkerEntity> workersCollection)
        {
            foreach (var worker in workersCollection
                .Where(c => c.DbItem != null && c.Item.StationWorkerCode != c.DbItem.StationWorkerCode))
            {
                worker.IsCodeChanged = true;
            }
        }

        public static void CheckCodeChanged(this IEnumerable<ImportStationEntity> stationsCollection)
        {
            foreach (var station in stationsCollection
                .Where(c => c.DbItem != null && c.Item.StationCode != c.DbItem.StationCode))
            {
                station.IsCodeChanged = true;
            }
        }

        #endregion

        #region Проверка уникальности кодов

        /// <summary>
        /// Flags every area whose code is among the duplicates that the helper reports for the
        /// collection and the stored rows that are not deleted. Unlike the expert, participant and
        /// worker variants, it does not require a second import entry with the same code, so every
        /// match gets the warning.
        /// </summary>
        public static void CheckCodeNonUnique(this IEnumerable<ImportEntity<AreasDto>> areasCollection)
        {
            // The SQL aliases its columns to Id and CodeInt, which is the property the last
            // selector reads. Renaming an alias would break the mapping.
            var duplicates = FormatCheckerHelper.GetCodeDuplicates<ImportEntity<AreasDto>, AreasDto, int>(areasCollection,
                @"SELECT AreaID as Id, AreaCode as CodeInt 
              FROM rbd_Areas WHERE IsDeleted = 0",
                c => c.Item.AreaCode,
                c => c.CodeInt);

            foreach (var areaItem in areasCollection
                .Where(c => duplicates.Contains(c.Item.AreaCode)))
            {
                areaItem.IsCodeNonUnique = true;
                areaItem.AddWarning("Дубликат кода АТЕ");
            }
        }

        /// <summary>
        /// Experts go through two stages. The helper first narrows the set to codes it reports as
        /// duplicates. An entry is then flagged only if another import entry has the same code, a
        /// different DtoId, and is not itself marked IsDuplicate.
        /// </summary>
        public static void CheckCodeNonUnique(this IEnumerable<ImportExpertEntity> expertsCollection)
        {
            var duplicates = FormatCheckerHelper.GetCodeDuplicates<ImportExpertEntity, ExpertsDto, int>(expertsCollection,
                @"SELECT ExpertID as Id, ExpertCode as CodeInt 
                  FROM rbd_Experts WHERE IsDeleted = 0",
                c => c.Item.ExpertCode,
                c => c.CodeInt);

            // This query is lazy. The Any call in the loop runs it again for every item, so the
            // cost grows with the square of the number of matches.
            var duplicatedExperts = expertsCollection
                .Where(c => duplicates.Contains(c.Item.ExpertCode));

            foreach (var item in duplicatedExperts)
            {
                // Example with two entries sharing code 5, where A is not a duplicate and B has
                // IsDuplicate set. For A the only peer is B, which is excluded, so A is not
                // flagged. For B the peer A qualifies, so B gets the warning. An entry whose code
                // appears only once among the import entries is never flagged here.
                bool flag = duplicatedExperts.Any(experts => experts.Item.ExpertCode == item.Item.ExpertCode && experts.DtoId != item.DtoId
                    && !experts.IsDuplicate);
                if (!flag) continue;
                item.IsCodeNonUnique = true;
                item.AddWarning("Дубликат кода эксперта");
            }
        }
        /// <summary>
        /// The same scheme as for areas, but the stored rows are filtered by DeleteType = 0 instead
        /// of IsDeleted = 0.
        /// </summary>
        public static void CheckCodeNonUnique(this IEnumerable<ImportEntity<GovernmentsDto>> governmentsCollection)
        {
            var duplicates = FormatCheckerHelper.GetCodeDuplicates<ImportEntity<GovernmentsDto>, GovernmentsDto, int>(governmentsCollection,
                @"SELECT GovernmentID as Id, GovernmentCode as CodeInt 
                  FROM rbd_Governments WHERE DeleteType = 0",
                c => c.Item.GovernmentCode, 
                c => c.CodeInt);

            foreach (var item in governmentsCollection
                .Where(c => duplicates.Contains(c.Item.GovernmentCode)))
            {
                item.IsCodeNonUnique = true;
                item.AddWarning("Дубликат кода МСУ");
            }
        }

        /// <summary>
        /// Participants with an empty code or the code "0" are kept out of the helper's input, and
        /// the SQL drops the same values from stored rows. Those codes are therefore never
        /// reported, even when many entries share them.
        /// </summary>
        public static void CheckCodeNonUnique(this IEnumerable<ImportParticipantEntity> participantsCollection)
        {
            var duplicates = FormatCheckerHelper.GetCodeDuplicates<ImportParticipantEntity, ParticipantsDto, string>(
                participantsCollection.Where(c => !string.IsNullOrEmpty(c.Item.ParticipantCode) && c.Item.ParticipantCode != "0"),
                @"SELECT ParticipantID as Id, ParticipantCode as CodeString 
                  FROM rbd_Participants 
                  WHERE ParticipantCode IS NOT NULL AND DeleteType = 0 
                    AND ParticipantCode != '0' AND ParticipantCode != ''",
                c => c.Item.ParticipantCode, 
                c => c.CodeString);

            // Flagging then follows the expert rule: a matching peer with another DtoId that is
            // not marked IsDuplicate must exist in the import.
            var duplicatedParticipants = participantsCollection
                .Where(c => duplicates.Contains(c.Item.ParticipantCode));

            foreach (var item in duplicatedParticipants)
            {
                bool flag = duplicatedParticipants.Any(participants => participants.Item.ParticipantCode == item.Item.ParticipantCode && item.DtoId != participants.DtoId
                    && !participants.IsDuplicate);
                if (!flag) continue;
                item.IsCodeNonUnique = true;
                item.AddWarning("Дубликат кода участника");
            }
        }

        /// <summary>
        /// Every entry whose code the helper reports receives the flag and the warning. There is no
        /// peer test here.
        /// </summary>
        public static void CheckCodeNonUnique(this IEnumerable<ImportEntity<PCentersDto>> pcentersCollection)
        {
            var duplicates = FormatCheckerHelper.GetCodeDuplicates<ImportEntity<PCentersDto>, PCentersDto, int>(pcentersCollection,
                @"SELECT PCenterID as Id, PCenterCode as CodeInt 
                  FROM rbd_PCenters WHERE IsDeleted = 0",
                c => c.Item.PCenterCode, 
                c => c.CodeInt);

            foreach (var item in pcentersCollection
                .Where(c => duplicates.Contains(c.Item.PCenterCode)))
            {
                item.IsCodeNonUnique = true;
                item.AddWarning("Дубликат кода ППОИ");
            }
        }

        /// <summary>
        /// Workers with no code are removed before the helper call, and the SQL skips stored rows
        /// with a NULL code, so missing codes are never counted as duplicates.
        /// </summary>
        public static void CheckCodeNonUnique(this IEnumerable<ImportStationWorkerEntity> workersCollection)
        {
            // Calling .Value is safe only because of the HasValue filter just above.
            var duplicates = FormatCheckerHelper.GetCodeDuplicates<ImportStationWorkerEntity, StationWorkersDto, int>(
                workersCollection.Where(c => c.Item.StationWorkerCode.HasValue),
                @"SELECT StationWorkerID as Id, StationWorkerCode as CodeInt 
                  FROM rbd_StationWorkers WHERE StationWorkerCode IS NOT NULL AND DeleteType = 0",
                c => c.Item.StationWorkerCode.Value, 
                c => c.CodeInt);

            // HasValue is checked again here because this query runs over the unfiltered
            // collection.
            var duplicatedWorkers = workersCollection
                .Where(c => c.Item.StationWorkerCode.HasValue && duplicates.Contains(c.Item.StationWorkerCode.Value));

            foreach (var item in duplicatedWorkers)
            {
                // Same peer rule as for experts and participants. == on the nullable codes
                // compares values, and both sides have values at this point.
                bool flag = duplicatedWorkers.Any(worker => worker.Item.StationWorkerCode == item.Item.StationWorkerCode && item.DtoId != worker.DtoId
                    && !worker.IsDuplicate);
                if (!flag) continue;
                item.IsCodeNonUnique = true;
                item.AddWarning("Дубликат кода работника ППЭ");
            }
        }

        #endregion

        #region Исправление некорректых кодов аудиторий

        /// <summary>
        /// Replaces every auditorium code outside 0 to 9999 with the lowest positive number not
        /// already in use, formatted to four digits. Codes that are in range are kept and reserved
        /// first. Example: valid codes 1, 2 and 5 plus two out-of-range codes. The first bad code
        /// becomes "0003" and the second "0004".
        /// </summary>
        public static void CorrectAuditoriumCodes(this IEnumerable<AuditoriumsDto> auditoriums)
        {
            var wrongAuditoriumsIds = new HashSet<Guid>();
            var codesGenerated = new HashSet<int>();

            // The set holds the ids of the auditoriums to rewrite. A negative value or a value
            // above 9999 puts the auditorium in it.
            wrongAuditoriumsIds.UnionWith(auditoriums
                .Where(c => c.AuditoriumCodeInt > 9999 || c.AuditoriumCodeInt < 0)
                .Select(c => c.DtoID));

            // Only valid codes are reserved, so a bad code such as 12345 never blocks a number.
            codesGenerated.UnionWith(auditoriums
                .Where(c => !wrongAuditoriumsIds.Contains(c.DtoID))
                .Select(c => c.AuditoriumCodeInt));

            if (wrongAuditoriumsIds.Any())
                Console.WriteLine(string.Format("Найдено {0} некорректных кодов аудиторий", wrongAuditoriumsIds.Count));

            // The ids were collected before any rewrite, so a new code that is in range does not
            // remove the entry from this loop.
            foreach (var auditorium in auditoriums
                .Where(c => wrongAuditoriumsIds.Contains(c.DtoID)))
            {
                // GetFreeCode never returns 0, so an auditorium that gets a new code always gets
                // 0001 or higher, even when 0 is free.
                auditorium.AuditoriumCode = GetFreeCode(codesGenerated).ToString("0000");
                // AuditoriumCodeInt is read after the new code is assigned, and the value is
                // reserved at once. Without this step two bad auditoriums would both receive the
                // same lowest free number.
                codesGenerated.UnionWith(new[]
                {
                    auditorium.AuditoriumCodeInt
                });
            }
        }

        /// <summary>
        /// Returns the smallest integer from 1 upward that is not in the set, found by a linear
        /// scan. An empty set gives 1, and {1, 2, 3} gives 4.
        /// </summary>
        private static int GetFreeCode(HashSet<int> existentCodes)
        {
            var generated = 1;
            while (existentCodes.Contains(generated))
            {
                ++generated;
            }

            return generated;
        }

        #endregion

        #region CheckObsolete

        /// <summary>
        /// An entry is obsolete when its UpdateDate is earlier than the stored row's UpdateDate.
        /// Entries without a DbItem are never obsolete.
        /// </summary>
        public static void CheckObsolete(this IEnumerable<ImportExpertEntity> expertsCollection)
        {
            foreach (var expert in expertsCollection
                            .Where(c => c.DbItem != null && c.Item.UpdateDate < c.DbItem.UpdateDate))
            {
                expert.IsObsolete = true;
                expert.AddWarning("Устаревшая запись");
            }
        }

        public static void CheckObsolete(this IEnumerable<ImportSchoolEntity> schoolsCollection)
        {
            foreach (var school in schoolsCollection
                .Where(c => c.DbItem != null && c.Item.UpdateDate < c.DbItem.UpdateDate))
            {
                school.IsObsolete = true;
                school.AddWarning("Устаревшая запись");
            }
        }

        /// <summary>
        /// Participants get the same test as the other kinds, but the note is added as info rather
        /// than as a warning.
        /// </summary>
        public static void CheckObsolete(this IEnumerable<ImportParticipantEntity> participantsCollection)
        {
            foreach (var participant in participantsCollection
                .Where(c => c.DbItem != null && c.Item.UpdateDate < c.DbItem.UpdateDate))
            {
                participant.IsObsolete = true;
                participant.AddInfo("Устаревшая запись");
            }
        }

        public static void CheckObsolete(this IEnumerable<ImportStationEntity> stationsCollection)
        {
            foreach (var station in stationsCollection
                .Where(c => c.DbItem != null && c.Item.UpdateDate < c.DbItem.UpdateDate))
            {
                station.IsObsolete = true;
                station.AddWarning("Устаревшая запись");
            }
        }

        public static void CheckObsolete(this IEnumerable<ImportStationWorkerEntity> workersCollection)
        {
            foreach (var worker in workersCollection
                .Where(c => c.DbItem != null && c.Item.UpdateDate < c.DbItem.UpdateDate))
            {
                worker.IsObsolete = true;
                worker.AddWarning("Устаревшая запись");
            }
        }

        #endregion

        #region Дубликаты

        /// <summary>
        /// Groups schools that share a code. Entries already marked as doubles are locked and
        /// annotated. Every other school with a repeated code is linked to its peers and gets a
        /// shared group id and title. Participants and school-participant rows that belong to the
        /// peer schools are wired to that school's exclude and parent-processing events.
        /// </summary>
        public static void CheckDuplicates(this IEnumerable<ImportSchoolEntity> schoolsCollection)
        {
            // Entries with DeleteType.MarkLikeDouble are only annotated and locked. The next query
            // leaves them out, so they never enter a group.
            foreach (var duplicatedImportSchool in schoolsCollection.Where(c => c.Item.DeleteType == DeleteType.MarkLikeDouble))
            {
                duplicatedImportSchool.AddInfo("Отмечена ранее, как дубликат");
                duplicatedImportSchool.AddInfo("Обязательно к импорту");
                duplicatedImportSchool.IsLockedInInterface = true;
            }

            // This query is lazy and re-evaluated on each use below, so it reflects any IsDeleted
            // or DeleteType change made before it runs.
            IEnumerable<ImportSchoolEntity> preparedSchool = schoolsCollection.Where(c => !c.IsDeleted && !(c.Item.DeleteType == DeleteType.MarkLikeDouble));
            var codesList = new List<CodeEntity>();
            codesList.AddRange(preparedSchool.Select(c => new CodeEntity
            {
                Id = c.DtoId,
                CodeInt = c.Item.SchoolCode
            }));


            // Groups CodeEntity values by their own equality and keeps the keys that occur more
            // than once. The next step matches them to schools by CodeInt alone.
            var duplicatedItems = new HashSet<CodeEntity>();
            duplicatedItems.UnionWith(
                codesList.GroupBy(c => c).Where(g => g.Count() > 1).Select(g => g.Key));

            var duplicates = preparedSchool.Where(c => duplicatedItems.Any(x => x.CodeInt == c.Item.SchoolCode));

            // The whole loop runs over lazy sequences. Group fields set for one school are visible
            // when a later school in the same group is reached.
            foreach (var duplicatedScool in duplicates)
            {
                // The peers of a school are all prepared schools with the same code and a
                // different DtoId. For three schools sharing a code, each school has two peers.
                var duplicateItems = preparedSchool.Where(c => c.DtoId != duplicatedScool.DtoId && c.Item.SchoolCode == duplicatedScool.Item.SchoolCode);

                // Only the first school of a group reached in this loop creates the group and
                // stamps its peers. When the loop reaches the peers, their GroupId is already set,
                // so the group keeps one id. Example: A, B and C share code 7. A creates the group
                // and stamps B and C; B and C skip this block.
                if (duplicatedScool.GroupId == Guid.Empty)
                {
                    var groupMask = $"Код: {duplicatedScool.Item.SchoolCode}";
                    duplicatedScool.GroupId = Guid.NewGuid();
                    duplicatedScool.GroupTitle = groupMask;

                    foreach (var item in duplicateItems)
                    {
                        item.GroupTitle = groupMask;
                        item.GroupId = duplicatedScool.GroupId;
                    }
                }

                // Holds the peers' DtoIds, used to find participants registered in one of the
                // other schools of the group.
                var schoolDuplicatesIds = new HashSet<Guid>();
                schoolDuplicatesIds.UnionWith(duplicateItems.Select(c => c.DtoId));

                var participants =
                    DataSourceManager.DataSource.Participants.Where(c => schoolDuplicatesIds.Contains(c.Item.SchoolRegistration));

                foreach (var participant in participants)
                {
                    // += adds a handler each time, so these subscriptions stay in place after the
                    // method returns, and a repeated call adds more.
                    duplicatedScool.Item.OnExclude += participant.ExcludeLeafs;
                    participant.OnProcessParents += duplicatedScool.ProcessParents;
                }

                // The same event wiring is done for school-participant rows, matched on their
                // School field rather than on SchoolRegistration.
                var schoolParticipants =
                    DataSourceManager.DataSource.SchoolParticipants.Where(c => schoolDuplicatesIds.Contains(c.Item.School));

                foreach (var participant in schoolParticipants)
                {
                    duplicatedScool.Item.OnExclude += participant.ExcludeLeafs;
                    participant.OnProcessParents += duplicatedScool.ProcessParents;
                }

                // Every member of a group, not only one, ends up with IsDuplicate true and
                // IsMainEntity false, and lists its peers in Duplicates.
                duplicatedScool.Duplicates.AddRange(duplicateItems.OfType<IDuplicated>());
                duplicatedScool.IsMainEntity = false;
                duplicatedScool.IsDuplicate = true;
                duplicatedScool.AddWarning(string.Format("Найден дубликат школы: {0}",
                    string.Join(", ", duplicateItems.Select(c => c.Item.SchoolName).ToArray())));
            }
        }

        /// <summary>
        /// Returns the DtoIds of schools that are ready to import, not deleted, and whose code
        /// collides with the stored code of a school that is deleted in the import, not ready to
        /// import, and still active in storage. Example: entry X is deleted and excluded while its
        /// stored row with code 10 is active, and entry Y is ready with code 10. Y's id is
        /// returned.
        /// </summary>
        public static List<Guid> GetNotImportedDeletedDuplicates(this IEnumerable<ImportSchoolEntity> schools)
        {
            var dtoHashSet = new HashSet<int>();
            var itemIdHashSet = new HashSet<int>();
            var codesConflicted = new HashSet<int>();

            // Given c.IsDeleted, the bracketed test reduces to the stored row not being deleted.
            // The set gathers stored codes, not imported ones.
            dtoHashSet.UnionWith(schools
                .Where(c => c.ReadyToImport == false && c.DbItem != null && c.IsDeleted
                            && (c.IsDeleted == false || c.DbItem.IsDeleted == false))
                .Select(c => c.DbItem.SchoolCode));

            // Locked entries are left out of the candidate codes here, but the final filter below
            // does not test IsLocked.
            itemIdHashSet.UnionWith(schools
                .Where(c => c.ReadyToImport && c.IsDeleted == false && c.IsLocked == false)
                .Select(c => c.Item.SchoolCode));

            // The intersection of the ready codes with the deleted-but-stored codes.
            codesConflicted.UnionWith(itemIdHashSet.Where(dtoHashSet.Contains));

            // Every ready, non-deleted school carrying a conflicting code is returned, including
            // locked entries that share the code with an unlocked one.
            return schools
                .Where(c => codesConflicted.Contains(c.Item.SchoolCode) && c.ReadyToImport && !c.IsDeleted)
                .Select(c => c.DtoId).ToList();
        }

        /// <summary>
        /// Groups experts judged equal by the comparer chosen for duplicateCheckType. Deleted
        /// entries and entries whose document series is the literal "0000" are left out. Every
        /// matched expert is linked to its peers, stamped with a shared group, marked IsDuplicate
        /// and warned with the peers' names.
        /// </summary>
        public static void CheckDuplicates(this IEnumerable<ImportExpertEntity> expertsCollection, DuplicateCheckType duplicateCheckType)
        {
            IEnumerable<ImportExpertEntity> preparedExpet = expertsCollection.Where(c => c.IsDeleted == false && c.Item.DocumentSeries != "0000");
            var preparedExpertDtos = new List<ExpertsDto>();
            preparedExpertDtos.AddRange(preparedExpet.Select(x => x.Item));

            // The same DuplicateCheckType drives both FindDuplicateItems and this pairwise test,
            // so the candidates and their peers are chosen by one rule.
            var equalDulicate = EqualsDuplicateFactory.Create(duplicateCheckType);
            var duplicates = FindDuplicateItems(preparedExpet, duplicateCheckType);

            foreach (var expert in duplicates)
            {
                var item = expert;

                // Peers are found by the pairwise IsDuplicate test, not by a shared key. The group
                // therefore depends on how that test treats partly matching documents.
                IEnumerable<ImportExpertEntity> duplicateItems = preparedExpet.Where(c => c.DtoId != item.DtoId && equalDulicate.IsDuplicate(c.Item, item.Item));

                // As with schools, the first member reached creates the group and stamps its
                // peers, and later members keep that GroupId.
                if (item.GroupId == Guid.Empty)
                {
                    var groupMask = $"Тип документа: {item.Item.DocumentTypeName}, Серия документа: {item.Item.DocumentSeries}, Номер документа: {item.Item.DocumentNumber}, Год рождения: {item.Item.BirthYear}";
                    item.GroupId = Guid.NewGuid();
                    item.GroupTitle = groupMask;

                    foreach (var duplicateItem in duplicateItems)
                    {
                        duplicateItem.GroupTitle = groupMask;
                        duplicateItem.GroupId = item.GroupId;
                    }
                }

                item.Duplicates.AddRange(duplicateItems.OfType<IDuplicated>());
                item.IsMainEntity = false;
                item.IsDuplicate = true;
                item.AddWarning(string.Format("Найден дубликат эксперта: {0}",
                    string.Join(", ", duplicateItems.Select(c => c.Item.FIO).ToArray())));
            }
        }

        /// <summary>
        /// Expert version of the collision search. Matching uses the duplicate comparer for
        /// duplicateCheckType instead of a code. It returns the DtoIds of ready, non-deleted
        /// experts that match an expert which is deleted in the import, excluded from import, and
        /// still active in storage.
        /// </summary>
        public static List<Guid> GetNotImportedDeletedDuplicates(this IEnumerable<ImportExpertEntity> experts, DuplicateCheckType duplicateCheckType)
        {
            // The "0000" series is removed from both sides at once by reassigning the parameter,
            // so every later query starts from this filtered sequence.
            experts = experts.Where(c => c.Item.DocumentSeries != "0000");
            var dtoHashSet = new HashSet<ExpertsDto>();
            var itemIdHashSet = new HashSet<ExpertsDto>();

            // The stored-side set holds the imported Item of the deleted entry, not its DbItem.
            // The DbItem is only used in the filter.
            dtoHashSet.UnionWith(experts
                .Where(c => c.ReadyToImport == false && c.DbItem != null && c.IsDeleted
                            && c.DbItem.DocumentSeries != "0000"
                            && (c.IsDeleted == false || c.DbItem.IsDeleted == false))
                .Select(c => c.Item));

            itemIdHashSet.UnionWith(experts.Where(c => c.ReadyToImport && c.IsDeleted == false && c.IsLocked == false)
                .Select(c => c.Item));

            // With this comparer, Intersect returns the ready DTOs that match any DTO in the
            // deleted set, each distinct one only once.
            var intersect = new HashSet<ExpertsDto>(itemIdHashSet.Intersect(dtoHashSet,
                new DtoCopmarerEqualDuplicate<ExpertsDto>(duplicateCheckType)));

            var equlator = EqualsDuplicateFactory.Create(duplicateCheckType);

            var result = new HashSet<Guid>();

            // For each matched DTO, every ready, non-deleted expert the equality test pairs with
            // it is collected. The Guid set removes repeats when several matches lead to the same
            // expert.
            foreach (var item in intersect)
            {
                result.UnionWith(experts.Where(c => equlator.IsDuplicate(c.Item, item) && c.ReadyToImport && !c.IsDeleted)
                                        .Select(c => c.DtoId));
            }

            var lst = result.ToList();

            return lst;
        }

        /// <summary>
        /// Participant duplicate grouping. It adds one rule: a participant that has blanks or a
        /// seat assignment becomes the locked main entity of its group. Its DeleteType is reset,
        /// and the peers stamped in the same step are pointed at it as their double.
        /// </summary>
        public static void CheckDuplicates(this IEnumerable<ImportParticipantEntity> participantsCollection, DuplicateCheckType duplicateCheckType)
        {
            // Entries already marked as doubles are annotated with the FIO of the recorded double,
            // when one is present, and locked. They are then excluded from grouping.
            foreach (var duplicatedParticipant in participantsCollection.Where(c => c.Item.DeleteType == DeleteType.MarkLikeDouble))
            {
                duplicatedParticipant.AddInfo($"Отмечен ранее, как дубликат участника {(duplicatedParticipant.Item.ParticipantDoubleDto != null ? duplicatedParticipant.Item.ParticipantDoubleDto.FIO : string.Empty)}");
                duplicatedParticipant.AddInfo("Обязательно к импорту");
                duplicatedParticipant.IsLockedInInterface = true;
            }

            IEnumerable<ImportParticipantEntity> preparedParticipants = participantsCollection.Where(c => !c.IsDeleted && !(c.Item.DeleteType == DeleteType.MarkLikeDouble));
            var preparedDtoList = new List<ParticipantsDto>();
            preparedDtoList.AddRange(preparedParticipants.Select(x => x.Item));
            var equalDulicate = EqualsDuplicateFactory.Create(duplicateCheckType);
            // FindDuplicateItems returns a lazy query. It is enumerated three times below, and
            // each time it checks entries against the current DTO values.
            var duplicates = FindDuplicateItems(preparedParticipants, duplicateCheckType);

            // Ids to check for blanks or seats: the DtoIds of duplicates that came from a file,
            // plus the stored DtoID of every duplicate that has a DbItem.
            var participantIdsFromXml = new HashSet<Guid>(duplicates.Where(x => x.ImportSource.SourceType == SourceType.File)
                                                                    .Select(x => x.DtoId));

            participantIdsFromXml.UnionWith(duplicates.Where(x => x.DbItem != null)
                                                        .Select(x => x.DbItem.DtoID));

            // MssqlConnection chooses which RbdParticipants query answers. The rest of the method
            // uses the result only through Contains.
            var participantIdsWithExamsAndscores = ConfigService.MssqlConnection
                    ? RbdParticipants.GetParticipantsWithBlanksOrSeat(participantIdsFromXml.ToArray()) :
                    RbdParticipants.GetParticipantsWithBlanksOrSeatLocal(participantIdsFromXml.ToArray());

            // The loop runs in ascending SourceType order, and the first member of a group reached
            // creates that group. The source type that sorts first therefore sets the group title,
            // and only its exam check decides whether peers are pointed at a double.
            foreach (var participant in duplicates.OrderBy(x => x.ImportSource.SourceType))
            {
                var item = participant;

                IEnumerable<ImportParticipantEntity> duplicateItems = preparedParticipants.Where(c => c.DtoId != item.DtoId && equalDulicate.IsDuplicate(c.Item, item.Item));

                item.Duplicates.AddRange(duplicateItems.OfType<IDuplicated>());
                item.IsMainEntity = false;
                item.IsDuplicate = true;

                // The check is against the entity's own DtoId, so a hit only counts if that id is
                // in the returned set.
                var participantHasExams = participantIdsWithExamsAndscores.Contains(item.DtoId);
                if (participantHasExams)
                {
                    item.IsMainEntity = true;
                    item.IsLockedInInterface = true;
                    // A participant with blanks or a seat cannot stay deleted. Its DeleteType is
                    // set back to None, and IsChanged is raised only when the value actually
                    // changes.
                    if (item.Item.DeleteType != DeleteType.None)
                    {
                        item.Item.DeleteType = DeleteType.None;
                        item.IsChanged = true;
                    }
                    item.AddInfo("Наличие рассадки и/или бланков у Участника. Участник не может быть выбран, как дублирующая запись");
                }

                // The group and the peer links are created only by the first member reached. A
                // later member with exams keeps its own lock and main-entity flag but does not
                // repoint its peers.
                if (item.GroupId == Guid.Empty)
                {
                    var groupMask = $"Тип документа: {item.Item.DocumentTypeName}, Серия документа: {item.Item.DocumentSeries}, Номер документа: {item.Item.DocumentNumber}, Дата рождения: {item.Item.BirthDay.ToShortDate()}";

                    item.GroupId = Guid.NewGuid();
                    item.GroupTitle = groupMask;

                    foreach (var duplicateItem in duplicateItems)
                    {
                        duplicateItem.GroupTitle = groupMask;
                        duplicateItem.GroupId = item.GroupId;

                        // When the group's first member has blanks or a seat, every peer is
                        // locked, marked changed, and has both ParticipantDouble and
                        // ParticipantDoubleDto set to that member.
                        if (participantHasExams)
                        {
                            duplicateItem.IsLockedInInterface = true;
                            duplicateItem.IsChanged = true;
                            duplicateItem.Item.ParticipantDouble = item.DtoId;
                            duplicateItem.Item.ParticipantDoubleDto = item.Item;
                        }
                    }
                }

                item.AddWarning(string.Format("Найден дубликат участника: {0}",
                    string.Join(", ", duplicateItems.Select(c => c.Item.FIO).ToArray())));
            }
        }

        /// <summary>
        /// The grouping key is an anonymous type and compares Participant and ExamDate by value, so
        /// two registrations fall into one group only when both fields are exactly equal.
        /// </summary>
        public static void CheckParticipantRegistrations(this IEnumerable<ImportEntity<ParticipantsExamsDto>> exams)
        {
            // Only math registrations that are not deleted themselves or through a parent take
            // part. Two or more math registrations of the same participant on the same exam date
            // fall into one group. Every registration in such a group is marked critical and
            // broken. Non-math registrations on one day are never flagged here.
            exams
                .Where(x => !x.IsDeleted && !x.IsDeletedByParent && SubjectHelper.IsMathEge(x.Item.ExamDto.SubjectCode))
                .GroupBy(x => new {Participant = x.Item.Participant, Date = x.Item.ExamDto.ExamDate})
                .Where(x=>x.Count() > 1)
                .ForEach(grp =>
                {
                    grp.ForEach(item =>
                    {
                        item.IsCryticalFormat = true;
                        item.IsBroken = true;

                        item.AddInfo("Не допускается совпадение регистраций по математике Б и математике П в один день");
                    });
                });
        }

        /// <summary>
        /// Intersecting the sequence with itself under the comparer gives one representative for
        /// each comparer-equal class, since Intersect returns distinct elements. The query then
        /// keeps every participant that the IsDuplicate test pairs with any representative, so
        /// which entries pass depends on that test.
        /// </summary>
        private static IEnumerable<ImportParticipantEntity> FindDuplicateItems(IEnumerable<ImportParticipantEntity> participants, DuplicateCheckType duplicateCheckType)
        {
            var duplicateCopmarerEqualDuplicate = new CopmarerEqualDuplicate<ImportParticipantEntity, ParticipantsDto>(duplicateCheckType);
            var equalsDuplicate = EqualsDuplicateFactory.Create(duplicateCheckType);
            // ToList runs the Intersect once, so the representatives are fixed at that point while
            // the returned Where stays lazy.
            var duplicatedItems = participants.Intersect(participants, duplicateCopmarerEqualDuplicate).ToList();

            return participants.Where(x => duplicatedItems.Any(c => equalsDuplicate.IsDuplicate(c.Item, x.Item)));
        }

        /// <summary>
        /// Expert version of the same representative-then-filter scheme, using the expert comparer
        /// and the same DuplicateCheckType.
        /// </summary>
        private static IEnumerable<ImportExpertEntity> FindDuplicateItems(IEnumerable<ImportExpertEntity> experts, DuplicateCheckType duplicateCheckType)
        {
            var duplicateCopmarerEqualDuplicate = new CopmarerEqualDuplicate<ImportExpertEntity, ExpertsDto>(duplicateCheckType);
            var equalsDuplicate = EqualsDuplicateFactory.Create(duplicateCheckType);
            var duplicatedItems = experts.Intersect(experts, duplicateCopmarerEqualDuplicate).ToList();

            return experts.Where(x => duplicatedItems.Any(c => equalsDuplicate.IsDuplicate(c.Item, x.Item)));
        }

        /// <summary>
        /// Worker version of the scheme. The caller filters the sequence first, so deleted entries
        /// and entries without a document type never reach it.
        /// </summary>
        private static IEnumerable<ImportStationWorkerEntity> FindDuplicateItems(IEnumerable<ImportStationWorkerEntity> workers, DuplicateCheckType duplicateCheckType)
        {
            var duplicateCopmarerEqualDuplicate = new CopmarerEqualDuplicate<ImportStationWorkerEntity, StationWorkersDto>(duplicateCheckType);
            var equalsDuplicate = EqualsDuplicateFactory.Create(duplicateCheckType);
            var duplicatedItems = workers.Intersect(workers, duplicateCopmarerEqualDuplicate).ToList();

            return workers.Where(x => duplicatedItems.Any(c => equalsDuplicate.IsDuplicate(c.Item, x.Item)));
        }

        /// <summary>
        /// Participant version of the collision search by duplicate comparer. Unlike the expert and
        /// worker versions, it does not drop the "0000" document series from either side.
        /// </summary>
        public static List<Guid> GetNotImportedDeletedDuplicates(this IEnumerable<ImportParticipantEntity> participants, DuplicateCheckType duplicateCheckType)
        {
            var dtoHashSet = new HashSet<ParticipantsDto>();
            var itemIdHashSet = new HashSet<ParticipantsDto>();

            // With c.IsDeleted required, the bracketed test reduces to the stored row still being
            // active. The entry's imported Item is what goes into the set.
            dtoHashSet.UnionWith(
                participants.Where(c => c.DbItem != null && c.IsDeleted
                    && c.ReadyToImport == false
                    && (c.IsDeleted == false || c.DbItem.IsDeleted == false))
                    .Select(c => c.Item));
            itemIdHashSet.UnionWith(
                participants.Where(c => c.ReadyToImport
                    && c.IsDeleted == false
                    && c.IsLocked == false)
                .Select(c => c.Item));

            // Ready DTOs that the comparer matches against any deleted-but-stored DTO. Each one is
            // kept once.
            var intersect = new HashSet<ParticipantsDto>(itemIdHashSet.Intersect(dtoHashSet,
                new DtoCopmarerEqualDuplicate<ParticipantsDto>(duplicateCheckType)));

            var equlator = EqualsDuplicateFactory.Create(duplicateCheckType);

            var result = new HashSet<Guid>();
            // Every ready, non-deleted participant paired with a matched DTO is collected. The set
            // keeps each DtoId once.
            foreach (var item in intersect)
            {
                result.UnionWith(participants.Where(c => equlator.IsDuplicate(c.Item, item)
                                                      && c.ReadyToImport && !c.IsDeleted)
                                             .Select(c => c.DtoId));
            }

            List<Guid> lst = result.ToList();

            return lst;
        }

        /// <summary>
        /// Groups stations by code, the same way schools are grouped, but without event wiring.
        /// Entries already marked as doubles are locked and left out, and every remaining station
        /// whose code repeats is linked to its peers and warned with their names.
        /// </summary>
        public static void CheckDuplicates(this IEnumerable<ImportStationEntity> stationsCollection)
        {
            foreach (var duplicatedImportStation in stationsCollection.Where(c => c.Item.DeleteType == DeleteType.MarkLikeDouble))
            {
                duplicatedImportStation.AddInfo("Отмечен ранее, как дубликат");
                duplicatedImportStation.AddInfo("Обязательно к импорту");
                duplicatedImportStation.IsLockedInInterface = true;
            }

            // Lazy query, re-evaluated on each use, that keeps stations that are neither deleted
            // nor already marked as doubles.
            IEnumerable<ImportStationEntity> preparedStations = stationsCollection.Where(c => !c.IsDeleted && !(c.Item.DeleteType == DeleteType.MarkLikeDouble));
            var codesList = new List<CodeEntity>();
            codesList.AddRange(preparedStations.Select(c => new CodeEntity
            {
                Id = c.DtoId,
                CodeInt = c.Item.StationCode
            }));


            var duplicatedCodes = new HashSet<CodeEntity>();
            duplicatedCodes.UnionWith(
                codesList.GroupBy(c => c).Where(g => g.Count() > 1).Select(g=>g.Key));

            // The keys are matched back to stations by CodeInt only.
            var duplicates = preparedStations.Where(c => duplicatedCodes.Any(x => x.CodeInt == c.Item.StationCode));

            foreach (var item in duplicates)
            {
                var duplicateItems = preparedStations.Where(c => c.DtoId != item.DtoId && c.Item.StationCode == item.Item.StationCode);

                // The first station of a group reached creates the GroupId and title and stamps
                // its peers. Later members keep that id.
                if (item.GroupId == Guid.Empty)
                {
                    var groupMask = $"Код: {item.Item.StationCode}";
                    item.GroupId = Guid.NewGuid();
                    item.GroupTitle = groupMask;

                    foreach (var dupItem in duplicateItems)
                    {
                        dupItem.GroupTitle = groupMask;
                        dupItem.GroupId = item.GroupId;
                    }
                }

                item.Duplicates.AddRange(duplicateItems.OfType<IDuplicated>());
                item.IsMainEntity = false;
                item.IsDuplicate = true;
                item.AddWarning(string.Format("Найден дубликат ППЭ: {0}",
                    string.Join(", ", duplicateItems.Select(c => c.Item.StationName.ToString()).ToArray())));
            }
        }

        /// <summary>
        /// Returns the DtoIds of ready, non-deleted stations whose code equals the stored code of a
        /// station that is deleted in the import, excluded from import, and still active in
        /// storage. The final filter does not test IsLocked.
        /// </summary>
        public static List<Guid> GetNotImportedDeletedDuplicates(this IEnumerable<ImportStationEntity> stations)
        {
            var dtoHashSet = new HashSet<int>();
            var itemIdHashSet = new HashSet<int>();
            var codesConflicted = new HashSet<int>();

            // Given c.IsDeleted, the bracketed test reduces to DbItem.IsDeleted being false. The
            // stored StationCode is collected, not the imported one.
            dtoHashSet.UnionWith(stations
                .Where(c => c.ReadyToImport == false && c.DbItem != null && c.IsDeleted
                            && (c.IsDeleted == false || c.DbItem.IsDeleted == false))
                .Select(c => c.DbItem.StationCode));

            itemIdHashSet.UnionWith(stations
                .Where(c => c.ReadyToImport && c.IsDeleted == false && c.IsLocked == false)
                .Select(c => c.Item.StationCode));

            codesConflicted.UnionWith(itemIdHashSet.Where(dtoHashSet.Contains));

            return stations
                .Where(c => codesConflicted.Contains(c.Item.StationCode) && c.ReadyToImport && !c.IsDeleted)
                .Select(c => c.DtoId).ToList();
        }

        /// <summary>
        /// Worker duplicate grouping by the comparer for duplicateCheckType. Entries marked as
        /// doubles are annotated and locked, and the grouping itself follows the expert pattern.
        /// </summary>
        public static void CheckDuplicates(this IEnumerable<ImportStationWorkerEntity> workersCollection, DuplicateCheckType duplicateCheckType)
        {
            foreach (var duplicatedImportStation in workersCollection.Where(c => c.Item.DeleteType == DeleteType.MarkLikeDouble))
            {
                duplicatedImportStation.AddInfo("Отмечен ранее, как дубликат");
                duplicatedImportStation.AddInfo("Обязательно к импорту");
                duplicatedImportStation.IsLockedInInterface = true;
            }

            // A worker joins grouping only if it is not deleted, has a DocumentType, has a series
            // other than "0000", and is not marked as a double.
            IEnumerable<ImportStationWorkerEntity> preparedWorkers = workersCollection.Where(c => !c.IsDeleted && c.Item.DocumentType.HasValue && c.Item.DocumentSeries != "0000"
                                                                                      && !(c.Item.DeleteType == DeleteType.MarkLikeDouble));
            var preparedWorkerDtos = new List<StationWorkersDto>();
            preparedWorkerDtos.AddRange(preparedWorkers.Select(x => x.Item));

            var equalDulicate = EqualsDuplicateFactory.Create(duplicateCheckType);
            var duplicates = FindDuplicateItems(preparedWorkers, duplicateCheckType);

            // Each worker in a group gets the group id, its peers, IsDuplicate and a warning
            // naming the peers' FIO.
            foreach (var worker in duplicates)
            {
                var item = worker;

                IEnumerable<ImportStationWorkerEntity> duplicateItems = preparedWorkers.Where(c => c.DtoId != item.DtoId && equalDulicate.IsDuplicate(c.Item, item.Item));

                if (item.GroupId == Guid.Empty)
                {
                    var groupMask = $"Тип документа: {item.Item.DocumentTypeName}, Серия документа: {item.Item.DocumentSeries}, Номер документа: {item.Item.DocumentNumber}, Год рождения: {item.Item.BirthYear}";
                    item.GroupId = Guid.NewGuid();
                    item.GroupTitle = groupMask;

                    foreach (var duplicateItem in duplicateItems)
                    {
                        duplicateItem.GroupTitle = groupMask;
                        duplicateItem.GroupId = item.GroupId;
                    }
                }

                item.Duplicates.AddRange(duplicateItems.OfType<IDuplicated>());
                item.IsMainEntity = false;
                item.IsDuplicate = true;
                item.AddWarning(string.Format("Найден дубликат работника: {0}",
                    string.Join(", ", duplicateItems.Select(c => c.Item.FIO).ToArray())));
            }
        }
        /// <summary>
        /// Worker version of the collision search. The document-type and series filters are applied
        /// both to the sequence and to the stored row.
        /// </summary>
        public static List<Guid> GetNotImportedDeletedDuplicates(this IEnumerable<ImportStationWorkerEntity> workers, DuplicateCheckType duplicateCheckType)
        {
            // Reassigning the parameter means the final lookup below also sees only workers with a
            // DocumentType and a series other than "0000".
            workers = workers.Where(c => c.Item.DocumentType.HasValue && c.Item.DocumentSeries != "0000");
            var dtoHashSet = new HashSet<StationWorkersDto>();
            var itemIdHashSet = new HashSet<StationWorkersDto>();

            // Both the imported entry and its DbItem must carry a DocumentType and a series other
            // than "0000". Given c.IsDeleted, the bracketed test reduces to the stored row being
            // active.
            dtoHashSet.UnionWith(workers
                .Where(c => c.ReadyToImport == false && c.DbItem != null && c.IsDeleted
                            && c.DbItem.DocumentType.HasValue && c.DbItem.DocumentSeries != "0000"
                            && (c.IsDeleted == false || c.DbItem.IsDeleted == false))
                .Select(c => c.Item));

            itemIdHashSet.UnionWith(workers.Where(c => c.ReadyToImport && c.IsDeleted == false && c.IsLocked == false)
                .Select(c => c.Item));

            // Ready worker DTOs that the comparer matches against any deleted-but-stored DTO, each
            // kept once.
            var intersect = new HashSet<StationWorkersDto>(itemIdHashSet.Intersect(dtoHashSet,
                new DtoCopmarerEqualDuplicate<StationWorkersDto>(duplicateCheckType)));

            var equlator = EqualsDuplicateFactory.Create(duplicateCheckType);

            var result = new HashSet<Guid>();

            // For every matched DTO, the ready, non-deleted workers paired with it are added. The
            // Guid set removes repeats when one worker matches several DTOs.
            foreach (var item in intersect)
            {
                result.UnionWith(workers.Where(c => equlator.IsDuplicate(c.Item, item) && c.ReadyToImport && !c.IsDeleted)
                                        .Select(c => c.DtoId));
            }

            var lst = result.ToList();

            return lst;
        }
        #endregion
    }
}
