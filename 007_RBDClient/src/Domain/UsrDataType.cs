/*
 * Six data kinds numbered 0 to 5 by position; reordering changes their values.
 */
namespace RBD.Client.Domain {
    public enum UsrDataType {
        Seating,
        PrintPass,
        Participant,
        DistributeParticipant,
        MassDistributeParticipant,
        Worker
    }
}
