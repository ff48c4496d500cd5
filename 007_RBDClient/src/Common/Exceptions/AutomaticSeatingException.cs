/*
 * General exception type for automatic seating failures, with the usual message, inner-exception
 * and serialization constructors.
 */
using System;
using System.Runtime.Serialization;

namespace RBD.Client.Common.Exceptions
{
    [Serializable]
    public class AutomaticSeatingException : Exception
    {
        public AutomaticSeatingException()
        {
        }

        public AutomaticSeatingException(string message)
            : base(message)
        {
        }

        public AutomaticSeatingException(string message, Exception inner)
            : base(message, inner)
        {
        }

        /// <summary>
        /// Lets a serialized instance be rebuilt from SerializationInfo.
        /// </summary>
        protected AutomaticSeatingException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
