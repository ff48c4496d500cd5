/*
 * Two parameterless void steps on the data source, with no order between them fixed here.
 */
namespace RBD.Client.Services.Import.DataSource.DataSourceRefreshers.Base
{
    public interface IDataSourceRefresher
    {
        void PrepareToImport();
        void ProcessDeletedBlockedHidden();
    }
}
