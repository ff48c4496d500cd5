/*
 * Gathers the collections of one import, one list per entity kind, each tagged through ImportData
 * with a linker type and an import group, and many also tagged through GridItem with a caption and
 * a grid group. The constructor stores the sender, hands the attributed lists to
 * InitializeImportDataCollections, and then creates five identity sets kept beside them.
 * HasPlanning and HasValidPlanning both ask PlanningCount, each with a different predicate, and
 * turn its result into a yes or no. ClearAll empties the attributed data through ClearImportData
 * and then the identity sets, while the list of sender government ids is left as it is.
 */
using System;
using System.Collections.Generic;
using RBD.Client.Common.Entity;
using RBD.Client.Services.Import.Common;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.Common.Enums;
using RBD.Client.Services.Import.Exceptions;
using RBD.Client.Services.Import.Linkers;
using RBD.Client.Services.Import.Linkers.Domain;
using RBD.Common.Enums;
using TORNETOR.Client.Dto;
using TORNETOR.Client.Dto.Consolidation;
using ImportGroup = RBD.Common.Enums.ImportGroup;

namespace RBD.Client.Services.Import.DataSource
{
    /// <summary>
    /// Members carry the import behaviour as metadata rather than code: ImportData names the linker
    /// type and the import group, GridItem names a display caption and a grid group, and the two
    /// groups are set independently on each member.
    /// </summary>
    public class ImportDataSource : ExceptionHolder
    {
        public bool AllowImportDictionaries { get; set; }

        /// <summary>
        /// True only when PlanningCount returns more than zero for the predicate "IsBroken is
        /// false"; for example, if the items looked at are two broken and one not, the predicate
        /// matches one item and the result is true, while no items at all gives false.
        /// </summary>
        public bool HasPlanning => this.PlanningCount(c => !c.IsBroken) > 0;

        /// <summary>
        /// Same shape as HasPlanning but tests ReadyToProcess instead of IsBroken; with the three
        /// items above, if none is ReadyToProcess this returns false even though HasPlanning
        /// returns true.
        /// </summary>
        public bool HasValidPlanning => this.PlanningCount(c => c.ReadyToProcess) > 0;

        public SenderInfo Sender { get; set; }

        /// <summary>
        /// Public field created empty when the object is built; neither ClearIds nor ClearAll
        /// touches it, so ids added here survive a ClearAll.
        /// </summary>
        public List<Guid> SendersGovernmentsIds = new List<Guid>();

        /// <summary>
        /// The sender is only stored, with no null check, so a null sender is accepted here.
        /// </summary>
        public ImportDataSource(SenderInfo sender)
        {
            Sender = sender;
            // Runs before the identity sets are built; the attributed list properties are never
            // assigned anywhere in this class, so their setup rests on this call.
            this.InitializeImportDataCollections();

            // The five identity sets are created here because ClearIds calls Clear on each of them
            // and would throw NullReferenceException on a null set; assigning null to one later
            // through its public setter brings that failure back.
            SchoolsIds = new HashSet<IdentityItem>();
            ParticipantsIds = new HashSet<IdentityItem>();
            StationsIds = new HashSet<IdentityItem>();
            StationWorkersIds = new HashSet<IdentityItem>();
            ExpertsIds = new HashSet<IdentityItem>();

        }

        #region Domain

        /// <summary>
        /// Domain dictionaries: every list in this region uses ImportGroup.Domain with its own
        /// linker and has no GridItem, so none of them has a grid caption.
        /// </summary>
        [ImportData(typeof(WorkerPositionsLinker), ImportGroup.Domain)]
        public List<ImportEntity<SWorkerPositionsDto>> SWorkerPositions { get; set; }

        [ImportData(typeof(DocumentTypesLinker), ImportGroup.Domain)]
        public List<ImportEntity<DocumentTypesDto>> DocumentTypes { get; set; }

        [ImportData(typeof(SchoolPropertiesLinker), ImportGroup.Domain)]
        public List<ImportEntity<SchoolPropertiesDto>> SchoolProperties { get; set; }

        [ImportData(typeof(SchoolTypesLinker), ImportGroup.Domain)]
        public List<ImportEntity<SchoolTypesDto>> SchoolTypes { get; set; }

