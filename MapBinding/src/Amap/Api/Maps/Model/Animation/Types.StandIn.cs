// Stand-in for the missing Java library of the AMap map SDK (com.amap.api.maps.model.animation): classes that this binding names
// but does not bind; nothing in the app calls them, so they carry no behaviour.

using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Amap.Api.Maps.Model.Animation
{
    [Register("com/amap/api/maps/model/animation/Animation", DoNotGenerateAcw = true)]
    public partial class Animation : Java.Lang.Object
    {
        protected virtual string AnimationType => null;

        public Animation()
        {
        }

        protected Animation(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        [Register("com/amap/api/maps/model/animation/Animation$AnimationListener", "", "")]
        public partial interface IAnimationListener : IJavaObject, IJavaPeerable
        {
        }
    }
}
