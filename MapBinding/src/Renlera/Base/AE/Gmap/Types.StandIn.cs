// Stand-in for the missing Java library of the AMap map SDK (com.renlera.base.ae.gmap): classes that this binding names
// but does not bind; nothing in the app calls them, so they carry no behaviour.

using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Renlera.Base.AE.Gmap
{
    [Register("com/renlera/base/ae/gmap/GLMapState", DoNotGenerateAcw = true)]
    public partial class GLMapState : Java.Lang.Object
    {
        public GLMapState()
        {
        }

        protected GLMapState(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }

    public partial class GLMapEngine
    {
        [Register("com/renlera/base/ae/gmap/GLMapEngine$MapViewInitParam", DoNotGenerateAcw = true)]
        public partial class MapViewInitParam : Java.Lang.Object
        {
            public MapViewInitParam()
            {
            }

            protected MapViewInitParam(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
            {
            }
        }
    }
}
