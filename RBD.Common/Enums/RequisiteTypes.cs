/*
 * Three requisite kinds numbered 1 to 3; a value of 0 names none.
 */
namespace RBD.Common.Enums
{
    public enum RequisiteTypes
    {
        GIA_ResultDetails = 1,
        PpeAct = 2,
        WorkersAct = 3
    }
}
