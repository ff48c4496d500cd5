/*
 * Dialog view for connecting to the technical portal: it raises OnConnect, takes the outcome as a
 * TechPortalResult through SetConnectResult, and can be closed by its caller.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using RBD.Client.MVP;
using RBD.Client.Services.TechnicalPortal;

namespace RBD.Client.Forms.Controls.AutomaticUpdate.MVP
{
    public interface ITechPortalConnectDialog : IView
    {
        string UserName { get; set; }
        string Password { get; set; }
        string Server { get; set; }
        event EventHandler OnConnect;
        void SetConnectResult(TechPortalResult result);
        void Close();
    }
}
