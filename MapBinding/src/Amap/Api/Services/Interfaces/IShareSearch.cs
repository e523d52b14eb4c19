/*
 * Binds the Java share-search interface to C#. It turns a bus, driving, walk or navigation query,
 * a LatLonSharePoint or a PoiItem into a share URL. Each input kind has two members: one returns
 * the Java String as a C# string, and an Asyn twin with a void signature returns nothing. The
 * interface's only other member registers an IOnShareSearchListener, the one route back to the
 * caller it offers for those void calls.
 */
using Android.Runtime;

namespace Com.Amap.Api.Services.Interfaces;

/// <summary>
/// Maps the interface to the Java type com/amap/api/services/interfaces/IShareSearch and names
/// IShareSearchInvoker as the type that wraps Java objects implementing it. Because it extends
/// IJavaObject and IJavaPeerable, a managed implementation has to be a Java peer, not a plain C#
/// class.
/// </summary>
[Register("com/amap/api/services/interfaces/IShareSearch", "", "Com.Amap.Api.Services.Interfaces.IShareSearchInvoker")]
public interface IShareSearch : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable
{
	/// <summary>
	/// The second string is the JNI signature: a ShareSearch$ShareBusRouteQuery argument, where $
	/// marks a nested Java class, and a java/lang/String result. The third string names the
	/// connector on IShareSearchInvoker in MapBinding. The C# method name can change, but editing
	/// the Java name or signature breaks the lookup at run time.
	/// </summary>
	[global::Android.Runtime.Register ("searchBusRouteShareUrl", "(Lcom/amap/api/services/share/ShareSearch$ShareBusRouteQuery;)Ljava/lang/String;", "GetSearchBusRouteShareUrl_Lcom_amap_api_services_share_ShareSearch_ShareBusRouteQuery_Handler:Com.Amap.Api.Services.Interfaces.IShareSearchInvoker, MapBinding")]
	string SearchBusRouteShareUrl (global::Com.Amap.Api.Services.Share.ShareSearch.ShareBusRouteQuery? p0);

	/// <summary>
	/// Takes the same argument as SearchBusRouteShareUrl, but the signature ends in V, so the
	/// caller gets no URL back from this call.
	/// </summary>
	[global::Android.Runtime.Register ("searchBusRouteShareUrlAsyn", "(Lcom/amap/api/services/share/ShareSearch$ShareBusRouteQuery;)V", "GetSearchBusRouteShareUrlAsyn_Lcom_amap_api_services_share_ShareSearch_ShareBusRouteQuery_Handler:Com.Amap.Api.Services.Interfaces.IShareSearchInvoker, MapBinding")]
	void SearchBusRouteShareUrlAsyn (global::Com.Amap.Api.Services.Share.ShareSearch.ShareBusRouteQuery? p0);

	[global::Android.Runtime.Register ("searchDrivingRouteShareUrl", "(Lcom/amap/api/services/share/ShareSearch$ShareDrivingRouteQuery;)Ljava/lang/String;", "GetSearchDrivingRouteShareUrl_Lcom_amap_api_services_share_ShareSearch_ShareDrivingRouteQuery_Handler:Com.Amap.Api.Services.Interfaces.IShareSearchInvoker, MapBinding")]
	string SearchDrivingRouteShareUrl (global::Com.Amap.Api.Services.Share.ShareSearch.ShareDrivingRouteQuery? p0);

	[global::Android.Runtime.Register ("searchDrivingRouteShareUrlAsyn", "(Lcom/amap/api/services/share/ShareSearch$ShareDrivingRouteQuery;)V", "GetSearchDrivingRouteShareUrlAsyn_Lcom_amap_api_services_share_ShareSearch_ShareDrivingRouteQuery_Handler:Com.Amap.Api.Services.Interfaces.IShareSearchInvoker, MapBinding")]
	void SearchDrivingRouteShareUrlAsyn (global::Com.Amap.Api.Services.Share.ShareSearch.ShareDrivingRouteQuery? p0);

	/// <summary>
	/// Takes a core-package LatLonSharePoint rather than a nested ShareSearch query type, but still
	/// returns java/lang/String.
	/// </summary>
	[global::Android.Runtime.Register ("searchLocationShareUrl", "(Lcom/amap/api/services/core/LatLonSharePoint;)Ljava/lang/String;", "GetSearchLocationShareUrl_Lcom_amap_api_services_core_LatLonSharePoint_Handler:Com.Amap.Api.Services.Interfaces.IShareSearchInvoker, MapBinding")]
	string SearchLocationShareUrl (global::Com.Amap.Api.Services.Core.LatLonSharePoint? p0);

