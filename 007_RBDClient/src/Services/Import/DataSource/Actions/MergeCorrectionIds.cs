/*
 * Merges correction id sets from one import data source into a second one that accumulates them.
 * Each method unions one id set of the incoming source into the matching set of the temporary
 * source, and the incoming source is left unchanged.
 */
namespace RBD.Client.Services.Import.DataSource.Actions
{
    public class MergeCorrectionIds : ICorrectionIdsActions
    {
        private readonly ImportDataSource _dataSource;
        private readonly ImportDataSource _tmpDataSource;

        public MergeCorrectionIds(ImportDataSource dataSource, ImportDataSource tmpDataSource)
        {
            _dataSource = dataSource;
            _tmpDataSource = tmpDataSource;
        }

        public void SchoolsIds()
        {
            // UnionWith adds only ids not already present, so calling this twice, or with
            // overlapping sources, still leaves each id once.
            _tmpDataSource.SchoolsIds.UnionWith(_dataSource.SchoolsIds);
        }

        public void ParticipantsIds()
        {
            _tmpDataSource.ParticipantsIds.UnionWith(_dataSource.ParticipantsIds);
        }

        public void StationsIds()
        {
            _tmpDataSource.StationsIds.UnionWith(_dataSource.StationsIds);
        }

        public void StationWorkersIds()
        {
            _tmpDataSource.StationWorkersIds.UnionWith(_dataSource.StationWorkersIds);
        }

        public void ExpertsIds()
        {
            _tmpDataSource.ExpertsIds.UnionWith(_dataSource.ExpertsIds);
        }
    }
}
