/*
 * Runs the shared integrity script that counts participants whose "has valid test" flag is set
 * incorrectly; any count above zero sets haserror, and the count leads the returned message.
 * Unlike the GIA check, no database-specific script variant is chosen here.
 */
using Castle.ActiveRecord.Queries;
using RBD.Client.Domain;

namespace RBD.Client.Reporting.IntegrityControl
{
    /// <summary>
    /// Проверяет, что у участников нет неверно проставленного признака "Есть действующий зачет"
    /// </summary>
    public class ParticipantIncorrectdHasValidTest
    {
        public static string Check(out bool haserror)
        {
            var q = new ScalarQuery<int>
                    (typeof (RbdParticipants), Castle.ActiveRecord.Queries.QueryLanguage.Sql, IntegrityScripts.ParticipantIncorrectdHasValidTest);
            var count = q.Execute();
            haserror = count > 0;

            return string.Format("{0} - количество участников с некорректно установленным признаком \"Есть действующий зачет\"", count);
        }
    }
}
