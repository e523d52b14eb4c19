using System;
using Android.Runtime;

namespace Com.Amap.Api.Services.Interfaces
{
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.amap.api.services.interfaces']/interface[@name='IDistanceSearch']"
	[Register ("com/amap/api/services/interfaces/IDistanceSearch", "", "Com.Amap.Api.Services.Interfaces.IDistanceSearchInvoker")]
	public interface IDistanceSearch : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable
	{
		// Metadata.xml XPath method reference: path="/api/package[@name='com.amap.api.services.interfaces']/interface[@name='IDistanceSearch']/method[@name='calculateRouteDistance' and count(parameter)=1 and parameter[1][@type='com.amap.api.services.route.DistanceSearch.DistanceQuery']]"
		[Register ("calculateRouteDistance", "(Lcom/amap/api/services/route/DistanceSearch$DistanceQuery;)Lcom/amap/api/services/route/DistanceResult;", "GetCalculateRouteDistance_Lcom_amap_api_services_route_DistanceSearch_DistanceQuery_Handler:Com.Amap.Api.Services.Interfaces.IDistanceSearchInvoker, MapBinding")]
		global::Com.Amap.Api.Services.Route.DistanceResult? CalculateRouteDistance (global::Com.Amap.Api.Services.Route.DistanceSearch.DistanceQuery? p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.amap.api.services.interfaces']/interface[@name='IDistanceSearch']/method[@name='calculateRouteDistanceAsyn' and count(parameter)=1 and parameter[1][@type='com.amap.api.services.route.DistanceSearch.DistanceQuery']]"
		[Register ("calculateRouteDistanceAsyn", "(Lcom/amap/api/services/route/DistanceSearch$DistanceQuery;)V", "GetCalculateRouteDistanceAsyn_Lcom_amap_api_services_route_DistanceSearch_DistanceQuery_Handler:Com.Amap.Api.Services.Interfaces.IDistanceSearchInvoker, MapBinding")]
		void CalculateRouteDistanceAsyn (global::Com.Amap.Api.Services.Route.DistanceSearch.DistanceQuery? p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.amap.api.services.interfaces']/interface[@name='IDistanceSearch']/method[@name='setDistanceSearchListener' and count(parameter)=1 and parameter[1][@type='com.amap.api.services.route.DistanceSearch.OnDistanceSearchListener']]"
		[Register ("setDistanceSearchListener", "(Lcom/amap/api/services/route/DistanceSearch$OnDistanceSearchListener;)V", "GetSetDistanceSearchListener_Lcom_amap_api_services_route_DistanceSearch_OnDistanceSearchListener_Handler:Com.Amap.Api.Services.Interfaces.IDistanceSearchInvoker, MapBinding")]
		void SetDistanceSearchListener (global::Com.Amap.Api.Services.Route.DistanceSearch.IOnDistanceSearchListener? p0);

	}
}
