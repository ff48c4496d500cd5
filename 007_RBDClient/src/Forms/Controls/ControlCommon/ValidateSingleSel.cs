/*
 * Predicate over a single untyped selection, returning whether it is accepted.
 */
namespace RBD.Client.Forms.Controls.ControlCommon
{
    public delegate bool ValidateSingleSel(object selection);
}
