// Stand-in for the missing Java library of the AMap map SDK: the listener interfaces nested in com.amap.api.maps.AMap
// (the map calls them; see Map.StandIn.cs). Those the Droid part implements carry their methods.
using System;
using Android.Runtime;
using Com.Amap.Api.Maps.Model;
using Java.Interop;

namespace Com.Amap.Api.Maps
{
    public sealed partial class AMap
    {
        [Register("com/amap/api/maps/AMap$InfoWindowAdapter", "", "")]
        public interface IInfoWindowAdapter : IJavaObject, IJavaPeerable
        {
            Android.Views.View GetInfoWindow(Marker marker);

            Android.Views.View GetInfoContents(Marker marker);
        }

        [Register("com/amap/api/maps/AMap$OnMarkerClickListener", "", "")]
        public interface IOnMarkerClickListener : IJavaObject, IJavaPeerable
        {
            bool OnMarkerClick(Marker marker);
        }

        [Register("com/amap/api/maps/AMap$OnCameraChangeListener", "", "")]
        public interface IOnCameraChangeListener : IJavaObject, IJavaPeerable
        {
            void OnCameraChange(CameraPosition position);

            void OnCameraChangeFinish(CameraPosition position);
        }

        [Register("com/amap/api/maps/AMap$OnMapClickListener", "", "")]
        public interface IOnMapClickListener : IJavaObject, IJavaPeerable
        {
            void OnMapClick(LatLng point);
        }

        [Register("com/amap/api/maps/AMap$CommonInfoWindowAdapter", "", "")]
        public interface ICommonInfoWindowAdapter : IJavaObject, IJavaPeerable { }

        [Register("com/amap/api/maps/AMap$CancelableCallback", "", "")]
        public interface ICancelableCallback : IJavaObject, IJavaPeerable { }

        [Register("com/amap/api/maps/AMap$OnCacheRemoveListener", "", "")]
        public interface IOnCacheRemoveListener : IJavaObject, IJavaPeerable { }

        [Register("com/amap/api/maps/AMap$OnIndoorBuildingActiveListener", "", "")]
        public interface IOnIndoorBuildingActiveListener : IJavaObject, IJavaPeerable { }

        [Register("com/amap/api/maps/AMap$OnInfoWindowClickListener", "", "")]
        public interface IOnInfoWindowClickListener : IJavaObject, IJavaPeerable { }

        [Register("com/amap/api/maps/AMap$OnMapLoadedListener", "", "")]
        public interface IOnMapLoadedListener : IJavaObject, IJavaPeerable { }

        [Register("com/amap/api/maps/AMap$OnMapLongClickListener", "", "")]
        public interface IOnMapLongClickListener : IJavaObject, IJavaPeerable { }

        [Register("com/amap/api/maps/AMap$OnMapPrintScreenListener", "", "")]
        public interface IOnMapPrintScreenListener : IJavaObject, IJavaPeerable { }

        [Register("com/amap/api/maps/AMap$OnMapScreenShotListener", "", "")]
        public interface IOnMapScreenShotListener : IJavaObject, IJavaPeerable { }

        [Register("com/amap/api/maps/AMap$OnMapTouchListener", "", "")]
        public interface IOnMapTouchListener : IJavaObject, IJavaPeerable { }

        [Register("com/amap/api/maps/AMap$OnMarkerDragListener", "", "")]
        public interface IOnMarkerDragListener : IJavaObject, IJavaPeerable { }

        [Register("com/amap/api/maps/AMap$OnMultiPointClickListener", "", "")]
        public interface IOnMultiPointClickListener : IJavaObject, IJavaPeerable { }

        [Register("com/amap/api/maps/AMap$OnMyLocationChangeListener", "", "")]
        public interface IOnMyLocationChangeListener : IJavaObject, IJavaPeerable { }

        [Register("com/amap/api/maps/AMap$OnPOIClickListener", "", "")]
        public interface IOnPOIClickListener : IJavaObject, IJavaPeerable { }

        [Register("com/amap/api/maps/AMap$OnPolylineClickListener", "", "")]
        public interface IOnPolylineClickListener : IJavaObject, IJavaPeerable { }
    }
}
