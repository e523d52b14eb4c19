// Stand-in for the missing Java library of the AMap map SDK (com.renlera.base.amap.mapcore.message): classes that this binding names
// but does not bind; nothing in the app calls them, so they carry no behaviour.

using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Renlera.Base.Amap.Mapcore.Message
{
    [Register("com/renlera/base/amap/mapcore/message/AbstractGestureMapMessage", DoNotGenerateAcw = true)]
    public partial class AbstractGestureMapMessage : Java.Lang.Object
    {
        public virtual int Type => 0;

        public virtual void RunCameraUpdate(Com.Renlera.Base.AE.Gmap.GLMapState p0)
        {
        }

        public AbstractGestureMapMessage()
        {
        }

        protected AbstractGestureMapMessage(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }
}
