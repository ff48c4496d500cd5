/*
 * GEK card with read-write contact and official string fields and events for saving and
 * cancelling.
 */
using System.Diagnostics.CodeAnalysis;

namespace RBD.Client.Forms.Controls.MVP
{
    public interface IGEKCard
    {
        string GovFIO { get; set; }
        string GovPosition { get; set; }
        string GekPhone { get; set; }
        string GekFax { get; set; }
        string GekMail { get; set; }
        string GekFIO { get; set; }
        string URL { get; set; }

        event System.EventHandler OnGEKSave;
        event System.EventHandler OnGEKCancel; 
    }
}
