/*
 * Two actions, Appoint and Unappoint, implicitly numbered 0 and 1.
 */
namespace RBD.Client.Common.Entity {
    public enum DistributedParticipantActionType {
        Appoint,
        Unappoint
    }
}
