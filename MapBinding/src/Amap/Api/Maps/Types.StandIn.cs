// Stand-in for the missing Java library of the AMap map SDK (com.amap.api.maps): classes that this binding names
// but does not bind; nothing in the app calls them, so they carry no behaviour.

using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Amap.Api.Maps
{
    [Register("com/amap/api/maps/AMapOptions", DoNotGenerateAcw = true)]
    public partial class AMapOptions : Java.Lang.Object
    {
        public AMapOptions()
        {
        }

        protected AMapOptions(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }

    [Register("com/amap/api/maps/InfoWindowAnimationManager", DoNotGenerateAcw = true)]
    public partial class InfoWindowAnimationManager : Java.Lang.Object
    {
        public InfoWindowAnimationManager()
        {
        }

        protected InfoWindowAnimationManager(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }
}
