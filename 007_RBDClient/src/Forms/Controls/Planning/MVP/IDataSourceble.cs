/*
 * Generic contract through which an implementer receives a data source of type T.
 */
namespace RBD.Client.Forms.Controls.Planning.MVP
{
    public interface IDataSourceble<T>
    {
        void SetDataSource(T obj);
    }
}
