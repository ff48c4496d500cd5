/*
 * Copies reference dictionaries from an exported dictionary entity into the import data of a
 * deserialized package. Each public method handles one dictionary kind. It takes the matching
 * collection from the export entity, converts it with ToImportEntity while passing the package's
 * Source, and adds the result to the same-named collection under the deserialized Data. The
 * methods share only the two objects given to the constructor, and none depends on another having
 * run, so the caller can invoke any subset in any order through IDictionaryActions. Nothing clears
 * or checks the target collections first, so repeating a method adds its converted entries again.
 */
using RBD.Client.Common.Entity;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;

namespace RBD.Client.Services.Import.DataSource.Actions
{
    /// <summary>
    /// Provides one action per dictionary kind for the interface. The caller decides which
    /// dictionaries to fill, and this class only carries out each transfer.
    /// </summary>
    public class FillDictionaryData : IDictionaryActions
    {
        /// <summary>
        /// This is the target package. Its Data collections receive the converted entries, and its
        /// Source is passed to every ToImportEntity call below.
        /// </summary>
        private readonly DeserializedData _deserialized;
        /// <summary>
        /// Holds the exported dictionary collections. The actions only read it and never modify it.
        /// </summary>
        private readonly ExportDataDictionaryEntity _dictionary;

        /// <summary>
        /// Both arguments are stored as given with no null check, so a null argument only shows up
        /// when an action first dereferences it.
        /// </summary>
        public FillDictionaryData(DeserializedData deserialized, ExportDataDictionaryEntity dictionary)
        {
            _deserialized = deserialized;
            _dictionary = dictionary;
        }

        /// <summary>
        /// Every action below follows the same pattern. It reads one export collection, converts it
        /// with the package Source, then adds the results to the matching Data collection.
        /// </summary>
        public void SchemeVersions() =>
            _deserialized.Data.SchemeVersions.AddRange(_dictionary.SchemeVersions.ToImportEntity(_deserialized.Source));

        public void DocumentTypes() =>
            _deserialized.Data.DocumentTypes.AddRange(_dictionary.DocumentTypes.ToImportEntity(_deserialized.Source));

        public void Regions() =>
            _deserialized.Data.Regions.AddRange(_dictionary.Regions.ToImportEntity(_deserialized.Source));

        public void EducationKinds() =>
            _deserialized.Data.EducationKinds.AddRange(_dictionary.EducationKinds.ToImportEntity(_deserialized.Source));

        public void EducationTypes() =>
            _deserialized.Data.EducationTypes.AddRange(_dictionary.EducationTypes.ToImportEntity(_deserialized.Source));

        public void SchoolProperties() =>
            _deserialized.Data.SchoolProperties.AddRange(_dictionary.SchoolProperties.ToImportEntity(_deserialized.Source));

        public void SchoolTypes() =>
            _deserialized.Data.SchoolTypes.AddRange(_dictionary.SchoolTypes.ToImportEntity(_deserialized.Source));

        public void Study() =>
            _deserialized.Data.Study.AddRange(_dictionary.Study.ToImportEntity(_deserialized.Source));

        /// <summary>
        /// The export side names this collection Township in the singular, while the target
        /// collection is Townships, so the names do not match one to one here.
        /// </summary>
        public void Townships() =>
            _deserialized.Data.Townships.AddRange(_dictionary.Township.ToImportEntity(_deserialized.Source));

        public void TownTypes() =>
            _deserialized.Data.TownTypes.AddRange(_dictionary.TownTypes.ToImportEntity(_deserialized.Source));

        public void Subjects() =>
            _deserialized.Data.Subjects.AddRange(_dictionary.Subjects.ToImportEntity(_deserialized.Source));

        public void SWorkerPositions() =>
            _deserialized.Data.SWorkerPositions.AddRange(_dictionary.SWorkerPositions.ToImportEntity(_deserialized.Source));

        public void Waves() =>
            _deserialized.Data.Waves.AddRange(_dictionary.Waves.ToImportEntity(_deserialized.Source));

