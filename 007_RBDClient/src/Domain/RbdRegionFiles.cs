/*
 * Maps a file kept in the database: its name, its content as a binary blob, and its size in bytes.
 * CreateFile builds the record, fills in the size from the data and inserts it.
 */
using System;
using Castle.ActiveRecord;
using RBD.Client.Domain.Base;

namespace RBD.Client.Domain
{
    /// <summary>
    /// Файл региона, хранимый в БД (вложения к экзаменам ППЭ, сертификатам)
    /// </summary>
    [Serializable]
    [ActiveRecord("rbd_RegionFiles", Lazy = true)]
    public class RbdRegionFiles : BaseGuidCreateDate<RbdRegionFiles>
    {
        [PrimaryKey(PrimaryKeyType.GuidComb, Column = "FileID", Generator = PrimaryKeyType.Assigned, UnsavedValue = "00000000-0000-0000-0000-000000000000")]
        public override Guid Id { get; set; }

        [Property(NotNull = true)]
        public virtual string FileName { get; set; }

        [Property(NotNull = true, ColumnType = "BinaryBlob")]
        public virtual byte[] FileData { get; set; }

        /// <summary>
        /// Размер файла в байтах
        /// </summary>
        [Property(NotNull = true)]
        public virtual long FileSize { get; set; }

        /// <summary>
        /// Записать новый файл в БД
        /// </summary>
        public static RbdRegionFiles CreateFile(string fileName, byte[] fileData)
        {
            // The size is taken from the array's LongLength, so 2048 bytes give a FileSize of
            // 2048. Null data gives a size of 0.
            var file = new RbdRegionFiles
                           {
                               FileName = fileName,
                               FileData = fileData,
                               FileSize = fileData == null ? 0 : fileData.LongLength
                           };
            // Create inserts the new record before the object is returned, so the caller gets back
            // a file that is already saved.
            file.Create();
            return file;
        }
    }
}
