/*
 * Visitor-style action with one Execute overload per concrete bunch type.
 */
namespace RBD.Client.Domain.Stations.AuditoriumBunches
{
    public interface IAuditoriumBunchAction
    {
        void Execute(AuditoriumBunch bunch);
        void Execute(AuditoriumBunchSingleton bunch);
    }
}
