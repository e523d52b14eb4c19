/*
 * Bridges a Java location-change callback to a .NET event. A Java peer is created through JNI, and
 * when Java calls OnLocationChanged the location is wrapped in event args and passed to the
 * attached handler together with the stored sender.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Amap.Api.Maps
{
    public class LocationSourceOnLocationChangedEventArgs : EventArgs
    {
        public LocationSourceOnLocationChangedEventArgs(global::Android.Locations.Location p0)
        {
            this.p0 = p0;
        }
        private global::Android.Locations.Location p0;
        public global::Android.Locations.Location P0 => p0;
    }

    [global::Android.Runtime.Register("mono/com/amap/api/maps/LocationSource_OnLocationChangedListenerImplementor")]
    internal sealed class ILocationSourceOnLocationChangedListenerImplementor :
        global::Java.Lang.Object, global::Com.Amap.Api.Maps.ILocationSourceOnLocationChangedListener
    {
        object sender;

        public ILocationSourceOnLocationChangedListenerImplementor(object sender) :
            base(
                global::Android.Runtime.JNIEnv.StartCreateInstance("mono/com/amap/api/maps/LocationSource_OnLocationChangedListenerImplementor", "()V"),
                JniHandleOwnership.TransferLocalRef)
        {
            // Completes the Java-side construction begun by StartCreateInstance in the base call,
            // using the same no-argument "()V" signature.
            global::Android.Runtime.JNIEnv.FinishCreateInstance(((IJavaObject)this).Handle, "()V");
            this.sender = sender;
        }

        public EventHandler<LocationSourceOnLocationChangedEventArgs> Handler;

        public void OnLocationChanged(global::Android.Locations.Location p0)
        {
            // With no handler attached, the callback is dropped silently.
            Handler?.Invoke(sender, new LocationSourceOnLocationChangedEventArgs(p0));
        }

        /// <summary>
        /// Returns true once no handler remains attached.
        /// </summary>
        internal static bool __IsEmpty(ILocationSourceOnLocationChangedListenerImplementor value)
        {
            return value.Handler == null;
        }
    }

}
