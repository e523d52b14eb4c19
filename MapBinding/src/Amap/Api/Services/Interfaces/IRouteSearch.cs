/*
 * Exposes a Java route-planning object to managed code through JNI. It offers six query kinds,
 * each nested in RouteSearch: bus, drive plan, drive, ride, truck and walk. Each kind has a
 * blocking Calculate method returning its own result type and an Asyn twin returning void, twelve
 * calculation members in all. The three listener setters, for OnRoutePlanSearchListener,
 * OnTruckRouteSearchListener and OnRouteSearchListener, are the only members that take callbacks.
 * Nothing in this interface says which Asyn call reports through which listener.
 */
using System;
using Android.Runtime;
using Com.Amap.Api.Services.Interfaces;
using Com.Amap.Api.Services.Route;

namespace Com.Amap.Api.Services.Interfaces
{
    /// <summary>
    /// Each of the fifteen members carries a Java name, a JNI signature and a handler string
    /// resolved on IRouteSearchInvoker in MapBinding. All three are plain strings, so adding or
    /// renaming a method means editing each one in step, or the lookup fails at run time. Result
    /// types follow the JNI return type exactly, including CalculateTruckRoute returning
    /// TruckRouteRestult. CalculateDriveRoute and CalculateDrivePlan take different query types,
    /// DriveRouteQuery and DrivePlanQuery, and return DriveRouteResult and DriveRoutePlanResult, so
    /// neither can stand in for the other.
    /// </summary>
    [global::Android.Runtime.Register("com/amap/api/services/interfaces/IRouteSearch", "", "Com.Amap.Api.Services.Interfaces.IRouteSearchInvoker")]
    public interface IRouteSearch : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable
    {
        // from: IRouteSearch.calculateBusRoute(RouteSearch.BusRouteQuery p0)
        [Register("calculateBusRoute", "(Lcom/amap/api/services/route/RouteSearch$BusRouteQuery;)Lcom/amap/api/services/route/BusRouteResult;", "GetCalculateBusRoute_Lcom_amap_api_services_route_RouteSearch_BusRouteQuery_Handler:Com.Amap.Api.Services.Interfaces.IRouteSearchInvoker, MapBinding")]
        global::Com.Amap.Api.Services.Route.BusRouteResult CalculateBusRoute(global::Com.Amap.Api.Services.Route.RouteSearch.BusRouteQuery p0);

        // from: IRouteSearch.calculateBusRouteAsyn(RouteSearch.BusRouteQuery p0)
        [Register("calculateBusRouteAsyn", "(Lcom/amap/api/services/route/RouteSearch$BusRouteQuery;)V", "GetCalculateBusRouteAsyn_Lcom_amap_api_services_route_RouteSearch_BusRouteQuery_Handler:Com.Amap.Api.Services.Interfaces.IRouteSearchInvoker, MapBinding")]
        void CalculateBusRouteAsyn(global::Com.Amap.Api.Services.Route.RouteSearch.BusRouteQuery p0);

        // from: IRouteSearch.calculateDrivePlan(RouteSearch.DrivePlanQuery p0)
        [Register("calculateDrivePlan", "(Lcom/amap/api/services/route/RouteSearch$DrivePlanQuery;)Lcom/amap/api/services/route/DriveRoutePlanResult;", "GetCalculateDrivePlan_Lcom_amap_api_services_route_RouteSearch_DrivePlanQuery_Handler:Com.Amap.Api.Services.Interfaces.IRouteSearchInvoker, MapBinding")]
        global::Com.Amap.Api.Services.Route.DriveRoutePlanResult CalculateDrivePlan(global::Com.Amap.Api.Services.Route.RouteSearch.DrivePlanQuery p0);

        // from: IRouteSearch.calculateDrivePlanAsyn(RouteSearch.DrivePlanQuery p0)
        [Register("calculateDrivePlanAsyn", "(Lcom/amap/api/services/route/RouteSearch$DrivePlanQuery;)V", "GetCalculateDrivePlanAsyn_Lcom_amap_api_services_route_RouteSearch_DrivePlanQuery_Handler:Com.Amap.Api.Services.Interfaces.IRouteSearchInvoker, MapBinding")]
        void CalculateDrivePlanAsyn(global::Com.Amap.Api.Services.Route.RouteSearch.DrivePlanQuery p0);

        // from: IRouteSearch.calculateDriveRoute(RouteSearch.DriveRouteQuery p0)
        [Register("calculateDriveRoute", "(Lcom/amap/api/services/route/RouteSearch$DriveRouteQuery;)Lcom/amap/api/services/route/DriveRouteResult;", "GetCalculateDriveRoute_Lcom_amap_api_services_route_RouteSearch_DriveRouteQuery_Handler:Com.Amap.Api.Services.Interfaces.IRouteSearchInvoker, MapBinding")]
        global::Com.Amap.Api.Services.Route.DriveRouteResult CalculateDriveRoute(global::Com.Amap.Api.Services.Route.RouteSearch.DriveRouteQuery p0);

        // from: IRouteSearch.calculateDriveRouteAsyn(RouteSearch.DriveRouteQuery p0)
        [Register("calculateDriveRouteAsyn", "(Lcom/amap/api/services/route/RouteSearch$DriveRouteQuery;)V", "GetCalculateDriveRouteAsyn_Lcom_amap_api_services_route_RouteSearch_DriveRouteQuery_Handler:Com.Amap.Api.Services.Interfaces.IRouteSearchInvoker, MapBinding")]
        void CalculateDriveRouteAsyn(global::Com.Amap.Api.Services.Route.RouteSearch.DriveRouteQuery p0);

