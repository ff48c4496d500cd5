/*
 * Declares the serializable parts of an exchange package: the collected objects, the planning and
 * the dictionaries, each holding one array per kind of record. A wrapper, ExportDataEntity, in a
 * second namespace carries the sender and whichever part a file holds. Each part's constructor
 * fills every array with an empty one, so a kind the exporter does not collect is written as an
 * empty array and not null, and readers can take Length or enumerate without a null check.
 * ExporterData fills these objects and writes each part into its own file, each with the same
 * sender.
 */
using System;
using RBD.Client.Common.Entity;
using RBD.Client.Services.Import.DataSource;
using TORNETOR.Client.Dto;

namespace RBD.Client.Common.Entity
{
    /// <summary>
    /// Данные сбора в пакете обмена: записи объектов по видам и идентификаторы объектов, которые пакет передаёт (выгружаемые и принадлежащие отправителю). Пустой вид — пустой массив.
    /// </summary>
    [Serializable]
    public class ExportDataObjectEntity
    {
        /// <summary>
        /// Every array starts empty and the exporter overwrites only the kinds the export settings
        /// turn on. For example, a package made with ExportParticipants off still has Participants
        /// of length zero, which the export journal then counts as 0 participants.
        /// </summary>
        public ExportDataObjectEntity()
        {
            RegionSettings = new RegionSettingsDto[0];
            Address = new AddressDto[0];
            Governments = new GovernmentsDto[0];
            Areas = new AreasDto[0];
            Schools = new SchoolsDto[0];
            Participants = new ParticipantsDto[0];
            ParticipantsExams = new ParticipantsExamsDto[0];
            ExamPassports = new ExamPassportDto[0];
            ParticipantProperties = new ParticipantPropertiesDto[0];
            ParticipantsExamsHistory = new ParticipantsExamsHistoryDto[0];
            ParticipantsSubjects = new ParticipantsSubjectDto[0];
            ParticipantsProfilingSubjects = new ParticipantsProfilingSubjectDto[0];
            SchoolParticipants = new SchoolParticipantDto[0];
            PCenters = new PCentersDto[0];
            Stations = new StationsDto[0];
            StationProperties = new StationPropertiesDto[0];
            Auditoriums = new AuditoriumsDto[0];
            AuditoriumsSubjects = new AuditoriumsSubjectsDto[0];
            Places = new PlacesDto[0];
            CertificateKeys = new CertificateKeysDto[0];
            StationWorkers = new StationWorkersDto[0];
            StationWorkerProperties = new StationWorkerPropertyDto[0];
            StationWorkersSubjects = new StationWorkersSubjectsDto[0];
            StationWorkersAccreditations = new StationWorkersAccreditationDto[0];
            Experts = new ExpertsDto[0];
            ExpertsSubjects = new ExpertsSubjectsDto[0];
            StationWorkerOnStation = new StationWorkerOnStationDto[0];
            CurrentRegionAddress = new CurrentRegionAddressDto[0];
            SchoolAddress = new SchoolAddressDto[0];
            ParticipantsExamsOnSchool = new ParticipantsExamsOnSchoolDto[0];
            CodeRanges = new CodeRangesDto[0];
            ParticipantDocuments = new ParticipantDocumentsDto[0];
            StationWorkerDocuments = new StationWorkerDocumentsDto[0];
            // The identity lists start empty as well; ExporterData always fills SchoolsIds, but
            // fills the other four only when their kind is exported.
            SchoolsIds = new IdentityItem[0];
            ParticipantsIds = new IdentityItem[0];
            StationsIds = new IdentityItem[0];
            StationWorkersIds = new IdentityItem[0];
            ExpertsIds = new IdentityItem[0];
        }

        /// <summary>
        /// The one member the constructor leaves null; ExporterData checks it for null before
        /// taking the region name for the sender and the journal.
        /// </summary>
        public CurrentRegionDto CurrentRegion { get; set; }

        /// <summary>
        /// Filled for every package, whatever the settings.
        /// </summary>
        public RegionSettingsDto[] RegionSettings { get; set; }

        public AddressDto[] Address { get; set; }