        [ImportData(typeof(TownTypesLinker), ImportGroup.Domain)]
        public List<ImportEntity<TownTypesDto>> TownTypes { get; set; }

        [ImportData(typeof(SchoolKindsLinker), ImportGroup.Domain)]
        public List<ImportEntity<SchoolKindsDto>> SchoolKinds { get; set; }

        [ImportData(typeof(RegionsLinker), ImportGroup.Domain)]
        public List<ImportEntity<RegionsDto>> Regions { get; set; }

        [ImportData(typeof(SchemeVersionsLinker), ImportGroup.Domain)]
        public List<ImportEntity<SchemeVersionsDto>> SchemeVersions { get; set; }

        [ImportData(typeof(TestTypesLinker), ImportGroup.Domain)]
        public List<ImportEntity<TestTypeDto>> TestTypes { get; set; }

        [ImportData(typeof(SubjectsLinker), ImportGroup.Domain)]
        public List<ImportEntity<SubjectsDto>> Subjects { get; set; }

        [ImportData(typeof(WavesLinker), ImportGroup.Domain)]
        public List<ImportEntity<WavesDto>> Waves { get; set; }

        [ImportData(typeof(ExamsLinker), ImportGroup.Domain)]
        public List<ImportEntity<ExamsDto>> Exams { get; set; }

        [ImportData(typeof(EducationTypesLinker), ImportGroup.Domain)]
        public List<ImportEntity<EducationTypesDto>> EducationTypes { get; set; }

        [ImportData(typeof(EducationKindsLinker), ImportGroup.Domain)]
        public List<ImportEntity<EducationKindsDto>> EducationKinds { get; set; }

        [ImportData(typeof(TownshipsLinker), ImportGroup.Domain)]
        public List<ImportEntity<TownshipsDto>> Townships { get; set; }

        [ImportData(typeof(ParticipantCategoriesLinker), ImportGroup.Domain)]
        public List<ImportEntity<ParticipantCategoriesDto>> ParticipantCategories { get; set; }

        [ImportData(typeof(StudyLinker), ImportGroup.Domain)]
        public List<ImportEntity<StudyDto>> Study { get; set; }

        [ImportData(typeof(OrganizationRolesLinker), ImportGroup.Domain)]
        public List<ImportEntity<OrganizationRolesDto>> OrganizationRoles { get; set; }

        [ImportData(typeof(SearchTemplatesLinker), ImportGroup.Domain)]
        public List<ImportEntity<SearchTemplatesDto>> SearchTemplates { get; set; }

        [ImportData(typeof(RegionRequisitesLinker), ImportGroup.Domain)]
        public List<ImportEntity<RegionRequisitesDto>> RegionRequisites { get; set; }

        [ImportData(typeof(CitizenshipsLinker), ImportGroup.Domain)]
        public List<ImportEntity<CitizenshipDto>> Citizenships { get; set; }

        [ImportData(typeof(AddressTypesLinker), ImportGroup.Domain)]
        public List<ImportEntity<AddressTypeDto>> AddressTypes { get; set; }

        [ImportData(typeof(LocalityTypesLinker), ImportGroup.Domain)]
        public List<ImportEntity<LocalityTypeDto>> LocalityTypes { get; set; }

        [ImportData(typeof(StreetTypesLinker), ImportGroup.Domain)]
        public List<ImportEntity<StreetTypeDto>> StreetTypes { get; set; }

        [ImportData(typeof(BuildingTypesLinker), ImportGroup.Domain)]
        public List<ImportEntity<BuildingTypeDto>> BuildingTypes { get; set; }

        [ImportData(typeof(SWorkerRolesLinker), ImportGroup.Domain)]
        public List<ImportEntity<SWorkerRoleDto>> SWorkerRoles { get; set; }

        [ImportData(typeof(TimeZonesLinker), ImportGroup.Domain)]
        public List<ImportEntity<TimeZonesDto>> TimeZones { get; set; }

        [ImportData(typeof(ExpertCategoriesLinker), ImportGroup.Domain)]
        public List<ImportEntity<ExpertCategoriesDto>> ExpertCategories { get; set; }

        [ImportData(typeof(ProcessConditionLinker), ImportGroup.Domain)]
        public List<ImportEntity<ProcessConditionDto>> ProcessConditions { get; set; }

