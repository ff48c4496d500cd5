/*
 * Fills collections on a destination import data source from the matching collections of a source
 * data source. Each collection first passes through ExcludeDuplicatesByHash, which also receives
 * the whole source object. Every method handles exactly one property and overwrites the
 * destination value instead of merging with it, so whatever the property held before is dropped.
 * The class keeps no state beyond the two references given to its constructor.
 */
using RBD.Client.Services.Import.Common.Entities.ImportEntities;

namespace RBD.Client.Services.Import.DataSource.Actions
{
    public class ExcludeDuplicatesGiaDataCollectAction: IGiaDataCollectActions
    {
        /// <summary>
        /// Target whose properties get replaced; the reference itself stays fixed for the object's
        /// lifetime.
        /// </summary>
        private readonly ImportDataSource _destination;
        /// <summary>
        /// Supplies each collection, and the whole object is also passed as the argument of
        /// ExcludeDuplicatesByHash.
        /// </summary>
        private readonly ImportDataSource _source;

		public ExcludeDuplicatesGiaDataCollectAction(ImportDataSource destination, ImportDataSource source)
		{
		    _destination = destination;
		    _source = source;
		}
        
		
		public void Alts()
		{
            _destination.Alts = _source.Alts.ExcludeDuplicatesByHash(_source);
		}
        
		
		public void Answers()
		{
            _destination.Answers = _source.Answers.ExcludeDuplicatesByHash(_source);
		}
        
		
		public void AppealTasks()
		{
            _destination.AppealTasks = _source.AppealTasks.ExcludeDuplicatesByHash(_source);
		}
        
		
		public void Appeals()
		{
            _destination.Appeals = _source.Appeals.ExcludeDuplicatesByHash(_source);
		}
        
		
		public void HumanTests()
		{
            _destination.HumanTests = _source.HumanTests.ExcludeDuplicatesByHash(_source);
		}
        
		
		public void SubTests()
		{
            _destination.SubTests = _source.SubTests.ExcludeDuplicatesByHash(_source);
		}
        
		
		public void PrnfCertificatePrintMain()
		{
            _destination.PrnfCertificatePrintMain = _source.PrnfCertificatePrintMain.ExcludeDuplicatesByHash(_source);
		}
        
		
		public void Marks()
		{
            _destination.Marks = _source.Marks.ExcludeDuplicatesByHash(_source);
		}
        
		
		public void SheetsC()
		{
            _destination.SheetsC = _source.SheetsC.ExcludeDuplicatesByHash(_source);
		}
        
		
		public void SheetsD()
		{
            _destination.SheetsD = _source.SheetsD.ExcludeDuplicatesByHash(_source);
		}
        
		
		public void MarksC()
		{
            _destination.MarksC = _source.MarksC.ExcludeDuplicatesByHash(_source);
		}
        
		
		public void MarksD()
		{
            _destination.MarksD = _source.MarksD.ExcludeDuplicatesByHash(_source);
		}
        
		/// <summary>
		/// FinalMarksC and FinalMarksD follow the same pattern as the C and D marks above, each on
		/// its own property.
		/// </summary>
		public void FinalMarksC()
		{
            _destination.FinalMarksC = _source.FinalMarksC.ExcludeDuplicatesByHash(_source);
		}
        
		public void FinalMarksD()
		{
            _destination.FinalMarksD = _source.FinalMarksD.ExcludeDuplicatesByHash(_source);
		}
        
		
		public void Complects()
		{
            _destination.Complects = _source.Complects.ExcludeDuplicatesByHash(_source);
		}
        
		
		public void SubComplects()
		{
            _destination.SubComplects = _source.SubComplects.ExcludeDuplicatesByHash(_source);
		}
        
		
		public void DatsBorders()
		{
            _destination.DatsBorders = _source.DatsBorders.ExcludeDuplicatesByHash(_source);
		}
        
		
		public void DatsGroups()
		{
            _destination.DatsGroups = _source.DatsGroups.ExcludeDuplicatesByHash(_source);
		}
        
	}
}
