/*
 * Settings view for the technical portal and automatic updates: credentials and server, periodic
 * and at-time values each with an enable flag, a startup flag, a folder and an auto-download
 * switch. Messages come through IShowMessage, and separate events ask to test settings, check for
 * updates, or save either the portal part or the auto-update part.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using RBD.Client.Forms.Controls.ControlCommon;
using RBD.Client.MVP;
using RBD.Client.Services.TechnicalPortal;

namespace RBD.Client.Forms.Controls.AutomaticUpdate.MVP
{
    public interface ITechPortalSettingsView : IView, IShowMessage
    {
        string UserName { get; set; }
        string Password { get; set; }

        string Server { get; set; }
        int PeriodicTime { get; set; }
        string Folder { get; set; }
        int AtTime { get; set; }
        bool AtTimeEnabled { get; set; }
        bool AutoDownload { get; set; }
        bool StartupEnabled { get; set; }
        bool PeriodicEnabled { get; set; }
        bool TestSettingsButtonEnable { get; set; }
        void CheckResult(TechPortalResult result);

        event EventHandler OnCheckSetting;
        event EventHandler OnCheckUpdate;
        event EventHandler OnSaveTechPortal;
        event EventHandler OnSaveAutoUpdate;
        void ViewInvoke(EventHandler handler);
    }
}
