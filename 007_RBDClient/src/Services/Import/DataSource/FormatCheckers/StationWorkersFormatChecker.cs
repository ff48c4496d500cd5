/*
 * Runs the import format checks for station workers and flags problems directly on the import
 * entities held in DataSourceManager.DataSource. Check is the entry point: it builds a filtered,
 * validated worker array, decides from WizardSettings.Sender which checks apply, and then calls
 * the static checks in a fixed order. Most static checks re-read StationWorkers, keep only
 * entities with IsNotBrokenHidden set and IsDeletedPermanently clear, and then set a marker flag,
 * IsBroken, a warning or an info message. The specialization checks work on StationWorkersSubjects
 * instead and compare imported worker–subject links with exam assignments from
 * RbdStationWorkerOnExam. ReCheckSpecialization is a separate pass that sets IsBroken on each
 * remaining subject link and can also clear it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RBD.Client.Common.Entity;
using RBD.Client.Domain;
using RBD.Client.Domain.Base;
using RBD.Client.Domain.StationWorkers;
using RBD.Client.Domain.Stations.Extensions;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.DataSource.FormatCheckers.Base;
using RBD.Client.Services.Import.DataSource.FormatCheckers.CheckersExtensions;
using RBD.Client.Services.Import.DataSource.FormatCheckers.Validators;
using RBD.Client.Services.Import.Executors.Correctors;
using TORNETOR.Client.Dto;
using RBD.Common.Enums;

namespace RBD.Client.Services.Import.DataSource.FormatCheckers
{
    /// <summary>
    /// Проверка работников ППЭ
    /// </summary>
    public class StationWorkersFormatChecker : FormatCheckerBase
    {
        /// <summary>
        /// Which checks run depends on the sender. ExtSystemImport skips the duplicate and lock
        /// steps. StationWorkers skips the lock step and the change, contact and SNILS checks.
        /// Every other sender runs everything.
        /// </summary>
        public override void Check()
        {
            // ToArray runs the filter and Validate chain once, so the extension checks below all
            // work on the same materialized set and do not enumerate the source again.
            var workers = DataSourceManager.DataSource.StationWorkers
                .Where(ActiveImportEntityFilter)
                .Validate(DataSourceManager.DataSource.StationWorkerProperties)
                .ToArray();

            // Duplicates are checked on the whole StationWorkers collection, not on the filtered
            // array, so entities rejected by ActiveImportEntityFilter also take part.
            if (WizardSettings.Sender != ImportSenderType.ExtSystemImport)
                DataSourceManager.DataSource.StationWorkers.CheckDuplicates(ConfigService.DuplicateCheck);

            // Locks are applied only when the sender is neither ExtSystemImport nor
            // StationWorkers.
            if (WizardSettings.Sender != ImportSenderType.ExtSystemImport &&
                WizardSettings.Sender != ImportSenderType.StationWorkers)
            {
                LocksCorrector.ApplyStationWorkersLocks(DataSourceManager.DataSource);
            }

            // The code-uniqueness check runs for every sender and works on the filtered array.
            workers.CheckCodeNonUnique();

            // The SNILS check is also gated by Modules.WorkerSnils, so with that module off it is
            // skipped for every sender.
            if (WizardSettings.Sender != ImportSenderType.StationWorkers)
            {
                workers.CheckChanged();
                workers.CheckObsolete();
                workers.CheckCodeChanged();
                CheckChangedPersData();
                CheckPhone();
                CheckMails();
                if (Modules.WorkerSnils) CheckSnils();
            }

            // The checks from here on run for every sender. Each one applies its own
            // IsNotBrokenHidden and IsDeletedPermanently filter at the moment it is called.
            CheckWithoutSpec();

            CheckDeletedPlannedInPPE();

            CheckCryticalPlanningChanges();

            CheckBirthday();

            // This check runs last and works on subject links rather than worker entities. When it
            // sets IsBroken, the flag goes on the link.
            CheckSpecialization();
        }

        /// <summary>
        /// Проверка специализации
        /// </summary>
        public static void CheckSpecialization()
        {
            // Only new links that are not deleted are checked. If the import brings none, the
            // method returns before any lookup is made.
            var subjectsWorkers = DataSourceManager.DataSource.StationWorkersSubjects
                .Where(x => x.IsNew && !x.IsDeleted)
                .ToArray();

            // Если нет данных о специализации работника, то выходим
            if (!subjectsWorkers.Any())
                return;

            // These position codes are used to filter the assignments loaded from
            // RbdStationWorkerOnExam for the worker ids below, which are made distinct so each
            // worker appears in that lookup only once.
            int[] positions = AppointmentWorkerPolicy.GetWorkerPositionCodesShouldNotBeTheSame();
            var subjWorkers = subjectsWorkers.Select(x => x.Item.StationWorker).Distinct().ToArray();

            // Получаем все назначения только по предметам, которые стоят у работника на данный момент
            // (нужно проверить, не будет ли конфликтов после того как мы импортируем связи работник-предмет-должность)
            var workersOnExamLinked = RbdStationWorkerOnExam.FindEntityByWorkers(subjWorkers).Where(c => c.TestTypeCode == 4 && positions.Contains(c.PositionCode)).ToList();

            // Example: a link for worker W with subject S gives an expanded code set. If W has a
            // stored assignment with test type 4 and a listed position on any subject in that set,
            // the position code goes into blockedPositions and the link is rejected.
            foreach (var item in subjectsWorkers)
            {
                // Все коды предметов для одного кода
                var subjectCodes = DatSubjects.GetAllSubjectCodes(item.Item.SubjectCode);

                // Находим все связки работник - предмет - должность, с теми специализациями,
                // которые мы хотим проверить
                var blockedPositions = workersOnExamLinked
                    .Where(x => x.WorkerId == item.Item.StationWorker)
                    .Where(x => subjectCodes.Contains(x.SubjectCode))
                    .Select(x => x.PositionCode)
                    .Distinct()
                    .ToArray();

                // Найдены связки
                if (blockedPositions.Any())
                {
                    // Codes are mapped to position names through the full position list. Two
                    // matching names are joined as "A, B" in the warning text.
                    var positionRole = RbdcSWorkerPositions.FindAll()
                        .Where(x => blockedPositions.Contains(x.SWorkerPositionCode))
                        .Select(x => x.SWorkerPositionName)
                        .ToArray();
                    var resultRole = string.Join(", ", positionRole);

                    // autoApplyAllowed is false, and IsBroken on the link stops it from loading
                    // even though the message is only a warning.
                    item.AddWarning($"Работник имеет назначение на экзамен, совпадающий со специализацией в должности {resultRole}",
                        autoApplyAllowed: false);
                    // При такой ошибке - запрещаем загрузку работника ППЭ
                    item.IsBroken = true;
                }
            }
        }

        /// <summary>
        /// Проверка специализации
        /// </summary>
        public static void ReCheckSpecialization()
        {
            // Starts from the same set of new, non-deleted subject links as CheckSpecialization
            // and exits early in the same way when there are none.
            var subjectsWorkers = DataSourceManager.DataSource.StationWorkersSubjects
                .Where(x => x.IsNew && !x.IsDeleted)
                .ToArray();

            // Если нет данных о специализации работника, то выходим
            if (!subjectsWorkers.Any())
                return;

            // Uses the same restricted position list as CheckSpecialization.
            int[] positions = AppointmentWorkerPolicy.GetWorkerPositionCodesShouldNotBeTheSame();

            // Выбираем всех работников, на которых тянем инфу об специализациях
            var subjWorkers = new HashSet<Guid>();
            // The HashSet removes repeated worker ids when one worker has several subject links.
            subjWorkers.UnionWith(subjectsWorkers.Select(x => x.Item.StationWorker));

            // This set stays empty unless at least one station exam in the import matches the
            // cancellation filter below.
            var workersOnExamCancel = new HashSet<StationWorkerOnExamDto>();

            // Назначения к работникам, которые мы можем связать
            var workersOnExamLinked = DataSourceManager.DataSource.StationWorkerOnExam
                .Where(c => c.Item.StationExamDto.ExamDto.TestTypeCode == 4 && c.IsDeleted && c.IsExcluded &&
                            positions.Contains(c.Item.WorkerPositionCode))
                .ToList();

            // Собираем все id ппэ, по которым есть назначения работникам
            var stationsExamsIdsWithLinkedWorkerAppointment = new HashSet<Guid>();
            // Collects the station exam ids of every imported assignment, whatever its deleted or
            // excluded state. An exam whose id is missing here has no assignment in the import.
            stationsExamsIdsWithLinkedWorkerAppointment.UnionWith(DataSourceManager.DataSource.StationWorkerOnExam.Select(x => x.Item.StationExamId));

            // Получаем все ППЭ, которые отменили
            // соответствующие связи работник - ППЭ - предмет - специализация нужно вычитать
            var stationsExamsCancel = DataSourceManager.DataSource.StationsExams
                .Where(c => c.Item.ExamDto.TestTypeCode == 4 &&
                            !stationsExamsIdsWithLinkedWorkerAppointment.Contains(c.Item.DtoID) &&
                            !c.IsDeleted && !c.IsExcluded)
                .ToList();

            // The stored DTOs are fetched only when a matching station exam exists, and only those
            // with WorkerPositionCode 3 are kept.
            if (stationsExamsCancel.Any())
            {
                workersOnExamCancel.UnionWith(RbdStationWorkerOnExam.FindDtoAllByWorkers(subjWorkers)
                    .Where(x => x.WorkerPositionCode == 3));
            }

            // Stored assignments whose Id matches the DtoID of an imported deleted-and-excluded
            // assignment are left out. The Select and Distinct inside the lambda are rebuilt for
            // every stored assignment checked.
            var workersOnExamBounded = RbdStationWorkerOnExam.FindEntityByWorkers(subjWorkers.ToArray())
                .Where(c => c.TestTypeCode == 4 && positions.Contains(c.PositionCode) &&
                        !workersOnExamLinked.Select(x => x.Item.DtoID).Distinct().Contains(c.Id))
                .ToList();

            // For each link, the first failing rule sets IsBroken and moves to the next link. A
            // link that passes all three rules gets IsBroken reset to false, so this pass can
            // clear a flag set earlier. Links that are already broken and have errors are left as
            // they are.
            foreach (var item in subjectsWorkers)
            {
                // если у этого работника ППЭ были ошибки ранее, то пропускаем его
                if (item.IsBroken && item.Errors.Count > 0)
                    continue;

                // Все коды предметов для одного кода
                var subjectCodes = DatSubjects.GetAllSubjectCodes(item.Item.SubjectCode);

                // Находим все связки работник - предмет - должность, с теми же специализациями,
                // которые приходят в выгрузке
                var existingLinkedWorkers = workersOnExamLinked
                    .Where(x => x.Item.StationWorker == item.Item.StationWorker)
                    .Where(x => subjectCodes.Contains(x.Item.StationExamDto.ExamDto.SubjectCode))
                    .Distinct()
                    .ToArray();

                // Найдены связки, значит нельзя грузить работника
                if (existingLinkedWorkers.Any())
                {
                    // Rule one: the worker has an imported deleted-and-excluded assignment on a
                    // subject in the expanded code set.
                    item.IsBroken = true;
                    continue;
                }

                // Тот же ппэ из выгрузки, у которого отменили назначения
                var stationCurrent = workersOnExamCancel
                    .Where(x => x.StationWorker == item.Item.StationWorker)
                    .Select(c => c.Station)
                    .ToList();

                // Rule two: a station exam with no imported assignments matches the subject code
                // set and sits at a station where this worker has a stored position-3 assignment.
                var gotToAdministrator = stationsExamsCancel.Where(x => subjectCodes.Contains(x.Item.ExamDto.SubjectCode)
                                                                        && stationCurrent.Contains(x.Item.Station)).Distinct().ToList();
                if (gotToAdministrator.Any())
                {
                    item.IsBroken = true;
                    continue;
                }

                // Находим все связки работник - предмет - должность, с теми специализациями,
                // которые приведут к повторению должности у пользователя
                var blockedPositions = workersOnExamBounded
                    .Where(x => x.WorkerId == item.Item.StationWorker)
                    .Where(x => subjectCodes.Contains(x.SubjectCode))
                    .Select(x => x.PositionCode)
                    .Distinct()
                    .ToArray();

                // Найдены связки, значит нельзя грузить работника
                if (blockedPositions.Any())
                {
                    // Rule three: a stored assignment with a restricted position on the same
                    // subject set remains after the exclusion above.
                    item.IsBroken = true;
                    continue;
                }

                // Reached only when none of the three rules matched.
                item.IsBroken = false;
            }
        }

    /// <summary>
    /// Проверка плохих работников - без специализации - не расматриваем их в дальнейшем
    /// </summary>
    public static void CheckWithoutSpec()
        {
            // "Хорошие" организаторы
            var workers = DataSourceManager.DataSource.StationWorkers.Where(c => c.IsNotBrokenHidden && !c.IsDeletedPermanently);

            // Выбираем всех специалистов с указанными специализациями
            var workersIds = new HashSet<Guid>();
            // Any subject link counts as a specialization, including links that are deleted or not
            // new.
            workersIds.UnionWith(DataSourceManager.DataSource.StationWorkersSubjects.Select(c => c.Item.StationWorker).Distinct());

            // Пустых проверить (у них не указана)
            var workersWithSpec = workers.Where(c => !workersIds.Contains(c.DtoId));

            // Despite its name, workersWithSpec holds the workers whose DtoId appears in no
            // subject link. These are flagged and warned but not marked broken.
            foreach (var worker in workersWithSpec)
            {
                worker.WorkerWithoutSpec = true;
                worker.AddWarning("Работник без специализации", autoApplyAllowed: false);
            }
        }

        /// <summary>
        /// Проверка измененных перс данных
        /// </summary>
        public static void CheckChangedPersData()
        {
            // The query is deferred, so it is evaluated when the loop below runs.
            var notBrokenStationWorkers = DataSourceManager.DataSource.StationWorkers
                .Where(c => c.IsNotBrokenHidden && !c.IsDeletedPermanently);

            // Workers without a DbItem are skipped. A change to FIO, document series or document
            // number is enough to flag a worker.
            var changedWorkers = notBrokenStationWorkers.Where(c => c.DbItem != null
                && ((c.Item.FIO != c.DbItem.FIO) || (c.Item.DocumentSeries != c.DbItem.DocumentSeries) || (c.Item.DocumentNumber != c.DbItem.DocumentNumber)));

            foreach (var worker in changedWorkers)
            {
                worker.WorkerWithChangedPersData = true;
                worker.AddWarning("Изменены перс. данные", autoApplyAllowed: false);
            }
        }

        /// <summary>
        /// Flags workers who have a station attachment of type Planned that is ready to process and
        /// deleted in the import. Only a warning is added; IsBroken is not set.
        /// </summary>
        public static void CheckDeletedPlannedInPPE()
        {
            var notBrokenStationWorkers = DataSourceManager.DataSource.StationWorkers
                .Where(c => c.IsNotBrokenHidden && !c.IsDeletedPermanently);

            var deletedSWOS = new HashSet<Guid>();
            // The HashSet gives constant-time lookups and removes repeated ids when a worker has
            // several deleted attachments.
            deletedSWOS.UnionWith(DataSourceManager.DataSource.StationWorkerOnStation.Where(c => c.Item.WorkerType == WorkerType.Planned && c.ReadyToProcess && c.IsDeleted).Select(c => c.Item.StationWorker));

            var deletedWorkers = notBrokenStationWorkers.Where(c => deletedSWOS.Contains(c.DtoId));

            foreach (var worker in deletedWorkers)
            {
                worker.DeletedPlannedInPPE = true;
                worker.AddWarning("Удалено прикрепление к ППЭ", autoApplyAllowed: false);
            }
        }

        /// <summary>
        /// Flags workers who are ready to process and deleted, and who still have at least one
        /// ready-to-process exam assignment in the import. Only info is added; IsBroken is not set.
        /// </summary>
        public static void CheckCryticalPlanningChanges()
        {
            var notBrokenStationWorkers = DataSourceManager.DataSource.StationWorkers
                .Where(c => c.IsNotBrokenHidden && !c.IsDeletedPermanently);

            var deletedWorkersIds = new HashSet<Guid>();
            deletedWorkersIds.UnionWith(notBrokenStationWorkers.Where(c => c.ReadyToProcess && c.IsDeleted).Select(c => c.DtoId));

            var changedWorkersIds = new HashSet<Guid>();
            changedWorkersIds.UnionWith(notBrokenStationWorkers.Where(c => c.ReadyToProcess && c.WorkerWithChangedPersData).Select(c => c.DtoId));

            var deletedWithPlanning = new HashSet<Guid>();
            // Only assignments belonging to the deleted worker ids gathered above are kept.
            deletedWithPlanning.UnionWith(DataSourceManager.DataSource.StationWorkerOnExam.Where(c => c.ReadyToProcess && deletedWorkersIds.Contains(c.Item.StationWorker)).Select(c => c.Item.StationWorker));

            var deletedWorkersWithCriticalChange = notBrokenStationWorkers.Where(c => deletedWithPlanning.Contains(c.DtoId));

            foreach (var worker in deletedWorkersWithCriticalChange)
            {
                worker.CryticalPlanningChanges = true;
                worker.AddInfo("Удалены с планированием");
            }
        }

        /// <summary>
        /// Проверка корректности года рождения
        /// </summary>
        public static void CheckBirthday()
        {
            // The query is deferred, so the filter is applied when the loop below enumerates it.
            var workers = DataSourceManager.DataSource.StationWorkers.Where(c => c.IsNotBrokenHidden && !c.IsDeletedPermanently);
            foreach (var worker in workers)
            {
                // Если год рождения больше текущего года, то ошибка
                if (worker.Item.BirthYear > DateTimeService.Now.Year)
                {
                    worker.IsBroken = true;
                    worker.AddInfo("Некорректный год рождения");

                }
            }
        }

        /// <summary>
        /// Проверка номера телефона
        /// </summary>
        public static void CheckPhone()
        {
            var workers = DataSourceManager.DataSource.StationWorkers.Where(c => c.IsNotBrokenHidden && !c.IsDeletedPermanently);
            foreach (var worker in workers)
            {
                // Если у работника не указан телефон и его должность требует указание телефона, то ошибка
                if (worker.Item.WorkerPositionCode.HasValue && worker.Item.WorkerPositionCode.Value.IsPhoneRequired() &&
                    string.IsNullOrEmpty(worker.Item.Phones))
                {
                    worker.IsBroken = true;
                    worker.AddInfo("Не заполнено поле телефон, обязательно к заполнению для данной возможной должности работника ППЭ");
                }
            }
        }

        /// <summary>
        /// Проверка эл. почты
        /// </summary>
        public static void CheckMails()
        {
            var workers = DataSourceManager.DataSource.StationWorkers.Where(c => c.IsNotBrokenHidden && !c.IsDeletedPermanently);
            foreach (var worker in workers)
            {
                // Если у работника не указана почта и его должность требует указание почты, то ошибка
                if (worker.Item.WorkerPositionCode.HasValue && worker.Item.WorkerPositionCode.Value.IsMailsRequired() &&
                    string.IsNullOrEmpty(worker.Item.Mails))
                {
                    worker.IsBroken = true;
                    worker.AddInfo("Не заполнено поле email, обязательно к заполнению для данной возможной должности работника ППЭ");
                }
            }
        }

        /// <summary>
        /// Проверка снилс
        /// </summary>
        public static void CheckSnils()
        {
            var workers = DataSourceManager.DataSource.StationWorkers.Where(c => c.IsNotBrokenHidden && !c.IsDeletedPermanently);
            // Properties are filtered and materialized once. FirstOrDefault then scans the array
            // once for each worker.
            var properties = DataSourceManager.DataSource.StationWorkerProperties.Where(c => c.IsNotBrokenHidden && !c.IsDeletedPermanently).ToArray();

            foreach (var stationWorker in workers)
            {
                // Matching uses Item.DtoID and the Snils property type. The first match decides,
                // so a later filled duplicate is ignored if the first one is empty.
                var property = properties.FirstOrDefault(x => x.Item.StationWorker == stationWorker.Item.DtoID && 
                    x.Item.PropertyType == WorkerPropopertyType.Snils);
                // Если у работника не указана СНИЛС, то ошибка
                if (property == null || string.IsNullOrEmpty(property.Item.PropertyValue))
                {
                    stationWorker.IsBroken = true;
                    stationWorker.AddInfo("Не заполнено обязательное поле - СНИЛС");

                }
            }
        }

        /// <summary>
        /// The count includes every StationWorkers entity, including ones the checks filter out.
        /// </summary>
        public override string Name => $"Работники ППЭ (Кол-во: {DataSourceManager.DataSource.StationWorkers.Count})";
    }
}
