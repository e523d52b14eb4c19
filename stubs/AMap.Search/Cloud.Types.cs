// Stand-in for the AMap search SDK (com.amap.api.services.cloud): classes that the map binding (012) names; the app
// searches nothing with them, so they carry no behaviour.

using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Amap.Api.Services.Cloud
{
    public partial class CloudSearch : Java.Lang.Object
    {
        public CloudSearch()
        {
        }

        protected CloudSearch(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        [Register("com/amap/api/services/cloud/CloudSearch$OnCloudSearchListener", "", "")]
        public partial interface IOnCloudSearchListener : IJavaObject, IJavaPeerable
        {
        }

        [Register("com/amap/api/services/cloud/CloudSearch$Query", DoNotGenerateAcw = true)]
        public partial class Query : Java.Lang.Object
        {
            public Query()
            {
            }

            protected Query(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
            {
            }
        }
    }
}
