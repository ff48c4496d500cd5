/*
 * Declares a view that exposes the typed Login and Password, raises OnLogin, and lets callers
 * enable or disable its controls and set its text.
 */
using System;
using RBD.Client.Forms.Controls.ControlCommon;
using RBD.Client.MVP;

namespace RBD.Client.ApplicationLaunchers.MVP {
    public interface ICreateHeadDbForm : IView, IShowMessage {
        string Login { get; }

        string Password { get; }

        event EventHandler OnLogin;

        void ChangeControlEnables(bool enabled);

        void SetText(string text);
    }
}
