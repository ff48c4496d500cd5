/*
 * Integrity checks that each run one SQL query and turn its rows into a message: a count line
 * followed by a list of names. Each check sets an out flag when any row is found. IntegrityBase
 * supplies container-resolved services and a formatter that appends the application short name as
 * the last format argument.
 */
using System.Collections.Generic;
using System.Linq;
using Castle.ActiveRecord.Queries;
using TORNETOR.Client.Dto.Interfaces;
using RBD.Client.Domain;
using RBD.Resources.Wrapper;
using RBD.Common.Interfaces;

namespace RBD.Client.Reporting.IntegrityControl
{
    public class IntegrityBase
    {

        protected static IWrapper Resorce { get { return WinsdorContainer.GetContainer.Resolve<IWrapper>(); } }
        /// <summary>
        /// The application short name goes after the caller's values, so it is referenced by the
        /// next free index. FormatReturn("{0} in {1}", count) puts the name at {1}.
        /// </summary>
        protected static string FormatReturn(string massege, params object[] values)
        {
            var list = new List<object>(values);
            list.Add(Resorce.AplicationShortName);
            return Format(massege, list.ToArray());
        }
        private static string Format(string massege, params object[] values)
        {
            return string.Format(massege, values);
        }

        protected static IConfigService Config { get { return WinsdorContainer.GetContainer.Resolve<IConfigService>(); } }
    }

    public class ParticipantsDoublesWithResults: IntegrityBase
    {
        public static string Check(out bool haserror)
        {

            // Returns the full name of each participant that another participant marks as its
            // double, when that double has answer-sheet rows or human test results. The join
            // yields one row per such double, so a participant can appear more than once.
            SimpleQuery<string> simpleQuery = new SimpleQuery<string>(typeof(RbdParticipants),QueryLanguage.Sql,
@"SELECT p.Surname + ' ' + p.Name + ' ' + p.SecondName
                FROM rbd_Participants p
                JOIN rbd_Participants pd ON pd.ParticipantDouble = p.ParticipantID
                WHERE EXISTS(SELECT * FROM sht_Sheets_R r WHERE r.ParticipantID = pd.ParticipantID)
	                OR EXISTS(SELECT * FROM res_HumanTests h WHERE h.ParticipantFK = pd.ParticipantID)");


            var items = simpleQuery.Execute();
            var sb = new System.Text.StringBuilder();

            foreach (var row in items)
            {
                sb.AppendLine(row);
            }
            var result = string.Format("{0} - количество участников с результатом, привязанным к дублирующей карточке", items.Length);

            // The flag is set whenever any row came back, and the name list is appended to the
            // count line only in that case.
            haserror = items.Length > 0;


            if (items.Length > 0) return string.Format("{0}. Список участников:\n\r{1}", result, sb);

            return result;
        }
    }

    public class ParticipantIncorrectdGiaAllowedLocked
    {
        public static string Check(out bool haserror)
        {
            // The SQL comes from IntegrityScripts, and each row is mapped onto a Fio by column
            // alias.
            SimpleQuery<Domain.Nested.Fio> simpleQuery = new SimpleQuery<Domain.Nested.Fio>(typeof(RbdStationWorkers), QueryLanguage.Sql, IntegrityScripts.ParticipantIncorrectdGiaAllowedLocked);
            simpleQuery.SetResultTransformer(NHibernate.Transform.Transformers.AliasToBean<Domain.Nested.Fio>());
            var tmp = simpleQuery.Execute();
            // Names are sorted by default string ordering. The count and the error flag use this
            // array, while the loop below re-projects and sorts the same rows for the message.
            var result = tmp.Select(x => x.ToString()).OrderBy(x => x).ToArray();
            haserror = result.Any();
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            sb.AppendFormat("{0} - количество участников с допуском ГИА, не имеющих зачёт. Снятие допуска ГИА заблокировано наличием рассадки или бланками для следующих участников", result.Length);
            foreach (string fio in tmp.Select(x => x.ToString()).OrderBy(x => x))
            {
                sb.AppendLine();
                sb.Append(fio);
            }

            string str = sb.ToString();
            return str;
        }
        private static IConfigService ConfigService { get { return WinsdorContainer.GetContainer.Resolve<IConfigService>(); } }
    }
}
