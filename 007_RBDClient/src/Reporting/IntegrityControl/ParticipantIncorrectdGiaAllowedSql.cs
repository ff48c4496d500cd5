using Castle.ActiveRecord.Queries;
using RBD.Client.Domain;

namespace RBD.Client.Reporting.IntegrityControl
{
    /// <summary>
    /// Признак логической целостности: "Есть итоговое утверждение" установлен, причины "Отказ от обрабоки" результата нет, признак "Есть действующий зачет" - нет
    /// </summary>
    public class ParticipantIncorrectdGiaAllowedSql
    {
        /// <summary>
        /// Counts participants who have exam approval but no valid credit, using a script stored as
        /// a resource.
        /// </summary>
        public static string Check(out bool haserror)
        {
            
            // Separate script texts exist for MSSQL and for the other database, because the SQL
            // dialect differs between them.
            var sql = ConfigService.MssqlConnection ? IntegrityScripts.ParticipantIncorrectdGiaAllowed : IntegrityScripts.ParticipantIncorrectdGiaAllowed_fb;

            var q = new ScalarQuery<int>(typeof(RbdParticipants), QueryLanguage.Sql,  sql);

            var count = q.Execute();
            haserror = count > 0;

            return string.Format("{0} - количество участников с допуском ГИА, не имеющих зачёт", count);

        }

        private static RBD.Common.Interfaces.IConfigService ConfigService
        {
            // Each read resolves the config service from the Windsor container again.
            get { return WinsdorContainer.GetContainer.Resolve<RBD.Common.Interfaces.IConfigService>(); }
        }
    }
}
