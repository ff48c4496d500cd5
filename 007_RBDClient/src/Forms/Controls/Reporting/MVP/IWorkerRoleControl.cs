/*
 * Returns the selected roles as an Int32 array.
 */
#region

using System;

#endregion

namespace RBD.Client.Forms.Controls.Reporting.MVP
{
    public interface IWorkerRoleControl
    {
        Int32[] SelectedRoles { get; }
    }
}
