using System;
using System.IO;
using RBD.Client.Services.StationWorkers;

namespace RBD.Client.Forms.Dialogs.WorkerCertificatesLoader
{
    /// <summary>
    /// Items are deduplicated by full file path, so the same file added twice counts as one item.
    /// </summary>
    public class CertificateFileItem : IEquatable<CertificateFileItem>
    {
        /// <summary>
        /// Файл с удостоверением
        /// </summary>
        public FileInfo File { get; private set; }
        /// <summary>
        /// Наименование файла
        /// </summary>
        public string FileName => File.Name;
        /// <summary>
        /// ФИО работника
        /// </summary>
        public string WorkerFullName { get; set; }
        /// <summary>
        /// Срок действия
        /// </summary>
        public string ValidityPeriod { get; set; }
        /// <summary>
        /// Результат загрузки удостоверения
        /// </summary>
        public CertificateLoadResult Result { get; set; }
        /// <summary>
        /// ОПисание результата загрузки удостоверения
        /// </summary>
        public string ResultDescription => Result == CertificateLoadResult.Error ? ErrorDescription : Result.GetDescription();
        /// <summary>
        /// Текст ошибки, если она возникла при загрузке удостоверения
        /// </summary>
        public string ErrorDescription { get; set; }
        /// <summary>
        /// Состояние обработки удостоверения
        /// </summary>
        public CertificateLoadResult Status { get;set;}

        /// <summary>
        /// Основной конструктор
        /// </summary>
        /// <param name="file">Файл с удостоверением</param>
        public CertificateFileItem(FileInfo file)
        {
            // The file must not be null, because FileName, Equals and GetHashCode all read from
            // it.
            File = file;
            Status = CertificateLoadResult.NotLoad;
        }

        public override bool Equals(object obj)
        {
            // Any object that is not a CertificateFileItem, or is null, compares unequal.
            return Equals(obj as CertificateFileItem);
        }

        public override int GetHashCode()
        {
            // The hash uses the same FullName as Equals, so equal items land in the same hash
            // bucket.
            return File.FullName.GetHashCode();
        }

        #region Implementation of IEquatable<CertificateFileItem>

        public bool Equals(CertificateFileItem other)
        {
            if (ReferenceEquals(null, other)) return false;
            // The comparison is ordinal and case-sensitive, so paths that differ only in letter
            // case are different items.
            return ReferenceEquals(this, other) || string.Equals(File.FullName, other.File.FullName);
        }

        #endregion
    }
}