        [ImportData(typeof(AppealConditionsLinker), ImportGroup.Domain)]
        public List<ImportEntity<AppealConditionDto>> AppealConditions { get; set; }

        [ImportData(typeof(AppealTypesLinker), ImportGroup.Domain)]
        public List<ImportEntity<AppealTypeDto>> AppealTypes { get; set; }

        [ImportData(typeof(CertificateStatusesLinker), ImportGroup.Domain)]
        public List<ImportEntity<CertificateStatusDto>> CertificateStatuses { get; set; }

        [ImportData(typeof(ExamTechnologiesLinker), ImportGroup.Domain)]
        public List<ImportEntity<ExamTechnologyDto>> ExamTechnologies { get; set; }

        [ImportData(typeof(StationFormsFieldsHelperLinker), ImportGroup.Domain)]
        public List<ImportEntity<StationFormsFieldsHelperDto>> StationFormsFieldsHelper { get; set; }

        [ImportData(typeof(ClassParallelsLinker), ImportGroup.Domain)]
        public List<ImportEntity<ClassParallelsDto>> ClassParallels { get; set; }

        [ImportData(typeof(ClassProfilesLinker), ImportGroup.Domain)]
        public List<ImportEntity<ClassProfilesDto>> ClassProfiles { get; set; }

        [ImportData(typeof(LockDatesLinker), ImportGroup.Domain)]
        public List<ImportEntity<LockDatesDto>> LockDates { get; set; }

        [ImportData(typeof(YearsLinker), ImportGroup.Domain)]
        public List<ImportEntity<YearsDto>> Years { get; set; }

        #endregion

        #region Commons

        /// <summary>
        /// Commons starts here; this entry uses the Commons group in both attributes and, unlike
        /// most grid entries, sets LockUnselect.
        /// </summary>
        [GridItem("ОИВ, ГЭК, РЦОИ", ImportGroup.Commons, LockUnselect = true)]
        [ImportData(typeof(CurrentRegionLinker), ImportGroup.Commons)]
        public List<ImportEntity<CurrentRegionDto>> CurrentRegions { get; set; }

        /// <summary>
        /// Imported in the Commons group but has no GridItem, so it has no caption among the grid
        /// entries.
        /// </summary>
        [ImportData(typeof(RegionSettingsLinker), ImportGroup.Commons)]
        public List<ImportEntity<RegionSettingsDto>> RegionSettings { get; set; }

        [GridItem("АТЕ", ImportGroup.Commons)]
        [ImportData(typeof(AreasLinker), ImportGroup.Commons)]
        public List<ImportEntity<AreasDto>> Areas { get; set; }

        [GridItem("МСУ", ImportGroup.Commons)]
        [ImportData(typeof(GovernmentsLinker), ImportGroup.Commons)]
        public List<ImportEntity<GovernmentsDto>> Governments { get; set; }

        /// <summary>
        /// Schools, Participants, Stations, StationWorkers and Experts use their own entity classes
        /// instead of ImportEntity&lt;T&gt;, and each has an identity set of matching name near the
        /// end of the class.
        /// </summary>
        [GridItem("ОО", ImportGroup.Commons)]
        [ImportData(typeof(SchoolsLinker), ImportGroup.Commons)]
        public List<ImportSchoolEntity> Schools { get; set; }

        [GridItem("Участники", ImportGroup.Commons)]
        [ImportData(typeof(ParticipantsLinker), ImportGroup.Commons)]
        public List<ImportParticipantEntity> Participants { get; set; }

        #endregion

        #region Participants

        /// <summary>
        /// From here the grid group and the import group can differ: this list is shown under
        /// Commons in the grid but imported with the Participants group.
        /// </summary>
        [GridItem("Экзамены участников", ImportGroup.Commons)]
        [ImportData(typeof(ParticipantsExamsLinker), ImportGroup.Participants)]
        public List<ImportEntity<ParticipantsExamsDto>> ParticipantsExams { get; set; }

        [ImportData(typeof(ExamPassportsLinker), ImportGroup.Participants)]
        public List<ImportEntity<ExamPassportDto>> ExamPassports { get; set; }

        [ImportData(typeof(ParticipantPropertiesLinker), ImportGroup.Participants)]
        public List<ImportEntity<ParticipantPropertiesDto>> ParticipantProperties { get; set; }

