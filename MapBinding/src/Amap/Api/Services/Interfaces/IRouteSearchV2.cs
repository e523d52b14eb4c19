/*
 * Exposes a Java drive-route object to managed code through JNI. It has one blocking
 * CalculateDriveRoute that returns a DriveRouteResultV2 and a void Asyn twin, and
 * SetRouteSearchListener is the only member that takes a callback.
 */
using System;
using Android.Runtime;
using Com.Amap.Api.Services.Route;

namespace Com.Amap.Api.Services.Interfaces
{
    /// <summary>
    /// Member names match those in IRouteSearch, but every parameter type is nested in
    /// RouteSearchV2 rather than RouteSearch. These are therefore separate overloads, and a
    /// RouteSearch query or listener won't satisfy them. Handlers resolve on IRouteSearchV2Invoker.
    /// </summary>
    [global::Android.Runtime.Register("com/amap/api/services/interfaces/IRouteSearchV2", "", "Com.Amap.Api.Services.Interfaces.IRouteSearchV2Invoker")]
    public interface IRouteSearchV2 : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable
    {
        // from: IRouteSearchV2.calculateDriveRoute(RouteSearchV2.DriveRouteQuery p0)
        [Register("calculateDriveRoute", "(Lcom/amap/api/services/route/RouteSearchV2$DriveRouteQuery;)Lcom/amap/api/services/route/DriveRouteResultV2;", "GetCalculateDriveRoute_Lcom_amap_api_services_route_RouteSearchV2_DriveRouteQuery_Handler:Com.Amap.Api.Services.Interfaces.IRouteSearchV2Invoker, MapBinding")]
        global::Com.Amap.Api.Services.Route.DriveRouteResultV2 CalculateDriveRoute(global::Com.Amap.Api.Services.Route.RouteSearchV2.DriveRouteQuery p0);

        // from: IRouteSearchV2.calculateDriveRouteAsyn(RouteSearchV2.DriveRouteQuery p0)
        [Register("calculateDriveRouteAsyn", "(Lcom/amap/api/services/route/RouteSearchV2$DriveRouteQuery;)V", "GetCalculateDriveRouteAsyn_Lcom_amap_api_services_route_RouteSearchV2_DriveRouteQuery_Handler:Com.Amap.Api.Services.Interfaces.IRouteSearchV2Invoker, MapBinding")]
        void CalculateDriveRouteAsyn(global::Com.Amap.Api.Services.Route.RouteSearchV2.DriveRouteQuery p0);

        // from: IRouteSearchV2.setRouteSearchListener(RouteSearchV2.OnRouteSearchListener p0)
        [Register("setRouteSearchListener", "(Lcom/amap/api/services/route/RouteSearchV2$OnRouteSearchListener;)V", "GetSetRouteSearchListener_Lcom_amap_api_services_route_RouteSearchV2_OnRouteSearchListener_Handler:Com.Amap.Api.Services.Interfaces.IRouteSearchV2Invoker, MapBinding")]
        void SetRouteSearchListener(global::Com.Amap.Api.Services.Route.RouteSearchV2.IOnRouteSearchListener p0);
    }
}
