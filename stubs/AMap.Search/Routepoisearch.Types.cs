// Stand-in for the AMap search SDK (com.amap.api.services.routepoisearch): classes that the map binding (012) names; the app
// searches nothing with them, so they carry no behaviour.

using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Amap.Api.Services.Routepoisearch
{
    public partial class RoutePOISearch : Java.Lang.Object
    {
        public RoutePOISearch()
        {
        }

        protected RoutePOISearch(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        [Register("com/amap/api/services/routepoisearch/RoutePOISearch$OnRoutePOISearchListener", "", "")]
        public partial interface IOnRoutePOISearchListener : IJavaObject, IJavaPeerable
        {
        }
    }

    [Register("com/amap/api/services/routepoisearch/RoutePOISearchQuery", DoNotGenerateAcw = true)]
    public partial class RoutePOISearchQuery : Java.Lang.Object
    {
        public RoutePOISearchQuery()
        {
        }

        protected RoutePOISearchQuery(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }

    [Register("com/amap/api/services/routepoisearch/RoutePOISearchResult", DoNotGenerateAcw = true)]
    public partial class RoutePOISearchResult : Java.Lang.Object
    {
        public RoutePOISearchResult()
        {
        }

        protected RoutePOISearchResult(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }
}