        [ImportData(typeof(ParticipantsExamsHistoryLinker), ImportGroup.Participants)]
        public List<ImportEntity<ParticipantsExamsHistoryDto>> ParticipantsExamsHistory { get; set; }

        /// <summary>
        /// Grid group Commons, import group Participants, and LockUnselect set.
        /// </summary>
        [GridItem("Предметы по сокр. программе участников", ImportGroup.Commons, LockUnselect = true)]
        [ImportData(typeof(ParticipantsSubjectsLinker), ImportGroup.Participants)]
        public List<ImportEntity<ParticipantsSubjectDto>> ParticipantsSubjects { get; set; }

        /// <summary>
        /// No GridItem, so this list is imported with the Participants group without a grid
        /// caption.
        /// </summary>
        [ImportData(typeof(ParticipantsGiaSubjectsLinker), ImportGroup.Participants)]
        public List<ImportEntity<ParticipantsGiaSubjectDto>> ParticipantsGiaSubjects { get; set; }

        [GridItem("Доп. места регистрации участников", ImportGroup.Commons)]
        [ImportData(typeof(SchoolParticipantsLinker), ImportGroup.Participants)]
        public List<ImportEntity<SchoolParticipantDto>> SchoolParticipants { get; set; }

        /// <summary>
        /// Shown under Commons, imported with Participants, with LockUnselect set.
        /// </summary>
        [GridItem("Адреса", ImportGroup.Commons, LockUnselect = true)]
        [ImportData(typeof(AddressLinker), ImportGroup.Participants)]
        public List<ImportEntity<AddressDto>> Address { get; set; }

        #endregion

        #region Stations

        /// <summary>
        /// Uses the Commons group in both attributes, like the other entity-class collections.
        /// </summary>
        [GridItem("ППЭ", ImportGroup.Commons)]
        [ImportData(typeof(StationsLinker), ImportGroup.Commons)]
        public List<ImportStationEntity> Stations { get; set; }

        /// <summary>
        /// Grid group Commons, import group Participants, with LockUnselect set.
        /// </summary>
        [GridItem("Свойства ППЭ", ImportGroup.Commons, LockUnselect = true)]
        [ImportData(typeof(StationPropertiesLinker), ImportGroup.Participants)]
        public List<ImportEntity<StationPropertiesDto>> StationProperties { get; set; }

        [GridItem("Работники ППЭ", ImportGroup.Commons)]
        [ImportData(typeof(StationWorkersLinker), ImportGroup.Commons)]
        public List<ImportStationWorkerEntity> StationWorkers { get; set; }

        [GridItem("Аудитории", ImportGroup.Commons)]
        [ImportData(typeof(AuditoriumsLinker), ImportGroup.Commons)]
        public List<ImportEntity<AuditoriumsDto>> Auditoriums { get; set; }

        /// <summary>
        /// ImportData is listed before GridItem here; the order attributes are written in does not
        /// change which attributes the member carries.
        /// </summary>
        [ImportData(typeof(PlacesLinker), ImportGroup.Participants)]
        [GridItem("Места в аудиториях", ImportGroup.Commons)]
        public List<ImportEntity<PlacesDto>> Places { get; set; }

        /// <summary>
        /// Uses the Commons group in both attributes, like the other entity-class collections.
        /// </summary>
        [GridItem("Эксперты", ImportGroup.Commons)]
        [ImportData(typeof(ExpertsLinker), ImportGroup.Commons)]
        public List<ImportExpertEntity> Experts { get; set; }

        [GridItem("Предметная спец. экспертов", ImportGroup.Commons, LockUnselect = true)]
        [ImportData(typeof(ExpertsSubjectsLinkerEge), ImportGroup.Participants)]
        public List<ImportEntity<ExpertsSubjectsDto>> ExpertsSubjects { get; set; }

        /// <summary>
        /// Commons in both attributes, with no LockUnselect.
        /// </summary>
        [GridItem("ППОИ", ImportGroup.Commons)]
        [ImportData(typeof(PCentersLinker), ImportGroup.Commons)]
        public List<ImportEntity<PCentersDto>> PCenters { get; set; }

