// Stand-in for the missing Java library of the AMap map SDK (com.renlera.base.ae.gmap.glanimation): classes that this binding names
// but does not bind; nothing in the app calls them, so they carry no behaviour.

using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Renlera.Base.AE.Gmap.Glanimation
{
    [Register("com/renlera/base/ae/gmap/glanimation/AbstractAdglAnimation", DoNotGenerateAcw = true)]
    public partial class AbstractAdglAnimation : Java.Lang.Object
    {
        public virtual void DoAnimation(Java.Lang.Object p0)
        {
        }

        public AbstractAdglAnimation()
        {
        }

        protected AbstractAdglAnimation(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }

    [Register("com/renlera/base/ae/gmap/glanimation/AbstractAdglAnimationParam", DoNotGenerateAcw = true)]
    public partial class AbstractAdglAnimationParam : Java.Lang.Object
    {
        public virtual void CheckParam()
        {
        }

        public AbstractAdglAnimationParam()
        {
        }

        protected AbstractAdglAnimationParam(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }
}
