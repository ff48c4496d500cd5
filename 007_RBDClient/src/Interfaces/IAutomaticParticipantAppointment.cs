/*
 * Matches participants to PPE entries and returns one conformance list for the whole batch.
 */
using System.Collections.Generic;
using RBD.Client.Common.Entity;

namespace RBD.Client.Interfaces
{
    public interface IAutomaticParticipantAppointment
    {
        List<AutomaticConformancePPE> Execute(ParticipantAutomaticEntity[] participants, PPEAutomaticEntity[] ppe);
    }
}
