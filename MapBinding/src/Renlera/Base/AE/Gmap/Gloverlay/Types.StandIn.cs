// Stand-in for the missing Java library of the AMap map SDK (com.renlera.base.ae.gmap.gloverlay): classes that this binding names
// but does not bind; nothing in the app calls them, so they carry no behaviour.

using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Renlera.Base.AE.Gmap.Gloverlay
{
    [Register("com/renlera/base/ae/gmap/gloverlay/CrossVectorOverlay", DoNotGenerateAcw = true)]
    public partial class CrossVectorOverlay : Java.Lang.Object
    {
        public CrossVectorOverlay()
        {
        }

        protected CrossVectorOverlay(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }

    [Register("com/renlera/base/ae/gmap/gloverlay/GLOverlayTexture", DoNotGenerateAcw = true)]
    public partial class GLOverlayTexture : Java.Lang.Object
    {
        public GLOverlayTexture()
        {
        }

        protected GLOverlayTexture(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }

    [Register("com/renlera/base/ae/gmap/gloverlay/GLTextureProperty", DoNotGenerateAcw = true)]
    public partial class GLTextureProperty : Java.Lang.Object
    {
        public GLTextureProperty()
        {
        }

        protected GLTextureProperty(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }
}
