// Stand-in for the missing Java library of the AMap map SDK (com.renlera.base.ae.gmap.bean): classes that this binding names
// but does not bind; nothing in the app calls them, so they carry no behaviour.

using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Renlera.Base.AE.Gmap.Bean
{
    [Register("com/renlera/base/ae/gmap/bean/InitStorageParam", DoNotGenerateAcw = true)]
    public partial class InitStorageParam : Java.Lang.Object
    {
        public InitStorageParam()
        {
        }

        protected InitStorageParam(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }

    [Register("com/renlera/base/ae/gmap/bean/TileProviderInner", DoNotGenerateAcw = true)]
    public partial class TileProviderInner : Java.Lang.Object
    {
        public TileProviderInner()
        {
        }

        protected TileProviderInner(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }

    [Register("com/renlera/base/ae/gmap/bean/TileSourceReq", DoNotGenerateAcw = true)]
    public partial class TileSourceReq : Java.Lang.Object
    {
        public TileSourceReq()
        {
        }

        protected TileSourceReq(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }
}
