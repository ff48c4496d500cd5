/*
 * Lists four blank types with explicit values 1 to 4.
 */
namespace RBD.Common.Enums
{
    public enum BlankType
    {
        I = 1,
        II = 2,
        TestRules = 3,
        TestRulesG = 4
    }
}
