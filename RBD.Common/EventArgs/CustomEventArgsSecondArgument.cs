/*
 * Extends the one-value event arguments with a SecondArgument of type U. The two-value constructor
 * passes the first value to the base constructor, which stores it in Argument, and then sets
 * SecondArgument.
 */
namespace RBD.Common.EventArgs
{
    /// <summary>
    /// Аргументы события с двумя значениями.
    /// </summary>
    public class CustomEventArgsSecondArgument<T, U> : CustomEventArgs<T>
    {
        public CustomEventArgsSecondArgument()
        {
        }

        public CustomEventArgsSecondArgument(T argument, U secondArgument)
            : base(argument)
        {
            SecondArgument = secondArgument;
        }

        public U SecondArgument { get; set; }
    }
}
