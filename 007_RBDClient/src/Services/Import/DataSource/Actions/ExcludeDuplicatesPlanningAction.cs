/*
 * Copies the planning collections of a source import data source into a destination data source.
 * Each collection is first passed through ExcludeDuplicatesByHash together with the whole source
 * object. Every method handles one property and overwrites the destination value instead of
 * merging with it. The class keeps only the two references set in its constructor.
 */
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using TORNETOR.Client.Dto;

namespace RBD.Client.Services.Import.DataSource.Actions
{
    public class ExcludeDuplicatesPlanningAction: IPlanningActions
    {
        /// <summary>
        /// Target whose planning properties get replaced; the reference itself never changes after
        /// construction.
        /// </summary>
        private readonly ImportDataSource _destination;
        /// <summary>
        /// Supplies each collection and is also passed as the argument of ExcludeDuplicatesByHash.
        /// </summary>
        private readonly ImportDataSource _source;

		public ExcludeDuplicatesPlanningAction(ImportDataSource destination, ImportDataSource source)
		{
		    _destination = destination;
		    _source = source;
		}
        
		
		public void StationsExams()
		{
            _destination.StationsExams = _source.StationsExams.ExcludeDuplicatesByHash(_source);
		}
        
		
		public void StationsExamsProperties()
		{
            _destination.StationsExamsProperties = _source.StationsExamsProperties.ExcludeDuplicatesByHash(_source);
		}
        
		
		public void ExpertsExams()
		{
            _destination.ExpertsExams = _source.ExpertsExams.ExcludeDuplicatesByHash(_source);
		}
        
		
		public void StationExamAuditory()
		{
            _destination.StationExamAuditory = _source.StationExamAuditory.ExcludeDuplicatesByHash(_source);
		}
        
		
		public void ParticipantsExamsOnStation()
		{
            _destination.ParticipantsExamsOnStation = _source.ParticipantsExamsOnStation.ExcludeDuplicatesByHash(_source);
		}
        
		
		public void ParticipantsExamPlacesOnStation()
		{
            _destination.ParticipantsExamPlacesOnStation = _source.ParticipantsExamPlacesOnStation.ExcludeDuplicatesByHash(_source);
		}
        
		
		/// <summary>
		/// Verbal exam places live in a property separate from the other exam places and are
		/// filtered independently of them.
		/// </summary>
		public void ParticipantsVerbalExamPlacesOnStation()
		{
            _destination.ParticipantsVerbalExamPlacesOnStation = _source.ParticipantsVerbalExamPlacesOnStation.ExcludeDuplicatesByHash(_source);
		}
        
		
		public void StationWorkerOnExam()
		{
            _destination.StationWorkerOnExam = _source.StationWorkerOnExam.ExcludeDuplicatesByHash(_source);
		}
        
		
		public void AuditoriumBunch()
		{
            _destination.AuditoriumBunch = _source.AuditoriumBunch.ExcludeDuplicatesByHash(_source);
		}
        
		
		public void AuditoriumInBunch()
		{
            _destination.AuditoriumInBunch = _source.AuditoriumInBunch.ExcludeDuplicatesByHash(_source);
		}
        
	}
}
