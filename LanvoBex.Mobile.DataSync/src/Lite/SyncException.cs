/*
 * Exception types for sync failures; SyncDownException specializes SyncException for downloads,
 * and both take a message and the exception that caused the failure.
 */
using System;

namespace LanvoBex.Mobile.DataSync.Lite
{
    public class SyncException : Exception
    {
        public SyncException(string message, Exception exception) : base(message, exception)
        {

        }
    }

    public class SyncDownException : SyncException
    {
        public SyncDownException(string message, Exception exception) : base(message, exception)
        {

        }
    }
}