	[global::Android.Runtime.Register ("searchLocationShareUrlAsyn", "(Lcom/amap/api/services/core/LatLonSharePoint;)V", "GetSearchLocationShareUrlAsyn_Lcom_amap_api_services_core_LatLonSharePoint_Handler:Com.Amap.Api.Services.Interfaces.IShareSearchInvoker, MapBinding")]
	void SearchLocationShareUrlAsyn (global::Com.Amap.Api.Services.Core.LatLonSharePoint? p0);

	[global::Android.Runtime.Register ("searchNaviShareUrl", "(Lcom/amap/api/services/share/ShareSearch$ShareNaviQuery;)Ljava/lang/String;", "GetSearchNaviShareUrl_Lcom_amap_api_services_share_ShareSearch_ShareNaviQuery_Handler:Com.Amap.Api.Services.Interfaces.IShareSearchInvoker, MapBinding")]
	string SearchNaviShareUrl (global::Com.Amap.Api.Services.Share.ShareSearch.ShareNaviQuery? p0);

	[global::Android.Runtime.Register ("searchNaviShareUrlAsyn", "(Lcom/amap/api/services/share/ShareSearch$ShareNaviQuery;)V", "GetSearchNaviShareUrlAsyn_Lcom_amap_api_services_share_ShareSearch_ShareNaviQuery_Handler:Com.Amap.Api.Services.Interfaces.IShareSearchInvoker, MapBinding")]
	void SearchNaviShareUrlAsyn (global::Com.Amap.Api.Services.Share.ShareSearch.ShareNaviQuery? p0);

	/// <summary>
	/// Like the location pair, this takes a core-package object, here a PoiItem, rather than a
	/// query object.
	/// </summary>
	[global::Android.Runtime.Register ("searchPoiShareUrl", "(Lcom/amap/api/services/core/PoiItem;)Ljava/lang/String;", "GetSearchPoiShareUrl_Lcom_amap_api_services_core_PoiItem_Handler:Com.Amap.Api.Services.Interfaces.IShareSearchInvoker, MapBinding")]
	string SearchPoiShareUrl (global::Com.Amap.Api.Services.Core.PoiItem? p0);

	[global::Android.Runtime.Register ("searchPoiShareUrlAsyn", "(Lcom/amap/api/services/core/PoiItem;)V", "GetSearchPoiShareUrlAsyn_Lcom_amap_api_services_core_PoiItem_Handler:Com.Amap.Api.Services.Interfaces.IShareSearchInvoker, MapBinding")]
	void SearchPoiShareUrlAsyn (global::Com.Amap.Api.Services.Core.PoiItem? p0);

	[global::Android.Runtime.Register ("searchWalkRouteShareUrl", "(Lcom/amap/api/services/share/ShareSearch$ShareWalkRouteQuery;)Ljava/lang/String;", "GetSearchWalkRouteShareUrl_Lcom_amap_api_services_share_ShareSearch_ShareWalkRouteQuery_Handler:Com.Amap.Api.Services.Interfaces.IShareSearchInvoker, MapBinding")]
	string SearchWalkRouteShareUrl (global::Com.Amap.Api.Services.Share.ShareSearch.ShareWalkRouteQuery? p0);

	[global::Android.Runtime.Register ("searchWalkRouteShareUrlAsyn", "(Lcom/amap/api/services/share/ShareSearch$ShareWalkRouteQuery;)V", "GetSearchWalkRouteShareUrlAsyn_Lcom_amap_api_services_share_ShareSearch_ShareWalkRouteQuery_Handler:Com.Amap.Api.Services.Interfaces.IShareSearchInvoker, MapBinding")]
	void SearchWalkRouteShareUrlAsyn (global::Com.Amap.Api.Services.Share.ShareSearch.ShareWalkRouteQuery? p0);

	[global::Android.Runtime.Register ("setOnShareSearchListener", "(Lcom/amap/api/services/share/ShareSearch$OnShareSearchListener;)V", "GetSetOnShareSearchListener_Lcom_amap_api_services_share_ShareSearch_OnShareSearchListener_Handler:Com.Amap.Api.Services.Interfaces.IShareSearchInvoker, MapBinding")]
	void SetOnShareSearchListener (global::Com.Amap.Api.Services.Share.ShareSearch.IOnShareSearchListener? p0);
}
