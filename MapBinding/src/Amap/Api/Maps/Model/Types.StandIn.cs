// Stand-in for the missing Java library of the AMap map SDK (com.amap.api.maps.model): classes that this binding names
// but does not bind; nothing in the app calls them, so they carry no behaviour.

using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Amap.Api.Maps.Model
{
    [Register("com/amap/api/maps/model/AMapCameraInfo", DoNotGenerateAcw = true)]
    public partial class AMapCameraInfo : Java.Lang.Object
    {
        public AMapCameraInfo()
        {
        }

        protected AMapCameraInfo(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }

    [Register("com/amap/api/maps/model/Arc", DoNotGenerateAcw = true)]
    public partial class Arc : Java.Lang.Object
    {
        public Arc()
        {
        }

        protected Arc(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }

    [Register("com/amap/api/maps/model/ArcOptions", DoNotGenerateAcw = true)]
    public partial class ArcOptions : Java.Lang.Object
    {
        public ArcOptions()
        {
        }

        protected ArcOptions(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }

    [Register("com/amap/api/maps/model/Circle", DoNotGenerateAcw = true)]
    public partial class Circle : Java.Lang.Object
    {
        public Circle()
        {
        }

        protected Circle(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }

    [Register("com/amap/api/maps/model/CircleOptions", DoNotGenerateAcw = true)]
    public partial class CircleOptions : Java.Lang.Object
    {
        public CircleOptions()
        {
        }

        protected CircleOptions(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }

    [Register("com/amap/api/maps/model/CrossOverlay", DoNotGenerateAcw = true)]
    public partial class CrossOverlay : Java.Lang.Object
    {
        public CrossOverlay()
        {
        }

        protected CrossOverlay(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        [Register("com/amap/api/maps/model/CrossOverlay$GenerateCrossImageListener", "", "")]
        public partial interface IGenerateCrossImageListener : IJavaObject, IJavaPeerable
        {
        }

        [Register("com/amap/api/maps/model/CrossOverlay$OnCrossVectorUpdateListener", "", "")]
        public partial interface IOnCrossVectorUpdateListener : IJavaObject, IJavaPeerable
        {
        }
    }

    [Register("com/amap/api/maps/model/CustomMapStyleOptions", DoNotGenerateAcw = true)]
    public partial class CustomMapStyleOptions : Java.Lang.Object
    {
        public CustomMapStyleOptions()
        {
        }

        protected CustomMapStyleOptions(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }

    [Register("com/amap/api/maps/model/GL3DModel", DoNotGenerateAcw = true)]
    public partial class GL3DModel : Java.Lang.Object
    {
        public GL3DModel()
        {
        }

        protected GL3DModel(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }

    [Register("com/amap/api/maps/model/GL3DModelOptions", DoNotGenerateAcw = true)]
    public partial class GL3DModelOptions : Java.Lang.Object
    {
        public GL3DModelOptions()
        {
        }

        protected GL3DModelOptions(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }

    [Register("com/amap/api/maps/model/Gradient", DoNotGenerateAcw = true)]
    public partial class Gradient : Java.Lang.Object
    {
        public Gradient()
        {
        }

        protected Gradient(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }

    [Register("com/amap/api/maps/model/GroundOverlay", DoNotGenerateAcw = true)]
    public partial class GroundOverlay : Java.Lang.Object
    {
        public GroundOverlay()
        {
        }

        protected GroundOverlay(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }

    [Register("com/amap/api/maps/model/GroundOverlayOptions", DoNotGenerateAcw = true)]
    public partial class GroundOverlayOptions : Java.Lang.Object
    {
        public GroundOverlayOptions()
        {
        }

        protected GroundOverlayOptions(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }

    [Register("com/amap/api/maps/model/HeatMapGridLayer", DoNotGenerateAcw = true)]
    public partial class HeatMapGridLayer : Java.Lang.Object
    {
        public HeatMapGridLayer()
        {
        }

        protected HeatMapGridLayer(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }

    [Register("com/amap/api/maps/model/HeatMapGridLayerOptions", DoNotGenerateAcw = true)]
    public partial class HeatMapGridLayerOptions : Java.Lang.Object
    {
        public HeatMapGridLayerOptions()
        {
        }

        protected HeatMapGridLayerOptions(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }

    [Register("com/amap/api/maps/model/HeatMapLayer", DoNotGenerateAcw = true)]
    public partial class HeatMapLayer : Java.Lang.Object
    {
        public HeatMapLayer()
        {
        }

        protected HeatMapLayer(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }

    [Register("com/amap/api/maps/model/HeatMapLayerOptions", DoNotGenerateAcw = true)]
    public partial class HeatMapLayerOptions : Java.Lang.Object
    {
        public HeatMapLayerOptions()
        {
        }

        protected HeatMapLayerOptions(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }

    [Register("com/amap/api/maps/model/ImageOptions", DoNotGenerateAcw = true)]
    public partial class ImageOptions : Java.Lang.Object
    {
        public ImageOptions()
        {
        }

        protected ImageOptions(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }

    [Register("com/amap/api/maps/model/IndoorBuildingInfo", DoNotGenerateAcw = true)]
    public partial class IndoorBuildingInfo : Java.Lang.Object
    {
        public IndoorBuildingInfo()
        {
        }

        protected IndoorBuildingInfo(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }

    [Register("com/amap/api/maps/model/MVTTileOverlay", DoNotGenerateAcw = true)]
    public partial class MVTTileOverlay : Java.Lang.Object
    {
        public MVTTileOverlay()
        {
        }

        protected MVTTileOverlay(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }

    [Register("com/amap/api/maps/model/MVTTileOverlayOptions", DoNotGenerateAcw = true)]
    public partial class MVTTileOverlayOptions : Java.Lang.Object
    {
        public MVTTileOverlayOptions()
        {
        }

        protected MVTTileOverlayOptions(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }

    [Register("com/amap/api/maps/model/MultiPointOverlay", DoNotGenerateAcw = true)]
    public partial class MultiPointOverlay : Java.Lang.Object
    {
        public MultiPointOverlay()
        {
        }

        protected MultiPointOverlay(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }

    [Register("com/amap/api/maps/model/MultiPointOverlayOptions", DoNotGenerateAcw = true)]
    public partial class MultiPointOverlayOptions : Java.Lang.Object
    {
        public MultiPointOverlayOptions()
        {
        }

        protected MultiPointOverlayOptions(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }

    [Register("com/amap/api/maps/model/MyLocationStyle", DoNotGenerateAcw = true)]
    public partial class MyLocationStyle : Java.Lang.Object
    {
        public MyLocationStyle()
        {
        }

        protected MyLocationStyle(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }

    [Register("com/amap/api/maps/model/NavigateArrow", DoNotGenerateAcw = true)]
    public partial class NavigateArrow : Java.Lang.Object
    {
        public NavigateArrow()
        {
        }

        protected NavigateArrow(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }

    [Register("com/amap/api/maps/model/NavigateArrowOptions", DoNotGenerateAcw = true)]
    public partial class NavigateArrowOptions : Java.Lang.Object
    {
        public NavigateArrowOptions()
        {
        }

        protected NavigateArrowOptions(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }

    [Register("com/amap/api/maps/model/Polygon", DoNotGenerateAcw = true)]
    public partial class Polygon : Java.Lang.Object
    {
        public Polygon()
        {
        }

        protected Polygon(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }

    [Register("com/amap/api/maps/model/PolygonOptions", DoNotGenerateAcw = true)]
    public partial class PolygonOptions : Java.Lang.Object
    {
        public PolygonOptions()
        {
        }

        protected PolygonOptions(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }

    [Register("com/amap/api/maps/model/RouteOverlay", DoNotGenerateAcw = true)]
    public partial class RouteOverlay : Java.Lang.Object
    {
        public RouteOverlay()
        {
        }

        protected RouteOverlay(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }

    [Register("com/amap/api/maps/model/Text", DoNotGenerateAcw = true)]
    public partial class Text : Java.Lang.Object
    {
        public Text()
        {
        }

        protected Text(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }

    [Register("com/amap/api/maps/model/TextOptions", DoNotGenerateAcw = true)]
    public partial class TextOptions : Java.Lang.Object
    {
        public TextOptions()
        {
        }

        protected TextOptions(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }

    [Register("com/amap/api/maps/model/Tile", DoNotGenerateAcw = true)]
    public partial class Tile : Java.Lang.Object
    {
        public Tile()
        {
        }

        protected Tile(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }

    [Register("com/amap/api/maps/model/TileOverlay", DoNotGenerateAcw = true)]
    public partial class TileOverlay : Java.Lang.Object
    {
        public TileOverlay()
        {
        }

        protected TileOverlay(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }

    [Register("com/amap/api/maps/model/TileOverlayOptions", DoNotGenerateAcw = true)]
    public partial class TileOverlayOptions : Java.Lang.Object
    {
        public TileOverlayOptions()
        {
        }

        protected TileOverlayOptions(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }

    [Register("com/amap/api/maps/model/TileProjection", DoNotGenerateAcw = true)]
    public partial class TileProjection : Java.Lang.Object
    {
        public TileProjection()
        {
        }

        protected TileProjection(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }

    [Register("com/amap/api/maps/model/VisibleRegion", DoNotGenerateAcw = true)]
    public partial class VisibleRegion : Java.Lang.Object
    {
        public VisibleRegion()
        {
        }

        protected VisibleRegion(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }

    [Register("com/amap/api/maps/model/WeightedLatLng", DoNotGenerateAcw = true)]
    public partial class WeightedLatLng : Java.Lang.Object
    {
        public WeightedLatLng()
        {
        }

        protected WeightedLatLng(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }
}
