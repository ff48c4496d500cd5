/*
 * Defines the role editing view: a name, object permissions and access permissions for Roles rows.
 */
using System.Collections.Generic;
using TORNETOR.Client.Common;
using RBD.Client.Domain;
using RBD.Client.Forms.Controls.ControlCommon;
using RBD.Client.MVP;
using RBD.Common.Interfaces;

namespace RBD.Client.Forms.Controls.MVP
{
    interface IRolesViewSbor : IViewSbor, IControlMode, IShowMessage, IFilterControl, ITabPageControl,
        ISourceControl<Roles>
    {
        string RoleName { get; set; }
        /// <summary>
        /// Set-only, so permission rows are shown but not read back through this member.
        /// </summary>
        IEnumerable<ObjectPermissionsEntity> ObjectPermissionsList { set; }
        /// <summary>
        /// The SecureAccessPermissions value can be read back, unlike ObjectPermissionsList.
        /// </summary>
        SecureAccessPermissions AccessPermissions { get; set; }
        void UpdateRowGrid(Roles row);
    }
}
