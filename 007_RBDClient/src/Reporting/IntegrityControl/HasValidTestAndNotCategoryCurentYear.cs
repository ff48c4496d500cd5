/*
 * Counts participants whose "has valid test" property is set to 1 while their category differs
 * from the current-year base category, and flags an error when that count is above zero. The SQL
 * runs as an ActiveRecord scalar query. The returned message starts with the count and names the
 * property and the category by their display texts.
 */
using RBD.Client.Domain;
using RBD.Client.Domain.Base;
using RBD.Common.Enums;

namespace RBD.Client.Reporting.IntegrityControl
{
    /// <summary>
    /// Признак логической целостности: "Есть действующий зачет" установлен, категория отлична от "Слушатели Базового ГО в текущем году"
    /// </summary>
    public class HasValidTestAndNotCategoryCurentYear
    {
        public static string Check(out bool haserror)
        {
            var sql =
                string.Format(@"
            SELECT COUNT(*)	
                FROM rbd_ParticipantProperties pp
                JOIN rbd_Participants p ON pp.ParticipantId = p.ParticipantID AND p.ParticipantCategoryFK != {0}
                WHERE pp.Property =  {1}
	                AND pp.PValue = 1", RbdcParticipantCategories.ParticipantBaseOoCurrentYear, (int)ParticipantPropopertyType.HasValidTest);
            var q =
                new Castle.ActiveRecord.Queries.ScalarQuery<int>(typeof(RbdParticipants), Castle.ActiveRecord.Queries.QueryLanguage.Sql, sql);

            var count = q.Execute();
            haserror = count > 0;


            return string.Format("{0} - количество участников с признаком \"{1}\", имеющих категорию отличную от \"{2}\"",
                count,
                ParticipantPropopertyType.HasValidTest.GetDescription(),
                RbdcDictionary<RbdcParticipantCategories>.Find(RbdcParticipantCategories.ParticipantBaseOoCurrentYear).CategoryName);
        }
    }
}
