/*
 * Events to clear or show a filter, and a switch for enabling clearing.
 */
using System.Diagnostics.CodeAnalysis;

namespace RBD.Client.Forms.Controls.MVP
{
    public interface IFilterControl
    {
        event System.EventHandler ClearFilter;
        event System.EventHandler OnShowFilter;
        void ClearFilterEnabled( bool enabled );
    }
}
