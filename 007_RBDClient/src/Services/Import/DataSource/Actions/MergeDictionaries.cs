/*
 * Merges reference dictionaries from a temporary import data source into the main one. Each method
 * reads one dictionary collection from the temporary source and passes it to the Merge extension,
 * with a lambda that picks that dictionary's key field. It then appends the returned items to the
 * collection of the same name on the main source through AddRange. Both sources are fixed in the
 * constructor and shared by every method, and AddRange is called only on the main source. The
 * methods do not call one another, so the caller chooses which dictionaries to merge and in what
 * order through the IDictionaryActions contract.
 */
using TORNETOR.Client.Dto;
using RBD.Client.Services.Import.DataSource.Helpers;

namespace RBD.Client.Services.Import.DataSource.Actions
{
    /// <summary>
    /// Класс объединения справочников
    /// </summary>
    public class MergeDictionaries : IDictionaryActions
    {
        /// <summary>
        /// Target source whose dictionary collections grow as each method appends its merged items.
        /// </summary>
        private readonly ImportDataSource _dataSource;
        /// <summary>
        /// Source whose dictionary collections are read and handed to Merge; this class never calls
        /// AddRange on it.
        /// </summary>
        private readonly ImportDataSource _tmpDataSource;
       
        /// <summary>
        /// Neither argument is checked for null here, so a null source only fails later, when a
        /// merge method dereferences it.
        /// </summary>
        public MergeDictionaries(ImportDataSource dataSource, ImportDataSource tmpDataSource)
        {
            _dataSource = dataSource;
            _tmpDataSource = tmpDataSource;
        }

        /// <summary>
        /// Объединение справочника данных. Не требует контекста.
        /// </summary>
        public void SchemeVersions()
        {
            // Merge receives only the temporary collection and the key selector, never the target
            // collection. What gets appended therefore depends solely on the temporary source's
            // items.
            _dataSource.SchemeVersions.AddRange(
                _tmpDataSource.SchemeVersions.Merge(x => x.SchemeVersionID));
        }

        /// <summary>
        /// Document types are keyed by their code rather than a numeric ID. The append to the main
        /// source follows the same pattern as the other methods.
        /// </summary>
        public void DocumentTypes()
        {
            _dataSource.DocumentTypes.AddRange(
                _tmpDataSource.DocumentTypes.Merge(x => x.DocumentTypeCode));
        }

        public void Regions()
        {
            // Regions use the REGION field as their key, in the same merge-then-append pattern.
            _dataSource.Regions.AddRange(
                _tmpDataSource.Regions.Merge(x => x.REGION));
        }

        public void EducationKinds()
        {
            _dataSource.EducationKinds.AddRange(
                _tmpDataSource.EducationKinds.Merge(x => x.EduKindID));
        }

        public void EducationTypes()
        {

            _dataSource.EducationTypes.AddRange(
                _tmpDataSource.EducationTypes.Merge(x => x.EduTypeID));
        }

        public void SchoolProperties()
        {
            _dataSource.SchoolProperties.AddRange(
                _tmpDataSource.SchoolProperties.Merge(x => x.SchoolPropertyID));
        }

        public void SchoolTypes()
        {
            _dataSource.SchoolTypes.AddRange(
                _tmpDataSource.SchoolTypes.Merge(x => x.SchoolTypeID));
        }

        public void Study()
        {
            // Study entries are keyed by their Code field.
            _dataSource.Study.AddRange(
                _tmpDataSource.Study.Merge(x => x.Code));
        }

        public void Townships()
        {
            _dataSource.Townships.AddRange(
                _tmpDataSource.Townships.Merge(x => x.TownshipID));
        }

        public void TownTypes()
        {
            _dataSource.TownTypes.AddRange(
                _tmpDataSource.TownTypes.Merge(x => x.TownTypeID));
        }

        public void Subjects()
        {
            _dataSource.Subjects.AddRange(
                _tmpDataSource.Subjects.Merge(x => x.SubjectCode));
        }

        public void SWorkerPositions()
        {
            _dataSource.SWorkerPositions.AddRange(
                _tmpDataSource.SWorkerPositions.Merge(x => x.SWorkerPositionID));
        }

        public void Waves()
        {
            _dataSource.Waves.AddRange(
                _tmpDataSource.Waves.Merge(x => x.WaveCode));
        }

