using System;

namespace RBD.Client.Interfaces
{
    /// <summary>
    /// Сообщение с объектом, текстом и числом (например, сколько объектов изменено)
    /// </summary>
    public class CustomEventArgsMessage<T> : EventArgs
    {
        public CustomEventArgsMessage(T argument, string message, int count)
        {
            Argument = argument;
            Message = message;
            Count = count;
        }

        public T Argument { get; private set; }

        public string Message { get; private set; }

        public int Count { get; private set; }
    }
}