        [GridItem("Предметная спец. работников", ImportGroup.Commons, LockUnselect = true)]
        [ImportData(typeof(StationWorkersSubjectsLinker), ImportGroup.Participants)]
        public List<ImportEntity<StationWorkersSubjectsDto>> StationWorkersSubjects { get; set; }

        [ImportData(typeof(StationWorkersAccreditationsLinker), ImportGroup.Participants)]
        [GridItem("Cведения об аккредитации общественных наблюдателей", ImportGroup.Commons)]
        public List<ImportEntity<StationWorkersAccreditationDto>> StationWorkersAccreditations { get; set; }

        /// <summary>
        /// No GridItem, so this list is imported with Participants without a grid caption.
        /// </summary>
        [ImportData(typeof(StationWorkersPositionsLinker), ImportGroup.Participants)]
        public List<ImportEntity<StationWorkersPositionsDto>> StationWorkersPositions { get; set; }

        [GridItem("Профильные предметы участников", ImportGroup.Commons, LockUnselect = true)]
        [ImportData(typeof(ParticipantsProfilingSubjectsLinker), ImportGroup.Participants)]
        public List<ImportEntity<ParticipantsProfilingSubjectDto>> ParticipantsProfilingSubjects { get; set; }

        [GridItem("Работники назначенные в ППЭ", ImportGroup.Commons)]
        [ImportData(typeof(StationWorkerOnStationLinker), ImportGroup.Participants)]
        public List<ImportEntity<StationWorkerOnStationDto>> StationWorkerOnStation { get; set; }

        /// <summary>
        /// Imported with Commons, unlike ExpertsSubjects, StationWorkersSubjects and
        /// ParticipantsProfilingSubjects in this region, which use Participants; LockUnselect is
        /// set.
        /// </summary>
        [GridItem("Предметная спец. аудиторий", ImportGroup.Commons, LockUnselect = true)]
        [ImportData(typeof(AuditoriumsSubjectsLinker), ImportGroup.Commons)]
        public List<ImportEntity<AuditoriumsSubjectsDto>> AuditoriumsSubjects { get; set; }

        [ImportData(typeof(CurrentRegionAddressLinker), ImportGroup.Participants)]
        [GridItem("Адреса РЦОИ", ImportGroup.Commons, LockUnselect = true)]
        public List<ImportEntity<CurrentRegionAddressDto>> CurrentRegionAddress { get; set; }

        [GridItem("Адреса ОО", ImportGroup.Commons, LockUnselect = true)]
        [ImportData(typeof(SchoolAddressLinker), ImportGroup.Participants)]
        public List<ImportEntity<SchoolAddressDto>> SchoolAddress { get; set; }

        /// <summary>
        /// Shown under Commons, imported with Participants.
        /// </summary>
        [ImportData(typeof(ParticipantsExamsOnSchoolLinker), ImportGroup.Participants)]
        [GridItem("Назначение участника на зачет", ImportGroup.Commons)]
        public List<ImportEntity<ParticipantsExamsOnSchoolDto>> ParticipantsExamsOnSchool { get; set; }

        #endregion

        #region Downloader

        /// <summary>
        /// Imported with Commons, but there is no GridItem, so no grid caption.
        /// </summary>
        [ImportData(typeof(CertificateKeysLinker), ImportGroup.Commons)]
        public List<ImportEntity<CertificateKeysDto>> CertificateKeys { get; set; }

        [ImportData(typeof(CodeRangesLinker), ImportGroup.Commons)]
        public List<ImportEntity<CodeRangesDto>> CodeRanges { get; set; }

        /// <summary>
        /// The only member tagged with ImportGroup.Obsolete.
        /// </summary>
        [ImportData(typeof(ReportJournalLinker), ImportGroup.Obsolete)]
        public List<ImportEntity<ReportJournalDto>> ReportJournal { get; set; }

        /// <summary>
        /// ActivePolicy names a policy type that decides whether this collection takes part in the
        /// import. Here it is RennefenGia9ImportDataPolicy, so inclusion depends on that policy
        /// rather than on the group alone.
        /// </summary>
        [GridItem("Справки участника", ImportGroup.Commons, LockUnselect = true)]
        [ImportData(typeof(ParticipantDocumentsLinker), ImportGroup.Participants, ActivePolicy = typeof(RennefenGia9ImportDataPolicy))]
        public List<ImportEntity<ParticipantDocumentsDto>> ParticipantDocuments { get; set; }