        public void SchoolKinds() =>
            _deserialized.Data.SchoolKinds.AddRange(_dictionary.SchoolKinds.ToImportEntity(_deserialized.Source));

        public void Exams() =>
            _deserialized.Data.Exams.AddRange(_dictionary.Exams.ToImportEntity(_deserialized.Source));

        /// <summary>
        /// Reads the singular ParticipantCategory from the export side into the plural
        /// ParticipantCategories target.
        /// </summary>
        public void ParticipantCategories() =>
            _deserialized.Data.ParticipantCategories.AddRange(_dictionary.ParticipantCategory.ToImportEntity(_deserialized.Source));

        public void OrganizationRoles() =>
            _deserialized.Data.OrganizationRoles.AddRange(_dictionary.OrganizationRoles.ToImportEntity(_deserialized.Source));

        public void SearchTemplates() =>
            _deserialized.Data.SearchTemplates.AddRange(_dictionary.SearchTemplates.ToImportEntity(_deserialized.Source));

        public void RegionRequisites() =>
            _deserialized.Data.RegionRequisites.AddRange(_dictionary.RegionRequisites.ToImportEntity(_deserialized.Source));

        public void Citizenships() =>
            _deserialized.Data.Citizenships.AddRange(_dictionary.Citizenships.ToImportEntity(_deserialized.Source));

        public void AddressTypes() =>
            _deserialized.Data.AddressTypes.AddRange(_dictionary.AddressTypes.ToImportEntity(_deserialized.Source));

        public void LocalityTypes() => 
            _deserialized.Data.LocalityTypes.AddRange(_dictionary.LocalityTypes.ToImportEntity(_deserialized.Source));

        public void StreetTypes() => 
            _deserialized.Data.StreetTypes.AddRange(_dictionary.StreetTypes.ToImportEntity(_deserialized.Source));

        public void BuildingTypes() => 
            _deserialized.Data.BuildingTypes.AddRange(_dictionary.BuildingTypes.ToImportEntity(_deserialized.Source));
        
        public void SWorkerRoles() => 
            _deserialized.Data.SWorkerRoles.AddRange(_dictionary.SWorkerRoles.ToImportEntity(_deserialized.Source));
        
        public void TimeZones() => 
            _deserialized.Data.TimeZones.AddRange(_dictionary.TimeZones.ToImportEntity(_deserialized.Source));
        
        public void ExpertCategories() => 
            _deserialized.Data.ExpertCategories.AddRange(_dictionary.ExpertCategories.ToImportEntity(_deserialized.Source));
        
        public void CertificateStatuses() => 
            _deserialized.Data.CertificateStatuses.AddRange(_dictionary.CertificateStatuses.ToImportEntity(_deserialized.Source));
        
        public void AppealConditions() => 
            _deserialized.Data.AppealConditions.AddRange(_dictionary.AppealConditions.ToImportEntity(_deserialized.Source));
        
        public void AppealTypes() => 
            _deserialized.Data.AppealTypes.AddRange(_dictionary.AppealTypes.ToImportEntity(_deserialized.Source));
        
        public void ExamTechnologies() => 
            _deserialized.Data.ExamTechnologies.AddRange(_dictionary.ExamTechnologies.ToImportEntity(_deserialized.Source));
        
        public void ProcessConditions() => 
            _deserialized.Data.ProcessConditions.AddRange(_dictionary.ProcessConditions.ToImportEntity(_deserialized.Source));
        
        /// <summary>
        /// Performs the same transfer for the station form field helper collection, which has the
        /// identical name on both sides.
        /// </summary>
        public void StationFormsFieldsHelper() =>
              _deserialized.Data.StationFormsFieldsHelper.AddRange(_dictionary.StationFormsFieldsHelper.ToImportEntity(_deserialized.Source));
        
        /// <summary>
        /// Test types go through the same conversion with the package Source as every other action.
        /// </summary>
        public void TestTypes() =>
              _deserialized.Data.TestTypes.AddRange(_dictionary.TestTypes.ToImportEntity(_deserialized.Source));
    }
}
