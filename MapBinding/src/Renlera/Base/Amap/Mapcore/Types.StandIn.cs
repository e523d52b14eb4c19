// Stand-in for the missing Java library of the AMap map SDK (com.renlera.base.amap.mapcore): classes that this binding names
// but does not bind; nothing in the app calls them, so they carry no behaviour.

using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Renlera.Base.Amap.Mapcore
{
    [Register("com/renlera/base/amap/mapcore/FPoint", DoNotGenerateAcw = true)]
    public partial class FPoint : Java.Lang.Object
    {
        public FPoint()
        {
        }

        protected FPoint(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }

    [Register("com/renlera/base/amap/mapcore/NativeBase", DoNotGenerateAcw = true)]
    public partial class NativeBase : Java.Lang.Object
    {
        protected virtual long Native => 0;

        protected virtual void CreateNative()
        {
        }

        protected virtual void FinalizeNative()
        {
        }

        public NativeBase()
        {
        }

        protected NativeBase(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }

    [Register("com/renlera/base/amap/mapcore/Rectangle", DoNotGenerateAcw = true)]
    public partial class Rectangle : Java.Lang.Object
    {
        public Rectangle()
        {
        }

        protected Rectangle(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }
}
