namespace RBD.Common.Interfaces
{
    /// <summary>
    /// Оператор: the user signed in to the client, as records name him when he changes or
    /// deletes them.
    /// </summary>
    public interface IOperatorService
    {
        /// <summary>
        /// Login of the signed-in user.
        /// </summary>
        string Operator { get; }
    }
}
