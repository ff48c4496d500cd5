/*
 * List of group views that can be cleared, given groups one by one, and have their positions set.
 */
namespace RBD.Client.Forms.Controls.Planning.VoiceAuditoriumAppointments
{
    public interface IAuditoriumBunchListView
    {
        void ClearGroups();

        void AddGroup(IAuditoriumGroupView auditoriumGroups);

        void SetupPositions();
    }
}
