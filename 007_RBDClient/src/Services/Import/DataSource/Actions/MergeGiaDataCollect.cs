/*
 * Accumulates the collected result data of one import data source into a temporary one. Each
 * method appends one whole collection from the incoming source onto the end of the same collection
 * in the temporary source. The two sources are fixed in the constructor and each method touches
 * one collection, so the calls are independent of each other. Nothing is filtered or de-duplicated
 * here.
 */
namespace RBD.Client.Services.Import.DataSource.Actions
{
    public class MergeGiaDataCollect : IGiaDataCollectActions
    {
        private readonly ImportDataSource _dataSource;
        /// <summary>
        /// The receiving side: only this source's lists grow, while the incoming source is read and
        /// not changed.
        /// </summary>
        private readonly ImportDataSource _tmpDataSource;

        public MergeGiaDataCollect(ImportDataSource dataSource, ImportDataSource tmpDataSource)
        {
            _dataSource = dataSource;
            _tmpDataSource = tmpDataSource;
        }

        public void Alts()
        {
            // AddRange places the incoming items after the existing ones in their original order
            // and does not check for repeats, so calling a method twice for the same source adds
            // its items twice.
            _tmpDataSource.Alts.AddRange(_dataSource.Alts);
        }

        public void Answers()
        {
            _tmpDataSource.Answers.AddRange(_dataSource.Answers);
        }

        public void AppealTasks()
        {
            _tmpDataSource.AppealTasks.AddRange(_dataSource.AppealTasks);
        }

        public void Appeals()
        {
            _tmpDataSource.Appeals.AddRange(_dataSource.Appeals);
        }

        public void HumanTests()
        {
            _tmpDataSource.HumanTests.AddRange(_dataSource.HumanTests);
        }

        public void SubTests()
        {
            _tmpDataSource.SubTests.AddRange(_dataSource.SubTests);
        }

        public void PrnfCertificatePrintMain()
        {
            _tmpDataSource.PrnfCertificatePrintMain.AddRange(_dataSource.PrnfCertificatePrintMain);
        }

        public void Marks()
        {
            _tmpDataSource.Marks.AddRange(_dataSource.Marks);
        }

        public void SheetsC()
        {
            _tmpDataSource.SheetsC.AddRange(_dataSource.SheetsC);
        }

        public void SheetsD()
        {
            _tmpDataSource.SheetsD.AddRange(_dataSource.SheetsD);
        }

        public void MarksC()
        {
            _tmpDataSource.MarksC.AddRange(_dataSource.MarksC);
        }

        public void MarksD()
        {
            _tmpDataSource.MarksD.AddRange(_dataSource.MarksD);
        }

        public void FinalMarksC()
        {
            _tmpDataSource.FinalMarksC.AddRange(_dataSource.FinalMarksC);
        }

        public void FinalMarksD()
        {
            _tmpDataSource.FinalMarksD.AddRange(_dataSource.FinalMarksD);
        }

        public void Complects()
        {
            _tmpDataSource.Complects.AddRange(_dataSource.Complects);
        }

        public void SubComplects()
        {
            _tmpDataSource.SubComplects.AddRange(_dataSource.SubComplects);
        }

        public void DatsBorders()
        {
            _tmpDataSource.DatsBorders.AddRange(_dataSource.DatsBorders);
        }

        public void DatsGroups()
        {
            // Last collection in this set; each collection of IGiaDataCollectActions has its own
            // method of this shape.
            _tmpDataSource.DatsGroups.AddRange(_dataSource.DatsGroups);
        }
    }
}
