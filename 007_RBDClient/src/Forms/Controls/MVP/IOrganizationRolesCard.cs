/*
 * Card view for RbdOrganizationRoles records with name and code fields, a single-row grid refresh
 * and the shared card interfaces.
 */
using System.Diagnostics.CodeAnalysis;
using RBD.Client.Domain;
using RBD.Client.MVP;
using RBD.Common.Interfaces;

namespace RBD.Client.Forms.Controls.MVP
{
    public interface IOrganizationRolesCard : IViewSbor, IControlMode, ControlCommon.IShowMessage, IFilterControl, ITabPageControl, ISourceControl<RbdOrganizationRoles>
    {
        string OrgRoleName { get; set; }
        int OrgRoleCode { get; set; }
        void UpdateRowGrid(RbdOrganizationRoles row);
    }
}
