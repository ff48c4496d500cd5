

/*
 * One parameterless void method for each of 34 reference data sets, from Regions to TestTypes.
 * Nothing is passed in or returned, so each method works only on state held by the implementation.
 * The interface fixes no call order, so if one set needs another to be loaded first, the caller
 * must run them in that order.
 */
namespace RBD.Client.Services.Import.DataSource.Actions
{
    public interface IDictionaryActions
    {
        void Regions();
        void SWorkerPositions();
        void DocumentTypes();
        void SchoolProperties();
        void SchoolTypes();
        void SchoolKinds();
        void TownTypes();
        void SchemeVersions();
        void Subjects();
        void Waves();
        void Exams();
        void EducationTypes();
        void EducationKinds();
        void TimeZones();
        void Townships();
        void ParticipantCategories();
        void Study();
        void OrganizationRoles();
        void SearchTemplates();
        void RegionRequisites();
        void Citizenships();
        void AddressTypes();
        void LocalityTypes();
        void StreetTypes();
        void BuildingTypes();
        void SWorkerRoles();
        void ExpertCategories();
        void CertificateStatuses();
        void AppealTypes();
        void AppealConditions();
        void ExamTechnologies();
        void ProcessConditions();
        void StationFormsFieldsHelper();
        void TestTypes();
    }
}
