/*
 * Event arguments that carry an input Argument and a Result slot for a handler to fill. Result
 * keeps default(TResult), such as null or 0, unless the two-value constructor presets it or a
 * handler assigns it; the one-value constructor sets only Argument.
 */
namespace RBD.Common.EventArgs
{
    /// <summary>
    /// Аргументы события, через которые обработчики возвращают результат (Result).
    /// </summary>
    public class CustomHandlerOutValue<T, TResult> : System.EventArgs
    {
        public CustomHandlerOutValue()
        {
        }

        public CustomHandlerOutValue(T argument)
        {
            Argument = argument;
        }

        public CustomHandlerOutValue(T argument, TResult result)
        {
            Argument = argument;
            Result = result;
        }

        public T Argument { get; set; }

        public TResult Result { get; set; }
    }
}
