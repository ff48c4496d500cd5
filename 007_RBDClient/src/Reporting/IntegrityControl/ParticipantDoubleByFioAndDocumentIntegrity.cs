/*
 * Runs one grouping query over non-deleted participants and turns its groups into a one-line count
 * plus, when any exist, one line per group.
 */
using System.Linq;
using Castle.ActiveRecord.Queries;
using NHibernate.Transform;
using RBD.Client.Domain;
using DoubleRow = RBD.Client.Common.Entity.Tuple<string, string, string, string, string, int>;

namespace RBD.Client.Reporting.IntegrityControl
{
    /// <summary>
    /// Неудалённые участники с одинаковыми ФИО и документом (серия и номер) — дубликаты, которые
    /// надо объединить; haserror — есть хотя бы одна такая группа.
    /// </summary>
    public class ParticipantDoubleByFioAndDocumentIntegrity : IntegrityBase
    {
        public static string Check(out bool haserror)
        {
            // Aliases X1–X6 match the tuple's properties for AliasToBean, and COUNT is cast to
            // INTEGER to fit the int X6. In GROUP BY, null series or number values fall into one
            // group.
            var query = new SimpleQuery<DoubleRow>(typeof(RbdParticipants), QueryLanguage.Sql,
                @"SELECT p.Surname AS X1, p.Name AS X2, p.SecondName AS X3,
                        p.DocumentSeries AS X4, p.DocumentNumber AS X5, CAST(COUNT(*) AS INTEGER) AS X6
                FROM rbd_Participants p
                WHERE p.DeleteType = 0
                GROUP BY p.Surname, p.Name, p.SecondName, p.DocumentSeries, p.DocumentNumber
                HAVING COUNT(*) > 1
                ORDER BY p.Surname, p.Name, p.SecondName");
            query.SetResultTransformer(Transformers.AliasToBean(typeof(DoubleRow)));
            var rows = query.Execute();
            haserror = rows.Length > 0;

            var result = string.Format("{0} - количество групп участников с одинаковыми ФИО и документом", rows.Length);
            if (!haserror) return result;

            // Each group becomes "surname name patronymic, документ series number: count"; for
            // example, three matching rows end with ": 3".
            var list = rows.Select(x => string.Format("{0} {1} {2}, документ {3} {4}: {5}",
                x.X1, x.X2, x.X3, x.X4, x.X5, x.X6)).ToArray();
            return string.Format("{0}. Список:\n{1}", result, string.Join("\n", list));
        }
    }
}
