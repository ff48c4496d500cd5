using RBD.Common.Interfaces;

namespace RBD.Client.Domain.Consolidation
{
    /// <summary>
    /// Настройки для режима консолидации
    /// </summary>
    public static class ConsolidationConfig
    {
        private const string CommonConsolidationTableName = "rt_VersionsSQL";
        private static bool? _consolidationEnabled;

        /// <summary>
        /// ConsolidationEnabled возвращает true, только если
        /// используется MSSQL СУБД и в базе есть таблица консолидации
        /// </summary>
        public static bool ConsolidationEnabled
        {
            get
            {
                // Computed on first access and cached for the life of the process, so a
                // consolidation table created later is not seen. The MSSQL check runs first, and
                // the table lookup is skipped on other databases.
                if (!_consolidationEnabled.HasValue)
                {
                    _consolidationEnabled = ConfigService.MssqlConnection && CheckExistConsolidationTable();
                }
                return _consolidationEnabled.Value;
            }
        }

        public static bool CheckExistConsolidationTable()
        {
            return SqlUtils.CheckExistTable(CommonConsolidationTableName);
        }

        private static IConfigService ConfigService
        {
            // Resolved from the container on every access.
            get { return WinsdorContainer.GetContainer.Resolve<IConfigService>(); }
        }
    }
}
