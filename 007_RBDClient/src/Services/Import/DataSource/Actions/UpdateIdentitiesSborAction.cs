/*
 * Refreshes database identifiers on the entities held by one import data source. Most methods take
 * one collection, keep only the items that implement IImportEntity, and hand them to the
 * RefreshDbIds extension. The participants' exam history is handled inline instead, by copying two
 * key fields from each matched database row onto the imported item. The class never assigns a
 * collection property of the data source; it only works on the items those collections contain.
 */
using System.Linq;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;

namespace RBD.Client.Services.Import.DataSource.Actions
{
    public class UpdateIdentitiesSborAction: ISborActions
    {
        /// <summary>
        /// The single data source whose entities are updated; unlike the duplicate-exclusion
        /// actions, there is no separate destination.
        /// </summary>
        private readonly ImportDataSource _dataSource;

		public UpdateIdentitiesSborAction(ImportDataSource dataSource)
		{
		    _dataSource = dataSource;
		}
        
		
		public void CurrentRegion()
		{
            // OfType drops any element that is null or does not implement IImportEntity, so such
            // items get no refreshed identifiers.
            _dataSource.CurrentRegions.OfType<IImportEntity>().RefreshDbIds();
		}
        
		
		public void RegionSettings()
		{
            _dataSource.RegionSettings.OfType<IImportEntity>().RefreshDbIds();
		}
        
		
		public void Address()
		{
            _dataSource.Address.OfType<IImportEntity>().RefreshDbIds();
		}
        
		
		public void ParticipantsExams()
		{
            _dataSource.ParticipantsExams.OfType<IImportEntity>().RefreshDbIds();
		}
        
		
		public void ExamPassports()
		{
            _dataSource.ExamPassports.OfType<IImportEntity>().RefreshDbIds();
		}
        
		
		public void ParticipantProperties()
		{
            _dataSource.ParticipantProperties.OfType<IImportEntity>().RefreshDbIds();
		}
        
		
		public void ParticipantsExamsHistory()
		{
		    // Only entries already stored (IsNew false) that have a loaded DbItem are touched;
		    // skipping a null DbItem keeps the loop from dereferencing it.
		    foreach (var c in _dataSource.ParticipantsExamsHistory.Where(c => !c.IsNew && c.DbItem != null))
		    {
		        // Both keys are copied from the database row onto the imported item. If the row
		        // has ParticipantExamId 7 and HistoryId 3, the item ends with 7 and 3 whatever it
		        // held before.
		        c.Item.ParticipantExamId = c.DbItem.ParticipantExamId;
		        c.Item.HistoryId = c.DbItem.HistoryId;
		    }
		}
        
		
		public void ParticipantsSubjects()
		{
            _dataSource.ParticipantsSubjects.OfType<IImportEntity>().RefreshDbIds();
		}
        
		
		public void ParticipantsProfilingSubjects()
		{
            _dataSource.ParticipantsProfilingSubjects.OfType<IImportEntity>().RefreshDbIds();
		}
        
		
		public void SchoolParticipants()
		{
            _dataSource.SchoolParticipants.OfType<IImportEntity>().RefreshDbIds();
		}
        
		
		public void StationProperties()
		{
            _dataSource.StationProperties.OfType<IImportEntity>().RefreshDbIds();
		}
        
		
		public void Auditoriums()
		{
            _dataSource.Auditoriums.OfType<IImportEntity>().RefreshDbIds();
		}
        
		
		public void AuditoriumsSubjects()
		{
            _dataSource.AuditoriumsSubjects.OfType<IImportEntity>().RefreshDbIds();
		}
        
		
		public void Places()
		{
            _dataSource.Places.OfType<IImportEntity>().RefreshDbIds();
		}
        
		
		public void CertificateKeys()
		{
            _dataSource.CertificateKeys.OfType<IImportEntity>().RefreshDbIds();
		}
        
		
		public void StationWorkerProperties()
		{
            _dataSource.StationWorkerProperties.OfType<IImportEntity>().RefreshDbIds();
		}
        
		
		public void StationWorkersSubjects()
		{
            _dataSource.StationWorkersSubjects.OfType<IImportEntity>().RefreshDbIds();
		}
        
		
		public void StationWorkersAccreditations()
		{
            _dataSource.StationWorkersAccreditations.OfType<IImportEntity>().RefreshDbIds();
		}
        
		
		public void ExpertsSubjects()
		{
            _dataSource.ExpertsSubjects.OfType<IImportEntity>().RefreshDbIds();
		}
        
		
		public void StationWorkerOnStation()
		{
            _dataSource.StationWorkerOnStation.OfType<IImportEntity>().RefreshDbIds();
		}
        
		
		public void CurrentRegionAddress()
		{
            _dataSource.CurrentRegionAddress.OfType<IImportEntity>().RefreshDbIds();
		}
        
		
		public void SchoolAddress()
		{
            _dataSource.SchoolAddress.OfType<IImportEntity>().RefreshDbIds();
		}
        
		
		public void ParticipantsExamsOnSchool()
		{
            _dataSource.ParticipantsExamsOnSchool.OfType<IImportEntity>().RefreshDbIds();
		}
        
		
		public void Governments()
		{
		}
        
		
		public void Areas()
		{
		}
        
		
		public void Schools()
		{
		}
        
		
		public void PCenters()
		{
		}
        
		
		public void Stations()
		{
		}
        
		
		public void Participants()
		{
		}
        
		
		public void StationWorkers()
		{
		}
        
		
		public void Experts()
		{
		}
        
		
		public void CodeRanges()
		{
		}
        
		
		public void ReportJournal()
		{
		}
        
		
		public void ParticipantDocuments()
		{
            // Document collections go through the same OfType filter and RefreshDbIds call as the
            // other collections.
            _dataSource.ParticipantDocuments.OfType<IImportEntity>().RefreshDbIds();
		}
        
		
		public void StationWorkerDocuments()
		{
            _dataSource.StationWorkerDocuments.OfType<IImportEntity>().RefreshDbIds();
		}
        
	}
}
