/*
 * Loads each import dictionary held by an ImportDataSource through one uniform call. Every method
 * takes the matching dictionary property, passes its DTO type and domain entity type as the two
 * generic arguments of Save, and hands in a newly created executor for that dictionary. The
 * methods share no state beyond the data source given to the constructor, and none calls another.
 * The caller therefore chooses which dictionaries are processed and in what order.
 */
using System.Windows.Forms;
using TORNETOR.Client.Dto;
using RBD.Client.Domain;
using RBD.Client.Domain.Consolidation;
using RBD.Client.Domain.Dictionaries;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.Executors.SaveDto;

namespace RBD.Client.Services.Import.DataSource.Actions
{
  public class SaveDictionariesToDb : IDictionaryActions
  {  
    #region private fields

    /// <summary>
    /// Source of every dictionary this class processes; set once in the constructor and never
    /// replaced, so all calls act on the same data source instance.
    /// </summary>
    private readonly ImportDataSource _dataSource;

    #endregion

    /// <summary>
    /// The data source is stored as given; a null argument is not checked here and would only
    /// surface as an exception when a method first reads a dictionary from it.
    /// </summary>
    public SaveDictionariesToDb(ImportDataSource dataSource)
    {
      _dataSource = dataSource;
    }

    /// <summary>
    /// The first generic argument is the DTO type of the dictionary and the second its domain type;
    /// every method below follows this same DTO-then-entity order.
    /// </summary>
    public void SchemeVersions()
    {
      // A new executor is created on each call, so nothing held by an executor carries over from
      // one call of this method to the next.
      _dataSource.SchemeVersions.Save<SchemeVersionsDto, DatSchemeVersions>(
        new SchemeVersionsExecute());
    }

    public void DocumentTypes()
    {
      _dataSource.DocumentTypes.Save<DocumentTypesDto, RbdcDocumentTypes>(new DocumentTypesExecute());
    }

    public void Regions()
    {
      _dataSource.Regions.Save<RegionsDto, RbdRegions>(
        new RegionsDtoExecute());
    }

    public void EducationKinds()
    {
      _dataSource.EducationKinds.Save<EducationKindsDto, RbdcEducationKinds>(
        new EducationKindsExecute());
    }

    public void EducationTypes()
    {
      _dataSource.EducationTypes.Save<EducationTypesDto, RbdcEducationTypes>(
        new EducationTypesExecute());
    }

    public void SchoolProperties()
    {
      _dataSource.SchoolProperties.Save<SchoolPropertiesDto, RbdcSchoolProperties>(
        new SchoolPropertiesExecute());
    }

    public void SchoolTypes()
    {
      _dataSource.SchoolTypes.Save<SchoolTypesDto, RbdcSchoolTypes>(new SchoolTypesExecute());
    }

    public void Study()
    {
      _dataSource.Study.Save<StudyDto, RbdcStudy>(new StudyExecute());
    }

    public void Townships()
    {
      _dataSource.Townships.Save<TownshipsDto, RbdTownships>(new TownshipsExecute());
    }

    public void TownTypes()
    {
      _dataSource.TownTypes.Save<TownTypesDto, RbdcTownTypes>(new TownTypesExecute());
    }

    public void Subjects()
    {
      _dataSource.Subjects.Save<SubjectsDto, DatSubjects>(new SubjectsExecute());
    }

    public void SWorkerPositions()
    {
      _dataSource.SWorkerPositions.Save<SWorkerPositionsDto, RbdcSWorkerPositions>(
        new SWorkerPositionsExecute());
    }

    public void Waves()
    {
      _dataSource.Waves.Save<WavesDto, DatWaves>(new WavesExecute());
    }

    public void SchoolKinds()
    {
      _dataSource.SchoolKinds.Save<SchoolKindsDto, RbdcSchoolKinds>(
        new SchoolKindsExecute());
    }

    #region Экзамены, Участвующие категории и Роли организаций

    /// <summary>
    /// ExamsDto is also the type that ExamDtoExtensions.IsLockableExam extends, so the same DTOs
    /// passed to Save here can be filtered for lockable exams.
    /// </summary>
    public void Exams()
    {
      _dataSource.Exams.Save<ExamsDto, DatExams>(new ExamsExecute());
    }

    public void ParticipantCategories()
    {
      _dataSource.ParticipantCategories.Save<ParticipantCategoriesDto, RbdcParticipantCategories>(
        new ParticipantCategoriesExecute());
    }