        public void SchoolKinds()
        {
            _dataSource.SchoolKinds.AddRange(
                _tmpDataSource.SchoolKinds.Merge(x => x.SchoolKindID));
        }

        public void Exams()
        {
            // Exams are keyed by their global ID, not by a local exam ID.
            _dataSource.Exams.AddRange(
                _tmpDataSource.Exams.Merge(x => x.ExamGlobalID));
        }

        public void ParticipantCategories()
        {
            _dataSource.ParticipantCategories.AddRange(
                _tmpDataSource.ParticipantCategories.Merge(x => x.CategoryID));
        }

        public void OrganizationRoles()
        {
            _dataSource.OrganizationRoles.AddRange(
                _tmpDataSource.OrganizationRoles.Merge(x => x.OrgRoleID));
        }

        public void SearchTemplates()
        {
            // Search templates are merged on SearchTemplateId into the main source's template
            // list.
            _dataSource.SearchTemplates.AddRange(
                 _tmpDataSource.SearchTemplates.Merge(x => x.SearchTemplateId));
        }

        public void RegionRequisites()
        {
            // The key is the requisite type cast to int. Any two requisites with the same type
            // yield the same key value, whatever their other fields hold.
            _dataSource.RegionRequisites.AddRange(
                _tmpDataSource.RegionRequisites.Merge(x => (int)x.RequisiteType));
        }

        public void Citizenships()
        {
            _dataSource.Citizenships.AddRange(
                _tmpDataSource.Citizenships.Merge(x => x.CitizenshipID));
        }

        public void AddressTypes()
        {
            _dataSource.AddressTypes.AddRange(
                _tmpDataSource.AddressTypes.Merge(x => x.AddressTypeID));
        }

        public void LocalityTypes()
        {
            _dataSource.LocalityTypes.AddRange(
                _tmpDataSource.LocalityTypes.Merge(x => x.LocalityTypeID));
        }

        public void StreetTypes()
        {
            _dataSource.StreetTypes.AddRange(
                _tmpDataSource.StreetTypes.Merge(x => x.StreetTypeID));
        }

        public void BuildingTypes()
        {
            _dataSource.BuildingTypes.AddRange(
                _tmpDataSource.BuildingTypes.Merge(x => x.BuildingTypeID));
        }

        public void SWorkerRoles()
        {
            _dataSource.SWorkerRoles.AddRange(
                _tmpDataSource.SWorkerRoles.Merge(x => x.SWorkerRoleID));
        }

        public void TimeZones()
        {
            // Time zones are merged on TimeZoneID.
            _dataSource.TimeZones.AddRange(
                   _tmpDataSource.TimeZones.Merge(x => x.TimeZoneID));
        }

        public void ExpertCategories()
        {
            _dataSource.ExpertCategories.AddRange(
                 _tmpDataSource.ExpertCategories.Merge(x => x.ExpertCategoryID));
        }

        public void CertificateStatuses()
        {
            // Certificate statuses are keyed by their status code.
            _dataSource.CertificateStatuses.AddRange(
                   _tmpDataSource.CertificateStatuses.Merge(x => x.CertificateStatusCode));
        }

        public void AppealConditions()
        {
            _dataSource.AppealConditions.AddRange(
                _tmpDataSource.AppealConditions.Merge(x => x.AppealConditionID));
        }

        public void AppealTypes()
        {
            _dataSource.AppealTypes.AddRange(
                _tmpDataSource.AppealTypes.Merge(x => x.AppealTypeCode));
        }

        public void ExamTechnologies()
        {
            _dataSource.ExamTechnologies.AddRange(
                _tmpDataSource.ExamTechnologies.Merge(x => x.TechnologyCode));
        }

        public void ProcessConditions()
        {
            _dataSource.ProcessConditions.AddRange(
                _tmpDataSource.ProcessConditions.Merge(x => x.ProcessConditionCode));
        }

        public void StationFormsFieldsHelper()
        {
            // StationFormsFieldsHelper is keyed by its own ID and merged like the other
            // dictionaries.
            _dataSource.StationFormsFieldsHelper.AddRange(
                _tmpDataSource.StationFormsFieldsHelper.Merge(x => x.StationFormsFieldsHelperId));
        }

        public void TestTypes()
        {
            // Test types are keyed by their global ID. This method reads and writes only the
            // TestTypes collections of the two sources.
            _dataSource.TestTypes.AddRange(
               _tmpDataSource.TestTypes.Merge(x => x.TestTypeGlobalId));
        }
    }
}
