namespace RBD.Common.EventArgs
{
    /// <summary>
    /// Аргументы события с одним значением (для EventHandler&lt;CustomHandler&lt;T&gt;&gt;).
    /// </summary>
    public class CustomHandler<T> : System.EventArgs
    {
        public CustomHandler()
        {
        }

        public CustomHandler(T argument)
        {
            Argument = argument;
        }

        public T Argument { get; set; }
    }
}
