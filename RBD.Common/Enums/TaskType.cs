/*
 * Task kinds numbered 1 to 7; a value of 0 names none.
 */
namespace RBD.Common.Enums
{
    public enum TaskType
    {
        B = 1,
        C = 2,
        OneToNineteen = 3,
        SOC = 4,
        TwentyToThirty = 5,
        Variant_A = 6,
        Variant_D = 7
    }
}
