/*
 * Supplies the data for one export: shared dictionaries, the records in scope and the records they
 * point to, mostly turned into DTOs. Derived classes choose the scope of an export object through
 * the abstract members. The concrete methods load whole reference tables, or follow links from
 * sets the caller has already collected. Several methods depend on the active key from the
 * container: VALNOREN adds organization roles and derived participant properties, and a school key
 * removes search templates. The Collect* methods and FillDuplicates add to the caller's HashSet in
 * place, so earlier calls shape what later calls fetch.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORNETOR.Client.Dto;
using TORNETOR.Client.Dto.Interfaces;
using NHibernate.Criterion;
using RBD.Client.BL;
using RBD.Client.Common.Entity;
using RBD.Client.Domain;
using RBD.Client.Domain.Consolidation;
using RBD.Client.Domain.Dictionaries;
using RBD.Client.Domain.DtoQueries;
using RBD.Client.Extensions;
using RBD.Client.Interfaces;
using RBD.Common.Enums;

namespace RBD.Client.Services.Export
{
    public abstract class ExporterAbstractDataProvider
    {
        /// <summary>
        /// Set once by the constructor and readonly, so a provider instance serves a single export
        /// data type for its whole life.
        /// </summary>
        protected readonly ExportDataType ExportType;

        protected ExporterAbstractDataProvider(ExportDataType exportType)
        {
            ExportType = exportType;
        }

        /// <summary>
        /// Resolved from the container on every access and never cached here. Uses inside lambdas,
        /// such as Key.RegionCode in GetOpusResult, resolve again for each item.
        /// </summary>
        protected IKeyCode Key
        {
            get { return WinsdorContainer.GetContainer.Resolve<IKeyCode>(); }
        }

        protected ILocker Locker
        {
            get { return WinsdorContainer.GetContainer.Resolve<ILocker>(); }
        }

        /// <summary>
        /// Derived classes decide how keys are assigned. The result is keyed by Guid, one entry for
        /// each data item that gets a key.
        /// </summary>
        public abstract Dictionary<Guid, KeyCode> GetDataItemsKeys(IEnumerable<IExportObjectId> dataItems);
        public abstract KeyCode GetDataItemKey(IExportObjectId exportObjectId);

        public abstract AreasDto[] GetAreas(IExportObjectId exportObjectId);

        #region Common
        public SchemeVersionsDto[] GetSchemeVersions()
        {
            return DatSchemeVersions.FindAll().ToDto();
        }

        public ExamsDto[] GetExams()
        {
            return DatExams.FindAll().ToDto();
        }

        public DocumentTypesDto[] GetDocumentTypes()
        {
            return RbdcDocumentTypes.FindAll().ToDto();
        }

        public OrganizationRolesDto[] GetOrganizationRoles()
        {
            // Organization roles are exported only under the VALNOREN key; any other key gets an empty
            // array.
            if(!Key.IsValnoren)
                return new OrganizationRolesDto[0];
            // Loads every role row and converts each one to a DTO; no filtering by region or
            // export object takes place.
            return RbdOrganizationRoles.FindAll().ToDto();
        }

        public SearchTemplatesDto[] GetSearchTemplates()
        {
            // A school key gets an empty array. Any other key loads all templates and keeps only
            // those of type Participant, filtering in memory after the full load.
            return Key.IsSchool
                ? new SearchTemplatesDto[0]
                : RbdSearchTemplatesParticipant.FindAll()
                                               .Where(x => x.SearchTemplateType == SearchTemplateType.Participant)
                                               .ToDto();
        }

        public SchoolPropertiesDto[] GetSchoolProperties()
        {
            return RbdcSchoolProperties.FindAll().ToDto();
        }

        public SchoolTypesDto[] GetSchoolTypes()
        {
            return RbdcSchoolTypes.FindAll().ToDto();
        }

        public SchoolKindsDto[] GetSchoolKinds()
        {
            return RbdcSchoolKinds.FindAll().ToDto();
        }

        public TownTypesDto[] GetTownTypes()
        {
            return RbdcTownTypes.FindAll().ToDto();
        }

        public RegionsDto[] GetRegions()
        {
            return RbdRegions.FindAll().ToDto();
        }

        public SubjectsDto[] GetSubjects()
        {
            return DatSubjects.FindAll().ToDto();
        }

        public TownshipsDto[] GetTownships()
        {
            return RbdTownships.FindAll().ToDto();
        }

        public ParticipantCategoriesDto[] GetParticipantCategories()
        {
            return RbdcParticipantCategories.FindAll().ToDto();
        }

        public SWorkerPositionsDto[] GetSWorkerPositions()
        {
            return RbdcSWorkerPositions.FindAll().ToDto();
        }

        public WavesDto[] GetWaves()
        {
            return DatWaves.FindAll().ToDto();
        }

        public EducationTypesDto[] GetEducationTypes()
        {
            return RbdcEducationTypes.FindAll().ToDto();
        }

        public EducationKindsDto[] GetEducationKinds()
        {
            return RbdcEducationKinds.FindAll().ToDto();
        }

        public RegionRequisitesDto[] GetRegionRequisites()
        {
            // FindDtoAll already yields DTOs, so only ToArray is needed here, unlike the
            // FindAll().ToDto() pattern used by the other dictionaries.
            return RbdRegionRequisites.FindDtoAll().ToArray();
        }

        public RegionSettingsDto[] GetRegionSettings()
        {
            // Returns an empty array whatever the key or the stored data.
            return new RegionSettingsDto[0];
        }

        public CitizenshipDto[] GetCitizenships()
        {
            return RbdcCitizenship.FindAll().ToDto();
        }

        public StudyDto[] GetStudy()
        {
            return RbdcStudy.FindAll().ToDto();
        }

        public AddressTypeDto[] GetAddressTypes()
        {
            return RbdcAddressTypes.FindAll().ToDto();
        }

        public LocalityTypeDto[] GetLocalityTypes()
        {
            return RbdcLocalityTypes.FindAll().ToDto();
        }

        public StreetTypeDto[] GetStreetTypes()
        {
            return RbdcStreetTypes.FindAll().ToDto();
        }

        public BuildingTypeDto[] GetBuildingTypes()
        {
            return RbdcBuildingTypes.FindAll().ToDto();
        }

        public SWorkerRoleDto[] GetSWorkerRoles()
        {
            return RbdcSWorkerRoles.FindAll().ToDto();
        }

        public TimeZonesDto[] GetTimeZones()
        {
            return RbdcTimeZones.FindAll().ToDto();
        }

        public ExpertCategoriesDto[] GetExpertCategories()
        {
            return RbdcExpertCategories.FindAll().ToDto();
        }

        public ProcessConditionDto[] GetProcessConditions()
        {
            return RbdcProcessCondition.FindAll().ToDto();
        }

        public AppealConditionDto[] GetAppealConditions()
        {
            return RbdcAppealCondition.FindAll().ToDto();
        }

        public AppealTypeDto[] GetAppealTypes()
        {
            return RbdcAppealType.FindAll().ToDto();
        }

        public CertificateStatusDto[] GetCertificateStatuses()
        {
            return RbdcCertificateStatuses.FindAll().ToDto();
        }

        public ExamTechnologyDto[] GetExamTechnologies()
        {
            return RbdcExamTechnologies.FindAll().ToDto();
        }

        public StationFormsFieldsHelperDto[] GetStationFormsFieldsHelper()
        {
            return RbdcStationFormsFieldsHelper.FindAll().ToDto();
        }

        #endregion

        #region Experts
        #region UnionExperts

        public abstract ExpertsDto[] GetExperts(IExportObjectId exportObjectId);
        public abstract IdentityItem[] GetExpertsExportMatrixIds(IExportObjectId exportObjectIdCode, HashSet<Guid> exportedIds);

        public virtual ExpertsSubjectsDto[] GetExpertsSubjects(IExportObjectId exportObjectId, HashSet<ExpertsDto> experts)
        {
            // Only the DtoID of each expert is used, and the lookup runs by expert. exportObjectId
            // does not narrow this query.
            var expertIds = experts.Select(c => c.DtoID).ToArray();
            return new ExpertsSubjectsDtoQuery().FindAll(expertIds, FindType.ByExpert).ToArray();
        }
        #endregion
        #endregion

        #region UnionGovernments
        public abstract GovernmentsDto[] GetGovernmentItem(IExportObjectId exportObjectId);


        /// <summary>
        /// Adds to result, in three passes, the governments referenced by the collected schools,
        /// then stations, then station workers; workers whose Government is null are skipped.
        /// Before each query, ids already present in result are removed, so a later pass does not
        /// reload what an earlier one added. Example: result holds G1 and schools point to G1 and
        /// G2, so only G2 is queried; if stations then point to G2 and G3, only G3 is queried. The
        /// caller's set is changed in place and is also returned as an array.
        /// </summary>
        public virtual GovernmentsDto[] CollectGovernmentItem(HashSet<GovernmentsDto> result, ExportDataObjectEntity sbor)
        {
            Guid[] ids = sbor.Schools.Select(c => c.Government).Distinct().ToArray();
            ids = ids.Distinct().Where(c => !result.Select(x => x.DtoID).Contains(c)).ToArray();
            RbdGovernments[] items = RbdGovernments.FindAll(Restrictions.In("Id", ids));
            result.UnionWith(items.ToDto());

            ids = sbor.Stations.Select(c => c.Government).Distinct().ToArray();
            ids = ids.Distinct().Where(c => !result.Select(x => x.DtoID).Contains(c)).ToArray();
            items = RbdGovernments.FindAll(Restrictions.In("Id", ids));
            result.UnionWith(items.ToDto());

            // Government is nullable on station workers, so rows without it are filtered out
            // before .Value is read.
            ids = sbor.StationWorkers.Where(c => c.Government != null).Select(c => c.Government.Value).Distinct().ToArray();
            ids = ids.Distinct().Where(c => !result.Select(x => x.DtoID).Contains(c)).ToArray();
            items = RbdGovernments.FindAll(Restrictions.In("Id", ids));
            result.UnionWith(items.ToDto());

            return result.Distinct().ToArray();
        }
        #endregion

        #region UnionSchools
        public abstract SchoolsDto[] GetSchoolItems(IExportObjectId exportObjectId);
        public abstract IdentityItem[] GetSchoolsExportMatrixIds(IExportObjectId exportObjectIdCode, HashSet<Guid> exportedIds);
        /// <summary>
        /// Follows four links into schools: participants' SchoolRegistration, the School of
        /// school-participant rows, and the nullable School of stations and of station workers. As
        /// in CollectGovernmentItem, each pass leaves out schools already in result, the set grows
        /// in place, and sbor must already hold all four collections.
        /// </summary>
        public virtual SchoolsDto[] CollectSchoolItems(HashSet<SchoolsDto> result, ExportDataObjectEntity sbor)
        {
            Guid[] ids = sbor.Participants.Select(c => c.SchoolRegistration).Distinct().ToArray();
            ids = ids.Where(c => !result.Select(x => x.DtoID).Contains(c)).ToArray();
            RbdSchools[] items = RbdSchools.FindAllByIds(ids);
            result.UnionWith(items.ToDto());

            ids = sbor.SchoolParticipants.Select(c => c.School).Distinct().ToArray();
            ids = ids.Where(c => !result.Select(x => x.DtoID).Contains(c)).ToArray();
            items = RbdSchools.FindAllByIds(ids);
            result.UnionWith(items.ToDto());

            ids = sbor.Stations.Where(c => c.School != null).Select(c => c.School.Value).Distinct().ToArray();
            ids = ids.Where(c => !result.Select(x => x.DtoID).Contains(c)).ToArray();
            items = RbdSchools.FindAllByIds(ids);
            result.UnionWith(items.ToDto());

            ids = sbor.StationWorkers.Where(c => c.School != null).Select(c => c.School.Value).Distinct().ToArray();
            ids = ids.Where(c => !result.Select(x => x.DtoID).Contains(c)).ToArray();
            items = RbdSchools.FindAllByIds(ids);
            result.UnionWith(items.ToDto());

            return result.Distinct().ToArray();

        }
        #endregion

        #region UnionSchoolsAddress
        public SchoolAddressDto[] GetSchoolAddress(IEnumerable<SchoolsDto> schools)
        {
            var ids = schools.Select(x => x.DtoID);
            // Matches on the School.Id property path, so only addresses that belong to the given
            // schools are returned.
            RbdSchoolAddress[] schoolAddresses = RbdSchoolAddress.FindAll(Restrictions.In("School.Id", ids.ToArray()));
            return schoolAddresses.ToDto();
        }
        #endregion

        #region UnionRegionItem
        /// <summary>
        /// The region comes from Key.Region alone; exportObjectId plays no part in this base
        /// version.
        /// </summary>
        public virtual CurrentRegionDto GetRegionItem(IExportObjectId exportObjectId)
        {
            return RbdCurrentRegion.Find(Key.Region).ToDto();
        }
        #endregion

        #region UnionAddresses
        public abstract CurrentRegionAddressDto[] GetCurrentRegionAddress(IExportObjectId exportObjectId);

        /// <summary>
        /// Gathers the address ids referenced by the current-region addresses, the school addresses
        /// and the stations into one HashSet, so shared addresses are requested once.
        /// sbor.CurrentRegionAddress, SchoolAddress and Stations must be filled before this call,
        /// or addresses referenced only by the missing sets are not returned.
        /// </summary>
        public TORNETOR.Client.Dto.AddressDto[] GetAddresses(IExportObjectId exportObjectId, ExportDataObjectEntity sbor)
        {
            var ids = new HashSet<Guid>();

            ids.UnionWith(sbor.CurrentRegionAddress.Select(x => x.Address));
            ids.UnionWith(sbor.SchoolAddress.Select(x => x.Address));
            ids.UnionWith(sbor.Stations.Where(x => x.Address != null).Select(x => x.Address.Value));
            Guid[] idsArray = ids.ToArray();
            // Projections.Id() applies the restriction to the entity's identifier, whatever its
            // mapped property name is.
            ICriterion idsCriterion = Restrictions.In(Projections.Id(), idsArray);

            var address = RbdAddress.FindAll(idsCriterion);
            return address.ToDto();
        }


        #endregion

        #region UnionAuditoryMarker

        public virtual AuditoriumsSubjectsDto[] GetAuditoriumsSubjects(IExportObjectId exportObjectId)
        {
            // This overload returns every auditorium-subject row, with no filter by export object.
            return RbdAuditoriumsSubjects.FindAll().ToDto();
        }

        /// <summary>
        /// Loads subject rows for every station that hosts one of the given auditoriums, then keeps
        /// only rows whose AuditoriumSurrogateKey matches one of those auditoriums. Example: if two
        /// of a station's five auditoriums are in the set, rows of the other three are dropped.
        /// </summary>
        public virtual IEnumerable<AuditoriumsSubjectsDto> GetAuditoriumsSubjects(IExportObjectId exportObjectId, HashSet<AuditoriumsDto> auditoriums)
        {
            
				Guid[] stationids = auditoriums.Select(c => c.Station).Distinct().ToArray();
				List<AuditoriumsSubjectsDto> items = RbdAuditoriumsSubjects.FindAllByStations(stationids);

                // keys is a deferred query over auditoriums, so the Contains check in the next
                // line enumerates it again for each item.
                IEnumerable<AuditoriumSurrogateKey> keys = auditoriums.Select(c => c.AuditoriumSurrogateKey);
                return items.Where(c => keys.Contains(c.AuditoriumSurrogateKey)).ToArray();
            
        }
        #endregion

        #region UnionPaarticipantDoubles
        /// <summary>
        /// Pulls into result the whole chain of linked participant doubles. The seed is the
        /// ParticipantDouble of participants whose DeleteType is below IsOk when compared as ints.
        /// Each round loads the current ids and adds them to result. Its output is the next set of
        /// ids, and the loop stops when a round finds no new link. Example: A→B and B→C load B,
        /// then C; C has no double, so the loop ends. A cycle such as C→B also ends, because B is
        /// already a double of a participant in result.
        /// </summary>
        public void FillDuplicates(ref HashSet<ParticipantsDto> result)
        {
            var duplicatesIds = new HashSet<Guid>();
            // The DeleteType condition applies only to the seed; later rounds follow the links of
            // every loaded participant.
            duplicatesIds.UnionWith(result.Where(x => (int)x.DeleteType < (int)ParticipantDeleteType.IsOk && x.ParticipantDouble.HasValue).Select(x => x.ParticipantDouble.Value));
            HashSet<Guid> duplicates;
            while ((duplicates = GetParticipantDuplicates(ref result, duplicatesIds)).Count > 0)
            {
                duplicatesIds = duplicates;
            }
        }

        /// <summary>
        /// Returns the double links of the participants just loaded, minus the links already held
        /// by participants in result. The subtraction runs before the loaded rows are added, so the
        /// loaded rows' own links are excluded only in the next round.
        /// </summary>
        public HashSet<Guid> GetParticipantDuplicates(ref HashSet<ParticipantsDto> result, HashSet<Guid> duplicatesIds)
        {
            var dublicates = new HashSet<Guid>();
            var dups = RbdParticipants.FindAllByIds(duplicatesIds);

            dublicates.UnionWith(dups.Where(c => c.ParticipantDouble.HasValue).Select(c => c.ParticipantDouble.Value));
            dublicates.ExceptWith(result.Where(c => c.ParticipantDouble.HasValue).Select(c => c.ParticipantDouble.Value));

            result.UnionWith(dups);
            return dublicates;
        }
        #endregion

        #region UnionParticipantProperties
        public virtual ParticipantPropertiesDto[] GetParticipantProperties(IExportObjectId exportObjectId, HashSet<ParticipantsDto> participants)
        {
            // Always starts from the stored properties of the given participants. Derived opus and
            // blank properties are appended only under the VALNOREN key.
            var items = RbdParticipantProperties.FindHugeByParticipants(participants).ToList();

            if (Key.IsValnoren)
            {
                items.AddRange(GetOpusResult(participants));
            }

            return items.ToArray();
        }

        /// <summary>
        /// Builds properties that are not stored but derived. When consolidation is off, an empty
        /// array is returned. Otherwise each mark on an opus subject becomes one property:
        /// ExamHasOpusSpecial when Mark5 is 2, else ExamHasOpus, with the exam date as its value.
        /// Each DTO gets a new Guid, so the ids differ on every call.
        /// </summary>
        public virtual IEnumerable<ParticipantPropertiesDto> GetOpusResult(HashSet<ParticipantsDto> participants)
        {
            if (!ConsolidationConfig.ConsolidationEnabled)
                return new ParticipantPropertiesDto[0];

            var ids = participants.Select(x => x.DtoID).ToArray();
            var items = ResMarks.FindAllByParticipantsIdsBySubject(ids, DatSubjects.GetOpusSubjectCodes())
                                .Select(item => new ParticipantPropertiesDto
                                {
                                    DtoID = Guid.NewGuid(),
                                    Participant = item.ParticipantId,
                                    Property = item.Mark5 == 2 ? ParticipantPropopertyType.ExamHasOpusSpecial : ParticipantPropopertyType.ExamHasOpus,
                                    Region = Key.RegionCode,
                                    PValue = item.ExamDate.ToExamDateString()
                                }).ToList();
            
            // Adds one ExamHasGiaBlank property with value "1" for each participant the locker
            // reports as having blanks. The locker is asked once per participant id.
            items.AddRange(ids.Where(id => Locker.IsParticipantHasGiaBlanks(id)).Select(id => new ParticipantPropertiesDto {
                          DtoID = Guid.NewGuid(),
                          Participant = id,
                          Property = ParticipantPropopertyType.ExamHasGiaBlank,
                          Region = Key.RegionCode,
                          PValue = "1"
                      }));

            return items;
        }
        #endregion

        #region UnionSchoolParticipant
        public virtual SchoolParticipantDto[] GetSchoolParticipant(IExportObjectId exportObjectId, ParticipantsDto[] participants)
        {
            return RbdSchoolParticipant.FindHugeByParticipants(participants);
        }
        #endregion

        #region UnionParticipantExams
        public virtual ParticipantsExamsDto[] GetParticipantsExamses(IExportObjectId exportObjectId, HashSet<ParticipantsDto> participants)
        {
            // Distinct removes repeated rows according to the DTO type's own equality.
            return RbdParticipantsExams.FindHugeByParticipants(participants).Distinct().ToArray();
        }
        #endregion

        #region UnionParticipantExamPassport
        public virtual ExamPassportDto[] GetExamPassports(IExportObjectId exportObjectId, HashSet<ParticipantsDto> participants, HashSet<int> examsIds)
        {
            // Limited to the given participants and to the exams whose ids are in examsIds;
            // repeated rows are removed with Distinct.
            return RbdExamPassport.FindHugeByParticipantsExams(participants, examsIds).Distinct().ToArray();
        }
        #endregion

        #region UnionParticipantSubjects
        public virtual ParticipantsSubjectDto[] GetParticipantsSubjects(IExportObjectId exportObjectId, HashSet<ParticipantsDto> participants)
        {
            return RbdParticipantsSubject.FindHugeByParticipants(participants);
        }

        #endregion

        #region UnionParticipantsProfilingSubjectDto
        public virtual ParticipantsProfilingSubjectDto[] GetParticipantsProfilingSubjects(IExportObjectId exportObjectId, HashSet<ParticipantsDto> participants)
        {
            return RbdParticipantsProfilingSubject.FindHugeByParticipants(participants);
        }
        #endregion

        #region UnionParticipantDocuments
        /// <summary>
        /// Documents are fetched for every school where the participants are registered. The result
        /// is then cut down to the given participants, so documents of other participants at those
        /// schools are dropped.
        /// </summary>
        public virtual ParticipantDocumentsDto[] GetParticipantDocuments(IExportObjectId exportObjectId, HashSet<ParticipantsDto> participants)
        {
            var schoolIds = participants.Select(x => x.SchoolRegistration).Distinct();
            var participantIds = participants.Select(x => x.DtoID).ToArray();

            return new ParticipantDocumentsDtoQuery().FindAll(schoolIds, FindType.BySchoolId)
                                                     .Where(x => participantIds.Contains(x.Participant)).ToArray();
        }
        #endregion

        #region UnionPlaces
        public virtual PlacesDto[] GetPlaces(IExportObjectId exportObjectIdCode, AuditoriumsDto[] auditoriums)
        {
            var query = new PlacesDtoQuery();
            var aud = auditoriums.Select(c => c.DtoID);
            var places = query.FindAll(aud, FindType.ByAuditorium).ToArray();
            // Keeps every non-computer place, and a computer place only when it is marked bad.
            // Example: a good computer place is dropped, while a bad computer place and a good
            // paper place are both kept.
            places = places.Where(c => c.IsBad || c.PlaceType != PlaceType.Computer).ToArray();
            return places;
        }
        #endregion

        public List<ParticipantsExamsOnSchoolDto> GetParticipantsExamsOnSchool(IExportObjectId exportObjectId, HashSet<ParticipantsDto> participants)
        {
            var ids = participants.Select(x => x.DtoID).ToArray();
            // Matched only by participant id; exportObjectId is not used in this lookup.
            return RbdParticipantsExamsOnSchool.FindDtoByParticipantIds(ids);
        }

        #region UnionCodeRanges

        public virtual CodeRangesDto[] GetCodeRanges(IExportObjectId exportObjectId, IEnumerable<SchoolsDto> schools)
        {
            // Returns an empty array whatever schools are passed.
            return new CodeRangesDto[0];
        }
        #endregion

        #region UnionWorkersSubjects

        public virtual StationWorkersSubjectsDto[] GetStationWorkersSubjects(IExportObjectId exportObjectId, HashSet<StationWorkersDto> workers)
        {
            var ids = workers.Select(c => c.DtoID).ToArray();
            // Entities are loaded for the worker ids, turned into DTOs, and then repeats are
            // removed.
            return RbdStationWorkersSubjects.FindAllByWorkers(ids).ToDto().Distinct().ToArray();
        }
        #endregion

        public virtual StationWorkersAccreditationDto[] GetStationWorkersAccreditations(IExportObjectId exportObjectId, HashSet<StationWorkersDto> workers)
        {
            var ids = workers.Select(c => c.DtoID).ToArray();
            // The query returns DTOs directly, and repeats are removed with Distinct.
            return RbdStationWorkersAccreditation.FindDtoAllByStationWorkers(ids).Distinct().ToArray();
        }

        #region UnionExamsExperts
        public virtual ExpertsExamsDto[] GetExpertsExamses(IExportObjectId exportObjectId, HashSet<ExpertsDto> experts)
        {
            // The lookup uses only the experts' DtoID values.
            return RbdExpertsExams.FindDtoAllByExperts(experts.Select(c => c.DtoID)).Distinct().ToArray();
        }
        #endregion

        #region Тяжелые транспорты
        /// <summary>
        /// Derived classes return entities rather than DTOs for these bulk sets. exportPlanning is
        /// passed through for them to interpret.
        /// </summary>
        public abstract RbdStations[] GetStations(IExportObjectId exportObjectIdCode, bool exportPlanning);

        /// <summary>
        /// The *ExportMatrixIds members receive the set of ids already exported and return identity
        /// items for the matching data kind.
        /// </summary>
        public abstract IdentityItem[] GetStationsExportMatrixIds(IExportObjectId exportObjectIdCode, HashSet<Guid> exportedIds);
        public abstract RbdStationWorkers[] GetRbdStationWorkers(IExportObjectId exportObjectIdCode, bool exportPlanning);

        public abstract IdentityItem[] GetStationWorkersExportMatrixIds(IExportObjectId exportObjectIdCode, HashSet<Guid> exportedIds);

        public abstract StationWorkerOnStationDto[] GetStationWorkerOnStation(IExportObjectId exportObjectId);

        public abstract ParticipantsDto[] GetParticipants(IExportObjectId exportObjectId);

        public abstract IdentityItem[] GetParticipantsExportMatrixIds(IExportObjectId exportObjectIdCode, HashSet<Guid> exportedIds);

        public abstract ParticipantsExamsHistoryDto[] GetParticipantsExamsHistory(IExportObjectId exportObjectIdCode, HashSet<ParticipantsDto> participants);

        public abstract PCentersDto[] GetPCenters(IExportObjectId exportObjectId);

        public abstract AuditoriumsDto[] GetAuditoriums(IExportObjectId exportObjectId);

        public abstract ParticipantsExamPlacesOnStationDto[] GetParticipantsExamPlacesOnStation(IExportObjectId exportObjectId);

        public abstract RbdParticipantsExamsOnStation[] GetParticipantsExamsOnStation(IExportObjectId exportObjectId);
         
        public abstract RbdStationExamAuditory[] GetStationExamAuditory(IExportObjectId exportObjectId);

        public abstract RbdStationsExams[] GetStationsExams(IExportObjectId exportObjectId);

        public abstract RbdStationWorkerOnExam[] GetStationWorkerOnExam(IExportObjectId exportObjectId);

        /// <summary>
        /// Limited by the given exam ids as well as by the export object.
        /// </summary>
        public abstract AuditoriumBunchDto[] GetAuditoriumBunch(IExportObjectId exportObjectId, IEnumerable<int> examIds);

        public abstract AuditoriumInBunchDto[] GetAuditoriumInBunch(IExportObjectId exportObjectId, IEnumerable<int> examIds);
        #endregion

        /// <summary>
        /// Returns the certificate keys for the given certificate ids within the export object.
        /// </summary>
        public abstract List<CertificateKeysDto> GetCertificateKeys(IExportObjectId exportObjectId, ICollection<Guid> certificateIds);
    }
}
