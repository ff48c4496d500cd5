/*
 * Exposes the current AutoUpdateState and raises events to download or install.
 */
using System;

namespace RBD.Client.Forms.Controls.AutomaticUpdate.MVP
{
    public interface IUpdateObserverView
    {
        AutoUpdateState State { get; }
        event EventHandler OnDownload;
        event EventHandler OnInstall;
    }
}
