// Stand-in for the missing Java library of the AMap map SDK (com.renlera.ae.gmap.gloverlay): classes that this binding names
// but does not bind; nothing in the app calls them, so they carry no behaviour.

using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Renlera.AE.Gmap.Gloverlay
{
    [Register("com/renlera/ae/gmap/gloverlay/AVectorCrossAttr", DoNotGenerateAcw = true)]
    public partial class AVectorCrossAttr : Java.Lang.Object
    {
        public AVectorCrossAttr()
        {
        }

        protected AVectorCrossAttr(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }
}