        /// <summary>
        /// Filled near the end of collection, after the object kinds, because the provider also
        /// takes the partly filled data to add the governments that exported records refer to; the
        /// journal's MOYOCount is this length.
        /// </summary>
        public GovernmentsDto[] Governments { get; set; }

        public AreasDto[] Areas { get; set; }

        /// <summary>
        /// Filled just before Governments, from the item's own schools plus those that exported
        /// records refer to; the school addresses, code ranges and SchoolsIds are then taken from
        /// this final list.
        /// </summary>
        public SchoolsDto[] Schools { get; set; }

        /// <summary>
        /// Collected into a HashSet before becoming this array, so a duplicate record under the
        /// DTO's own equality appears once; the same set drives every participant-related query
        /// below.
        /// </summary>
        public ParticipantsDto[] Participants { get; set; }

        public ParticipantsExamsDto[] ParticipantsExams { get; set; }

        /// <summary>
        /// Limited to the package's exams: the chosen exam ids, or every exam when none are chosen.
        /// </summary>
        public ExamPassportDto[] ExamPassports { get; set; }

        public ParticipantPropertiesDto[] ParticipantProperties { get; set; }

        public ParticipantsExamsHistoryDto[] ParticipantsExamsHistory { get; set; }

        public ParticipantsSubjectDto[] ParticipantsSubjects { get; set; }

        public ParticipantsProfilingSubjectDto[] ParticipantsProfilingSubjects { get; set; }

        /// <summary>
        /// Unlike the other participant kinds, this one is queried with the participants array, not
        /// the set.
        /// </summary>
        public SchoolParticipantDto[] SchoolParticipants { get; set; }

        public PCentersDto[] PCenters { get; set; }

        /// <summary>
        /// Collected only with ExportPpe on; the exporter passes its ExportPlanning flag into the
        /// station query, so the planning switch can change which stations are here.
        /// </summary>
        public StationsDto[] Stations { get; set; }

        public StationPropertiesDto[] StationProperties { get; set; }

        public AuditoriumsDto[] Auditoriums { get; set; }

        public AuditoriumsSubjectsDto[] AuditoriumsSubjects { get; set; }

        /// <summary>
        /// Taken for the auditoriums already placed in Auditoriums, so it is filled after them.
        /// </summary>
        public PlacesDto[] Places { get; set; }

        public CertificateKeysDto[] CertificateKeys { get; set; }

        /// <summary>
        /// Collected only with ExportWorkers on, also passing the ExportPlanning flag into the
        /// query.
        /// </summary>
        public StationWorkersDto[] StationWorkers { get; set; }

        public StationWorkerPropertyDto[] StationWorkerProperties { get; set; }

        public StationWorkersSubjectsDto[] StationWorkersSubjects { get; set; }

        public StationWorkersAccreditationDto[] StationWorkersAccreditations { get; set; }

        /// <summary>
        /// Also handed to planning, where ExpertsExams is taken for exactly these experts.
        /// </summary>
        public ExpertsDto[] Experts { get; set; }

        public ExpertsSubjectsDto[] ExpertsSubjects { get; set; }

        public StationWorkerOnStationDto[] StationWorkerOnStation { get; set; }

        public CurrentRegionAddressDto[] CurrentRegionAddress { get; set; }

        public SchoolAddressDto[] SchoolAddress { get; set; }

        /// <summary>
        /// Filled only when participants are exported.
        /// </summary>
        public ParticipantsExamsOnSchoolDto[] ParticipantsExamsOnSchool { get; set; }

        /// <summary>
        /// Taken for the final school list, so it is filled after Schools.
        /// </summary>
        public CodeRangesDto[] CodeRanges { get; set; }

        public ParticipantDocumentsDto[] ParticipantDocuments { get; set; }

        public StationWorkerDocumentsDto[] StationWorkerDocuments { get; set; }

        /// <summary>
        /// Ids of the package's schools, computed from the DtoID of each record in Schools.
        /// </summary>
        public IdentityItem[] SchoolsIds { get; set; }

        /// <summary>
        /// Filled only when participants are exported; otherwise it travels empty.
        /// </summary>
        public IdentityItem[] ParticipantsIds { get; set; }

        /// <summary>
        /// Filled only when stations are exported.
        /// </summary>
        public IdentityItem[] StationsIds { get; set; }

