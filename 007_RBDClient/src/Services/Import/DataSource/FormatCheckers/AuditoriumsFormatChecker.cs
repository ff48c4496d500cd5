/*
 * Checks imported auditorium records against each other and against the database, marking bad
 * records broken and attaching warnings to them and to their stations. Check runs the validator on
 * active auditoriums, then runs the per-station duplicate-code check if any remain, compares
 * changes unless the sender is Client, and always ends with the code-length check. The six
 * appointment checks share one pattern: each returns an empty set for GvaImport and Client
 * senders, and otherwise collects findings as tuples, some also flagging records. All state is
 * shared through DataSourceManager.DataSource and WizardSettings.Sender, and every method reads
 * and writes those collections in place.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Castle.ActiveRecord;
using Castle.ActiveRecord.Queries;
using TORNETOR.Client.Dto;
using TORNETOR.Client.Dto.Interfaces;
using NHibernate.Transform;
using RBD.Client.Common.Entity.StationEntities;
using RBD.Client.Domain;
using RBD.Client.Domain.DtoQueries;
using RBD.Client.Domain.Queryes;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.DataSource.FormatCheckers.Base;
using RBD.Client.Services.Import.DataSource.FormatCheckers.CheckersExtensions;
using RBD.Client.Services.Import.DataSource.FormatCheckers.Validators;
using RBD.Common.Enums;

namespace RBD.Client.Services.Import.DataSource.FormatCheckers
{
    using RBD.Client.Common.Entity;

    /// <summary>
    /// Класс для проверки данных по аудиториям
    /// </summary>
    public partial class AuditoriumsFormatChecker : FormatCheckerBase
    {
        /// <summary>
        /// Основная функция проверок
        /// </summary>
        public override void Check()
        {
            // Validate runs once and ToArray fixes its result, so the emptiness test and the
            // change comparison below work on the same set without running the filter again.
            var auditoriumsToValidate = DataSourceManager.DataSource.Auditoriums
                .Where(ActiveImportEntityFilter)
                .Validate().ToArray();
            // The duplicate check loads every auditorium row from the database, so it is skipped
            // when nothing active is left to validate.
            if (auditoriumsToValidate.Any())
            {
                CheckUniqueCodeAuditoriumsOnStation();
            }
            // Changes are compared against stored data for every sender except Client.
            if (WizardSettings.Sender != ImportSenderType.Client)
            {
                auditoriumsToValidate.CheckChanged();
            }
            // Runs whatever the earlier steps found, including when no auditorium passed the
            // filter, because it reads the whole collection and not just the validated set.
            CheckInvalidCodes();
        }


        /// <summary>
        /// Проверка общая с валидатором дубликатов
        /// </summary>
        public static void CheckUniqueCodeAuditoriumsOnStation()
        {
            // Candidates are visible, undeleted, ready records that are either new or whose
            // database copy is marked deleted. The query is deferred, so it is re-read against the
            // collection each time it is used below.
            var items = DataSourceManager.DataSource.Auditoriums
                .Where(c => c.IsNotBrokenHidden && !c.IsDeletedPermanently && !c.IsDeleted
                    && c.ReadyToProcess && (c.IsNew || (c.DbItem != null && ((DtoBase)c.DbItem).IsDeleted)));

            // Becomes true as soon as any station with a duplicate code is processed, and decides
            // whether the refresher runs near the end.
            var isRefreshed = false;

            // Holds code and station pairs for one pass at a time. How far identical pairs
            // collapse depends on the equality of AuditoriumCodeStationEntity; the grouping below
            // counts whatever entries remain.
            var stationsAndCodes = new HashSet<AuditoriumCodeStationEntity>();
            // Reads every database auditorium row with DeleteType 0, taking id, code and station;
            // AliasToBean fills entity properties from these column aliases by name.
            var entityAudAll = new SimpleQuery<AuditoriumCodeStationEntity>(typeof(RbdStations),
                QueryLanguage.Sql,
                @"SELECT DISTINCT AuditoriumID, AuditoriumCode, StationID 
                  FROM rbd_Auditoriums WHERE DeleteType = 0");
            entityAudAll.SetResultTransformer(Transformers.AliasToBean(typeof(AuditoriumCodeStationEntity)));
            // Runs the SQL through the RbdStations ActiveRecord type; the rows are used by both
            // passes below.
            var rrAuditoriumAll = entityAudAll.Execute();
            // Ids of auditoriums being deleted by this import, soft or permanent. Their database
            // rows leave the first pass, so a code freed by a deletion is not counted against a
            // new record, and form the second pass.
            var deletedAuditoriumsIds = new HashSet<Guid>();

            deletedAuditoriumsIds.UnionWith(DataSourceManager.DataSource.Auditoriums
                .Where(c => c.IsNotBrokenHidden && (c.IsDeletedPermanently || c.IsDeleted) && c.ReadyToProcess).Select(c => c.DtoId));

            // Database rows that will still exist after the import.
            var otherAuds = rrAuditoriumAll.Where(c => !deletedAuditoriumsIds.Contains(c.AuditoriumID)).ToArray();

            // First pass: surviving database codes.
            stationsAndCodes.UnionWith(otherAuds.Select(c =>
                new AuditoriumCodeStationEntity
                    {
                        AuditoriumCode = c.AuditoriumCode,
                        StationId = c.StationId
                    }));
            // Plus the candidate import codes, so clashes are found both within the import and
            // against the database.
            stationsAndCodes.UnionWith(items.Select(c =>
                new AuditoriumCodeStationEntity
                    {
                        AuditoriumCode = c.Item.AuditoriumCode,
                        StationId = c.Item.Station
                    }));
            
            var duplicatedAuditoriumsStationsIds = new HashSet<Guid>();

            // Groups on trimmed, lower-cased code plus station; a group of more than one is a
            // clash. Example: database code "0101" and new " 0101" on station S both become "0101"
            // for S, giving a group of two.
            var auditoriumsStationsCodes = stationsAndCodes
                .GroupBy(c => new
                    {
                        AuditoriumCode = c.AuditoriumCode.Trim().ToLower(),
                        c.StationId
                    }).Where(g => g.Count() > 1)
                .Select(g => g.Key);
            // Only the station ids are kept here; the clashing codes stay in the deferred query,
            // which is re-run for each lookup below.
            duplicatedAuditoriumsStationsIds.UnionWith(
                auditoriumsStationsCodes.Select(c => c.StationId).Distinct());
            
            // Only stations present in the import are walked, so a clash on a station not loaded
            // into the data source gets no warnings.
            var stations = DataSourceManager.DataSource.Stations
                .Where(c => duplicatedAuditoriumsStationsIds.Contains(c.DtoId));
            foreach (var station in stations)
            {
                isRefreshed = true;
                // The key code is lower-cased and trimmed, and this match compares the room code
                // in the same form, so codes that differ only by case or spaces are picked up.
                var audsDuplicates = DataSourceManager.DataSource.Auditoriums
                    .Where(c => c.Item.Station == station.DtoId && c.Item.AuditoriumCode != null &&
                        auditoriumsStationsCodes.Where(x => x.StationId == station.DtoId)
                            .Select(x => x.AuditoriumCode).Contains(c.Item.AuditoriumCode.Trim().ToLower()))
                    .OrderBy(c => c.Item.AuditoriumCode)
                    .ToList();
                // Every import auditorium of this station carrying a clashing code is broken,
                // whether it is new or already existed, and the station gets one warning per such
                // auditorium plus the critical-format flag.
                foreach (var item in audsDuplicates)
                {
                    item.IsBroken = true;
                    item.AddWarning("Дубликат кода в рамках ППЭ", false);
                    station.IsCryticalFormat = true;
                    station.AddWarning("Исключена аудитория с дубликатом кода: " + item.Item.AuditoriumCode, false);
                }
            }
            // Second pass reuses the set: database rows being deleted plus the same candidates. A
            // clash here means a new record reuses the code of one being deleted, so the two are
            // linked rather than broken.
            stationsAndCodes.Clear();
            stationsAndCodes.UnionWith(rrAuditoriumAll.Where(c => deletedAuditoriumsIds.Contains(c.AuditoriumID)).Select(c  =>
                new AuditoriumCodeStationEntity
                    {
                        AuditoriumCode = c.AuditoriumCode,
                        StationId = c.StationId
                    }));
            stationsAndCodes.UnionWith(items.Select(c =>
                new AuditoriumCodeStationEntity
                    {
                        AuditoriumCode = c.Item.AuditoriumCode,
                        StationId = c.Item.Station
                    }));

            var auditoriumsStationsCodes1 = stationsAndCodes
                .GroupBy(c => new
                    {
                        AuditoriumCode = c.AuditoriumCode.Trim().ToLower(),
                        c.StationId
                    }).Where(g => g.Count() > 1)
                .Select(g => g.Key);
            // Example: a deleted room with code "12" and a new " 12" on station S form one group,
            // so the new one lists the deleted one and the deleted one lists the new one.
            foreach (var item in auditoriumsStationsCodes1)
            {
                // Venue match, and the room code in the key's lower-cased, trimmed form. Each new
                // room lists every deleted room with the same code, and each deleted room lists
                // every new one.
                var exceptedAudsDuplicates = DataSourceManager.DataSource.Auditoriums
                    .Where(c => c.IsNew
                             && c.Item.Station == item.StationId
                             && c.Item.AuditoriumCode != null && c.Item.AuditoriumCode.Trim().ToLower() == item.AuditoriumCode).ToList();
                var exceptedAudsDeletedDuplicates = DataSourceManager.DataSource.Auditoriums
                    .Where(c => c.IsDeleted
                             && c.Item.Station == item.StationId
                             && c.Item.AuditoriumCode != null && c.Item.AuditoriumCode.Trim().ToLower() == item.AuditoriumCode).ToList();
                // New rooms are warned about the deleted room with their code.
                foreach (var exceptedItem in exceptedAudsDuplicates)
                {
                    exceptedItem.AddWarning("Найдена удаляемая аудитория с дубликатом кода: " +
                                            exceptedItem.Item.AuditoriumCode, false);
                    exceptedItem.SwitchedEntities.AddRange(exceptedAudsDeletedDuplicates);
                }
                // Deleted rooms are warned about the new room with their code; both lists come
                // from the same group, so the links run both ways.
                foreach (var exceptedItem in exceptedAudsDeletedDuplicates)
                {
                    exceptedItem.AddWarning("Найдена новая аудитория с дубликатом кода: " +
                                            exceptedItem.Item.AuditoriumCode, false);
                    exceptedItem.SwitchedEntities.AddRange(exceptedAudsDuplicates);
                }
            }
            
            // Runs this refresher pass only when the first pass broke at least one record.
            if (isRefreshed)
                DataSourceManager.Refreshers.Auditoriums.ProcessDeletedBlockedHidden();

            // Обработка отстутсвующих аудиторий в ППЭ
            var deletedAuditciumVirtualIds = new HashSet<AuditoriumSurrogateKey>(DataSourceManager.DataSource.Auditoriums
                .Where(c => c.Item.AuditoriumCodeInt == 7777 && c.ImportSource.SourceType == SourceType.ExamSchedule)
                .Select(c => c.Item.AuditoriumSurrogateKey));
            // Collects surrogate keys of exam-schedule auditoriums whose numeric code equals 7777;
            // the set drops repeated keys, and the refresher is called only when at least one is
            // found.
            if (deletedAuditciumVirtualIds.Any())
                DataSourceManager.Refreshers.Auditoriums.ProcessDeletedByStaffAuditorium(deletedAuditciumVirtualIds);
        }

        /// <summary>
        /// Проверка на аудиторию с неверным кодом - только длина
        /// (все остальное проверяется при создании)
        /// </summary>
        public static void CheckInvalidCodes()
        {
            // Only length is tested: a non-empty code longer than four characters fails, so
            // "12345" is caught and "1234" passes. Permanently deleted records are ignored.
            var itemsFinded = DataSourceManager.DataSource.Auditoriums
                .Where(c => !c.IsDeletedPermanently 
                    && !string.IsNullOrEmpty(c.Item.AuditoriumCode) 
                    && c.Item.AuditoriumCode.Length > 4);
            // The auditorium itself is not marked broken here; only its station is flagged and
            // warned.
            foreach (var item in itemsFinded)
            {
                var station = DataSourceManager.DataSource.Stations
                    .FirstOrDefault(c => c.DtoId == item.Item.Station);
                // An auditorium whose station is not in the import produces no warning.
                if (station != null)
                {
                    station.IsCryticalFormat = true;
                    station.AddWarning("Исключена аудитория с недопустимым кодом: " + item.Item.AuditoriumCode, false);
                }
            }
        }

        /// <summary>
        /// Проверка на назначения аудитории подготовки необщего ЧЯ
        /// </summary>
        /// <returns> набор уникальных кодов ППЭ и аудиторий</returns>
        public static HashSet<Tuple<string, string>> CheckNotPrepareAuditoriumsHavePrepareAppointments()
        {
            // Returns station and auditorium code pairs for non-preparation auditoriums that carry
            // preparation appointments; each such auditorium is also marked to break and warned.
            var result = new HashSet<Tuple<string, string>> ();
            if (WizardSettings.Sender == ImportSenderType.GvaImport || WizardSettings.Sender == ImportSenderType.Client)
                return result;
            //получить назначения на подготовку
            var stationsIds = new HashSet<Guid>();
            // Ids from StationsExams only widen the database query below. The loop still visits
            // just the imported stations, since every one of them is already in this set.
            stationsIds.UnionWith(DataSourceManager.DataSource.Stations.Select(c => c.DtoId));
            stationsIds.UnionWith(DataSourceManager.DataSource.StationsExams.Select(c => c.Item.Station));
            
            var stationExamAuditoryDtos = new HashSet<StationExamAuditoryDto>();
            // Loads stored appointments once for all those stations, before the loop, instead of
            // once per station.
            stationExamAuditoryDtos.UnionWith((StationExamAuditoryDtoQuery.FindDtoAllByStations(stationsIds)));
            
            foreach (var station in DataSourceManager.DataSource.Stations
                .Where(c => stationsIds.Contains(c.DtoId)))
            {
                var stationId = station.DtoId;
                var auditoriumsKeys = new HashSet<AuditoriumSurrogateKey>();
                // Only auditoriums ready to import on this station are checked.
                var auditoriums = DataSourceManager.DataSource.Auditoriums.Where(c => c.Item.Station == stationId && c.ReadyToImport);
                auditoriumsKeys.UnionWith(auditoriums.Select(c => c.Item.AuditoriumSurrogateKey));
                // Appointments for the station are the active imported ones plus stored ones on
                // its auditoriums, minus imported ones marked deleted.
                var stationExamAuditoriums = new HashSet<StationExamAuditoryDto>();
                var saterBySource = DataSourceManager.DataSource.StationExamAuditory
                    .Where(x => x.Item.Station == stationId)
                    .Where(c => !c.IsDeleted && c.ReadyToImport)
                    .Select(c => c.Item);
                stationExamAuditoriums.UnionWith(saterBySource);
                stationExamAuditoriums.UnionWith(stationExamAuditoryDtos.Where(c => auditoriumsKeys.Contains(c.AuditoriumSurrogateKey)));
                var saterBySourceDeleted = DataSourceManager.DataSource.StationExamAuditory
                    .Where(c => c.IsDeleted && c.ReadyToImport)
                    .Select(c => c.Item);
                // The deleted list is not filtered by station, which does not matter for removal.
                // A stored copy is removed only as far as StationExamAuditoryDto equality matches
                // it to the imported item.
                stationExamAuditoriums.ExceptWith(saterBySourceDeleted);
                foreach (var auditoriumKey in auditoriumsKeys)
                {
                    // Surrogate keys must be unique across the whole auditorium collection; two
                    // matches make SingleOrDefault throw.
                    var audititoriumDto = DataSourceManager.DataSource.Auditoriums.SingleOrDefault(c => c.Item.AuditoriumSurrogateKey == auditoriumKey);
                    if (audititoriumDto == null)
                        continue;
                    // Auditorium forms are compared with == here, unlike the ContainsFlag test in
                    // the standard place-count check.
                    if (audititoriumDto.Item.ExamForm == ExamForm.Preparation)
                        continue;
                    // проверить назначения подготовки на аудиторию
                    var saterByAuditorium = stationExamAuditoriums
                        .Where(c => c.AuditoriumSurrogateKey.Equals(auditoriumKey) 
                            && c.IsPreparation).ToArray();
                    // One preparation appointment is enough to flag the auditorium.
                    if (saterByAuditorium.Length > 0)
                    {
                        result.Add(new Tuple<string, string>
                            {
                                X1 = audititoriumDto.Item.StationCode,
                                X2 = audititoriumDto.Item.AuditoriumCode
                            });
                        audititoriumDto.MarkedToBroken = true;
                        audititoriumDto.AddWarning(string.Format("В ППЭ ({0}) аудитория без признака подготовки ({1}) назначена на экзамены аудиторией подготовки",
                                                                audititoriumDto.Item.StationCode,
                                                                audititoriumDto.Item.AuditoriumCode), true);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Проверка на назначения аудитории проведения
        /// </summary>
        /// <returns> набор уникальных кодов ППЭ и аудиторий</returns>
        public static HashSet<Tuple<string, string>> CheckNotExecuteAuditoriumsHaveExecuteAppointments()
        {
            // Same data gathering as the preparation check; flags auditoriums whose form is not
            // Voice but which hold a non-preparation appointment to a voice exam.
            var result = new HashSet<Tuple<string, string>>();
            if (WizardSettings.Sender == ImportSenderType.GvaImport || WizardSettings.Sender == ImportSenderType.Client)
                return result;
            var stationsIds = new HashSet<Guid>();
            stationsIds.UnionWith(DataSourceManager.DataSource.Stations.Select(c => c.DtoId));
            stationsIds.UnionWith(DataSourceManager.DataSource.StationsExams.Select(c => c.Item.Station));
            
            var stationExamAuditoryDtos = new HashSet<StationExamAuditoryDto>();
            stationExamAuditoryDtos.UnionWith((StationExamAuditoryDtoQuery.FindDtoAllByStations(stationsIds)));

            foreach (var station in DataSourceManager.DataSource.Stations
                .Where(c => stationsIds.Contains(c.DtoId)))
            {
                var stationId = station.DtoId;
                var auditoriumsKeys = new HashSet<AuditoriumSurrogateKey>();
                var auditoriums = DataSourceManager.DataSource.Auditoriums.Where(c => c.Item.Station == stationId && c.ReadyToImport);
                auditoriumsKeys.UnionWith(auditoriums.Select(c => c.Item.AuditoriumSurrogateKey));
                var stationExamAuditoriums = new HashSet<StationExamAuditoryDto>();
                var saterBySource = DataSourceManager.DataSource.StationExamAuditory
                    .Where(x => x.Item.Station == stationId)
                    .Where(c => !c.IsDeleted && c.ReadyToImport)
                    .Select(c => c.Item);
                stationExamAuditoriums.UnionWith(saterBySource);
                stationExamAuditoriums.UnionWith(stationExamAuditoryDtos.Where(c => auditoriumsKeys.Contains(c.AuditoriumSurrogateKey)));
                var saterBySourceDeleted = DataSourceManager.DataSource.StationExamAuditory
                    .Where(c => c.IsDeleted && c.ReadyToImport)
                    .Select(c => c.Item);
                stationExamAuditoriums.ExceptWith(saterBySourceDeleted);
                foreach (var auditoriumKey in auditoriumsKeys)
                {
                    var audititoriumDto = DataSourceManager.DataSource.Auditoriums
                        .SingleOrDefault(c => c.Item.AuditoriumSurrogateKey == auditoriumKey);
                    if (audititoriumDto == null)
                        continue;
                    // Auditoriums whose form is exactly Voice may hold such appointments and are
                    // skipped.
                    if (audititoriumDto.Item.ExamForm == ExamForm.Voice)
                        continue;
                    // проверить устные назначения не подготовки на аудиторию
                    var saterByAuditorium = stationExamAuditoriums
                        .Where(c => DatExams.IsVoiceExam(c.Exam)
                            && c.AuditoriumSurrogateKey.Equals(auditoriumKey)
                            && !c.IsPreparation).ToArray();
                    // Flagged auditoriums are added to the result, marked to break and warned, as
                    // in the preparation check.
                    if (saterByAuditorium.Length > 0)
                    {
                        result.Add(new Tuple<string, string>
                            {
                                X1 = audititoriumDto.Item.StationCode,
                                X2 = audititoriumDto.Item.AuditoriumCode
                            });
                        audititoriumDto.MarkedToBroken = true;
                        audititoriumDto.AddWarning(string.Format("В ППЭ ({0}) аудитория без признака проведения ({1}) назначена на экзамены аудиторией проведения",
                                                                audititoriumDto.Item.StationCode,
                                                                audititoriumDto.Item.AuditoriumCode), true);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Проверка на то, что объем назначения не превышает объем аудитории
        /// </summary>
        /// <returns> набор уникальных кодов ППЭ и аудиторий</returns>
        public static HashSet<Tuple<string, int, int, string>> CheckStandartAppointmentVolumeMoreThentAuditoriumVolume()
        {
            // Same data gathering as the checks above; compares an auditorium's busiest exam date
            // against its actual place count. It only reports: nothing is marked or warned.
            var result = new HashSet<Tuple<string, int, int, string>>();
            if (WizardSettings.Sender == ImportSenderType.GvaImport || WizardSettings.Sender == ImportSenderType.Client)
                return result;
            var stationsIds = new HashSet<Guid>();
            stationsIds.UnionWith(DataSourceManager.DataSource.Stations.Select(c => c.DtoId));
            stationsIds.UnionWith(DataSourceManager.DataSource.StationsExams.Select(c => c.Item.Station));
            
            var stationExamAuditoryDtos = new HashSet<StationExamAuditoryDto>();
            stationExamAuditoryDtos.UnionWith((StationExamAuditoryDtoQuery.FindDtoAllByStations(stationsIds)));

            foreach (
                var audGroup in
                    DataSourceManager.DataSource.Stations
                    .Where(c => stationsIds.Contains(c.DtoId)))
            {
                var stationId = audGroup.DtoId;
                var auditoriumsKeys = new HashSet<AuditoriumSurrogateKey>();
                var auditoriums = DataSourceManager.DataSource.Auditoriums.Where(c => c.Item.Station == stationId && c.ReadyToImport);
                auditoriumsKeys.UnionWith(auditoriums.Select(c => c.Item.AuditoriumSurrogateKey));
                var stationExamAuditoriums = new HashSet<StationExamAuditoryDto>();
                var saterBySource = DataSourceManager.DataSource.StationExamAuditory
                    .Where(c => c.Item.Station == stationId)
                    .Where(c => !c.IsDeleted && c.ReadyToImport)
                    .Select(c => c.Item);
                stationExamAuditoriums.UnionWith(saterBySource);
                stationExamAuditoriums.UnionWith(stationExamAuditoryDtos.Where(c => auditoriumsKeys.Contains(c.AuditoriumSurrogateKey)));
                var saterBySourceDeleted = DataSourceManager.DataSource.StationExamAuditory
                    .Where(c => c.IsDeleted && c.ReadyToImport)
                    .Select(c => c.Item);
                stationExamAuditoriums.ExceptWith(saterBySourceDeleted);
                foreach (var auditoriumKey in auditoriumsKeys)
                {
                    var audititoriumDto = DataSourceManager.DataSource.Auditoriums
                        .SingleOrDefault(c => c.Item.AuditoriumSurrogateKey == auditoriumKey);
                    if (audititoriumDto == null)
                        continue;
                    // Any auditorium whose form contains the Voice flag is left to the verbal
                    // check.
                    if (audititoriumDto.Item.ExamForm.ContainsFlag(ExamForm.Voice))
                    {
                        continue;
                    }

                    // Sums non-voice appointment places per exam date and keeps the largest sum.
                    // Example: date A has 10 and 15, date B has 20, giving 25; with
                    // PlacesCountFact 24 the tuple is (station, 25, 24, code).
                    var audMoreThenVolume = stationExamAuditoriums
                        .Where(c => c.AuditoriumSurrogateKey.Equals(auditoriumKey))
                        .Select(x => new { Sea = x, Exam = DatExams.Find(x.Exam) })
                        .Where(c => !c.Exam.IsVoice)
                        .GroupBy(x => x.Exam.ExamDate, x => x.Sea.PlacesCount)
                        .Select(x => x.Sum())
                        .OrderByDescending(x => x)
                        .FirstOrDefault();
                    // With no appointments FirstOrDefault yields 0, which never exceeds a
                    // non-negative capacity.
                    if (audMoreThenVolume > audititoriumDto.Item.PlacesCountFact)
                    {
                        result.Add(new Tuple<string, int, int, string>
                        {
                            X1 = audititoriumDto.Item.StationCode,
                            X2 = audMoreThenVolume,
                            X3 = audititoriumDto.Item.PlacesCountFact,
                            X4 = audititoriumDto.Item.AuditoriumCode
                        });
                    }
                }
                
            }
            return result;
        }

        /// <summary>
        /// Проверка на то, что объем устного назначения не превышает устный объем аудитории
        /// </summary>
        /// <returns> набор уникальных кодов ППЭ и аудиторий</returns>
        public static HashSet<Tuple<string, int, int, string>> CheckVerbalAppointmentVolumeMoreThentAuditoriumVolume()
        {
            // Same data gathering; compares the busiest date's non-preparation voice places
            // against the voice capacity that PreparationAuditoryVolumePolicy derives from the
            // auditorium's verbal place count.
            var result = new HashSet<Tuple<string, int, int, string>>();
            if (WizardSettings.Sender == ImportSenderType.GvaImport || WizardSettings.Sender == ImportSenderType.Client)
                return result;
            var stationsIds = new HashSet<Guid>();
            stationsIds.UnionWith(DataSourceManager.DataSource.Stations.Select(c => c.DtoId));
            stationsIds.UnionWith(DataSourceManager.DataSource.StationsExams.Select(c => c.Item.Station));
            
            var stationExamAuditoryDtos = new HashSet<StationExamAuditoryDto>();
            stationExamAuditoryDtos.UnionWith((StationExamAuditoryDtoQuery.FindDtoAllByStations(stationsIds)));

            foreach (
                var audGroup in
                    DataSourceManager.DataSource.Stations
                    .Where(c => stationsIds.Contains(c.DtoId)))
            {
                var stationId = audGroup.DtoId;
                var auditoriumsKeys = new HashSet<AuditoriumSurrogateKey>();
                var auditoriums = DataSourceManager.DataSource.Auditoriums.Where(c => c.Item.Station == stationId && c.ReadyToImport);
                auditoriumsKeys.UnionWith(auditoriums.Select(c => c.Item.AuditoriumSurrogateKey));
                var stationExamAuditoriums = new HashSet<StationExamAuditoryDto>();
                var saterBySource = DataSourceManager.DataSource.StationExamAuditory
                    .Where(c => c.Item.Station == stationId)
                    .Where(c => !c.IsDeleted && c.ReadyToImport)
                    .Select(c => c.Item);
                stationExamAuditoriums.UnionWith(saterBySource);
                stationExamAuditoriums.UnionWith(stationExamAuditoryDtos.Where(c => auditoriumsKeys.Contains(c.AuditoriumSurrogateKey)));
                var saterBySourceDeleted = DataSourceManager.DataSource.StationExamAuditory
                    .Where(c => c.IsDeleted && c.ReadyToImport)
                    .Select(c => c.Item);
                stationExamAuditoriums.ExceptWith(saterBySourceDeleted);
                foreach (var auditoriumKey in auditoriumsKeys)
                {
                    // Unlike the other checks, broken auditoriums are skipped when looking up the
                    // key.
                    var audititoriumDto = DataSourceManager.DataSource.Auditoriums
                        .SingleOrDefault(c => c.Item.AuditoriumSurrogateKey == auditoriumKey && !c.IsBroken);
                    if (audititoriumDto == null)
                        continue;

                    // проверить назначения не подготовки на аудиторию
                    int verbalAudMoreThenVolume = 0;
                    //устный зависит от формы экзамена
                    if (audititoriumDto.Item.ExamForm == ExamForm.Voice)
                    {
                        // Sums only non-preparation voice-exam places per date and keeps the
                        // largest. Example: dates with 6 and 9 places give 9.
                        verbalAudMoreThenVolume = stationExamAuditoriums
                            .Where(c => c.AuditoriumSurrogateKey.Equals(auditoriumKey))
                            .Where(x => !x.IsPreparation)
                            .Select(x => new {Sea = x, Exam = DatExams.Find(x.Exam)})
                            .Where(c => c.Exam.IsVoice)
                            .GroupBy(x => x.Exam.ExamDate, x => x.Sea.PlacesCount)
                            .Select(x => x.Sum())
                            .OrderByDescending(x => x)
                            .FirstOrDefault();
                    }
                    // For forms other than exactly Voice the load stays 0, so they can only be
                    // reported if the policy yields a negative capacity.
                    if (verbalAudMoreThenVolume > PreparationAuditoryVolumePolicy.GetAuditoriumVoiceVolume(audititoriumDto.Item.VerbalPlacesCountFact))
                    {
                        result.Add(new Tuple<string, int, int, string>
                        {
                            X1 = audititoriumDto.Item.StationCode,
                            X2 = verbalAudMoreThenVolume,
                            X3 = PreparationAuditoryVolumePolicy.GetAuditoriumVoiceVolume(audititoriumDto.Item.VerbalPlacesCountFact),
                            X4 = audititoriumDto.Item.AuditoriumCode
                        });
                        // Warns the auditorium but does not mark it broken; the reported capacity
                        // is the policy result, not the raw verbal place count.
                        audititoriumDto.AddWarning($"В ППЭ ({audititoriumDto.Item.StationCode}) назначено устных мест ({verbalAudMoreThenVolume}) больше устной вместимости ({PreparationAuditoryVolumePolicy.GetAuditoriumVoiceVolume(audititoriumDto.Item.VerbalPlacesCountFact)}) аудитории ({audititoriumDto.Item.AuditoriumCode})", true);
                    }
                }
                
            }
            return result;
        }

        /// <summary>
        /// Помещает в результат коды ППЭ у тех успных назначений, у которых в файле StationsExams две записи на один уникальный
        /// код экзамена, аудитории, формы и он устный
        /// </summary>
        /// <returns>Набор кодов ППЭ с наложением двойных назначений на устный экзамен</returns>
        public static HashSet<Tuple<string, string, int>> CheckDoubleAuditoriumAppointmentOnVerbalExam()
        {
            // Reports voice-exam appointments from the exam schedule that clash with a stored
            // voice appointment on the same date and auditorium but with the opposite preparation
            // setting.
            var result = new HashSet<Tuple<string, string, int>>();
            if (WizardSettings.Sender == ImportSenderType.GvaImport || WizardSettings.Sender == ImportSenderType.Client)
                return result;

            // Candidates are ready, not excluded, voice-exam appointments whose source is the exam
            // schedule.
            var examAuditoriesToValidate =
                DataSourceManager.DataSource.StationExamAuditory.Where(
                    x => x.ReadyToImport && !x.IsExcluded && DatExams.IsVoiceExam(x.Item.Exam) && x.ImportSource.SourceType==SourceType.ExamSchedule).
                        Select(x => x.Item).ToList();
            // Existing appointments are those not being imported that already have a database id.
            var existExamAuditories =
                DataSourceManager.DataSource.StationExamAuditory.Where(
                    x => !x.ReadyToImport && DatExams.IsVoiceExam(x.Item.Exam) && x.IdInDb != Guid.Empty).Select(
                        x => x.Item).ToList();

            // Each candidate is compared with every existing appointment, so the cost grows with
            // the product of the two list sizes.
            foreach (var examAuditory in examAuditoriesToValidate)
            {
                if (
                    existExamAuditories.Any(
                        x =>
                        x.StationExamDto.ExamDto.ExamDate == examAuditory.StationExamDto.ExamDto.ExamDate &&
                        x.AuditoriumSurrogateKey == examAuditory.AuditoriumSurrogateKey &&
                        x.IsPreparation != examAuditory.IsPreparation))
                {
                    // The tuple holds exam name, auditorium code and station code; records are not
                    // marked or warned.
                    result.Add(new Tuple<string, string, int>()
                    {
                        X1 = examAuditory.ExamName,
                        X2 = examAuditory.AuditoriumCode,
                        X3 = examAuditory.StationDto.StationCode
                    });
                }
            }
            return result;
        }

        /// <summary>
        /// Помещает в результат коды ППЭ у тех назначений, у которых на одну аудиторию и дату
        /// уже есть назначение на экзамен другой формы (устный и не устный)
        /// </summary>
        /// <returns>Набор кодов ППЭ с наложением назначений на экзамены разной формы</returns>
        public static HashSet<Tuple<string, string, int>> CheckDoubleAuditoriumAppointmentOnDiffExamForm()
        {
            // Same comparison as the verbal double check, but over appointments of any exam,
            // flagging a clash when exactly one of the two exams is a voice exam.
            var result = new HashSet<Tuple<string, string, int>>();
            if (WizardSettings.Sender == ImportSenderType.GvaImport || WizardSettings.Sender == ImportSenderType.Client)
                return result;

            var examAuditoriesToValidate =
                DataSourceManager.DataSource.StationExamAuditory.Where(
                    x => x.ReadyToImport && !x.IsExcluded && x.ImportSource.SourceType == SourceType.ExamSchedule).
                        Select(x => x.Item).ToList();
            var existExamAuditories =
                DataSourceManager.DataSource.StationExamAuditory.Where(
                    x => !x.ReadyToImport  && x.IdInDb != Guid.Empty).Select(
                        x => x.Item).ToList();

            foreach (var examAuditory in examAuditoriesToValidate)
            {
                // Example: a stored written exam and a new voice exam on the same date and
                // auditorium give false for the equality test, so the negation reports the pair.
                if (
                    existExamAuditories.Any(
                        x =>
                        x.StationExamDto.ExamDto.ExamDate == examAuditory.StationExamDto.ExamDto.ExamDate &&
                        x.AuditoriumSurrogateKey == examAuditory.AuditoriumSurrogateKey &&
                        !(DatExams.IsVoiceExam(x.Exam) == DatExams.IsVoiceExam(examAuditory.Exam))))
                {
                    result.Add(new Tuple<string, string, int>()
                    {
                        X1 = examAuditory.ExamName,
                        X2 = examAuditory.AuditoriumCode,
                        X3 = examAuditory.StationDto.StationCode
                    });
                }
            }
            return result;
        }

        /// <summary>
        /// Название
        /// </summary>
        public override string Name
        {
            get 
            {
                // The count covers the whole auditorium collection, including deleted and broken
                // records.
                return
                    string.Format("Аудитории (Кол-во: {0})",
                                  DataSourceManager.DataSource.Auditoriums.Count);
            }
        }
    }
}
