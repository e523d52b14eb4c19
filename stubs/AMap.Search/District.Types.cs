// Stand-in for the AMap search SDK (com.amap.api.services.district): classes that the map binding (012) names; the app
// searches nothing with them, so they carry no behaviour.

using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Amap.Api.Services.District
{
    [Register("com/amap/api/services/district/DistrictResult", DoNotGenerateAcw = true)]
    public partial class DistrictResult : Java.Lang.Object
    {
        public DistrictResult()
        {
        }

        protected DistrictResult(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }

    public partial class DistrictSearch : Java.Lang.Object
    {
        public DistrictSearch()
        {
        }

        protected DistrictSearch(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        [Register("com/amap/api/services/district/DistrictSearch$OnDistrictSearchListener", "", "")]
        public partial interface IOnDistrictSearchListener : IJavaObject, IJavaPeerable
        {
        }
    }

    [Register("com/amap/api/services/district/DistrictSearchQuery", DoNotGenerateAcw = true)]
    public partial class DistrictSearchQuery : Java.Lang.Object
    {
        public DistrictSearchQuery()
        {
        }

        protected DistrictSearchQuery(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }
}
