/*
 * Shows the same deleted-objects view, but the caption is only the given name, with no prefix.
 */
namespace RBD.Client.Forms.Controls
{
    public class DropoutParticipantControl: DeletedObjectsControl
    {
        public override string ObjectTypeName
        {
            set
            {
                this.groupControl1.Text = string.Format("{0}", value);
            }
        }
    }
}
