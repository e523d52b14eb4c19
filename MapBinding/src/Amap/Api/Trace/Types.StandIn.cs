// Stand-in for the missing Java library of the AMap map SDK (com.amap.api.trace): classes that this binding names
// but does not bind; nothing in the app calls them, so they carry no behaviour.

using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Amap.Api.Trace
{
    [Register("com/amap/api/trace/TraceLocation", DoNotGenerateAcw = true)]
    public partial class TraceLocation : Java.Lang.Object
    {
        public TraceLocation()
        {
        }

        protected TraceLocation(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }
}
