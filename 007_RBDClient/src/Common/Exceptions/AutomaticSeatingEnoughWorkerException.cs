/*
 * Exception type for automatic seating failures tied to workers, with the usual constructors for a
 * message, an inner exception and serialization.
 */
using System;
using System.Runtime.Serialization;

namespace RBD.Client.Common.Exceptions
{
    [Serializable]
    public class AutomaticSeatingEnoughWorkerException : Exception
    {
        public AutomaticSeatingEnoughWorkerException()
        {
        }

        public AutomaticSeatingEnoughWorkerException(string message)
            : base(message)
        {
        }

        public AutomaticSeatingEnoughWorkerException(string message, Exception inner)
            : base(message, inner)
        {
        }

        /// <summary>
        /// Lets a serialized instance be rebuilt from SerializationInfo.
        /// </summary>
        protected AutomaticSeatingEnoughWorkerException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
