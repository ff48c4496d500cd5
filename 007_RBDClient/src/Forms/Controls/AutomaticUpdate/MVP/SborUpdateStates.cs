/*
 * Update states with implicit values 0 to 7, so Stopped is the default.
 */
namespace RBD.Client.Forms.Controls.AutomaticUpdate.MVP
{
    public enum SborUpdateStates
    {
        Stopped,
        CheckUpdates,
        UpdateNotFound, 
        UpdateFound, 
        Downloading,
        CompleteDownload,
        AlreadyExist,
        Error
    }
}
