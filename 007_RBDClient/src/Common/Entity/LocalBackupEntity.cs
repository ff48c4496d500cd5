/*
 * Wraps a backup file's FileInfo as a selectable row and reads its creation time, name and full
 * path from that FileInfo on each access; only Choose is stored here.
 */
using System;
using System.IO;
using RBD.Common.Interfaces;

namespace RBD.Client.Common.Entity
{
    public class LocalBackupEntity:IChooseExtension
    {
        readonly FileInfo _fInfo;

        public LocalBackupEntity(FileInfo fInfo)
        {
            _fInfo = fInfo;
        }

        public bool Choose { get; set; }

        public DateTime BackupDate
        {
            get { return _fInfo.CreationTime; }
        }

        public string FileName
        {
            get { return _fInfo.Name; }
        }

        public string FullName
        {
            get { return _fInfo.FullName; }
        }

    }
}
