/*
 * Extension methods on an import data source that work out the actual seat and auditorium counts
 * for exam stations, then check those counts against the assigned participant numbers.
 * PopulateAuditoriumsAndPlacesInFact builds a per-auditorium fact list, either from loaded place
 * rows (file exchange sender) or from RbdStations. It then writes counts onto each auditorium and
 * totals onto each loaded station. CheckAuditoriumFactPlaces reads the PlacesCountFact and
 * VerbalPlacesCountFact values written by the first method, so it must run after it. It sets or
 * clears MarkedToBroken with a warning.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORNETOR.Client.Dto;
using RBD.Client.Domain;
using RBD.Client.Domain.DtoQueries;
using RBD.Client.Domain.Queryes;
using RBD.Client.Services.Import;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.Common.Entities.UIEntities;
using RBD.Client.Services.Import.DataSource;
using RBD.Client.Services.Import.ImportWizard.Base;
using RBD.Common.Enums;

namespace RBD.Client.Services.Import.Executors.Correctors
{
    public static class StationsCorrector
    {
        /// <summary>
        /// Resolved from the wizard manager container on every access; the class caches no
        /// instance.
        /// </summary>
        public static WizardSettingsManager WizardSettings
        {
            get { return WizardManagers.GetManager.Resolve<WizardSettingsManager>(); }
        }

        /// <summary>
        /// Заполняет количество мест в ППЭ. 
        /// </summary>
        public static void PopulateAuditoriumsAndPlacesInFact(this ImportDataSource dataSource)
        {
            // Ids come from both loaded stations and station-exam links, so a station referenced
            // only by an exam link still gets fact data. The HashSet drops duplicates.
            var stationsIds = new HashSet<Guid>();
            stationsIds.UnionWith(dataSource.Stations.Select(c => c.DtoId));
            stationsIds.UnionWith(dataSource.StationsExams.Select(c => c.Item.Station));

            var factList = new List<StationAuditoryPlacesEntity>();

            // For file exchange, place rows are joined to non-deleted auditoriums of the collected
            // stations by surrogate key and grouped into one entity per auditorium. For example,
            // places A (good, written), B (good, verbal) and C (bad, verbal) give FactPlaces 2 and
            // FactVerbalPlaces 1. Other senders take the counts from RbdStations for the same ids.
            if (WizardSettings.Sender == ImportSenderType.FileExchange)
            {
                //получаем данные по аудиториям из файлов с размещением участников
                factList = dataSource.Places.Where(c => !c.IsDeleted) //все места
                    //привязываем к аудиториям из файла с аудиториями
                    .Join(dataSource.Auditoriums.Where(a => !a.IsDeleted && stationsIds.Contains(a.Item.Station)),
                          p => p.Item.AuditoriumSurrogateKey,
                          a => a.Item.AuditoriumSurrogateKey,
                          (p, a) => new { p, a })
                    .GroupBy(a => new { a.a.Item.AuditoriumSurrogateKey }, p => p.p)
                    .Select(g => new StationAuditoryPlacesEntity
                    {
                        StationID = g.Key.AuditoriumSurrogateKey.Station,
                        AuditoriumCode = g.Key.AuditoriumSurrogateKey.AuditoriumCode,
                        FactPlaces = g.Count(x => !x.IsDeleted && !x.Item.IsBad),
                        FactVerbalPlaces = g.Count(x => !x.IsDeleted & !x.Item.IsBad && x.Item.PlaceType == PlaceType.Verbal)
                    }).ToList();
            }
            else
            {
                //получаем данные по аудиториям из справочника, поскольку в файлах 
                //нет информации по участникам
                factList.AddRange(RbdStations.GetPlacesCountInFact(stationsIds));
            }

            // Only loaded stations receive totals. Ids known only from exam links still
            // contributed to the fact list above.
            foreach (var station in dataSource.Stations.Where(c => stationsIds.Contains(c.DtoId)))
            {
                var stationId = station.DtoId;

                var auditoriumsKeys = new HashSet<AuditoriumSurrogateKey>();
                //ключи аудиторий
                var stationAuditoriumSurrogateKeys = dataSource.Auditoriums.Where(c => c.Item.Station == stationId && c.ReadyToImport);
                // A station's keys are its ready-to-import loaded auditoriums.
                auditoriumsKeys.UnionWith(stationAuditoriumSurrogateKeys.Select(c => c.Item.AuditoriumSurrogateKey));
                // Keys from the fact list are added, so an auditorium known only from places or
                // from RbdStations is also counted.
                auditoriumsKeys.UnionWith(factList.Where(c => c.StationID == stationId).Select(c => c.AuditoriumSurrogateKey));

                int countPlaces = 0, countAudit = 0, countVerbalAud = 0;
                foreach (var auditoriumKey in auditoriumsKeys)
                {
                    // SingleOrDefault throws if two loaded auditoriums share the same surrogate
                    // key, so keys must be unique in the data source.
                    var auditorium = dataSource.Auditoriums.SingleOrDefault(c =>
                        c.Item.AuditoriumSurrogateKey == auditoriumKey);
                    // With no loaded auditorium, counts come wholly from the fact list. A key with
                    // no fact entry adds nothing to the totals.
                    if (auditorium == null) //Аудитории не было изначально, но была назначена в загрузке мест
                    {
                        var stationPlaces = factList.SingleOrDefault(c => c.AuditoriumSurrogateKey == auditoriumKey);
                        if (stationPlaces == null) continue;
                        countPlaces += stationPlaces.FactPlaces;
                        countAudit++;
                        countVerbalAud += stationPlaces.FactVerbalPlaces;
                        continue;
                    }
                    // An auditorium that is not ready to import but already exists in the database
                    // also takes its counts from the fact list and is not rewritten. This branch
                    // is taken before the IsDeleted check.
                    if (!auditorium.ReadyToImport && auditorium.DbItem != null)
                    //пустой ППЭ ретранслировали, поэтому не заполнялся массив аудиторий, 
                    {
                        var stationPlaces = factList.SingleOrDefault(c => c.AuditoriumSurrogateKey == (auditoriumKey));
                        if (stationPlaces == null) continue;
                        countPlaces += stationPlaces.FactPlaces;
                        countAudit++;
                        countVerbalAud += stationPlaces.FactVerbalPlaces;
                        continue;
                    }

                    if (auditorium.IsDeleted)
                        continue;

                    // Only places that are ready to process, not deleted and not bad are counted.
                    // Verbal ones are also counted separately below.
                    var places = dataSource.Places
                        .Where(c => c.Item.AuditoriumSurrogateKey == auditoriumKey)
                        .Where(c => c.ReadyToProcess && !c.IsDeleted && !c.Item.IsBad).ToArray();

                    var count = places.Length;
                    var placesVoice = places.Where(x => x.Item.PlaceType == PlaceType.Verbal).ToArray();
                    var countVoice = placesVoice.Length;

                    var stationPlace = factList.SingleOrDefault(c => c.AuditoriumSurrogateKey == auditoriumKey);

                    // If no usable place rows remain but a fact entry exists, the total comes from
                    // FactPlaces while the verbal count stays at the loaded value. Example: 0
                    // loaded places and FactPlaces 20 give PlacesCountFact 20 and
                    // VerbalPlacesCountFact 0.
                    if (count == 0 && stationPlace != null) //брак
                    {
                        count = stationPlace.FactPlaces;
                    }

                    // These two values are what CheckAuditoriumFactPlaces compares the assigned
                    // places against.
                    auditorium.Item.PlacesCountFact = count;
                    auditorium.Item.VerbalPlacesCountFact = countVoice;

                    //если аудитория больше 25 мест то бракован
                    if (auditorium.Item.PlacesCountFact > 25)
                    {
                        // An auditorium over the limit keeps its written counts but is flagged
                        // broken, gets a warning and is left out of the station totals. For
                        // example, 30 places adds nothing to countPlaces or countAudit.
                        auditorium.IsBroken = true;
                        auditorium.AddWarning(string.Format("Исключена аудитория с вместимостью больше {0} мест: ", 25) + auditorium.Item.AuditoriumCode, false);
                        continue;
                    }

                    // Only auditoriums that reach this point add to the station totals.
                    countPlaces += count;
                    countAudit++;
                    countVerbalAud += countVoice;
                }

                station.Item.AuditoriumsCountFact = countAudit;
                // The needed auditorium count is set equal to the actual count, and sVolume
                // repeats the place total.
                station.Item.AuditoriumsCountNeeded = countAudit; //пока нет данных по потребностям 
                station.Item.PlacesCountFact = countPlaces;
                station.Item.sVolume = countPlaces;
                station.Item.VerbalPlacesCountFact = countVerbalAud;
            }
        }

        public static void CheckAuditoriumFactPlaces(this ImportDataSource dataSource)
        {
            // No checks run for Base or FileExchange senders; every other sender type is checked.
            if(WizardSettings.Sender == ImportSenderType.Base || WizardSettings.Sender == ImportSenderType.FileExchange) return;
            var stationsIds = new HashSet<Guid>();
            stationsIds.UnionWith(dataSource.Stations.Select(c => c.DtoId));
            stationsIds.UnionWith(dataSource.StationsExams.Select(c => c.Item.Station));

            //назначенное количество участников по аудиториям
            var allExamAuditoriumDtos = new HashSet<StationExamAuditoryDto>();
            // Database assignments for all collected stations are fetched once, before the
            // per-station loop.
            allExamAuditoriumDtos.UnionWith(StationExamAuditoryDtoQuery.FindDtoAllByStations(stationsIds));

            //чек
            foreach (var station in dataSource.Stations.Where(c => stationsIds.Contains(c.DtoId)))
            {
                var stationId = station.DtoId;

                //ключи аудиторий работающих ППЭ
                var auditoriumsKeys = new HashSet<AuditoriumSurrogateKey>();
                // Only ready-to-import loaded auditoriums are checked here; keys found only in the
                // fact list are not.
                var stationAuditoriumSurrogateKeys = dataSource.Auditoriums.Where(c => c.Item.Station == stationId && c.ReadyToImport);
                auditoriumsKeys.UnionWith(stationAuditoriumSurrogateKeys.Select(c => c.Item.AuditoriumSurrogateKey));



                //получаем список экзаменов: из загружаемых данных и из БД
                var existExamAuditoriumDtos = new HashSet<StationExamAuditoryDto>();
                // The assignment set starts with the station's loaded rows that are not deleted
                // and are ready to import.
                existExamAuditoriumDtos.UnionWith(dataSource.StationExamAuditory
                    .Where(x=>x.Item.Station == stationId)
                    .Where(x => !x.IsDeleted && x.ReadyToImport)
                    .Select(c => c.Item)
                        );
                // Database rows whose auditorium is among the station's keys are added.
                existExamAuditoriumDtos.UnionWith(allExamAuditoriumDtos
                    .Where(c => auditoriumsKeys.Contains(c.AuditoriumSurrogateKey)));

                // Loaded rows marked deleted are then removed from the set. This filter is not
                // restricted to the current station.
                existExamAuditoriumDtos.ExceptWith(dataSource.StationExamAuditory
                    .Where(c=>c.IsDeleted && c.ReadyToImport)
                    .Select(c => c.Item));

                foreach (var auditoriumKey in auditoriumsKeys)
                {

                    var auditorium =
                        dataSource.Auditoriums.SingleOrDefault(c =>
                            c.Item.AuditoriumSurrogateKey == auditoriumKey);

                    if (auditorium == null) continue;

                    var examAuditoriums = existExamAuditoriumDtos
                        .Where(c=> c.AuditoriumSurrogateKey.Equals(auditoriumKey))
                        .ToArray();

                    var writtenPlaces = examAuditoriums.Where(x => !DatExams.IsVoiceExam(x.Exam)).ToArray();

                    // The written need is the largest PlacesCount among non-voice assignments, not
                    // their sum. For example, assignments of 12 and 15 give 15, and no written
                    // assignments give 0.
                    var placesCountNeeded = writtenPlaces.Length > 0 ? writtenPlaces.Max(x => x.PlacesCount) : 0;
                    var verbalPlaces = examAuditoriums.Where(x => DatExams.IsVoiceExam(x.Exam) && !x.IsPreparation).ToArray();
                    var verbalPlacesCountNeeded = verbalPlaces.Length > 0 ? verbalPlaces.Max(x => x.PlacesCount) : 0;
                    // The verbal need is the largest voice, non-preparation PlacesCount.
                    // PreparationAuditoryVolumePolicy turns it into a workplace count, which is
                    // compared with VerbalPlacesCountFact.
                    var verbalPreparePlacesCountNeeded = PreparationAuditoryVolumePolicy.GetWorkPlaceCount(verbalPlacesCountNeeded);

                    //потребность в подготовке
                    var preparePlaces = examAuditoriums.Where(x => DatExams.IsVoiceExam(x.Exam) && x.IsPreparation).ToArray();
                    // Any positive preparation need requires the auditorium's ExamForm to include
                    // the Preparation flag.
                    var prepareVerbalPlacesCountNeeded = preparePlaces.Length > 0 ? preparePlaces.Max(x => x.PlacesCount) : 0;

                    // The checks are ordered, so only the first failing one marks the auditorium
                    // and adds a warning. For example, PlacesCountFact 10 against a need of 12
                    // triggers this branch, and the verbal checks are skipped.
                    if (placesCountNeeded > auditorium.Item.PlacesCountFact)
                    {
                        auditorium.MarkedToBroken = true;
                        auditorium.AddWarning(
                            string.Format(
                                "В ППЭ ({3}) назначено мест ({1}) больше вместимости ({0}) аудитории ({2})",
                                auditorium.Item.PlacesCountFact, placesCountNeeded,
                                auditorium.Item.AuditoriumCode, auditorium.Item.StationCode), true);
                    }
                    else if (verbalPreparePlacesCountNeeded > auditorium.Item.VerbalPlacesCountFact)
                    {
                        auditorium.MarkedToBroken = true;
                        auditorium.AddWarning(
                            string.Format(
                                "В ППЭ ({3}) назначено рабочих мест ({1}) больше, чем имеется ({0}) аудитории ({2})",
                                auditorium.Item.VerbalPlacesCountFact, verbalPreparePlacesCountNeeded,
                                auditorium.Item.AuditoriumCode, auditorium.Item.StationCode), true);
                    }
                    else if (prepareVerbalPlacesCountNeeded > 0 && !auditorium.Item.ExamForm.ContainsFlag(ExamForm.Preparation))
                    {
                        auditorium.MarkedToBroken = true;
                        auditorium.AddWarning(string.Format("В ППЭ ({0}) аудитория ({1}) назначена на устный экзамен в качестве аудитории подготовки - аудитория не предназначена для подготовки"
                            , auditorium.Item.StationCode, auditorium.Item.AuditoriumCode), true);
                    }
                    else if (auditorium.MarkedToBroken &&
                             placesCountNeeded <= auditorium.Item.PlacesCountFact &&
                             verbalPreparePlacesCountNeeded <= auditorium.Item.VerbalPlacesCountFact)
                    {
                        auditorium.MarkedToBroken = false;
                        auditorium.AddWarning(
                            string.Format("Возврат к загрузке аудитории ({1}) {0}", auditorium.Item.AuditoriumCode,
                                auditorium.Item.StationCode), true);
                    }
                }
            }
        }
    }
}
