/*
 * Defines the user editing view: account fields, role selection and single-row grid refresh for
 * Users.
 */
using System;
using System.Collections.Generic;
using RBD.Client.Domain;
using RBD.Client.Forms.Controls.ControlCommon;
using RBD.Client.MVP;
using RBD.Common.Interfaces;

namespace RBD.Client.Forms.Controls.MVP
{
    public interface IUsersView : IViewSbor, IControlMode, IShowMessage, IFilterControl, ITabPageControl, 
        ISourceControl<Users>
    {
        string Login { get; set; }
        string Password { get; set; }
        string UserName { get; set; }
        string JobTitle { get; set; }
        string Phone { get; set; }
        string Email { get; set; }
        bool Active { get; set; }
        /// <summary>
        /// Set-only, so the admin flag only affects the display and cannot be read back.
        /// </summary>
        bool IsAdmin { set; }
        /// <summary>
        /// Roles are chosen by Guid, while RolesList holds the full Roles objects.
        /// </summary>
        IEnumerable<Guid> RolesSelected { get; set; }
        IEnumerable<Roles> RolesList { get; set; }
        bool LoginAndPasswordEnabled { get; set; }

        /// <summary>
        /// Hides the Active field; Active itself stays part of the contract.
        /// </summary>
        void HideActiveField();
        void UpdateRowGrid(Users row);
    }
}
