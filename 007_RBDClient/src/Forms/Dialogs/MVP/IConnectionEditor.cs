/*
 * View contract for editing database connection settings, with an info line and OK/Cancel events.
 */
using System;
using RBD.Client.MVP;

namespace RBD.Client.Forms.Dialogs.MVP
{
    public interface IConnectionEditor : IView
    {
        string Server { get; set; }
        string Database { get; set; }
        string Username { get; set; }
        string Password { get; set; }
        /// <summary>
        /// When true, Username and Password are not the credentials in use.
        /// </summary>
        bool IntergratedSecurity { get; set; }
        string Info { set; }
        event EventHandler OkClick;
        event EventHandler CancelClick;

        bool DatabaseNameReadOnly { get; set; }
    }
}
