/*
 * Exposes a Java nearby-search object to managed code through JNI. Unlike the other search
 * interfaces in this document, listeners are managed with an AddNearbyListener and
 * RemoveNearbyListener pair instead of a single setter, and the object carries a user ID set
 * through SetUserID. Work splits into one-off calls and a start and stop pair for automatic
 * uploading driven by an IUploadInfoCallback. The one-off calls are SearchNearbyInfo, which
 * returns a NearbySearchResult, its void Asyn form, UploadNearbyInfoAsyn and ClearUserInfoAsyn.
 * Destroy maps to the Java destroy method and is a separate call from Dispose, which the managed
 * peer gets through IDisposable.
 */
using System;
using Android.Runtime;
using Com.Amap.Api.Services.Interfaces;
using Com.Amap.Api.Services.Nearby;

namespace Com.Amap.Api.Services.Interfaces
{
    /// <summary>
    /// Every member name, JNI signature and handler string must stay in step with
    /// INearbySearchInvoker in MapBinding, since the runtime resolves them by string.
    /// StartUploadNearbyInfoAuto's signature ends in I, a Java int, which its handler name mirrors
    /// as _IHandler, so changing p1 to another C# type would need a matching signature change.
    /// StopUploadNearbyInfoAuto takes no argument, so it cannot name which callback or upload it
    /// stops.
    /// </summary>
    [global::Android.Runtime.Register("com/amap/api/services/interfaces/INearbySearch", "", "Com.Amap.Api.Services.Interfaces.INearbySearchInvoker")]
    public interface INearbySearch : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable
    {
        // from: INearbySearch.addNearbyListener(NearbySearch.NearbyListener p0)
        [Register("addNearbyListener", "(Lcom/amap/api/services/nearby/NearbySearch$NearbyListener;)V", "GetAddNearbyListener_Lcom_amap_api_services_nearby_NearbySearch_NearbyListener_Handler:Com.Amap.Api.Services.Interfaces.INearbySearchInvoker, MapBinding")]
        void AddNearbyListener(global::Com.Amap.Api.Services.Nearby.NearbySearch.INearbyListener p0);

        // from: INearbySearch.clearUserInfoAsyn()
        [Register("clearUserInfoAsyn", "()V", "GetClearUserInfoAsynHandler:Com.Amap.Api.Services.Interfaces.INearbySearchInvoker, MapBinding")]
        void ClearUserInfoAsyn();

        // from: INearbySearch.destroy()
        [Register("destroy", "()V", "GetDestroyHandler:Com.Amap.Api.Services.Interfaces.INearbySearchInvoker, MapBinding")]
        void Destroy();

        // from: INearbySearch.removeNearbyListener(NearbySearch.NearbyListener p0)
        [Register("removeNearbyListener", "(Lcom/amap/api/services/nearby/NearbySearch$NearbyListener;)V", "GetRemoveNearbyListener_Lcom_amap_api_services_nearby_NearbySearch_NearbyListener_Handler:Com.Amap.Api.Services.Interfaces.INearbySearchInvoker, MapBinding")]
        void RemoveNearbyListener(global::Com.Amap.Api.Services.Nearby.NearbySearch.INearbyListener p0);

        // from: INearbySearch.searchNearbyInfo(NearbySearch.NearbyQuery p0)
        [Register("searchNearbyInfo", "(Lcom/amap/api/services/nearby/NearbySearch$NearbyQuery;)Lcom/amap/api/services/nearby/NearbySearchResult;", "GetSearchNearbyInfo_Lcom_amap_api_services_nearby_NearbySearch_NearbyQuery_Handler:Com.Amap.Api.Services.Interfaces.INearbySearchInvoker, MapBinding")]
        global::Com.Amap.Api.Services.Nearby.NearbySearchResult SearchNearbyInfo(global::Com.Amap.Api.Services.Nearby.NearbySearch.NearbyQuery p0);

        // from: INearbySearch.searchNearbyInfoAsyn(NearbySearch.NearbyQuery p0)
        [Register("searchNearbyInfoAsyn", "(Lcom/amap/api/services/nearby/NearbySearch$NearbyQuery;)V", "GetSearchNearbyInfoAsyn_Lcom_amap_api_services_nearby_NearbySearch_NearbyQuery_Handler:Com.Amap.Api.Services.Interfaces.INearbySearchInvoker, MapBinding")]
        void SearchNearbyInfoAsyn(global::Com.Amap.Api.Services.Nearby.NearbySearch.NearbyQuery p0);

        // from: INearbySearch.setUserID(String p0)
        [Register("setUserID", "(Ljava/lang/String;)V", "GetSetUserID_Ljava_lang_String_Handler:Com.Amap.Api.Services.Interfaces.INearbySearchInvoker, MapBinding")]
        void SetUserID(string p0);

        // from: INearbySearch.startUploadNearbyInfoAuto(UploadInfoCallback p0, int p1)
        [Register("startUploadNearbyInfoAuto", "(Lcom/amap/api/services/nearby/UploadInfoCallback;I)V", "GetStartUploadNearbyInfoAuto_Lcom_amap_api_services_nearby_UploadInfoCallback_IHandler:Com.Amap.Api.Services.Interfaces.INearbySearchInvoker, MapBinding")]
        void StartUploadNearbyInfoAuto(global::Com.Amap.Api.Services.Nearby.IUploadInfoCallback p0, int p1);

        // from: INearbySearch.stopUploadNearbyInfoAuto()
        [Register("stopUploadNearbyInfoAuto", "()V", "GetStopUploadNearbyInfoAutoHandler:Com.Amap.Api.Services.Interfaces.INearbySearchInvoker, MapBinding")]
        void StopUploadNearbyInfoAuto();

        // from: INearbySearch.uploadNearbyInfoAsyn(UploadInfo p0)
        [Register("uploadNearbyInfoAsyn", "(Lcom/amap/api/services/nearby/UploadInfo;)V", "GetUploadNearbyInfoAsyn_Lcom_amap_api_services_nearby_UploadInfo_Handler:Com.Amap.Api.Services.Interfaces.INearbySearchInvoker, MapBinding")]
        void UploadNearbyInfoAsyn(global::Com.Amap.Api.Services.Nearby.UploadInfo p0);
    }
}