        /// <summary>
        /// Filled only when workers are exported.
        /// </summary>
        public IdentityItem[] StationWorkersIds { get; set; }

        /// <summary>
        /// Filled only when experts are exported.
        /// </summary>
        public IdentityItem[] ExpertsIds { get; set; }
    }

    /// <summary>
    /// Планирование в пакете обмена: ППЭ и аудитории в днях экзаменов, распределение участников и работников, эксперты на экзаменах.
    /// </summary>
    [Serializable]
    public class PlanningExportDataObjectEntity
    {
        /// <summary>
        /// Same empty-array rule as above; the exporter builds this part only when ExportPlanning
        /// is on, and within it each switch fills only its own arrays.
        /// </summary>
        public PlanningExportDataObjectEntity()
        {
            StationsExams = new StationsExamsDto[0];
            StationsExamsProperties = new StationsExamsPropertiesDto[0];
            StationExamAuditory = new StationExamAuditoryDto[0];
            ParticipantsExamsOnStation = new ParticipantsExamsOnStationDto[0];
            ParticipantsExamPlacesOnStation = new ParticipantsExamPlacesOnStationDto[0];
            ParticipantsVerbalExamPlacesOnStation = new ParticipantsVerbalExamPlacesOnStationDto[0];
            StationWorkerOnExam = new StationWorkerOnExamDto[0];
            ExpertsExams = new ExpertsExamsDto[0];
            AuditoriumBunch = new AuditoriumBunchDto[0];
            AuditoriumInBunch = new AuditoriumInBunchDto[0];
        }

        /// <summary>
        /// The one planning array filled whenever planning is exported, kept to the rows whose exam
        /// is among the package's exams.
        /// </summary>
        public StationsExamsDto[] StationsExams { get; set; }

        public StationsExamsPropertiesDto[] StationsExamsProperties { get; set; }

        /// <summary>
        /// Filled with AuditoriumBunch and AuditoriumInBunch under ExportAuditoriumsPlanning.
        /// </summary>
        public StationExamAuditoryDto[] StationExamAuditory { get; set; }

        /// <summary>
        /// Filled with ParticipantsExamPlacesOnStation under ExportParticipantsPlanning; only this
        /// one of the pair is filtered by exam afterwards.
        /// </summary>
        public ParticipantsExamsOnStationDto[] ParticipantsExamsOnStation { get; set; }

        public ParticipantsExamPlacesOnStationDto[] ParticipantsExamPlacesOnStation { get; set; }

        public ParticipantsVerbalExamPlacesOnStationDto[] ParticipantsVerbalExamPlacesOnStation { get; set; }

        public StationWorkerOnExamDto[] StationWorkerOnExam { get; set; }

        /// <summary>
        /// Filled when experts are exported, not under a planning switch.
        /// </summary>
        public ExpertsExamsDto[] ExpertsExams { get; set; }

        public AuditoriumBunchDto[] AuditoriumBunch { get; set; }

        public AuditoriumInBunchDto[] AuditoriumInBunch { get; set; }
    }

    /// <summary>
    /// Справочники в пакете обмена.
    /// </summary>
    [Serializable]
    public class ExportDataDictionaryEntity
    {
        /// <summary>
        /// The exporter builds one of these per run and puts the same instance into the dictionary
        /// file of every package in that run.
        /// </summary>
        public ExportDataDictionaryEntity()
        {
            SchemeVersions = new SchemeVersionsDto[0];
            DocumentTypes = new DocumentTypesDto[0];
            Regions = new RegionsDto[0];
            EducationKinds = new EducationKindsDto[0];
            EducationTypes = new EducationTypesDto[0];
            SchoolProperties = new SchoolPropertiesDto[0];
            SchoolKinds = new SchoolKindsDto[0];
            SchoolTypes = new SchoolTypesDto[0];
            Subjects = new SubjectsDto[0];
            TestTypes = new TestTypeDto[0];
            Exams = new ExamsDto[0];
            Waves = new WavesDto[0];
            ExpertCategories = new ExpertCategoriesDto[0];
            ParticipantCategory = new ParticipantCategoriesDto[0];
            OrganizationRoles = new OrganizationRolesDto[0];
            SWorkerPositions = new SWorkerPositionsDto[0];
            SWorkerRoles = new SWorkerRoleDto[0];
            TownTypes = new TownTypesDto[0];
            Township = new TownshipsDto[0];
            StreetTypes = new StreetTypeDto[0];
            AddressTypes = new AddressTypeDto[0];
            BuildingTypes = new BuildingTypeDto[0];
            LocalityTypes = new LocalityTypeDto[0];
            TimeZones = new TimeZonesDto[0];
            Citizenships = new CitizenshipDto[0];
            Study = new StudyDto[0];
            ExamTechnologies = new ExamTechnologyDto[0];
            AppealConditions = new AppealConditionDto[0];
            AppealTypes = new AppealTypeDto[0];
            CertificateStatuses = new CertificateStatusDto[0];
            ProcessConditions = new ProcessConditionDto[0];
            RegionRequisites = new RegionRequisitesDto[0];
            SearchTemplates = new SearchTemplatesDto[0];
            StationFormsFieldsHelper = new StationFormsFieldsHelperDto[0];
        }

