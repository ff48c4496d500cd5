using System;
using RBD.Common.Interfaces;

namespace TORNETOR.Client.Common
{
    /// <summary>
    /// Резервная копия данных в списке восстановления (RbdImportBackup.FindAllEntitys, без самого
    /// файла): ключ копии, дата и имя файла; Choose отмечает копии для удаления.
    /// </summary>
    public class RestoreDataEntity : IChooseExtension
    {
        public int ID { get; set; }

        public DateTime BackupDate { get; set; }

        public string FileNames { get; set; }

        public bool Choose { get; set; }
    }
}