        /// <summary>
        /// Inclusion is decided by DisabledImportDataPolicy, a different policy type from the one
        /// on ParticipantDocuments, and there is no GridItem for this list.
        /// </summary>
        [ImportData(typeof(StationWorkerDocumentsLinker), ImportGroup.Participants, ActivePolicy = typeof(DisabledImportDataPolicy))]
        public List<ImportEntity<StationWorkerDocumentsDto>> StationWorkerDocuments { get; set; }
        #endregion

        #region Technologies

        /// <summary>
        /// In this region every GridItem and ImportData uses the Technologies group;
        /// StationExamAuditoryProps is the one list here with no GridItem.
        /// </summary>
        [GridItem("Назначения ППЭ на экз.", ImportGroup.Technologies)]
        [ImportData(typeof(StationsExamsLinker), ImportGroup.Technologies)]
        public List<ImportEntity<StationsExamsDto>> StationsExams { get; set; }

        [ImportData(typeof(StationsExamsPropertiesLinker), ImportGroup.Technologies)]
        [GridItem("Свойства ППЭ-экзамен", ImportGroup.Technologies)]
        public List<ImportEntity<StationsExamsPropertiesDto>> StationsExamsProperties { get; set; }

        [GridItem("Распределения участников на экз.", ImportGroup.Technologies)]
        [ImportData(typeof(ParticipantsExamsOnStationLinker), ImportGroup.Technologies)]
        public List<ImportEntity<ParticipantsExamsOnStationDto>> ParticipantsExamsOnStation { get; set; }

        [GridItem("Назначения аудиторий на экз.", ImportGroup.Technologies)]
        [ImportData(typeof(StationExamAuditoryLinker), ImportGroup.Technologies)]
        public List<ImportEntity<StationExamAuditoryDto>> StationExamAuditory { get; set; }

        /// <summary>
        /// No GridItem, so this list is imported with Technologies without a grid caption.
        /// </summary>
        [ImportData(typeof(StationExamAuditoryPropsLinker), ImportGroup.Technologies)]
        public List<ImportEntity<StationExamAuditoryPropsDto>> StationExamAuditoryProps { get; set; }

        [GridItem("Назначения работников на экз.", ImportGroup.Technologies)]
        [ImportData(typeof(StationWorkerOnExamLinker), ImportGroup.Technologies)]
        public List<ImportEntity<StationWorkerOnExamDto>> StationWorkerOnExam { get; set; }

        [ImportData(typeof(ParticipantsExamPlacesOnStationLinker), ImportGroup.Technologies)]
        [GridItem("Рассадка участников", ImportGroup.Technologies)]
        public List<ImportEntity<ParticipantsExamPlacesOnStationDto>> ParticipantsExamPlacesOnStation { get; set; }

        [ImportData(typeof(ParticipantsVerbalExamPlacesOnStationLinker), ImportGroup.Technologies)]
        [GridItem("Рассадка участников на устные экзамены", ImportGroup.Technologies)]
        public List<ImportEntity<ParticipantsVerbalExamPlacesOnStationDto>> ParticipantsVerbalExamPlacesOnStation { get; set; }

        [GridItem("Назначения экспертов на экз.", ImportGroup.Technologies)]
        [ImportData(typeof(ExpertsExamsLinker), ImportGroup.Technologies)]
        public List<ImportEntity<ExpertsExamsDto>> ExpertsExams { get; set; }

        #endregion

        #region Writers

        /// <summary>
        /// Shown under Commons in the grid but imported with the Participants group.
        /// </summary>
        [ImportData(typeof(StationWorkerPropertiesLinker), ImportGroup.Participants)]
        [GridItem("Доп. св-ва работников", ImportGroup.Commons)]
        public List<ImportEntity<StationWorkerPropertyDto>> StationWorkerProperties { get; set; }
        #endregion

        #region Проведение экзамена

        /// <summary>
        /// Both lists in this region use Technologies in both attributes.
        /// </summary>
        [ImportData(typeof(AuditoriumBunchLinker), ImportGroup.Technologies)]
        [GridItem("Группы аудиторий на устный экзамен", ImportGroup.Technologies)]
        public List<ImportEntity<AuditoriumBunchDto>> AuditoriumBunch { get; set; }

