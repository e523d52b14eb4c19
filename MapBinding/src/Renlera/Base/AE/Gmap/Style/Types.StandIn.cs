// Stand-in for the missing Java library of the AMap map SDK (com.renlera.base.ae.gmap.style): classes that this binding names
// but does not bind; nothing in the app calls them, so they carry no behaviour.

using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Renlera.Base.AE.Gmap.Style
{
    [Register("com/renlera/base/ae/gmap/style/StyleItem", DoNotGenerateAcw = true)]
    public partial class StyleItem : Java.Lang.Object
    {
        public StyleItem()
        {
        }

        protected StyleItem(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }
}