        // from: IRouteSearch.calculateRideRoute(RouteSearch.RideRouteQuery p0)
        [Register("calculateRideRoute", "(Lcom/amap/api/services/route/RouteSearch$RideRouteQuery;)Lcom/amap/api/services/route/RideRouteResult;", "GetCalculateRideRoute_Lcom_amap_api_services_route_RouteSearch_RideRouteQuery_Handler:Com.Amap.Api.Services.Interfaces.IRouteSearchInvoker, MapBinding")]
        global::Com.Amap.Api.Services.Route.RideRouteResult CalculateRideRoute(global::Com.Amap.Api.Services.Route.RouteSearch.RideRouteQuery p0);

        // from: IRouteSearch.calculateRideRouteAsyn(RouteSearch.RideRouteQuery p0)
        [Register("calculateRideRouteAsyn", "(Lcom/amap/api/services/route/RouteSearch$RideRouteQuery;)V", "GetCalculateRideRouteAsyn_Lcom_amap_api_services_route_RouteSearch_RideRouteQuery_Handler:Com.Amap.Api.Services.Interfaces.IRouteSearchInvoker, MapBinding")]
        void CalculateRideRouteAsyn(global::Com.Amap.Api.Services.Route.RouteSearch.RideRouteQuery p0);

        // from: IRouteSearch.calculateTruckRoute(RouteSearch.TruckRouteQuery p0)
        [Register("calculateTruckRoute", "(Lcom/amap/api/services/route/RouteSearch$TruckRouteQuery;)Lcom/amap/api/services/route/TruckRouteRestult;", "GetCalculateTruckRoute_Lcom_amap_api_services_route_RouteSearch_TruckRouteQuery_Handler:Com.Amap.Api.Services.Interfaces.IRouteSearchInvoker, MapBinding")]
        global::Com.Amap.Api.Services.Route.TruckRouteRestult CalculateTruckRoute(global::Com.Amap.Api.Services.Route.RouteSearch.TruckRouteQuery p0);

        // from: IRouteSearch.calculateTruckRouteAsyn(RouteSearch.TruckRouteQuery p0)
        [Register("calculateTruckRouteAsyn", "(Lcom/amap/api/services/route/RouteSearch$TruckRouteQuery;)V", "GetCalculateTruckRouteAsyn_Lcom_amap_api_services_route_RouteSearch_TruckRouteQuery_Handler:Com.Amap.Api.Services.Interfaces.IRouteSearchInvoker, MapBinding")]
        void CalculateTruckRouteAsyn(global::Com.Amap.Api.Services.Route.RouteSearch.TruckRouteQuery p0);

        // from: IRouteSearch.calculateWalkRoute(RouteSearch.WalkRouteQuery p0)
        [Register("calculateWalkRoute", "(Lcom/amap/api/services/route/RouteSearch$WalkRouteQuery;)Lcom/amap/api/services/route/WalkRouteResult;", "GetCalculateWalkRoute_Lcom_amap_api_services_route_RouteSearch_WalkRouteQuery_Handler:Com.Amap.Api.Services.Interfaces.IRouteSearchInvoker, MapBinding")]
        global::Com.Amap.Api.Services.Route.WalkRouteResult CalculateWalkRoute(global::Com.Amap.Api.Services.Route.RouteSearch.WalkRouteQuery p0);

        // from: IRouteSearch.calculateWalkRouteAsyn(RouteSearch.WalkRouteQuery p0)
        [Register("calculateWalkRouteAsyn", "(Lcom/amap/api/services/route/RouteSearch$WalkRouteQuery;)V", "GetCalculateWalkRouteAsyn_Lcom_amap_api_services_route_RouteSearch_WalkRouteQuery_Handler:Com.Amap.Api.Services.Interfaces.IRouteSearchInvoker, MapBinding")]
        void CalculateWalkRouteAsyn(global::Com.Amap.Api.Services.Route.RouteSearch.WalkRouteQuery p0);

        // from: IRouteSearch.setOnRoutePlanSearchListener(RouteSearch.OnRoutePlanSearchListener p0)
        [Register("setOnRoutePlanSearchListener", "(Lcom/amap/api/services/route/RouteSearch$OnRoutePlanSearchListener;)V", "GetSetOnRoutePlanSearchListener_Lcom_amap_api_services_route_RouteSearch_OnRoutePlanSearchListener_Handler:Com.Amap.Api.Services.Interfaces.IRouteSearchInvoker, MapBinding")]
        void SetOnRoutePlanSearchListener(global::Com.Amap.Api.Services.Route.RouteSearch.IOnRoutePlanSearchListener p0);

        // from: IRouteSearch.setOnTruckRouteSearchListener(RouteSearch.OnTruckRouteSearchListener p0)
        [Register("setOnTruckRouteSearchListener", "(Lcom/amap/api/services/route/RouteSearch$OnTruckRouteSearchListener;)V", "GetSetOnTruckRouteSearchListener_Lcom_amap_api_services_route_RouteSearch_OnTruckRouteSearchListener_Handler:Com.Amap.Api.Services.Interfaces.IRouteSearchInvoker, MapBinding")]
        void SetOnTruckRouteSearchListener(global::Com.Amap.Api.Services.Route.RouteSearch.IOnTruckRouteSearchListener p0);

        // from: IRouteSearch.setRouteSearchListener(RouteSearch.OnRouteSearchListener p0)
        [Register("setRouteSearchListener", "(Lcom/amap/api/services/route/RouteSearch$OnRouteSearchListener;)V", "GetSetRouteSearchListener_Lcom_amap_api_services_route_RouteSearch_OnRouteSearchListener_Handler:Com.Amap.Api.Services.Interfaces.IRouteSearchInvoker, MapBinding")]
        void SetRouteSearchListener(global::Com.Amap.Api.Services.Route.RouteSearch.IOnRouteSearchListener p0);
    }
}
