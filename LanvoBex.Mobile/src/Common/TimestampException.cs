/*
 * Exception type named for timestamp errors, offering the four standard exception constructors.
 */
using System;
using System.Runtime.Serialization;

namespace LanvoBex.Mobile.Common
{
    public class TimestampException : Exception
    {
        public TimestampException()
        {
        }

        /// <summary>
        /// Serialization constructor, used when the exception is rebuilt from serialized data.
        /// </summary>
        protected TimestampException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        public TimestampException(string message) : base(message)
        {
        }

        public TimestampException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
