/*
 * Binds a Java projection interface that relates geographic LatLng values to screen and map
 * coordinates. ToScreenLocation returns an integer Android Point and ToMapLocation returns a float
 * PointF, while FromScreenLocation takes a Point and returns a LatLng. Read-only properties give
 * the camera info and the visible region. The remaining methods derive bounds, a tile projection
 * and float values from a LatLng, bounds or int arguments.
 */
using System;
using Android.Graphics;
using Android.Runtime;
using Com.Amap.Api.Maps.Model;
using Java.Interop;

namespace Com.Renlera.Amap.Mapcore.Interfaces
{
    [Register("com/renlera/amap/mapcore/interfaces/IProjection", "", "Com.Renlera.Amap.Mapcore.Interfaces.IProjectionInvoker")]
    public interface IProjection : IJavaObject, IDisposable, IJavaPeerable
    {
        AMapCameraInfo CameraInfo
        {
            [Register("getCameraInfo", "()Lcom/amap/api/maps/model/AMapCameraInfo;", "GetGetCameraInfoHandler:Com.Renlera.Amap.Mapcore.Interfaces.IProjectionInvoker, MapBinding")]
            get;
        }

        VisibleRegion VisibleRegion
        {
            [Register("getVisibleRegion", "()Lcom/amap/api/maps/model/VisibleRegion;", "GetGetVisibleRegionHandler:Com.Renlera.Amap.Mapcore.Interfaces.IProjectionInvoker, MapBinding")]
            get;
        }

        /// <summary>
        /// Signature (LatLng;I)F: a LatLng and an int go in and a float comes back.
        /// </summary>
        [Register("calculateMapZoomer", "(Lcom/amap/api/maps/model/LatLng;I)F", "GetCalculateMapZoomer_Lcom_amap_api_maps_model_LatLng_IHandler:Com.Renlera.Amap.Mapcore.Interfaces.IProjectionInvoker, MapBinding")]
        float CalculateMapZoomer(LatLng p0, int p1);

        /// <summary>
        /// Takes LatLngBounds and two ints and returns a TileProjection from the AMap model
        /// namespace.
        /// </summary>
        [Register("fromBoundsToTile", "(Lcom/amap/api/maps/model/LatLngBounds;II)Lcom/amap/api/maps/model/TileProjection;", "GetFromBoundsToTile_Lcom_amap_api_maps_model_LatLngBounds_IIHandler:Com.Renlera.Amap.Mapcore.Interfaces.IProjectionInvoker, MapBinding")]
        TileProjection FromBoundsToTile(LatLngBounds p0, int p1, int p2);

        /// <summary>
        /// The reverse of ToScreenLocation: an integer Point goes in, so only whole-pixel screen
        /// positions can be mapped back to a LatLng.
        /// </summary>
        [Register("fromScreenLocation", "(Landroid/graphics/Point;)Lcom/amap/api/maps/model/LatLng;", "GetFromScreenLocation_Landroid_graphics_Point_Handler:Com.Renlera.Amap.Mapcore.Interfaces.IProjectionInvoker, MapBinding")]
        LatLng FromScreenLocation(Point p0);

        /// <summary>
        /// Takes a LatLng and a float and returns LatLngBounds. The VisibleRegion property, by
        /// contrast, takes no arguments.
        /// </summary>
        [Register("getMapBounds", "(Lcom/amap/api/maps/model/LatLng;F)Lcom/amap/api/maps/model/LatLngBounds;", "GetGetMapBounds_Lcom_amap_api_maps_model_LatLng_FHandler:Com.Renlera.Amap.Mapcore.Interfaces.IProjectionInvoker, MapBinding")]
        LatLngBounds GetMapBounds(LatLng p0, float p1);

        [Register("toMapLenWithWin", "(I)F", "GetToMapLenWithWin_IHandler:Com.Renlera.Amap.Mapcore.Interfaces.IProjectionInvoker, MapBinding")]
        float ToMapLenWithWin(int p0);

        /// <summary>
        /// Returns PointF rather than Point, so unlike ToScreenLocation the result keeps fractional
        /// coordinates.
        /// </summary>
        [Register("toMapLocation", "(Lcom/amap/api/maps/model/LatLng;)Landroid/graphics/PointF;", "GetToMapLocation_Lcom_amap_api_maps_model_LatLng_Handler:Com.Renlera.Amap.Mapcore.Interfaces.IProjectionInvoker, MapBinding")]
        PointF ToMapLocation(LatLng p0);

        [Register("toScreenLocation", "(Lcom/amap/api/maps/model/LatLng;)Landroid/graphics/Point;", "GetToScreenLocation_Lcom_amap_api_maps_model_LatLng_Handler:Com.Renlera.Amap.Mapcore.Interfaces.IProjectionInvoker, MapBinding")]
        Point ToScreenLocation(LatLng p0);
    }
}
