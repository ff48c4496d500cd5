using RBD.Common.Enums;
using RBD.Common.Interfaces;

namespace RBD.Client.Services.Import.Executors.ImportToDb
{
    /// <summary>
    /// Создание обработчика в зависимости от типа подключения
    /// </summary>
    public class ImportToDbFactory
    {
        /// <summary>
        /// Returns null for any connection type other than Fb or Mssql, so callers must handle a
        /// missing writer.
        /// </summary>
        internal static ImportToDbAbstract GetImportDbManager()
        {
            switch (ConfigService.ConnectionType)
            {
                case ConnectionType.Local:
                    return new ImportToDbFb();
                case ConnectionType.Mssql:
                    return new ImportToDbSql();
                default:
                    return null;
            }
        }

        /// <summary>
        /// Экземпляр класса для получения данных из конфига
        /// </summary>
        private static IConfigService ConfigService
        {
            // Resolved from the Windsor container on every access rather than cached, so the
            // current registration is always used.
            get
            {
                return WinsdorContainer.GetContainer.Resolve<IConfigService>();
            }
        }
    }
}
