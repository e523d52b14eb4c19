/*
 * An observer that ignores every notification, errors included, for subscriptions whose values are
 * not needed.
 */
using System;
namespace LanvoBex.Mobile.Core.Rx
{
    public class EmptyObserver<T> : IObserver<T>
    {
        public void OnCompleted()
        {
            
        }

        public void OnError(Exception error)
        {
            
        }

        public void OnNext(T value)
        {
            
        }
    }
}
