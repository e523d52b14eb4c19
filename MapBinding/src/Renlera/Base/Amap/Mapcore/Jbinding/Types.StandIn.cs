// Stand-in for the missing Java library of the AMap map SDK (com.renlera.base.amap.mapcore.jbinding): classes that this binding names
// but does not bind; nothing in the app calls them, so they carry no behaviour.

using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Renlera.Base.Amap.Mapcore.Jbinding
{
    [Register("com/renlera/base/amap/mapcore/jbinding/JBinding2cType", DoNotGenerateAcw = true)]
    public partial class JBinding2cType : Java.Lang.Object
    {
        public JBinding2cType()
        {
        }

        protected JBinding2cType(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }
}
