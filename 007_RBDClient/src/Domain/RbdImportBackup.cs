/*
 * Maps one row of the rbd_ImportBackup table, which stores an imported file as a binary blob
 * together with the file names recorded for it and an import date. FindAllEntitys lists the
 * backups as light RestoreDataEntity rows with only id, date and file names, so the blob column is
 * not read for the list.
 */
using System;
using Castle.ActiveRecord;
using Castle.ActiveRecord.Queries;
using TORNETOR.Client.Common;
using NHibernate.Transform;

namespace RBD.Client.Domain
{
    [ActiveRecord("rbd_ImportBackup", Lazy = true)]
    public class RbdImportBackup : ActiveRecordBase<RbdImportBackup>
    {
        #region

        private int _Id;
        private DateTime _ImportDate;
        private string _ImportPreviosFile;
        private byte[] _ImportFile;

        #endregion

        #region Properties

        [PrimaryKey(PrimaryKeyType.Native, SequenceName = "GEN_RBD_ID")]
        public virtual int ID
        {
            get => this._Id;
            set => this._Id = value;
        }

        /// <summary>
        /// Insert and Update are false, so NHibernate never writes this column and the value is
        /// only read back from the database.
        /// </summary>
        [Property(Insert = false, Update = false)]
        public virtual DateTime ImportDate
        {
            get => this._ImportDate;
            set => this._ImportDate = value;
        }

        [Property(NotNull = true)]
        public virtual string ImportPreviosFile
        {
            get => this._ImportPreviosFile;
            set => this._ImportPreviosFile = value;
        }

        [Property(NotNull = true, ColumnType = "BinaryBlob")]
        public virtual byte[] ImportFile
        {
            get => this._ImportFile;
            set => this._ImportFile = value;
        }

        #endregion

        public static RestoreDataEntity[] FindAllEntitys()
        {
            // The aliases must match RestoreDataEntity property names (BackupDate, FileNames),
            // because AliasToBean copies each column into the property of the same name.
            const string hqlSelect =
                @"
                    select ID as ID, ImportDate as BackupDate, ImportPreviosFile as FileNames
                    from RbdImportBackup 
               ";
            SimpleQuery<RestoreDataEntity> q = new SimpleQuery<RestoreDataEntity>(typeof(RbdImportBackup), hqlSelect);
            q.SetResultTransformer(Transformers.AliasToBean(typeof(RestoreDataEntity)));

            return q.Execute();
        }
    }
}
