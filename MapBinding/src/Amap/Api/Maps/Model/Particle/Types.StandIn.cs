// Stand-in for the missing Java library of the AMap map SDK (com.amap.api.maps.model.particle): classes that this binding names
// but does not bind; nothing in the app calls them, so they carry no behaviour.

using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Amap.Api.Maps.Model.Particle
{
    [Register("com/amap/api/maps/model/particle/ColorGenerate", DoNotGenerateAcw = true)]
    public partial class ColorGenerate : Java.Lang.Object
    {
        public virtual float[] GetColor() => null;

        public ColorGenerate()
        {
        }

        protected ColorGenerate(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }

    [Register("com/amap/api/maps/model/particle/ParticleEmissionModule", DoNotGenerateAcw = true)]
    public partial class ParticleEmissionModule : Java.Lang.Object
    {
        public ParticleEmissionModule()
        {
        }

        protected ParticleEmissionModule(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }

    [Register("com/amap/api/maps/model/particle/ParticleOverlay", DoNotGenerateAcw = true)]
    public partial class ParticleOverlay : Java.Lang.Object
    {
        public ParticleOverlay()
        {
        }

        protected ParticleOverlay(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }

    [Register("com/amap/api/maps/model/particle/RotationOverLife", DoNotGenerateAcw = true)]
    public partial class RotationOverLife : Java.Lang.Object
    {
        public RotationOverLife()
        {
        }

        protected RotationOverLife(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }

    [Register("com/amap/api/maps/model/particle/SizeOverLife", DoNotGenerateAcw = true)]
    public partial class SizeOverLife : Java.Lang.Object
    {
        public SizeOverLife()
        {
        }

        protected SizeOverLife(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }
}
