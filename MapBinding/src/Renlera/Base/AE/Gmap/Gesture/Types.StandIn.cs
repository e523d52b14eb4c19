// Stand-in for the missing Java library of the AMap map SDK (com.renlera.base.ae.gmap.gesture): classes that this binding names
// but does not bind; nothing in the app calls them, so they carry no behaviour.

using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Renlera.Base.AE.Gmap.Gesture
{
    [Register("com/renlera/base/ae/gmap/gesture/EAMapPlatformGestureInfo", DoNotGenerateAcw = true)]
    public partial class EAMapPlatformGestureInfo : Java.Lang.Object
    {
        public EAMapPlatformGestureInfo()
        {
        }

        protected EAMapPlatformGestureInfo(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }
}
