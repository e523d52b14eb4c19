// Stand-in for the missing Java library of the AMap map SDK (com.renlera.amap.mapcore.animation): classes that this binding names
// but does not bind; nothing in the app calls them, so they carry no behaviour.

using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Renlera.Amap.Mapcore.Animation
{
    [Register("com/renlera/amap/mapcore/animation/GLAnimation", DoNotGenerateAcw = true)]
    public partial class GLAnimation : Java.Lang.Object
    {
        public GLAnimation()
        {
        }

        protected GLAnimation(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }
}
