/*
 * Lists four auditorium types with explicit values 1 to 4.
 */
namespace RBD.Common.Enums
{
    public enum AuditoriumTypes
    {
        Preparation = 1,
        Training = 2,
        Voice = 3,
        Written = 4
    }
}
