/*
 * Defines a view that shows certificate-check counts and exposes include flags, a check event and
 * login saving.
 */
using System;
using RBD.Client.MVP;

namespace RBD.Client.Forms.Controls.MVP
{
    public interface IParticipantCheckCertificate : IView
    {
        int Total { set; }
        int NotRegistry { set; }
        int AlreadyChecked { set; }
        Boolean IncludeNotRegistry { get; }
        Boolean IncludeAlreadyChecked { get; }
        void SetLoginPassword();

        event EventHandler OnCheck;
        /// <summary>
        /// An Action, so subscribers get the two strings directly with no sender or EventArgs.
        /// </summary>
        event Action<String, String> OnSaveLogin;

    }
}
