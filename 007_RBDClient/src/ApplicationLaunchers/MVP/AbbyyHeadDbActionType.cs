/*
 * Two action kinds with fixed values: CreateHeadDb is 0 and SetupPermissions is 1.
 */
namespace RBD.Client.ApplicationLaunchers.MVP {
    public enum AbbyyHeadDbActionType {
        CreateHeadDb = 0,
        SetupPermissions = 1,
    }
}
