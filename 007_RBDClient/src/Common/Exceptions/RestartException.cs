/*
 * Exception type for a restart condition, with the standard constructors and no extra data.
 */
using System.Windows.Forms;
using System;
using System.Runtime.Serialization;

namespace RBD.Client.Common.Exceptions
{
    /// <summary>
    /// Represents restart error;
    /// </summary>
    [Serializable]
    public class RestartException : Exception
    {
        public RestartException() { }
        public RestartException(string message) : base(message) { }
        public RestartException(string message, Exception inner) : base(message, inner) { }
        /// <summary>
        /// Used by the serialization runtime to rebuild the exception when it is deserialized.
        /// </summary>
        protected RestartException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }
}
