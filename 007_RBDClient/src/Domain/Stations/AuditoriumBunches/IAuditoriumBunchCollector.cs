/*
 * Visitor returning a T, with one Execute overload per bunch type.
 */
namespace RBD.Client.Domain.Stations.AuditoriumBunches
{
    public interface IAuditoriumBunchCollector<T>
    {
        T Execute(AuditoriumBunch bunch);
        T Execute(AuditoriumBunchSingleton bunch);
    }
}
