namespace RBD.Common.EventArgs
{
    /// <summary>
    /// Аргументы события с одним значением.
    /// </summary>
    public class CustomEventArgs<T> : System.EventArgs
    {
        public CustomEventArgs()
        {
        }

        public CustomEventArgs(T argument)
        {
            Argument = argument;
        }

        public T Argument { get; set; }
    }
}
