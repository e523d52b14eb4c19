// Stand-in for the AMap search SDK (com.amap.api.services.nearby): classes that the map binding (012) names; the app
// searches nothing with them, so they carry no behaviour.

using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Amap.Api.Services.Nearby
{
    public partial class NearbySearch : Java.Lang.Object
    {
        public NearbySearch()
        {
        }

        protected NearbySearch(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        [Register("com/amap/api/services/nearby/NearbySearch$NearbyListener", "", "")]
        public partial interface INearbyListener : IJavaObject, IJavaPeerable
        {
        }

        [Register("com/amap/api/services/nearby/NearbySearch$NearbyQuery", DoNotGenerateAcw = true)]
        public partial class NearbyQuery : Java.Lang.Object
        {
            public NearbyQuery()
            {
            }

            protected NearbyQuery(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
            {
            }
        }
    }

    [Register("com/amap/api/services/nearby/NearbySearchResult", DoNotGenerateAcw = true)]
    public partial class NearbySearchResult : Java.Lang.Object
    {
        public NearbySearchResult()
        {
        }

        protected NearbySearchResult(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }

    [Register("com/amap/api/services/nearby/UploadInfo", DoNotGenerateAcw = true)]
    public partial class UploadInfo : Java.Lang.Object
    {
        public UploadInfo()
        {
        }

        protected UploadInfo(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }
}