        [ImportData(typeof(AuditoriumInBunchLinker), ImportGroup.Technologies)]
        [GridItem("Аудитории в группе на устный экзамен", ImportGroup.Technologies)]
        public List<ImportEntity<AuditoriumInBunchDto>> AuditoriumInBunch { get; set; }

        #endregion

        #region Correction

        /// <summary>
        /// Correction lists use the ImportData form that takes only a group, so no linker type is
        /// named for them, and none of them has a GridItem.
        /// </summary>
        [ImportData(ImportGroup.Correction)]
        public List<ImportEntity<AltsDto>> Alts { get; set; }

        [ImportData(ImportGroup.Correction)]
        public List<ImportEntity<SheetsCDto>> SheetsC { get; set; }

        [ImportData(ImportGroup.Correction)]
        public List<ImportEntity<SheetsDDto>> SheetsD { get; set; }

        [ImportData(ImportGroup.Correction)]
        public List<ImportEntity<MarksCDto>> MarksC { get; set; }

        [ImportData(ImportGroup.Correction)]
        public List<ImportEntity<MarksDDto>> MarksD { get; set; }

        [ImportData(ImportGroup.Correction)]
        public List<ImportEntity<FinalMarksCDto>> FinalMarksC { get; set; }

        [ImportData(ImportGroup.Correction)]
        public List<ImportEntity<FinalMarksDDto>> FinalMarksD { get; set; }

        [ImportData(ImportGroup.Correction)]
        public List<ImportEntity<ComplectsDto>> Complects { get; set; }

        [ImportData(ImportGroup.Correction)]
        public List<ImportEntity<SubComplectsDto>> SubComplects { get; set; }

        [ImportData(ImportGroup.Correction)]
        public List<ImportEntity<AnswersDto>> Answers { get; set; }

        [ImportData(ImportGroup.Correction)]
        public List<ImportEntity<AppealsDto>> Appeals { get; set; }

        [ImportData(ImportGroup.Correction)]
        public List<ImportEntity<AppealTasksDto>> AppealTasks { get; set; }

        [ImportData(ImportGroup.Correction)]
        public List<ImportEntity<HumanTestsDto>> HumanTests { get; set; }

        [ImportData(ImportGroup.Correction)]
        public List<ImportEntity<SubTestsDto>> SubTests { get; set; }

        [ImportData(ImportGroup.Correction)]
        public List<ImportEntity<MarksDto>> Marks { get; set; }

        [ImportData(ImportGroup.Correction)]
        public List<ImportEntity<PrnfCertificatePrintMainDto>> PrnfCertificatePrintMain { get; set; }

        [ImportData(ImportGroup.Correction)]
        public List<ImportEntity<DatsBordersDto>> DatsBorders { get; set; }

        [ImportData(ImportGroup.Correction)]
        public List<ImportEntity<DatsGroupsDto>> DatsGroups { get; set; }


        #endregion

        #region Additonal Entities

        /// <summary>
        /// These sets carry no ImportData attribute and are emptied by ClearIds; a HashSet drops
        /// duplicates, so whether two IdentityItem values count as one depends on IdentityItem's
        /// Equals and GetHashCode.
        /// </summary>
        public HashSet<IdentityItem> SchoolsIds { get; set; }
        public HashSet<IdentityItem> ParticipantsIds { get; set; }
        public HashSet<IdentityItem> StationsIds { get; set; }
        public HashSet<IdentityItem> StationWorkersIds { get; set; }
        public HashSet<IdentityItem> ExpertsIds { get; set; }
        #endregion

        /// <summary>
        /// Empties the import data first, then the identity sets; Sender, AllowImportDictionaries
        /// and SendersGovernmentsIds keep their values.
        /// </summary>
        public void ClearAll()
        {
            this.ClearImportData();
            ClearIds();
        }

        /// <summary>
        /// Empties the sets in place rather than replacing them, so any code holding a reference to
        /// one of them sees it empty too; it throws NullReferenceException if any set has been set
        /// to null.
        /// </summary>
        public void ClearIds()
        {
            SchoolsIds.Clear();
            ParticipantsIds.Clear();
            StationsIds.Clear();
            StationWorkersIds.Clear();
            ExpertsIds.Clear();
        }
    }
}