        public SchemeVersionsDto[] SchemeVersions { get; set; }

        public DocumentTypesDto[] DocumentTypes { get; set; }

        public RegionsDto[] Regions { get; set; }

        public EducationKindsDto[] EducationKinds { get; set; }

        public EducationTypesDto[] EducationTypes { get; set; }

        public SchoolPropertiesDto[] SchoolProperties { get; set; }

        public SchoolKindsDto[] SchoolKinds { get; set; }

        public SchoolTypesDto[] SchoolTypes { get; set; }

        public SubjectsDto[] Subjects { get; set; }

        public TestTypeDto[] TestTypes { get; set; }

        public ExamsDto[] Exams { get; set; }

        public WavesDto[] Waves { get; set; }

        public ExpertCategoriesDto[] ExpertCategories { get; set; }

        public ParticipantCategoriesDto[] ParticipantCategory { get; set; }

        public OrganizationRolesDto[] OrganizationRoles { get; set; }

        public SWorkerPositionsDto[] SWorkerPositions { get; set; }

        public SWorkerRoleDto[] SWorkerRoles { get; set; }

        public TownTypesDto[] TownTypes { get; set; }

        public TownshipsDto[] Township { get; set; }

        public StreetTypeDto[] StreetTypes { get; set; }

        public AddressTypeDto[] AddressTypes { get; set; }

        public BuildingTypeDto[] BuildingTypes { get; set; }

        public LocalityTypeDto[] LocalityTypes { get; set; }

        public TimeZonesDto[] TimeZones { get; set; }

        public CitizenshipDto[] Citizenships { get; set; }

        public StudyDto[] Study { get; set; }

        public ExamTechnologyDto[] ExamTechnologies { get; set; }

        public AppealConditionDto[] AppealConditions { get; set; }

        public AppealTypeDto[] AppealTypes { get; set; }

        public CertificateStatusDto[] CertificateStatuses { get; set; }

        public ProcessConditionDto[] ProcessConditions { get; set; }

        public RegionRequisitesDto[] RegionRequisites { get; set; }

        public SearchTemplatesDto[] SearchTemplates { get; set; }

        public StationFormsFieldsHelperDto[] StationFormsFieldsHelper { get; set; }
    }
}

namespace RBD.Client.BL
{
    /// <summary>
    /// Пакет обмена между уровнями, как он сериализуется в файл: отправитель (с тем, что пакет
    /// содержит), данные сбора, планирование и справочники; часть, которой нет в файле, остаётся null.
    /// </summary>
    [Serializable]
    public class ExportDataEntity
    {
        /// <summary>
        /// Every file of a package gets the same sender object, so each file names the same sender
        /// and export time.
        /// </summary>
        public SenderInfo Sender { get; set; }

        /// <summary>
        /// ExporterData sets one of Sbor, Planning and Dictionary per file and leaves the other two
        /// null.
        /// </summary>
        public ExportDataObjectEntity Sbor { get; set; }

        public PlanningExportDataObjectEntity Planning { get; set; }

        public ExportDataDictionaryEntity Dictionary { get; set; }
    }
}
