/*
 * Audit view with a write-only entry list binding and a Rebuild that takes a binding of
 * AuditEntries.
 */
using System.Diagnostics.CodeAnalysis;
using RBD.Client.Common;
using RBD.Client.Domain;
using RBD.Client.MVP;

namespace RBD.Client.Forms.Controls.MVP
{
    public interface IAuditView : IView
    {
        RbdBinding<RbdExperts> AuditEntriesList { set; }
        void Rebuild(RbdBinding<AuditEntries> audit);
    }
}
