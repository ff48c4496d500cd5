/*
 * Action kinds numbered 1 to 6; zero matches no member.
 */
namespace RBD.Common.Enums
{
    public enum PEActionType
    {
        AddInSchool = 1,
        Blocked = 2,
        ChangePointAgain = 3,
        PEPERegAdd = 4,
        Present = 5,
        RegisteredInClone = 6
    }
}
