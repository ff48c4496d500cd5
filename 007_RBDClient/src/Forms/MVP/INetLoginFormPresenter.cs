/*
 * Login view contract that exposes the entered credentials, a login event, a user name list to
 * fill, form visibility and error display.
 */
using System;
using RBD.Client.Forms.Controls.ControlCommon;
using RBD.Client.MVP;

namespace RBD.Client.Forms.MVP
{
    public interface INetLoginFormPresenter : IView, IShowMessage
    {
        string Login { get; }

        string Password { get; }

        event EventHandler OnLogin;

        void FillLogins(object[] userNames);

        void ShowForm();

        void HideForm();

        void ShowLoginError(string message);
    }
}
