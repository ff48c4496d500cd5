/*
 * Builds one exchange package per selected object and returns a result per processed object.
 * ExportBegin fixes the settings and picks a single data provider for the run. In one session it
 * reads the receivers' keys and the shared dictionaries, then walks the objects. Each object
 * either gets a Cancel, OoIsHome or Error result, or goes through ExportItem. ExportItem collects
 * sbor, planning and sender data in its own session, serializes them with the key into a temporary
 * folder, compresses them into FolderPath, and writes the export journal. Progress for each object
 * moves through 0, 20, 40, 60, 80, 90 and 100. Every service is resolved from the container on
 * each access.
 */
namespace RBD.Client.Services.Export
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Windows.Forms;

    using Castle.ActiveRecord;

    using TORNETOR.Client.Dto;
    using TORNETOR.Client.Dto.Interfaces;

    using RBD.Client.BL;
    using RBD.Client.Common.Entity;
    using RBD.Client.Components;
    using RBD.Client.Domain;
    using RBD.Client.Extensions;
    using RBD.Client.Forms.Dialogs.Export;
    using RBD.Client.Forms.Dialogs.Export.MVP;
    using RBD.Client.Interfaces;
    using RBD.Client.Services.Import.DataSource;
    using RBD.Common.Enums;

    /// <summary>
    /// Экспорт пакетов обмена между уровнями (ОО, МСУ, РЦОИ): для каждого выбранного объекта
    /// собирает данные сбора, планирование и справочники через поставщика данных и пишет пакет
    /// (*.dat: ключ получателя, dictionary.dat, sbor.dat, planning.dat), который читает импорт
    /// уровня получателя (XmlDataExtractor).
    /// </summary>
    public class ExporterData : IExporterData
    {
        #region Поля

        /// <summary>
        /// The view.
        /// </summary>
        public IExportView View;

        /// <summary>
        /// Фоновый процесс экспорта
        /// </summary>
        private BackgroundWorker BackgroundWorker;

        #endregion

        #region Свойства

        /// <summary>
        /// Папка, в которую пишутся пакеты.
        /// </summary>
        public string FolderPath { get; set; }

        /// <summary>
        /// Выбранные объекты для экспорта.
        /// </summary>
        public IEnumerable<IExportObjectId> ExportItems { get; set; }

        /// <summary>
        /// Окно, над которым показываются сообщения.
        /// </summary>
        public UserControl ParentForm { get; set; }

        /// <summary>
        /// Экзамены, по которым выгружается планирование (пусто — все).
        /// </summary>
        public int[] ExamIds { get; set; }

        /// <summary>
        /// Даты экзаменов (Формат: dd.MM.yyyy).
        /// </summary>
        public string[] ExamDates { get; set; }

        /// <summary>
        /// Запрошена ли отмена фоновым процессом, переданным в ExportBegin.
        /// </summary>
        public bool CancelExport
        {
            // This is false until ExportBegin stores a worker, and it stays false when that worker
            // is null. The loop and nothing else reads it, once per object.
            get { return this.BackgroundWorker != null && this.BackgroundWorker.CancellationPending; }
        }

        #endregion

        #region Implementation of IExporterData

        /// <summary>
        /// Начало выгрузки: по пакету на каждый выбранный объект; результат — по одной записи на
        /// получателя. Отмена проверяется перед каждым объектом.
        /// </summary>
        public List<KeyExportResult> ExportBegin(IExportView view, BackgroundWorker backgroundWorker)
        {
            this.View = view;
            this.BackgroundWorker = backgroundWorker;

            var results = new List<KeyExportResult>();
            // When the view has no settings, a fresh default one is used. The exam filters are
            // overwritten on every run from ExamIds and ExamDates. A null array becomes an empty
            // set, and ExportedExams reads an empty id set as all exams.
            var settings = view.ExportSettings ?? new ExportSettings();
            settings.ExportedExamsIds = new HashSet<int>(this.ExamIds ?? new int[0]);
            settings.ExportedExamsDates = new HashSet<string>(this.ExamDates ?? new string[0]);

            // The provider depends only on the receiver type and the installation level, so all
            // objects of the run share it.
            var provider = CreateProvider(view.Receiver, settings);
            // The selection is copied once so that key lookup and the loop see the same objects.
            // With null ExportItems nothing is exported and an empty list is returned.
            var items = (this.ExportItems ?? Enumerable.Empty<IExportObjectId>()).ToArray();

            Dictionary<Guid, KeyCode> keys;
            ExportDataDictionaryEntity dictionary;
            // Keys and dictionaries are read once, in one session, before the loop. Every package
            // of the run then carries the same dictionary data.
            using (new SessionScope())
            {
                keys = provider.GetDataItemsKeys(items);

                // Справочники одинаковы для всех пакетов прогона.
                dictionary = CollectDictionary(provider);
            }

            foreach (var item in items)
            {
                // Set to null before the lookup, so a failure while resolving the key still
                // records an Error result, with a null Receiver.
                KeyCode receiver = null;
                try
                {
                    using (new SessionScope())
                    {
                        // Поставщик экспорта вверх (РЦОИ) даёт один ключ региона, не по объекту.
                        if (!keys.TryGetValue(item.Id, out receiver))
                            receiver = provider.GetDataItemKey(item);
                    }

                    // Cancellation is checked after the key is resolved, so the Cancel entry names
                    // its receiver. The break leaves the remaining objects without any entry, so
                    // the result list can be shorter than the selection.
                    if (this.CancelExport)
                    {
                        results.Add(new KeyExportResult { Receiver = receiver, ExportResult = ExportResult.Cancel });
                        break;
                    }

                    // Для ОО, организованных на дому, файлы экспорта не формируются.
                    if (view.Receiver == MainTreeType.School && RbdSchools.Find(item.Id).IsHome)
                    {
                        // A home-schooling school gets no package and no journal entry, but its
                        // progress is set to 100 so the control shows it as finished.
                        results.Add(new KeyExportResult { Receiver = receiver, ExportResult = ExportResult.OoIsHome });
                        ProgressBar.ProgressBarChange<ExportControl>(item, 100);
                        continue;
                    }

                    results.Add(this.ExportItem(provider, item, receiver, settings, dictionary));
                }
                catch (Exception ex)
                {
                    // A failure in any step of one object is logged with that object's control
                    // name and recorded as Error. The loop then moves on to the next object.
                    Logger.GetLogger().Error(string.Format("[Экспорт] Ошибка выгрузки пакета ({0})", item.GetControlName()), ex);
                    results.Add(new KeyExportResult { Receiver = receiver, ExportResult = ExportResult.Error });
                }
            }

            return results;
        }

        #endregion

        #region Методы

        /// <summary>
        /// Поставщик данных по получателю: вверх (РЦОИ) и из ОО — данные своего МСУ/ОО;
        /// в ОО — по ОО; в МСУ — по МСУ (с разбивкой по АТЕ, если она выбрана).
        /// </summary>
        private ExporterAbstractDataProvider CreateProvider(MainTreeType receiver, ExportSettings settings)
        {
            // Order matters here. A school installation takes this branch for any receiver before
            // the School check below is reached.
            if (receiver == MainTreeType.Region || Key.IsSchool)
                return new ExporterDataValnoren(ExportDataType.Makeup);

            if (receiver == MainTreeType.School)
                return new ExporterDataRbdSchools(ExportDataType.Makeup);

            // All other cases, meaning export down to government level, use the government
            // provider. It splits the data by area when SectionByArea is set.
            return ExporterDataRbdGovernments.Create(ExportDataType.Makeup, settings.SectionByArea);
        }

        /// <summary>
        /// Один пакет: сбор, планирование, справочники и ключ получателя в архив FolderPath, запись
        /// в журнал экспорта.
        /// </summary>
        private KeyExportResult ExportItem(
            ExporterAbstractDataProvider provider,
            IExportObjectId item,
            KeyCode receiver,
            ExportSettings settings,
            ExportDataDictionaryEntity dictionary)
        {
            // Progress: 0 here, 20 and 40 inside CollectSbor, then 60 and 80 below, 90 after
            // compression and 100 after the journal.
            ProgressBar.ProgressBarChange<ExportControl>(item, 0);

            ExportDataObjectEntity sbor;
            PlanningExportDataObjectEntity planning = null;
            SenderInfo sender;
            using (new SessionScope())
            {
                sbor = this.CollectSbor(provider, item, settings);

                ProgressBar.ProgressBarChange<ExportControl>(item, 60);

                // Planning needs the experts collected in sbor. CollectPlanning reads them only
                // when ExportExperts is set, which is the same flag that fills sbor.Experts.
                if (settings.ExportPlanning)
                    planning = CollectPlanning(provider, item, settings, sbor.Experts);

                ProgressBar.ProgressBarChange<ExportControl>(item, 80);

                // The sender is built after CollectSbor because its region name comes from
                // sbor.CurrentRegion.
                sender = CreateSender(settings, sbor.CurrentRegion);
            }

            // Файлы пакета пишутся в свою папку на объект, имена внутри архива — те, что ищет импорт.
            var workFolder = Path.Combine(FolderService().TempFolderPath, "Export", item.GetControlName());
            // The folder is named after the object's control name, so repeated runs for the same
            // object reuse it.
            Directory.CreateDirectory(workFolder);

            var files = new List<string>();

            // The key file holds only the receiver's KeyCode. The data files each wrap a single
            // part of the package with the same SenderInfo.
            var keyFile = Path.Combine(workFolder, FolderService().KeyFileName);
            Serializer.Serialize(keyFile, receiver);
            files.Add(keyFile);

            var dictionaryFile = Path.Combine(workFolder, FolderService().DictionaryFileName);
            Serializer.Serialize(dictionaryFile, new ExportDataEntity { Sender = sender, Dictionary = dictionary });
            files.Add(dictionaryFile);

            var sborFile = Path.Combine(workFolder, FolderService().SborDataFileName);
            Serializer.Serialize(sborFile, new ExportDataEntity { Sender = sender, Sbor = sbor });
            files.Add(sborFile);

            // A planning file is added only when ExportPlanning is set, because planning stays
            // null otherwise.
            if (planning != null)
            {
                var planningFile = Path.Combine(workFolder, FolderService().PlanningDataEntityFileName);
                Serializer.Serialize(planningFile, new ExportDataEntity { Sender = sender, Planning = planning });
                files.Add(planningFile);
            }

            // The name and the journal both use sender.ExportDate, the same moment stored in the
            // serialized files.
            var fileName = PackageFileName(sender, receiver, sender.ExportDate);
            Compress.Compress(files.ToArray(), this.FolderPath, fileName);

            ProgressBar.ProgressBarChange<ExportControl>(item, 90);

            // WriteJournal reads the archive's size from disk, so it must run after Compress has
            // written the archive into FolderPath.
            this.WriteJournal(item, receiver, sbor, sender, Path.Combine(this.FolderPath, fileName));

            ProgressBar.ProgressBarChange<ExportControl>(item, 100);

            return new KeyExportResult { Receiver = receiver, ExportResult = ExportResult.Succesess };
        }

        /// <summary>
        /// Данные сбора объекта: выбранные в настройках виды, затем ОО и МСУ, на которые они
        /// ссылаются, адреса, диапазоны кодов и матрицы идентификаторов.
        /// </summary>
        private ExportDataObjectEntity CollectSbor(ExporterAbstractDataProvider provider, IExportObjectId item, ExportSettings settings)
        {
            // These base parts are filled on every export. The arrays of kinds that are switched
            // off in the settings stay unset.
            var sbor = new ExportDataObjectEntity
                       {
                           CurrentRegion = provider.GetRegionItem(item),
                           RegionSettings = provider.GetRegionSettings(),
                           CurrentRegionAddress = provider.GetCurrentRegionAddress(item),
                           Areas = provider.GetAreas(item),
                           PCenters = provider.GetPCenters(item)
                       };

            if (settings.ExportParticipants)
            {
                // The set drops duplicate participant DTOs. The same set is then passed to every
                // dependent query, so they all see one list.
                var participants = new HashSet<ParticipantsDto>(provider.GetParticipants(item));
                sbor.Participants = participants.ToArray();
                sbor.ParticipantsExams = provider.GetParticipantsExamses(item, participants);
                sbor.ExamPassports = provider.GetExamPassports(item, participants, ExportedExams(settings));
                sbor.ParticipantProperties = provider.GetParticipantProperties(item, participants);
                sbor.ParticipantsExamsHistory = provider.GetParticipantsExamsHistory(item, participants);
                sbor.ParticipantsSubjects = provider.GetParticipantsSubjects(item, participants);
                sbor.ParticipantsProfilingSubjects = provider.GetParticipantsProfilingSubjects(item, participants);
                sbor.SchoolParticipants = provider.GetSchoolParticipant(item, sbor.Participants);
                sbor.ParticipantDocuments = provider.GetParticipantDocuments(item, participants);
                sbor.ParticipantsExamsOnSchool = provider.GetParticipantsExamsOnSchool(item, participants).ToArray();
            }

            ProgressBar.ProgressBarChange<ExportControl>(item, 20);

            if (settings.ExportPpe)
            {
                // The ExportPlanning flag is handed to the provider along with the object when it
                // reads stations, and the same is done for workers below.
                sbor.Stations = provider.GetStations(item, settings.ExportPlanning).ToDto();
                var auditoriums = new HashSet<AuditoriumsDto>(provider.GetAuditoriums(item));
                sbor.Auditoriums = auditoriums.ToArray();
                sbor.AuditoriumsSubjects = provider.GetAuditoriumsSubjects(item, auditoriums).ToArray();
                sbor.Places = provider.GetPlaces(item, sbor.Auditoriums);
            }

            if (settings.ExportWorkers)
            {
                var workers = new HashSet<StationWorkersDto>(provider.GetRbdStationWorkers(item, settings.ExportPlanning).ToDto());
                sbor.StationWorkers = workers.ToArray();
                sbor.StationWorkersSubjects = provider.GetStationWorkersSubjects(item, workers);
                sbor.StationWorkersAccreditations = provider.GetStationWorkersAccreditations(item, workers);
                sbor.StationWorkerOnStation = provider.GetStationWorkerOnStation(item);
            }

            if (settings.ExportExperts)
            {
                var experts = new HashSet<ExpertsDto>(provider.GetExperts(item));
                sbor.Experts = experts.ToArray();
                sbor.ExpertsSubjects = provider.GetExpertsSubjects(item, experts);
            }

            ProgressBar.ProgressBarChange<ExportControl>(item, 40);

            // ОО и МСУ объекта и те, на которые ссылаются выгружаемые записи (МСУ — по ОО).
            sbor.Schools = provider.CollectSchoolItems(new HashSet<SchoolsDto>(provider.GetSchoolItems(item)), sbor);
            // Governments are collected after schools because they are resolved from the schools
            // already placed in sbor.
            sbor.Governments = provider.CollectGovernmentItem(new HashSet<GovernmentsDto>(provider.GetGovernmentItem(item)), sbor);

            // Addresses and code ranges depend on the final school list, so they must follow
            // CollectSchoolItems.
            sbor.SchoolAddress = provider.GetSchoolAddress(sbor.Schools);
            sbor.Address = provider.GetAddresses(item, sbor);
            sbor.CodeRanges = provider.GetCodeRanges(item, sbor.Schools);

            // Матрицы идентификаторов — только в корректирующем экспорте: по ним импорт получателя удаляет
            // объекты, привязанные к другим МСУ/ОО, и ничего не сохраняет (IsCorrectionImport).
            if (!settings.CorrectedExport)
                return sbor;

            // Schools are always collected, so their matrix is always built. Each other matrix is
            // guarded by the same flag that filled its source array, since that array is unset
            // otherwise.
            sbor.SchoolsIds = provider.GetSchoolsExportMatrixIds(item, Ids(sbor.Schools.Select(x => x.DtoID)));
            if (settings.ExportParticipants)
                sbor.ParticipantsIds = provider.GetParticipantsExportMatrixIds(item, Ids(sbor.Participants.Select(x => x.DtoID)));
            if (settings.ExportPpe)
                sbor.StationsIds = provider.GetStationsExportMatrixIds(item, Ids(sbor.Stations.Select(x => x.DtoID)));
            if (settings.ExportWorkers)
                sbor.StationWorkersIds = provider.GetStationWorkersExportMatrixIds(item, Ids(sbor.StationWorkers.Select(x => x.DtoID)));
            if (settings.ExportExperts)
                sbor.ExpertsIds = provider.GetExpertsExportMatrixIds(item, Ids(sbor.Experts.Select(x => x.DtoID)));

            return sbor;
        }

        /// <summary>
        /// Планирование объекта по выбранным экзаменам: ППЭ на экзаменах, аудитории, распределение
        /// участников и работников, эксперты на экзаменах.
        /// </summary>
        private static PlanningExportDataObjectEntity CollectPlanning(
            ExporterAbstractDataProvider provider,
            IExportObjectId item,
            ExportSettings settings,
            IEnumerable<ExpertsDto> experts)
        {
            // This is computed anew on each call. With no exams selected, each call reads the full
            // exam list.
            var exams = ExportedExams(settings);
            // Each planning list that has an Exam field is narrowed to the selected exams here,
            // after the provider has returned it. Auditorium bunches are given the exam set
            // instead.
            var planning = new PlanningExportDataObjectEntity
                           {
                               StationsExams = provider.GetStationsExams(item).ToDto().Where(x => exams.Contains(x.Exam)).ToArray()
                           };

            if (settings.ExportAuditoriumsPlanning)
            {
                planning.StationExamAuditory = provider.GetStationExamAuditory(item).ToDto().Where(x => exams.Contains(x.Exam)).ToArray();
                planning.AuditoriumBunch = provider.GetAuditoriumBunch(item, exams);
                planning.AuditoriumInBunch = provider.GetAuditoriumInBunch(item, exams);
            }

            if (settings.ExportParticipantsPlanning)
            {
                planning.ParticipantsExamsOnStation = provider.GetParticipantsExamsOnStation(item).ToDto().Where(x => exams.Contains(x.Exam)).ToArray();
                // Exam places are taken as the provider returns them, with no exam filter applied
                // here.
                planning.ParticipantsExamPlacesOnStation = provider.GetParticipantsExamPlacesOnStation(item);
            }

            if (settings.ExportPpeWorkersPlanning)
                planning.StationWorkerOnExam = provider.GetStationWorkerOnExam(item).ToDto().Where(x => exams.Contains(x.Exam)).ToArray();

            if (settings.ExportExperts)
                planning.ExpertsExams = provider.GetExpertsExamses(item, new HashSet<ExpertsDto>(experts)).Where(x => exams.Contains(x.Exam)).ToArray();

            return planning;
        }

        /// <summary>
        /// Справочники пакета.
        /// </summary>
        private static ExportDataDictionaryEntity CollectDictionary(ExporterAbstractDataProvider provider)
        {
            // Built once per run in ExportBegin and shared by every package.
            return new ExportDataDictionaryEntity
                   {
                       SchemeVersions = provider.GetSchemeVersions(),
                       DocumentTypes = provider.GetDocumentTypes(),
                       Regions = provider.GetRegions(),
                       EducationKinds = provider.GetEducationKinds(),
                       EducationTypes = provider.GetEducationTypes(),
                       SchoolProperties = provider.GetSchoolProperties(),
                       SchoolKinds = provider.GetSchoolKinds(),
                       SchoolTypes = provider.GetSchoolTypes(),
                       Subjects = provider.GetSubjects(),
                       Exams = provider.GetExams(),
                       Waves = provider.GetWaves(),
                       ExpertCategories = provider.GetExpertCategories(),
                       ParticipantCategory = provider.GetParticipantCategories(),
                       OrganizationRoles = provider.GetOrganizationRoles(),
                       SWorkerPositions = provider.GetSWorkerPositions(),
                       SWorkerRoles = provider.GetSWorkerRoles(),
                       TownTypes = provider.GetTownTypes(),
                       Township = provider.GetTownships(),
                       StreetTypes = provider.GetStreetTypes(),
                       AddressTypes = provider.GetAddressTypes(),
                       BuildingTypes = provider.GetBuildingTypes(),
                       LocalityTypes = provider.GetLocalityTypes(),
                       TimeZones = provider.GetTimeZones(),
                       Citizenships = provider.GetCitizenships(),
                       Study = provider.GetStudy(),
                       ExamTechnologies = provider.GetExamTechnologies(),
                       AppealConditions = provider.GetAppealConditions(),
                       AppealTypes = provider.GetAppealTypes(),
                       CertificateStatuses = provider.GetCertificateStatuses(),
                       ProcessConditions = provider.GetProcessConditions(),
                       RegionRequisites = provider.GetRegionRequisites(),
                       SearchTemplates = provider.GetSearchTemplates(),
                       StationFormsFieldsHelper = provider.GetStationFormsFieldsHelper()
                   };
        }

        /// <summary>
        /// Отправитель пакета — уровень этой установки (ОО, МСУ или РЦОИ), как его ждёт импорт.
        /// </summary>
        private SenderInfo CreateSender(ExportSettings settings, CurrentRegionDto region)
        {
            // Version is the executing assembly's version. ExportDate is read once here and reused
            // for the file name and the journal.
            var sender = new SenderInfo
                         {
                             SenderMOYO = Key.MOYO,
                             SenderOY = Key.OY,
                             ExportSettings = settings,
                             Version = Assembly.GetExecutingAssembly().GetName().Version.ToString(),
                             ExportDate = DateTimeService.Now
                         };

            // The school check comes first, then the government check. Anything else is exported
            // as the regional centre, using the region's code and id.
            if (Key.IsSchool)
            {
                sender.SenderType = ImportSenderType.School;
                sender.SenderCode = Key.OY.SchoolCode.ToString();
                sender.SenderId = Key.OYId;
                sender.SenderName = Key.OY.SchoolName;
            }
            else if (Key.IsMoyo)
            {
                sender.SenderType = ImportSenderType.Moyo;
                sender.SenderCode = Key.MOYO.GovernmentCode.ToString();
                sender.SenderId = Key.MOYOId;
                sender.SenderName = Key.MOYO.GovernmentName;
            }
            else
            {
                sender.SenderType = ImportSenderType.Valnoren;
                sender.SenderCode = Key.RegionCode.ToString();
                sender.SenderId = Key.Region;
                // When the provider returned no current region, the sender has no name.
                sender.SenderName = region != null ? region.Name : null;
            }

            return sender;
        }

        /// <summary>
        /// Запись журнала экспорта о пакете.
        /// </summary>
        private void WriteJournal(IExportObjectId item, KeyCode receiver, ExportDataObjectEntity sbor, SenderInfo sender, string packagePath)
        {
            var journal = new ExportJournal();
            // With no logged-in user the journal records "undefined".
            var user = this.UserPrincipal.User;
            journal.CreatorFIO = user != null ? user.UserName : "undefined";
            journal.ExportDate = sender.ExportDate;
            journal.ReceiverType = this.View.Receiver;
            // The journal stores the exported object's id, not an id taken from the receiver key.
            journal.ReceiverId = item.Id;

            // Same three-way choice as PackageFileName, so the journal and the file name name the
            // same receiver.
            if (receiver.IsSchool)
            {
                journal.ReceiverCode = receiver.OY.SchoolCode;
                journal.ReceiverName = receiver.OY.SchoolName;
            }
            else if (receiver.IsMoyo)
            {
                journal.ReceiverCode = receiver.MOYO.GovernmentCode;
                journal.ReceiverName = receiver.MOYO.GovernmentName;
            }
            else
            {
                journal.ReceiverCode = receiver.RegionCode;
                journal.ReceiverName = sbor.CurrentRegion != null ? sbor.CurrentRegion.Name : null;
            }

            var file = new FileInfo(packagePath);
            journal.ExportFileName = file.Name;
            journal.ExportFileSize = file.Length;
            journal.ExportResult = JournalResultEnum.Success;

            // The counts are read from the arrays collected for this package.
            journal.MOYOCount = sbor.Governments.Length;
            journal.YOCount = sbor.Schools.Length;
            journal.ParticipantsCount = sbor.Participants.Length;
            journal.StationsCount = sbor.Stations.Length;
            journal.StationWorkersCount = sbor.StationWorkers.Length;

            ExportJournal.InsertEntryInJournal(journal);
        }

        /// <summary>
        /// Имя пакета: регион, отправитель, получатель и время выгрузки, расширение — то, что ищет
        /// импорт (*.dat). Пример: 77_12_345_20240501_101500.dat.
        /// </summary>
        private static string PackageFileName(SenderInfo sender, KeyCode receiver, DateTime exportDate)
        {
            // The receiver's code is its school code, its government code, or the region code,
            // depending on the key.
            var receiverCode = receiver.IsSchool
                                   ? receiver.OY.SchoolCode.ToString()
                                   : receiver.IsMoyo ? receiver.MOYO.GovernmentCode.ToString() : receiver.RegionCode.ToString();

            // The region is padded to two digits. For example, region 7, sender code 12 and
            // receiver 345 give 07_12_345_ followed by the export date and time as
            // yyyyMMdd_HHmmss, with the .dat extension.
            return string.Format("{0:00}_{1}_{2}_{3:yyyyMMdd_HHmmss}.dat", receiver.RegionCode, sender.SenderCode, receiverCode, exportDate);
        }

        /// <summary>
        /// Экзамены пакета: выбранные, а если не выбраны — все.
        /// </summary>
        private static HashSet<int> ExportedExams(ExportSettings settings)
        {
            // An empty selection means every exam in the database, identified by ExamGlobalID.
            return settings.ExportedExamsIds.Count > 0
                       ? settings.ExportedExamsIds
                       : new HashSet<int>(DatExams.FindAll().Select(x => x.ExamGlobalID));
        }

        /// <summary>
        /// Collects the given ids into a set, dropping duplicates, for the provider's matrix
        /// queries.
        /// </summary>
        private static HashSet<Guid> Ids(IEnumerable<Guid> ids)
        {
            return new HashSet<Guid>(ids);
        }

        #endregion

        #region Services

        /// <summary>
        /// Свойство key.
        /// </summary>
        public IKeyCode Key
        {
            // Resolved from the container on every access, so the installation's current key is
            // read each time.
            get { return WinsdorContainer.GetContainer.Resolve<IKeyCode>(); }
        }

        /// <summary>
        /// Свойство userPrincipal.
        /// </summary>
        public IUserPrincipal UserPrincipal
        {
            get { return WinsdorContainer.GetContainer.Resolve<IUserPrincipal>(); }
        }

        private static ICompressFiles Compress
        {
            get { return WinsdorContainer.GetContainer.Resolve<ICompressFiles>(); }
        }

        private static ISerializer Serializer
        {
            get { return WinsdorContainer.GetContainer.Resolve<ISerializer>(); }
        }

        private static IProgressBarService ProgressBar
        {
            get { return WinsdorContainer.GetContainer.Resolve<IProgressBarService>(); }
        }

        /// <summary>
        /// Resolved on every call; ExportItem calls it once for the work folder and once for each
        /// file name.
        /// </summary>
        private static IFolderService FolderService()
        {
            return WinsdorContainer.GetContainer.Resolve<IFolderService>();
        }

        /// <summary>
        /// Gives the export moment used by CreateSender.
        /// </summary>
        protected static IDateTimeService DateTimeService
        {
            get { return WinsdorContainer.GetContainer.Resolve<IDateTimeService>(); }
        }

        #endregion
    }
}
