// Stand-in for the AMap search SDK (com.amap.api.services.help): classes that the map binding (012) names; the app
// searches nothing with them, so they carry no behaviour.

using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Amap.Api.Services.Help
{
    public partial class Inputtips : Java.Lang.Object
    {
        public Inputtips()
        {
        }

        protected Inputtips(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        [Register("com/amap/api/services/help/Inputtips$InputtipsListener", "", "")]
        public partial interface IInputtipsListener : IJavaObject, IJavaPeerable
        {
        }
    }

    [Register("com/amap/api/services/help/InputtipsQuery", DoNotGenerateAcw = true)]
    public partial class InputtipsQuery : Java.Lang.Object
    {
        public InputtipsQuery()
        {
        }

        protected InputtipsQuery(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }

    [Register("com/amap/api/services/help/Tip", DoNotGenerateAcw = true)]
    public partial class Tip : Java.Lang.Object
    {
        public Tip()
        {
        }

        protected Tip(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }
}
