/*
 * Holds one import message: its text, an optional exception, a message type and whether it may be
 * applied automatically. Equality and hashing use only the text. Two messages with the same text
 * but a different exception, type or AutoApplyAllowed therefore compare equal and collapse into
 * one entry in a hash-based collection.
 */
using System;

namespace RBD.Client.Services.Import.Exceptions
{
    public class ImportMessage : IEquatable< ImportMessage >
    {
        private string _message;
        private Exception _exception;
        private ImportMessageType _messageType;

        /// <summary>
        /// Creates a message with no exception and type Info.
        /// </summary>
        public ImportMessage( string message )
            : this( message, null, ImportMessageType.Info )
        {
        }

        public ImportMessage( string message, Exception exception )
            : this( message, exception, ImportMessageType.Info )
        {
        }

        /// <summary>
        /// Both shorter constructors chain to this one, which sets every value through the
        /// properties.
        /// </summary>
        public ImportMessage( string message, Exception exception, ImportMessageType messageType )
        {
            Message = message;
            Exception = exception;
            MessageType = messageType;
        }

        /// <summary>
        /// Hashes only Message so that it agrees with Equals, and returns 0 when Message is null.
        /// </summary>
        public override int GetHashCode( )
        {
            return Message != null ? Message.GetHashCode() : 0;
        }

        public string Message
        {
            get { return _message; }
            set { _message = value; }
        }

        public Exception Exception
        {
            get { return _exception; }
            set { _exception = value; }
        }

        public ImportMessageType MessageType
        {
            get { return _messageType; }
            set { _messageType = value; }
        }

        /// <summary>
        /// Whether the warning may be accepted on its own (false: the record it is about stays out
        /// until the user sees to it).
        /// </summary>
        public bool AutoApplyAllowed { get; set; } = true;

        public override bool Equals( object obj )
        {
            if ( ReferenceEquals( null, obj ) ) return false;
            if ( ReferenceEquals( this, obj ) ) return true;
            // Comparing exact runtime types means an instance of a derived class never equals a
            // plain ImportMessage, even when the text matches.
            if ( obj.GetType() != GetType() ) return false;
            return Equals( ( ImportMessage ) obj );
        }

        public bool Equals( ImportMessage other )
        {
            if ( ReferenceEquals( null, other ) ) return false;
            if ( ReferenceEquals( this, other ) ) return true;
            // Static string.Equals compares ordinally and treats two null messages as equal.
            return string.Equals( Message, other.Message );
        }
    }
}
