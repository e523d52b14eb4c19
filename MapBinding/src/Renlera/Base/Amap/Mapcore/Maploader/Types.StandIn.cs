// Stand-in for the missing Java library of the AMap map SDK (com.renlera.base.amap.mapcore.maploader): classes that this binding names
// but does not bind; nothing in the app calls them, so they carry no behaviour.

using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Renlera.Base.Amap.Mapcore.Maploader
{
    public partial class NetworkState : Java.Lang.Object
    {
        public NetworkState()
        {
        }

        protected NetworkState(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public partial interface INetworkChangeListener : IJavaObject, IJavaPeerable
        {
        }
    }
}
