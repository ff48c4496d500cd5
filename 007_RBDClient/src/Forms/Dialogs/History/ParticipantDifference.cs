using System;
using System.Collections.Generic;
using System.Linq;
using RBD.Client.Domain.Logging;

namespace RBD.Client.Domain
{
    /// <summary>
    /// История изменений участника в виде строк журнала, как у истории ППЭ, работников и ОО:
    /// различия полей участника (ParticipantDifferenceItem) с датой изменения.
    /// </summary>
    public static class ParticipantDifference
    {
        public static IEnumerable<LogDifferenceItem> GetParticipantHistory(Guid participantId)
        {
            // ParticipantDifferenceItem хранит дату строкой DateTime.ToString() текущей культуры.
            return ParticipantDifferenceItem.GetParticipantHistory(participantId)
                .Select(x => new LogDifferenceItem
                    {
                        HistoryDate = DateTime.Parse(x.Date),
                        Action = x.Action,
                        Field = x.Field,
                        OldValue = x.OldValue,
                        NewValue = x.NewValue
                    })
                .ToArray();
        }
    }
}
