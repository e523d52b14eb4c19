// Stand-in for the missing Java library of the AMap map SDK (com.renlera.amap.mapcore): classes that this binding names
// but does not bind; nothing in the app calls them, so they carry no behaviour.

using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Renlera.Amap.Mapcore
{
    [Register("com/renlera/amap/mapcore/AbstractCameraUpdateMessage", DoNotGenerateAcw = true)]
    public partial class AbstractCameraUpdateMessage : Java.Lang.Object
    {
        public AbstractCameraUpdateMessage()
        {
        }

        protected AbstractCameraUpdateMessage(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }

    [Register("com/renlera/amap/mapcore/Constructs", DoNotGenerateAcw = true)]
    public partial class Constructs : Java.Lang.Object
    {
        public Constructs()
        {
        }

        protected Constructs(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }

    [Register("com/renlera/amap/mapcore/DPoint", DoNotGenerateAcw = true)]
    public partial class DPoint : Java.Lang.Object
    {
        public DPoint()
        {
        }

        protected DPoint(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }

    [Register("com/renlera/amap/mapcore/IPoint", DoNotGenerateAcw = true)]
    public partial class IPoint : Java.Lang.Object
    {
        public IPoint()
        {
        }

        protected IPoint(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }

    [Register("com/renlera/amap/mapcore/Inner_3dMap_location", DoNotGenerateAcw = true)]
    public partial class Inner_3dMap_location : Java.Lang.Object
    {
        public Inner_3dMap_location()
        {
        }

        protected Inner_3dMap_location(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }

    [Register("com/renlera/amap/mapcore/Inner_3dMap_locationOption", DoNotGenerateAcw = true)]
    public partial class Inner_3dMap_locationOption : Java.Lang.Object
    {
        public Inner_3dMap_locationOption()
        {
        }

        protected Inner_3dMap_locationOption(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }
}
