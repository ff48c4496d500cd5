/*
 * OYO card extending IMOYOField with three text fields and save, cancel and tab-change events; the
 * attribute suppresses the inheritance-depth rule.
 */
using System.Diagnostics.CodeAnalysis;

namespace RBD.Client.Forms.Controls.MVP
{
    [SuppressMessage("Microsoft.Maintainability", "CA1501:AvoidExcessiveInheritance")]
    public interface IOYOCard : IMOYOField
    {
        string PpeAct { get; set; }
        string WorkersAct { get; set; }
        string GiaResultDetails { get; set; }

        event System.EventHandler OnOYOSave;
        event System.EventHandler OnOYOCancel;
        event System.EventHandler OnSelectedTabChanged;
    }
}
