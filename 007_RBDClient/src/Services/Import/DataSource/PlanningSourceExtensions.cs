/*
 * Narrows, counts, clears, merges and initializes the entity lists of an import data source, and
 * cuts planning subsets out of it. The planning methods build a new PlanningSource whose eight
 * lists hold the entities of the input that pass a filter (by school, by government body, or by a
 * caller predicate). Filter instead trims the ImportDataSource in place, according to sender and
 * receiver. Most remaining methods use reflection to walk every property of ImportDataSource
 * marked with ImportDataAttribute, optionally limited to chosen ImportGroup values. Those
 * properties are treated as IList, so InitializeImportDataCollections (or some other assignment)
 * must fill them before anything reads them, or the casts and calls fail on null.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using TORNETOR.Client.Dto;
using TORNETOR.Client.Dto.Interfaces;
using RBD.Client.BL;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.Linkers;
using RBD.Client.Services.Import.Linkers.Base;
using RBD.Common.Enums;

namespace RBD.Client.Services.Import.DataSource
{
    public static class PlanningSourceExtensions
    {
        /// <summary>
        /// Выделим общую информацию для образовательного учреждения
        /// </summary>
        /// <param name="source"> Экземпляр PlanningSource </param>
        /// <param name="oyId"> id Школы </param>
        /// <returns> Экземпляр PlanningSource </returns>
        public static PlanningSource GetPlanningSourceByOY(this PlanningSource source, Guid? oyId)
        {
            // The result is a new PlanningSource with new lists, but the entity objects are the
            // input's own, so changes to an entity show through both. An entity is kept only when
            // its station, reached through StationExamDto where there is one, is present and its
            // School equals oyId. Entities with no station are dropped. Expert entries are matched
            // on the expert's own School instead.
            return new PlanningSource
                       {
                           PVEPS = source.PVEPS.Where(c =>
                                                        ((ParticipantsExamPlacesOnStationDto)c.Item).StationExamDto != null && ((ParticipantsExamPlacesOnStationDto)c.Item).StationExamDto.StationDto != null && ((ParticipantsExamPlacesOnStationDto)c.Item).StationExamDto.StationDto.School == oyId).ToList(),
                           PEPS = source.PEPS.Where(c => c.Item.StationExamDto != null && c.Item.StationExamDto.StationDto != null && c.Item.StationExamDto.StationDto.School == oyId).ToList(),
                           PEOS = source.PEOS.Where(c => c.Item.StationExamDto != null && c.Item.StationExamDto.StationDto != null && c.Item.StationExamDto.StationDto.School == oyId).ToList(),
                           SE = source.SE.Where(c => c.Item.StationDto != null && c.Item.StationDto.School == oyId).ToList(),
                           SEP = source.SEP.Where(c => c.Item.StationDto != null && c.Item.StationDto.School == oyId).ToList(),
                           SEA = source.SEA.Where(c => c.Item.StationDto != null && c.Item.StationDto.School == oyId).ToList(),
                           SWOE = source.SWOE.Where(c => c.Item.StationDto != null && c.Item.StationDto.School == oyId).ToList(),
                           EE = source.EE.Where(c => c.Item.ExpertDto != null && c.Item.ExpertDto.School == oyId).ToList()
                       };
        }

        /// <summary>
        /// Выделим общую информацию для образовательного учреждения
        /// </summary>
        /// <param name="source"> Экземпляр ImportDataSource </param>
        /// <param name="oyId"> id Школы </param>
        /// <returns> Экземпляр PlanningSource </returns>
        public static PlanningSource GetPlanningSourceByOY(this ImportDataSource source, Guid? oyId)
        {
            // Same school filter as the PlanningSource overload, but read from the long-named
            // ImportDataSource collections, which map one to one onto the short PlanningSource
            // lists.
            return new PlanningSource
                       {
                           PVEPS = source.ParticipantsVerbalExamPlacesOnStation.Where(c =>
                                                                                        ((ParticipantsExamPlacesOnStationDto)c.Item).StationExamDto != null && ((ParticipantsExamPlacesOnStationDto)c.Item).StationExamDto.StationDto != null && ((ParticipantsExamPlacesOnStationDto)c.Item).StationExamDto.StationDto.School == oyId).ToList(),
                           PEPS = source.ParticipantsExamPlacesOnStation.Where(c => c.Item.StationExamDto != null && c.Item.StationExamDto.StationDto != null && c.Item.StationExamDto.StationDto.School == oyId).ToList(),
                           PEOS = source.ParticipantsExamsOnStation.Where(c => c.Item.StationExamDto != null && c.Item.StationExamDto.StationDto != null && c.Item.StationExamDto.StationDto.School == oyId).ToList(),
                           SE = source.StationsExams.Where(c => c.Item.StationDto != null && c.Item.StationDto.School == oyId).ToList(),
                           SEP = source.StationsExamsProperties.Where(c => c.Item.StationDto != null && c.Item.StationDto.School == oyId).ToList(),
                           SEA = source.StationExamAuditory.Where(c => c.Item.StationDto != null && c.Item.StationDto.School == oyId).ToList(),
                           SWOE = source.StationWorkerOnExam.Where(c => c.Item.StationDto != null && c.Item.StationDto.School == oyId).ToList(),
                           EE = source.ExpertsExams.Where(c => c.Item.ExpertDto != null && c.Item.ExpertDto.School == oyId).ToList()
                       };
        }

        /// <summary>
        /// Выделим общую информацию для гос органа
        /// </summary>
        /// <param name="source"> Экземпляр PlanningSource </param>
        /// <param name="moyoId"> id МОЮО </param>
        /// <returns> Экземпляр PlanningSource </returns>
        public static PlanningSource GetPlanningSourceByMOYO(this PlanningSource source, Guid moyoId)
        {
            // Government-body version of the school filter. Stations are matched on Government
            // equal to moyoId. Experts carry no government of their own, so they are matched
            // through their SchoolDto, and an expert whose SchoolDto is not loaded is dropped even
            // when their school belongs to that body.
            return new PlanningSource
                       {
                           PVEPS = source.PVEPS.Where(c =>
                                                        ((ParticipantsExamPlacesOnStationDto)c.Item).StationExamDto != null && ((ParticipantsExamPlacesOnStationDto)c.Item).StationExamDto.StationDto != null && ((ParticipantsExamPlacesOnStationDto)c.Item).StationExamDto.StationDto.Government == moyoId).ToList(),
                           PEPS = source.PEPS.Where(c => c.Item.StationExamDto != null && c.Item.StationExamDto.StationDto != null && c.Item.StationExamDto.StationDto.Government == moyoId).ToList(),
                           PEOS = source.PEOS.Where(c => c.Item.StationExamDto != null && c.Item.StationExamDto.StationDto != null && c.Item.StationExamDto.StationDto.Government == moyoId).ToList(),
                           SE = source.SE.Where(c => c.Item.StationDto != null && c.Item.StationDto.Government == moyoId).ToList(),
                           SEP = source.SEP.Where(c => c.Item.StationDto != null && c.Item.StationDto.Government == moyoId).ToList(),
                           SEA = source.SEA.Where(c => c.Item.StationDto != null && c.Item.StationDto.Government == moyoId).ToList(),
                           SWOE = source.SWOE.Where(c => c.Item.StationDto != null && c.Item.StationDto.Government == moyoId).ToList(),
                           EE = source.EE.Where(c => c.Item.ExpertDto != null && c.Item.ExpertDto.SchoolDto != null && c.Item.ExpertDto.SchoolDto.Government == moyoId).ToList()
                       };
        }

        /// <summary>
        /// Выделим общую информацию для гос органа
        /// </summary>
        /// <param name="source"> Экземпляр ImportDataSource </param>
        /// <param name="moyoId"> id МОЮО </param>
        /// <returns> Экземпляр PlanningSource </returns>
        public static PlanningSource GetPlanningSourceByMOYO(this ImportDataSource source, Guid moyoId)
        {
            // Government-body filter read from the ImportDataSource collections, with the same
            // expert rule: the expert must have a loaded SchoolDto whose Government equals moyoId.
            return new PlanningSource
                       {
                           PVEPS = source.ParticipantsVerbalExamPlacesOnStation.Where(c =>
                                                                                        ((ParticipantsExamPlacesOnStationDto)c.Item).StationExamDto != null && ((ParticipantsExamPlacesOnStationDto)c.Item).StationExamDto.StationDto != null && ((ParticipantsExamPlacesOnStationDto)c.Item).StationExamDto.StationDto.Government == moyoId).ToList(),
                           PEPS = source.ParticipantsExamPlacesOnStation.Where(c => c.Item.StationExamDto != null && c.Item.StationExamDto.StationDto != null && c.Item.StationExamDto.StationDto.Government == moyoId).ToList(),
                           PEOS = source.ParticipantsExamsOnStation.Where(c => c.Item.StationExamDto != null && c.Item.StationExamDto.StationDto != null && c.Item.StationExamDto.StationDto.Government == moyoId).ToList(),
                           SE = source.StationsExams.Where(c => c.Item.StationDto != null && c.Item.StationDto.Government == moyoId).ToList(),
                           SEP = source.StationsExamsProperties.Where(c => c.Item.StationDto != null && c.Item.StationDto.Government == moyoId).ToList(),
                           SEA = source.StationExamAuditory.Where(c => c.Item.StationDto != null && c.Item.StationDto.Government == moyoId).ToList(),
                           SWOE = source.StationWorkerOnExam.Where(c => c.Item.StationDto != null && c.Item.StationDto.Government == moyoId).ToList(),
                           EE = source.ExpertsExams.Where(c => c.Item.ExpertDto != null && c.Item.ExpertDto.SchoolDto != null && c.Item.ExpertDto.SchoolDto.Government == moyoId).ToList()
                       };
        }

        /// <summary>
        /// The typed lists are widened to IImportEntity so one predicate can serve every entity
        /// type, then narrowed back with OfType to the list's element type. OfType silently drops
        /// any element that is not of the requested type rather than throwing.
        /// </summary>
        public static PlanningSource GetPlanningSource(this PlanningSource source, Func<IImportEntity, bool> expression)
        {
            return new PlanningSource
                       {
                           PVEPS = source.PVEPS.OfType<IImportEntity>().Where(expression).OfType<ImportEntity<ParticipantsVerbalExamPlacesOnStationDto>>().ToList(),
                           PEPS = source.PEPS.OfType<IImportEntity>().Where(expression).OfType<ImportEntity<ParticipantsExamPlacesOnStationDto>>().ToList(),
                           PEOS = source.PEOS.OfType<IImportEntity>().Where(expression).OfType<ImportEntity<ParticipantsExamsOnStationDto>>().ToList(),
                           SE = source.SE.OfType<IImportEntity>().Where(expression).OfType<ImportEntity<StationsExamsDto>>().ToList(),
                           SEP = source.SEP.OfType<IImportEntity>().Where(expression).OfType<ImportEntity<StationsExamsPropertiesDto>>().ToList(),
                           SEA = source.SEA.OfType<IImportEntity>().Where(expression).OfType<ImportEntity<StationExamAuditoryDto>>().ToList(),
                           SWOE = source.SWOE.OfType<IImportEntity>().Where(expression).OfType<ImportEntity<StationWorkerOnExamDto>>().ToList(),
                           EE = source.EE.OfType<IImportEntity>().Where(expression).OfType<ImportEntity<ExpertsExamsDto>>().ToList()
                       };
        }

        public static PlanningSource GetPlanningSource(this ImportDataSource source, Func<IImportEntity, bool> expression)
        {
            // Same predicate filter over the ImportDataSource collections, and it fills all eight
            // PlanningSource lists.
            return new PlanningSource
                       {
                           PEPS = source.ParticipantsExamPlacesOnStation.OfType<IImportEntity>().Where(expression).OfType<ImportEntity<ParticipantsExamPlacesOnStationDto>>().ToList(),
                           PVEPS = source.ParticipantsVerbalExamPlacesOnStation.OfType<IImportEntity>().Where(expression).OfType<ImportEntity<ParticipantsVerbalExamPlacesOnStationDto>>().ToList(),
                           PEOS = source.ParticipantsExamsOnStation.OfType<IImportEntity>().Where(expression).OfType<ImportEntity<ParticipantsExamsOnStationDto>>().ToList(),
                           SE = source.StationsExams.OfType<IImportEntity>().Where(expression).OfType<ImportEntity<StationsExamsDto>>().ToList(),
                           SEP = source.StationsExamsProperties.OfType<IImportEntity>().Where(expression).OfType<ImportEntity<StationsExamsPropertiesDto>>().ToList(),
                           SEA = source.StationExamAuditory.OfType<IImportEntity>().Where(expression).OfType<ImportEntity<StationExamAuditoryDto>>().ToList(),
                           SWOE = source.StationWorkerOnExam.OfType<IImportEntity>().Where(expression).OfType<ImportEntity<StationWorkerOnExamDto>>().ToList(),
                           EE = source.ExpertsExams.OfType<IImportEntity>().Where(expression).OfType<ImportEntity<ExpertsExamsDto>>().ToList()
                       };
        }

        /// <summary>
        /// Collects the distinct exam codes referenced by the planning lists; the HashSet removes
        /// repeats across and within lists. For example, PEPS exams 1 and 2 plus SE exams 2 and 5
        /// give {1, 2, 5}.
        /// </summary>
        public static HashSet<int> GetExams(this PlanningSource source)
        {
            var exams = new HashSet<int>();
            exams.UnionWith(source.PVEPS.Select(c => ((ParticipantsExamPlacesOnStationDto)c.Item).Exam));
            exams.UnionWith(source.PEPS.Select(c => c.Item.Exam));
            exams.UnionWith(source.PEOS.Select(c => c.Item.Exam));
            exams.UnionWith(source.SWOE.Select(c => c.Item.Exam));
            exams.UnionWith(source.SEA.Select(c => c.Item.Exam));
            exams.UnionWith(source.EE.Select(c => c.Item.Exam));
            exams.UnionWith(source.SE.Select(c => c.Item.Exam));
            return exams;
        }

        /// <summary>
        /// Changes the passed source in place and returns that same instance, so the caller's
        /// object is trimmed too. The three blocks run in order and can stack. A government sender
        /// with a school receiver first narrows to the government body, then to the one school.
        /// </summary>
        public static ImportDataSource Filter(this ImportDataSource source, KeyCode receiver)
        {
            var sender = source.Sender;
            // адреса принадлежащие Тек регионам(Субъектам) если источник не FPIK, заполнимся заново
            if (sender.SenderType != ImportSenderType.FPIK)
            {
                // For any sender other than FPIK, region and area data are dropped, along with the
                // addresses that belong to them.
                source.CurrentRegions = new List<ImportEntity<CurrentRegionDto>>();
                source.Areas = new List<ImportEntity<AreasDto>>();
                // The id query is lazy and is enumerated again for each address tested. It is
                // built on the current CurrentRegionAddress list, so clearing that property
                // afterwards does not change which ids it yields.
                var addressIds = source.CurrentRegionAddress.Select(x => x.Item.Address);
                source.Address = source.Address.Where(x => !addressIds.Contains(((DtoBase)x.Item).DtoID)).ToList();
                source.CurrentRegionAddress = new List<ImportEntity<CurrentRegionAddressDto>>();
            }

            if (sender.SenderType == ImportSenderType.Moyo || receiver.IsMoyo)
            {
                // A government-body receiver takes priority. Otherwise the sender's own body is
                // used.
                var moyoId = receiver.IsMoyo ? receiver.MOYOId : sender.MOYOId;
                source.Governments = source.Governments.Where(c => c.DtoId == moyoId).ToList();
                source.Schools = source.Schools.Where(c => c.Item.Government == moyoId).ToList();
                // The school ids are put in a set so the participant and address checks below are
                // plain lookups over the schools that survived the government filter.
                var schoolsIds = new HashSet<Guid>();
                schoolsIds.UnionWith(source.Schools.Select(c => c.DtoId));
                source.Participants = source.Participants.Where(c => schoolsIds.Contains(c.Item.SchoolRegistration)).ToList(); // исходя из школ 
                source.Stations = source.Stations.Where(c => c.Item.Government == moyoId).ToList(); // реализовано через служебку
                source.StationWorkers = source.StationWorkers.Where(c => c.Item.Government == moyoId).ToList(); // реализовано через служебку

                // Must run before SchoolAddress is narrowed: it collects the addresses of schools
                // being removed so those Address entries go too. After the narrowing, the excluded
                // links would no longer be visible.
                var addressIds = source.SchoolAddress.Where(x => !schoolsIds.Contains(x.Item.School)).Select(x => x.Item.Address);
                source.Address = source.Address.Where(x => !addressIds.Contains(((DtoBase)x.Item).DtoID)).ToList();
                source.SchoolAddress = source.SchoolAddress.Where(x => schoolsIds.Contains(x.Item.School)).ToList();
            }

            if (sender.SenderType == ImportSenderType.School || receiver.IsSchool)
            {
                // Government entries are removed only when a school is the sender, not when a
                // school is merely the receiver.
                if (sender.SenderType == ImportSenderType.School)
                {
                    source.Governments = new List<ImportEntity<GovernmentsDto>>();
                }

                // A school receiver takes priority, the same way moyoId is chosen above.
                var oyId = receiver.IsSchool ? receiver.OYId : sender.OYId;
                source.Schools = source.Schools.Where(c => c.DtoId == oyId).ToList();
                source.Participants = source.Participants.Where(c => c.Item.SchoolRegistration == oyId).ToList();
                source.Stations = source.Stations.Where(c => c.Item.School == oyId).ToList();
                source.StationWorkers = source.StationWorkers.Where(c => c.Item.School == oyId).ToList();
            }

            return source;
        }

        /// <summary>
        /// Totals the entity count across every ImportDataAttribute property. Each property value
        /// is cast to IList, so a null collection throws here.
        /// </summary>
        public static int GetItemsCount(this ImportDataSource source)
        {
            var summ = 0;
            foreach (var pi in typeof(ImportDataSource).GetProperties())
            {
                var atr = pi.GetAttribute<ImportDataAttribute>();
                if (atr != null)
                {
                    var oData = pi.GetValue(source, null);
                    summ += ((IList)oData).Count;
                }
            }

            return summ;
        }

        /// <summary>
        /// Counts properties, not items: the number of collections in the Domain group, whatever
        /// their contents.
        /// </summary>
        public static int GetDictionariesCount(this ImportDataSource source)
        {
            var summ = 0;
            foreach (var pi in typeof(ImportDataSource).GetProperties())
            {
                var atr = pi.GetAttribute<ImportDataAttribute>();
                if (atr != null && atr.Group == ImportGroup.Domain)
                {
                    summ++;
                }
            }

            return summ;
        }

        /// <summary>
        /// For each collection in the requested groups, counts the entities still to be written
        /// (ReadyToImport and not DbEqualented). Each collection is rounded up separately to a
        /// number of batches of size step. Example with step 10: 25 pending items give ceiling(2.5)
        /// = 3, 10 give 1 and 0 give 0, so two collections of 25 and 5 sum to 4 rather than 3.
        /// </summary>
        public static int GetSborItemsCount(this ImportDataSource source, int step, params ImportGroup[] importGroup)
        {
            var summ = 0;
            foreach (var pi in typeof(ImportDataSource).GetProperties())
            {
                var atr = pi.GetAttribute<ImportDataAttribute>();
                if ((atr != null) && importGroup.Contains(atr.Group))
                {
                    var oData = pi.GetValue(source, null);
                    var dt = (IList)oData;
                    summ += (int)Math.Ceiling((double)dt.OfType<IImportEntity>().Count(x => x.ReadyToImport && !x.DbEqualented) / step);
                }
            }

            return summ;
        }

        /// <summary>
        /// Applies the IImportEntity-sequence extension of the same name to every collection in the
        /// given groups. With no groups passed, nothing matches and nothing is done.
        /// </summary>
        public static void RestoreExcludedRelationByTypeAndParent(this ImportDataSource source, params ImportGroup[] importGroup)
        {
            foreach (var pi in typeof(ImportDataSource).GetProperties())
            {
                var atr = pi.GetAttribute<ImportDataAttribute>();
                if ((atr != null) && importGroup.Contains(atr.Group))
                {
                    var oData = pi.GetValue(source, null);
                    var dt = (IList)oData;
                    dt.OfType<IImportEntity>().RestoreExcludedRelationByTypeAndParent();
                }
            }
        }

        /// <summary>
        /// Counts matching entities across the Technologies-group collections only. Entities of
        /// other groups are never tested against the predicate.
        /// </summary>
        public static int PlanningCount(this ImportDataSource source, Func<IImportEntity, bool> expression)
        {
            var summ = 0;
            foreach (var pi in typeof(ImportDataSource).GetProperties())
            {
                var atr = pi.GetAttribute<ImportDataAttribute>();
                if ((atr != null) && atr.Group == ImportGroup.Technologies)
                {
                    var oData = pi.GetValue(source, null);
                    var dt = (IList)oData;
                    summ += dt.OfType<IImportEntity>().Count(expression);
                }
            }

            return summ;
        }

        /// <summary>
        /// Runs RefreshDbIds over each Technologies-group collection, leaving all other groups
        /// untouched.
        /// </summary>
        public static void PlanningRefreshDbIds(this ImportDataSource source)
        {
            foreach (var pi in typeof(ImportDataSource).GetProperties())
            {
                var atr = pi.GetAttribute<ImportDataAttribute>();
                if ((atr != null) && atr.Group == ImportGroup.Technologies)
                {
                    var oData = pi.GetValue(source, null);
                    var dt = (IList)oData;
                    dt.OfType<IImportEntity>().RefreshDbIds();
                }
            }
        }

        /// <summary>
        /// Empties the lists in place rather than replacing them, so anything else holding the same
        /// list instance sees it emptied. An empty importGroup means every attributed collection is
        /// cleared.
        /// </summary>
        public static void ClearImportData(this ImportDataSource source, params ImportGroup[] importGroup)
        {
            foreach (var pi in typeof(ImportDataSource).GetProperties())
            {
                var atr = pi.GetAttribute<ImportDataAttribute>();
                if (atr != null)
                {
                    if (importGroup.Any() && !importGroup.Contains(atr.Group))
                    {
                        continue;
                    }

                    var oData = pi.GetValue(source, null);
                    ((IList)oData).Clear();
                }
            }
        }

        /// <summary>
        /// An iterator: linkers are created only as the result is enumerated, and enumerating it
        /// twice creates new linkers each time. Inactive attributes are always skipped. An empty
        /// importGroup means all groups.
        /// </summary>
        public static IEnumerable<ILinker> GetLinkers(this ImportDataSource source, params ImportGroup[] importGroup)
        {
            foreach (var pi in typeof(ImportDataSource).GetProperties())
            {
                var atr = pi.GetAttribute<ImportDataAttribute>();

                // если атрибут не присутсвует или не активен, то перечислять данные не нужно
                if ((atr == null) || !atr.IsActive)
                {
                    continue;
                }

                // если количество типов больше 0, а atr.Type не входит, то не нужно
                if (importGroup.Any() && !importGroup.Contains(atr.Group))
                {
                    continue;
                }

                yield return atr.CreateLinker(source);
            }
        }

        /// <summary>
        /// Replaces every attributed property with a fresh instance of its declared type. That type
        /// must therefore be concrete with a parameterless constructor. Existing contents are
        /// discarded, so this belongs before any data is loaded or merged.
        /// </summary>
        public static void InitializeImportDataCollections(this ImportDataSource source)
        {
            foreach (var pi in typeof(ImportDataSource).GetProperties())
            {
                var atr = pi.GetAttribute<ImportDataAttribute>();
                if (atr != null)
                {
                    pi.SetValue(source, Activator.CreateInstance(pi.PropertyType), null);
                }
            }
        }

        /// <summary>
        /// Appends each attributed collection of deserializedData onto the matching collection of
        /// source, limited to the given groups (all when none are given). Items are added as is,
        /// with no duplicate check, and the entity objects end up shared by both sources.
        /// </summary>
        public static void MergeData(this ImportDataSource source, ImportDataSource deserializedData, params ImportGroup[] importGroup)
        {
            foreach (var pi in typeof(ImportDataSource).GetProperties())
            {
                var atr = pi.GetAttribute<ImportDataAttribute>();
                if (atr != null)
                {
                    if (importGroup.Any() && !importGroup.Contains(atr.Group))
                    {
                        continue;
                    }

                    var oData = pi.GetValue(deserializedData, null);
                    var sData = pi.GetValue(source, null);
                    // AddRange is found by name on the property's declared type and called on
                    // source's list, so both sides must hold non-null collections and that type
                    // must expose a single public AddRange method.
                    pi.PropertyType.GetMethod("AddRange").Invoke(sData, new object[] { oData });
                }
            }
        }
    }
}
