/*
 * Delegate type that takes one object and returns a bool.
 */
namespace TORNETOR.Client.Components {
    public delegate bool AllowModifyCheck(object obj);
}
