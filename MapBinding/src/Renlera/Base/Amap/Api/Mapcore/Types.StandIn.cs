// Stand-in for the missing Java library of the AMap map SDK (com.renlera.base.amap.api.mapcore): classes that this binding names
// but does not bind (the two delegate interfaces with the members their invokers bind); nothing in the app
// calls them, so they carry no behaviour.

using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Renlera.Base.Amap.Api.Mapcore
{
    [Register("com/renlera/base/amap/api/mapcore/IProjectionDelegate", "", "")]
    public partial interface IProjectionDelegate : IJavaObject, IJavaPeerable
    {
        global::Com.Amap.Api.Maps.Model.AMapCameraInfo? CameraInfo { get; }
        global::Com.Amap.Api.Maps.Model.VisibleRegion? VisibleRegion { get; }
        float CalculateMapZoomer(global::Com.Amap.Api.Maps.Model.LatLng? p0, int p1);
        global::Com.Amap.Api.Maps.Model.TileProjection? FromBoundsToTile(global::Com.Amap.Api.Maps.Model.LatLngBounds? p0, int p1, int p2);
        global::Com.Amap.Api.Maps.Model.LatLng? FromScreenLocation(global::Android.Graphics.Point? p0);
        global::Com.Amap.Api.Maps.Model.LatLngBounds? GetMapBounds(global::Com.Amap.Api.Maps.Model.LatLng? p0, float p1);
        float ToMapLenWithWin(int p0);
        global::Android.Graphics.PointF? ToMapLocation(global::Com.Amap.Api.Maps.Model.LatLng? p0);
        global::Android.Graphics.Point? ToScreenLocation(global::Com.Amap.Api.Maps.Model.LatLng? p0);
    }

    [Register("com/renlera/base/amap/api/mapcore/IUiSettingsDelegate", "", "")]
    public partial interface IUiSettingsDelegate : IJavaObject, IJavaPeerable
    {
        bool CompassEnabled { get; set; }
        bool GestureScaleByMapCenter { get; set; }
        bool IndoorSwitchEnabled { get; set; }
        bool LogoEnable { get; set; }
        int LogoPosition { get; set; }
        bool MyLocationButtonEnabled { get; set; }
        bool RotateGesturesEnabled { get; set; }
        bool ScaleControlsEnabled { get; set; }
        bool ScrollGesturesEnabled { get; set; }
        bool TiltGesturesEnabled { get; set; }
        bool ZoomControlsEnabled { get; set; }
        bool ZoomGesturesEnabled { get; set; }
        bool ZoomInByScreenCenter { get; set; }
        int ZoomPosition { get; set; }
        float GetLogoMarginRate(int p0);
        void RequestRefreshLogo();
        void SetAllGesturesEnabled(bool p0);
        void SetLogoBottomMargin(int p0);
        void SetLogoLeftMargin(int p0);
        void SetLogoMarginRate(int p0, float p1);
    }
}
