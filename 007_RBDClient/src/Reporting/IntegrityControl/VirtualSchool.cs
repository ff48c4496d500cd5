/*
 * Counts non-deleted participants whose outgoing school (SchoolOutcoming) is flagged
 * isVirtualSchool = 1 in v_SchoolCard.
 */
using System.Linq;
using Castle.ActiveRecord.Queries;
using RBD.Client.Domain;

namespace RBD.Client.Reporting.IntegrityControl
{
    public class VirtualSchool
    {
        public static string Check(out bool haserror)
        {
            // haserror stays false on every path, so this check reports a count but never marks a
            // failure.
            haserror = false;

            SimpleQuery<int> q = new SimpleQuery<int>(typeof(RbdParticipants), QueryLanguage.Sql, @"select count(*)
                from rbd_Participants P
                inner join v_SchoolCard SO on SO.SchoolID = P.SchoolOutcoming
                where SO.isVirtualSchool = 1 
				    and p.DeleteType = 0");

            // count(*) without grouping yields exactly one row, so the join with spaces just turns
            // that single count into text.
            return string.Format("{0} - Количество участников, у которых выпускная ОО является спец. пунктом" 
                , string.Join(" ", q.Execute().Select(x => x.ToString()).ToArray()));
        }
    }
}
