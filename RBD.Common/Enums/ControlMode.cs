/*
 * Lists the modes a control can be shown in, numbered 1 to 7; no member is 0, so an unset value
 * names none of them.
 */
namespace RBD.Common.Enums
{
    public enum ControlMode
    {
        Add = 1,
        Edit = 2,
        EditRowWizard = 3,
        Information = 4,
        Invisible = 5,
        NewRowReadOnly = 6,
        View = 7
    }
}
