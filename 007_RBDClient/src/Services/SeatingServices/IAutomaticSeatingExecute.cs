/*
 * Declares one call that seats participants, grouped by seating limit, into the given auditoriums
 * under a chosen LimitPotencial limit type.
 */
using RBD.Client.Common;
using RBD.Common.Enums;
using System.Collections.Generic;

namespace RBD.Client.Services.SeatingServices
{
    public interface IAutomaticSeatingExecute
    {
        void Execute(Dictionary<SeatingLimitBase, PPEPartisipantSeating> participantsSeating,
            bool onlySpesial,
            IEnumerable<PPEAuditorySeating> auditorySeating,
            LimitPotencial limitType);
    }
}
