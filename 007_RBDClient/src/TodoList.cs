namespace RBD.Client
{
    /// <summary>
    /// Declares no members, so it holds no state and has no behaviour.
    /// </summary>
    class TodoList
    {
    }
}
