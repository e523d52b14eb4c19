/*
 * Contract for types exposing an event whose arguments derive from ExtraEvent.
 */
using System;

namespace LanvoBex.Mobile.DataSync.Lite
{
    public interface ISyncPlus<E> where E:ExtraEvent
    {
        event EventHandler<E>  ExtraEventHandler;
    }
}