    public void OrganizationRoles()
    {
      _dataSource.OrganizationRoles.Save<OrganizationRolesDto, RbdOrganizationRoles>(
        new OrganizationRolesExecute());
    }

    #endregion

    #region Шаблоны для поиска и Реквизиты справок

    public void SearchTemplates()
    {
      // The domain type here is the participant search-template entity rather than a type named
      // after the dictionary, so search templates are saved as RbdSearchTemplatesParticipant
      // records.
      _dataSource.SearchTemplates.Save<SearchTemplatesDto, RbdSearchTemplatesParticipant>(
        new SearchTemplatesExecute());
    }

    public void RegionRequisites()
    {
      _dataSource.RegionRequisites.Save<RegionRequisitesDto, RbdRegionRequisites>(
        new RegionRequisitesExecute());
    }

    #endregion

    #region Общие типы

    public void Citizenships()
    {
      _dataSource.Citizenships.Save<CitizenshipDto, RbdcCitizenship>(
        new CitizenshipsExecute());
    }

    #endregion

    #region Типы Адреса и типы для отдельных полей этого адреса

    public void AddressTypes()
    {
      _dataSource.AddressTypes.Save<AddressTypeDto, RbdcAddressTypes>(
        new AddressTypesExecute());
    }

    public void LocalityTypes()
    {
      _dataSource.LocalityTypes.Save<LocalityTypeDto, RbdcLocalityTypes>(
        new LocalityTypesExecute());
    }

    public void StreetTypes()
    {
      _dataSource.StreetTypes.Save<StreetTypeDto, RbdcStreetTypes>(
        new StreetTypesExecute());
    }

    public void BuildingTypes()
    {
      _dataSource.BuildingTypes.Save<BuildingTypeDto, RbdcBuildingTypes>(
        new BuildingTypesExecute());
    }

    #endregion

    #region Типы и роли сотрудников пункта приема

    public void SWorkerRoles()
    {
      _dataSource.SWorkerRoles.Save<SWorkerRoleDto, RbdcSWorkerRoles>(
        new SWorkerRolesExecute());
    }

    #endregion

    #region Тайм-зоны

    public void TimeZones()
    {
      _dataSource.TimeZones.Save<TimeZonesDto, RbdcTimeZones>(
        new TimeZonesExecute());
    }

    #endregion

    #region Категории экспертов

    public void ExpertCategories()
    {
      _dataSource.ExpertCategories.Save<ExpertCategoriesDto, RbdcExpertCategories>(
        new ExpertCategoriesExecute());
    }

    #endregion
    
    #region Статусы сведений

    public void CertificateStatuses()
    {
      _dataSource.CertificateStatuses.Save<CertificateStatusDto, RbdcCertificateStatuses>(
        new CertificateStatusesExecute());
    }

    #endregion

    public void AppealConditions()
    {
      _dataSource.AppealConditions.Save<AppealConditionDto, RbdcAppealCondition>(
        new AppealConditionsExecute());
    }

    public void AppealTypes()
    {
      _dataSource.AppealTypes.Save<AppealTypeDto, RbdcAppealType>(
        new AppealTypesExecute());
    }

    public void ExamTechnologies()
    {
      _dataSource.ExamTechnologies.Save<ExamTechnologyDto, RbdcExamTechnologies>(
        new ExamTechnologiesExecute());
    }

    public void ProcessConditions()
    {
      _dataSource.ProcessConditions.Save<ProcessConditionDto, RbdcProcessCondition>(new ProcessConditionsExecute());
    }

        /// <summary>
        /// Despite the helper-like name, this dictionary goes through the same Save call as the
        /// others, with its own DTO, entity and executor.
        /// </summary>
        public void StationFormsFieldsHelper()
        {
            _dataSource.StationFormsFieldsHelper.Save<StationFormsFieldsHelperDto, RbdcStationFormsFieldsHelper>(new StationFormsFieldsHelperExecute());
        }


        public void TestTypes()
    {
      // TestTypes maps to DatTestTypes, one of the Dat-prefixed types alongside scheme versions,
      // subjects, waves and exams, while the other dictionaries map to Rbd or Rbdc types.
      _dataSource.TestTypes.Save<TestTypeDto, DatTestTypes>(new TestTypesExecute());
    }
  }
}
