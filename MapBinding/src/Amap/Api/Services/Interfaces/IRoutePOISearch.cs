/*
 * Exposes a Java route POI search object to managed code through JNI. SearchRoutePOI returns a
 * RoutePOISearchResult and SearchRoutePOIAsyn returns void. Neither takes arguments, so both
 * depend on Query, the only state this interface exposes.
 */
using System;
using Android.Runtime;
using Com.Amap.Api.Services.Routepoisearch;

namespace Com.Amap.Api.Services.Interfaces
{
    /// <summary>
    /// IRoutePOISearchInvoker is named only inside strings, so the compiler cannot catch a rename,
    /// and the type-level and member-level strings must agree.
    /// </summary>
    [global::Android.Runtime.Register("com/amap/api/services/interfaces/IRoutePOISearch", "", "Com.Amap.Api.Services.Interfaces.IRoutePOISearchInvoker")]
    public interface IRoutePOISearch : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable
    {

        /// <summary>
        /// Setting calls Java setQuery with a RoutePOISearchQuery, and reading calls getQuery and
        /// hands back the returned Java object as that type.
        /// </summary>
        global::Com.Amap.Api.Services.Routepoisearch.RoutePOISearchQuery Query
        {
            // from: IRoutePOISearch.getQuery()
            [Register("getQuery", "()Lcom/amap/api/services/routepoisearch/RoutePOISearchQuery;", "GetGetQueryHandler:Com.Amap.Api.Services.Interfaces.IRoutePOISearchInvoker, MapBinding")]
            get;
            // from: IRoutePOISearch.setQuery(RoutePOISearchQuery p0)
            [Register("setQuery", "(Lcom/amap/api/services/routepoisearch/RoutePOISearchQuery;)V", "GetSetQuery_Lcom_amap_api_services_routepoisearch_RoutePOISearchQuery_Handler:Com.Amap.Api.Services.Interfaces.IRoutePOISearchInvoker, MapBinding")]
            set;
        }

        // from: IRoutePOISearch.searchRoutePOI()
        [Register("searchRoutePOI", "()Lcom/amap/api/services/routepoisearch/RoutePOISearchResult;", "GetSearchRoutePOIHandler:Com.Amap.Api.Services.Interfaces.IRoutePOISearchInvoker, MapBinding")]
        global::Com.Amap.Api.Services.Routepoisearch.RoutePOISearchResult SearchRoutePOI();


        // from: IRoutePOISearch.searchRoutePOIAsyn()
        [Register("searchRoutePOIAsyn", "()V", "GetSearchRoutePOIAsynHandler:Com.Amap.Api.Services.Interfaces.IRoutePOISearchInvoker, MapBinding")]
        void SearchRoutePOIAsyn();


        // from: IRoutePOISearch.setRoutePOISearchListener(RoutePOISearch.OnRoutePOISearchListener p0)
        [Register("setRoutePOISearchListener", "(Lcom/amap/api/services/routepoisearch/RoutePOISearch$OnRoutePOISearchListener;)V", "GetSetRoutePOISearchListener_Lcom_amap_api_services_routepoisearch_RoutePOISearch_OnRoutePOISearchListener_Handler:Com.Amap.Api.Services.Interfaces.IRoutePOISearchInvoker, MapBinding")]
        void SetRoutePOISearchListener(global::Com.Amap.Api.Services.Routepoisearch.RoutePOISearch.IOnRoutePOISearchListener p0);

    }
}
