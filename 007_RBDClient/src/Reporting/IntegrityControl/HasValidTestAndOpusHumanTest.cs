/*
 * Counts participants who have result blanks for essays or expositions and also carry the "has
 * valid test" property set to '1'; any such participant sets haserror.
 */
using System;
using RBD.Client.Domain;
using RBD.Common.Enums;

namespace RBD.Client.Reporting.IntegrityControl
{
    /// <summary>
    /// Признак логической целостности: "Есть действующий зачет" установлен, есть результаты по изложениям и сочинениям
    /// </summary>
    public class HasValidTestAndOpusHumanTest
    {
        public static string Check(out bool haserror)
        {
            var opusblanks = RbdParticipants.ParticipantsHasOpusBlanksIds();

            // The id list from the previous call fills the :ids placeholder, so only those
            // participants are counted; the SQL itself never joins to any result table.
            var count = ActiveRecordExtensions.FindHugeDataCount<Guid, RbdParticipants>(opusblanks,
                  string.Format(@"SELECT count(*)
                    FROM rbd_ParticipantProperties pp
                    WHERE pp.Property = {0}
	                    AND pp.PValue = '1'
	                    AND pp.ParticipantId IN (:ids)", (int)ParticipantPropopertyType.HasValidTest), null);
            haserror = count > 0;

            return string.Format("{0} - количество участников с признаком \"{1}\", имеющих результаты по сочинениям(изложениям)",
                count,
                ParticipantPropopertyType.HasValidTest.GetDescription());
        }
    }
}
