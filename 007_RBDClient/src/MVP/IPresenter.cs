/*
 * Generic presenter contract that exposes the view of type T.
 */
namespace RBD.Client.MVP
{
    public interface IPresenter<T>
    {
        T CurrentView { get; }
    }
}
