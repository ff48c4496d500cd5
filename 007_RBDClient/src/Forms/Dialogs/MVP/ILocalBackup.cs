/*
 * View contract listing local backups, with backup, restore and delete events.
 */
using System;
using System.Collections.Generic;
using RBD.Client.Common.Entity;
using RBD.Client.MVP;

namespace RBD.Client.Forms.Dialogs.MVP
{
    public interface ILocalBackup : IView
    {
        List<LocalBackupEntity> Backups { get; set; }
        /// <summary>
        /// Only the checked rows, used by restore and delete.
        /// </summary>
        List<LocalBackupEntity> CheckedBackups { get; }

        event EventHandler Backup;
        event EventHandler Restore;
        event EventHandler DeleteBackups;
    }
}
