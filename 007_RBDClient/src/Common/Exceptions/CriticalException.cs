/*
 * Exception type for errors after which the application cannot work properly; it carries only a
 * message and an optional inner exception.
 */
using System;
using System.Runtime.Serialization;

namespace RBD.Client.Common.Exceptions
{
    /// <summary>
    /// Represents critical errors when applicaion cant work properly;
    /// </summary>
    [Serializable]
    public class CriticalException : Exception
    {
        public CriticalException() { }
        public CriticalException(string message) : base(message) { }
        public CriticalException(string message, Exception inner) : base(message, inner) { }
        /// <summary>
        /// Lets the serialization runtime rebuild the exception from SerializationInfo, as a
        /// [Serializable] exception requires.
        /// </summary>
        protected CriticalException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }
}
