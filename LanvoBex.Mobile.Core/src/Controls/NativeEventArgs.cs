/*
 * Two event payload types: NativeEventArgs holds a read-only event name and data string, while
 * NativeDataArgs has settable callback id and params that start empty rather than null.
 */
using System;

namespace LanvoBex.Mobile.Core.Controls
{
    public class NativeEventArgs
    {
        public NativeEventArgs(string eventName, string data)
        {
            EventName = eventName;
            Data = data;
        }

        public string EventName { get; }
        public string Data { get; }
    }
    
    public class NativeDataArgs : EventArgs
    {
        public string CallbackId { get; set; } = string.Empty;
        public string Params { get; set; } = string.Empty;
    }
}
