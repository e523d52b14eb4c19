/*
 * Exposes a Java POI search object to managed code through JNI. Bound, Language and Query each map
 * to a Java getter and setter and are the object's only settable state. SearchPOI and
 * SearchPOIAsyn take no arguments, so they run on whatever that state holds, while SearchPOIId and
 * SearchPOIIdAsyn take the ID string directly. The blocking forms return a PoiResult or a PoiItem,
 * the Asyn forms return void, and SetOnPoiSearchListener is the only member that accepts a
 * callback.
 */
using System;
using Android.Runtime;
using Com.Amap.Api.Services.Core;
using Com.Amap.Api.Services.Interfaces;
using Com.Amap.Api.Services.Poisearch;

namespace Com.Amap.Api.Services.Interfaces
{
    /// <summary>
    /// The type-level Register names IPoiSearchInvoker as the wrapper for Java objects seen as this
    /// interface, and each member's handler string points at that same type.
    /// </summary>
    [global::Android.Runtime.Register("com/amap/api/services/interfaces/IPoiSearch", "", "Com.Amap.Api.Services.Interfaces.IPoiSearchInvoker")]
    public interface IPoiSearch : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable
    {

        /// <summary>
        /// Typed as the nested PoiSearch.SearchBound, matching the PoiSearch$SearchBound name in
        /// the JNI signature.
        /// </summary>
        global::Com.Amap.Api.Services.Poisearch.PoiSearch.SearchBound Bound
        {
            // from: IPoiSearch.getBound()
            [Register("getBound", "()Lcom/amap/api/services/poisearch/PoiSearch$SearchBound;", "GetGetBoundHandler:Com.Amap.Api.Services.Interfaces.IPoiSearchInvoker, MapBinding")]
            get;
            // from: IPoiSearch.setBound(PoiSearch.SearchBound p0)
            [Register("setBound", "(Lcom/amap/api/services/poisearch/PoiSearch$SearchBound;)V", "GetSetBound_Lcom_amap_api_services_poisearch_PoiSearch_SearchBound_Handler:Com.Amap.Api.Services.Interfaces.IPoiSearchInvoker, MapBinding")]
            set;
        }

        /// <summary>
        /// A plain string passed to and from Java as java.lang.String; nothing in this interface
        /// restricts which values are accepted.
        /// </summary>
        string Language
        {
            // from: IPoiSearch.getLanguage()
            [Register("getLanguage", "()Ljava/lang/String;", "GetGetLanguageHandler:Com.Amap.Api.Services.Interfaces.IPoiSearchInvoker, MapBinding")]
            get;
            // from: IPoiSearch.setLanguage(String p0)
            [Register("setLanguage", "(Ljava/lang/String;)V", "GetSetLanguage_Ljava_lang_String_Handler:Com.Amap.Api.Services.Interfaces.IPoiSearchInvoker, MapBinding")]
            set;
        }

        /// <summary>
        /// Shares the Java names getQuery and setQuery with the other search interfaces in this
        /// document, but its type is PoiSearch.Query, so it is not interchangeable with their Query
        /// properties.
        /// </summary>
        global::Com.Amap.Api.Services.Poisearch.PoiSearch.Query Query
        {
            // from: IPoiSearch.getQuery()
            [Register("getQuery", "()Lcom/amap/api/services/poisearch/PoiSearch$Query;", "GetGetQueryHandler:Com.Amap.Api.Services.Interfaces.IPoiSearchInvoker, MapBinding")]
            get;
            // from: IPoiSearch.setQuery(PoiSearch.Query p0)
            [Register("setQuery", "(Lcom/amap/api/services/poisearch/PoiSearch$Query;)V", "GetSetQuery_Lcom_amap_api_services_poisearch_PoiSearch_Query_Handler:Com.Amap.Api.Services.Interfaces.IPoiSearchInvoker, MapBinding")]
            set;
        }

        // from: IPoiSearch.searchPOI()
        [Register("searchPOI", "()Lcom/amap/api/services/poisearch/PoiResult;", "GetSearchPOIHandler:Com.Amap.Api.Services.Interfaces.IPoiSearchInvoker, MapBinding")]
        global::Com.Amap.Api.Services.Poisearch.PoiResult SearchPOI();


        // from: IPoiSearch.searchPOIAsyn()
        [Register("searchPOIAsyn", "()V", "GetSearchPOIAsynHandler:Com.Amap.Api.Services.Interfaces.IPoiSearchInvoker, MapBinding")]
        void SearchPOIAsyn();


        // from: IPoiSearch.searchPOIId(String p0)
        [Register("searchPOIId", "(Ljava/lang/String;)Lcom/amap/api/services/core/PoiItem;", "GetSearchPOIId_Ljava_lang_String_Handler:Com.Amap.Api.Services.Interfaces.IPoiSearchInvoker, MapBinding")]
        global::Com.Amap.Api.Services.Core.PoiItem SearchPOIId(string p0);


        // from: IPoiSearch.searchPOIIdAsyn(String p0)
        [Register("searchPOIIdAsyn", "(Ljava/lang/String;)V", "GetSearchPOIIdAsyn_Ljava_lang_String_Handler:Com.Amap.Api.Services.Interfaces.IPoiSearchInvoker, MapBinding")]
        void SearchPOIIdAsyn(string p0);


        // from: IPoiSearch.setOnPoiSearchListener(PoiSearch.OnPoiSearchListener p0)
        [Register("setOnPoiSearchListener", "(Lcom/amap/api/services/poisearch/PoiSearch$OnPoiSearchListener;)V", "GetSetOnPoiSearchListener_Lcom_amap_api_services_poisearch_PoiSearch_OnPoiSearchListener_Handler:Com.Amap.Api.Services.Interfaces.IPoiSearchInvoker, MapBinding")]
        void SetOnPoiSearchListener(global::Com.Amap.Api.Services.Poisearch.PoiSearch.IOnPoiSearchListener p0);

    }
}
