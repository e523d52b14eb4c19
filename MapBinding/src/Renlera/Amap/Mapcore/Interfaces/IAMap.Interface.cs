/*
 * Declares the managed face of a Java map-engine interface, and every property accessor and method
 * carries a Register attribute that pins it to a Java method name and JNI descriptor. Each
 * attribute also names a connector: a handler on IAMapInvoker in the MapBinding assembly that
 * Java.Interop uses when Java calls into a C# implementation of the interface. Java getter and
 * setter pairs become C# properties, and everything else is a method whose parameter types mirror
 * the descriptor, including Java nested listener types written with $ that map to nested
 * I-prefixed interfaces on AMap. The Java side finds members only through these strings, so each
 * entry's name, descriptor and connector must stay in step with the Java class and with the
 * invoker.
 */
using Android.Runtime;
using System;
using System.Collections.Generic;

namespace Com.Renlera.Amap.Mapcore.Interfaces
{
    /// <summary>
    /// Binds the Java interface com/renlera/amap/mapcore/interfaces/IAMap. The third Register
    /// argument names the invoker type that Java.Interop uses to wrap a Java object implementing
    /// this interface, so renaming IAMapInvoker or moving it out of this namespace breaks every
    /// call made through IAMap.
    /// </summary>
    [Register("com/renlera/amap/mapcore/interfaces/IAMap", "", "Com.Renlera.Amap.Mapcore.Interfaces.IAMapInvoker")]
    public interface IAMap : IJavaObject
    {
        /// <summary>
        /// Read-only because Java exposes only getAMapProjection, whose descriptor takes no
        /// arguments and returns a Projection. Connector names follow Get + Java method name +
        /// Handler, which is why the name here starts with a doubled GetGet. The invoker in the
        /// MapBinding assembly must expose a handler with exactly this name, or Java cannot connect
        /// this getter to a managed implementation.
        /// </summary>
        Com.Amap.Api.Maps.Projection AMapProjection { [Register("getAMapProjection", "()Lcom/amap/api/maps/Projection;", "GetGetAMapProjectionHandler:Com.Renlera.Amap.Mapcore.Interfaces.IAMapInvoker, MapBinding")] get; }

        /// <summary>
        /// Same shape as the projection getter: no arguments, and a UiSettings wrapper comes back.
        /// If the managed property type changes, the return part of the descriptor must change with
        /// it.
        /// </summary>
        Com.Amap.Api.Maps.UiSettings AMapUiSettings { [Register("getAMapUiSettings", "()Lcom/amap/api/maps/UiSettings;", "GetGetAMapUiSettingsHandler:Com.Renlera.Amap.Mapcore.Interfaces.IAMapInvoker, MapBinding")] get; }

        /// <summary>
        /// The property name is the Java getter getCamerInfo with get removed. The Register string
        /// alone decides which Java method is called, so renaming the C# property leaves the
        /// binding intact, but the connector name must still match the invoker.
        /// </summary>
        Com.Amap.Api.Maps.Model.AMapCameraInfo CamerInfo { [Register("getCamerInfo", "()Lcom/amap/api/maps/model/AMapCameraInfo;", "GetGetCamerInfoHandler:Com.Renlera.Amap.Mapcore.Interfaces.IAMapInvoker, MapBinding")] get; }

        /// <summary>
        /// ()F is the JNI descriptor for a method with no arguments that returns a Java float. That
        /// is the same 32-bit IEEE 754 type as C# float, so no conversion happens.
        /// </summary>
        float CameraAngle { [Register("getCameraAngle", "()F", "GetGetCameraAngleHandler:Com.Renlera.Amap.Mapcore.Interfaces.IAMapInvoker, MapBinding")] get; }

        /// <summary>
        /// The property shares its name with its type. Writing the type fully qualified keeps C#
        /// from confusing the two.
        /// </summary>
        Com.Amap.Api.Maps.Model.CameraPosition CameraPosition { [Register("getCameraPosition", "()Lcom/amap/api/maps/model/CameraPosition;", "GetGetCameraPositionHandler:Com.Renlera.Amap.Mapcore.Interfaces.IAMapInvoker, MapBinding")] get; }

        /// <summary>
        /// Bound to getCurrentWorldVectorMapStyle, which is a different Java method from the
        /// getWorldVectorMapStyle accessor below. The two properties are therefore not aliases at
        /// the binding level, and only the other one is settable.
        /// </summary>
        string CurrentWorldVectorMapStyle { [Register("getCurrentWorldVectorMapStyle", "()Ljava/lang/String;", "GetGetCurrentWorldVectorMapStyleHandler:Com.Renlera.Amap.Mapcore.Interfaces.IAMapInvoker, MapBinding")] get; }

        /// <summary>
        /// ()J returns a Java long, a 64-bit signed value held here in a C# long. Narrowing it to
        /// int drops the upper 32 bits: 0x100000001 would become 1.
        /// </summary>
        long GlOverlayMgrPtr { [Register("getGlOverlayMgrPtr", "()J", "GetGetGlOverlayMgrPtrHandler:Com.Renlera.Amap.Mapcore.Interfaces.IAMapInvoker, MapBinding")] get; }

        /// <summary>
        /// The Java pair isIndoorEnabled and setIndoorEnabled becomes one C# property with the is
        /// prefix dropped. Z is the JNI code for boolean.
        /// </summary>
        bool IndoorEnabled {
            [Register("isIndoorEnabled", "()Z", "GetIsIndoorEnabledHandler:Com.Renlera.Amap.Mapcore.Interfaces.IAMapInvoker, MapBinding")] get;
            // The setter gets its own Register attribute because Java sees it as a separate
            // method. Its connector adds _Z for the boolean parameter, which keeps it distinct
            // from the getter's handler.
            [Register("setIndoorEnabled", "(Z)V", "GetSetIndoorEnabled_ZHandler:Com.Renlera.Amap.Mapcore.Interfaces.IAMapInvoker, MapBinding")] set;
        }

        /// <summary>
        /// The property and its type are both named InfoWindowAnimationManager. The fully qualified
        /// type name keeps the declaration unambiguous.
        /// </summary>
        Com.Amap.Api.Maps.InfoWindowAnimationManager InfoWindowAnimationManager { [Register("getInfoWindowAnimationManager", "()Lcom/amap/api/maps/InfoWindowAnimationManager;", "GetGetInfoWindowAnimationManagerHandler:Com.Renlera.Amap.Mapcore.Interfaces.IAMapInvoker, MapBinding")] get; }

        /// <summary>
        /// Bound to isMaploaded with ()Z. Unlike IndoorEnabled, the managed name keeps its Is
        /// prefix, and there is no setter, so assigning to it does not compile.
        /// </summary>
        bool IsMaploaded { [Register("isMaploaded", "()Z", "GetIsMaploadedHandler:Com.Renlera.Amap.Mapcore.Interfaces.IAMapInvoker, MapBinding")] get; }

        /// <summary>
        /// The descriptor's android/os/Handler maps to the platform wrapper Android.OS.Handler
        /// rather than to a type from the map library.
        /// </summary>
        Android.OS.Handler MainHandler { [Register("getMainHandler", "()Landroid/os/Handler;", "GetGetMainHandlerHandler:Com.Renlera.Amap.Mapcore.Interfaces.IAMapInvoker, MapBinding")] get; }

        /// <summary>
        /// Ljava/lang/String; is an object reference, so the result arrives as a C# string and a
        /// null Java reference can surface as null.
        /// </summary>
        string MapContentApprovalNumber { [Register("getMapContentApprovalNumber", "()Ljava/lang/String;", "GetGetMapContentApprovalNumberHandler:Com.Renlera.Amap.Mapcore.Interfaces.IAMapInvoker, MapBinding")] get; }

        int MapHeight { [Register("getMapHeight", "()I", "GetGetMapHeightHandler:Com.Renlera.Amap.Mapcore.Interfaces.IAMapInvoker, MapBinding")] get; }

        /// <summary>
        /// Java generics are erased, so the descriptor ()Ljava/util/List; records no element type.
        /// The Marker element type exists only in this managed declaration, and nothing in the
        /// descriptor enforces it on the Java side.
        /// </summary>
        IList<Com.Amap.Api.Maps.Model.Marker> MapScreenMarkers { [Register("getMapScreenMarkers", "()Ljava/util/List;", "GetGetMapScreenMarkersHandler:Com.Renlera.Amap.Mapcore.Interfaces.IAMapInvoker, MapBinding")] get; }

        /// <summary>
        /// Both accessors use Java int. The setter's descriptor (I)V takes one int and returns
        /// nothing, which matches the _I suffix on its handler name.
        /// </summary>
        int MapTextZIndex {
            [Register("getMapTextZIndex", "()I", "GetGetMapTextZIndexHandler:Com.Renlera.Amap.Mapcore.Interfaces.IAMapInvoker, MapBinding")] get;
            [Register("setMapTextZIndex", "(I)V", "GetSetMapTextZIndex_IHandler:Com.Renlera.Amap.Mapcore.Interfaces.IAMapInvoker, MapBinding")] set;
        }

        /// <summary>
        /// No managed enum restricts the values, so any 32-bit int assigned here reaches setMapType
        /// unchanged.
        /// </summary>
        int MapType {
            [Register("getMapType", "()I", "GetGetMapTypeHandler:Com.Renlera.Amap.Mapcore.Interfaces.IAMapInvoker, MapBinding")] get;
            [Register("setMapType", "(I)V", "GetSetMapType_IHandler:Com.Renlera.Amap.Mapcore.Interfaces.IAMapInvoker, MapBinding")] set;
        }

        /// <summary>
        /// Bound to getMapWidth. This is a call separate from the one behind MapHeight, so reading
        /// both properties makes two JNI calls.
        /// </summary>
        int MapWidth { [Register("getMapWidth", "()I", "GetGetMapWidthHandler:Com.Renlera.Amap.Mapcore.Interfaces.IAMapInvoker, MapBinding")] get; }

        /// <summary>
        /// A float get and set pair, with F in both descriptors. ResetMinMaxZoomPreference further
        /// down is a separate Java method, not part of this property.
        /// </summary>
        float MaxZoomLevel {
            [Register("getMaxZoomLevel", "()F", "GetGetMaxZoomLevelHandler:Com.Renlera.Amap.Mapcore.Interfaces.IAMapInvoker, MapBinding")] get;
            [Register("setMaxZoomLevel", "(F)V", "GetSetMaxZoomLevel_FHandler:Com.Renlera.Amap.Mapcore.Interfaces.IAMapInvoker, MapBinding")] set;
        }

        /// <summary>
        /// Bound independently of MaxZoomLevel. The declarations here carry no check that links the
        /// two values before they reach Java.
        /// </summary>
        float MinZoomLevel {
            [Register("getMinZoomLevel", "()F", "GetGetMinZoomLevelHandler:Com.Renlera.Amap.Mapcore.Interfaces.IAMapInvoker, MapBinding")] get;
            [Register("setMinZoomLevel", "(F)V", "GetSetMinZoomLevel_FHandler:Com.Renlera.Amap.Mapcore.Interfaces.IAMapInvoker, MapBinding")] set;
        }

        /// <summary>
        /// The descriptor's android/location/Location maps to the platform type
        /// Android.Locations.Location, not to a map-library class.
        /// </summary>
        Android.Locations.Location MyLocation { [Register("getMyLocation", "()Landroid/location/Location;", "GetGetMyLocationHandler:Com.Renlera.Amap.Mapcore.Interfaces.IAMapInvoker, MapBinding")] get; }

        /// <summary>
        /// Follows the same is/set boolean pattern as IndoorEnabled, bound to isMyLocationEnabled
        /// and setMyLocationEnabled.
        /// </summary>
        bool MyLocationEnabled {
            [Register("isMyLocationEnabled", "()Z", "GetIsMyLocationEnabledHandler:Com.Renlera.Amap.Mapcore.Interfaces.IAMapInvoker, MapBinding")] get;
            [Register("setMyLocationEnabled", "(Z)V", "GetSetMyLocationEnabled_ZHandler:Com.Renlera.Amap.Mapcore.Interfaces.IAMapInvoker, MapBinding")] set;
        }

        /// <summary>
        /// An object-valued pair. The handler name encodes the setter's parameter class by turning
        /// each slash into an underscore and closing the class with an underscore where the
        /// descriptor has a semicolon, giving _Lcom_amap_api_maps_model_MyLocationStyle_.
        /// </summary>
        Com.Amap.Api.Maps.Model.MyLocationStyle MyLocationStyle {
            [Register("getMyLocationStyle", "()Lcom/amap/api/maps/model/MyLocationStyle;", "GetGetMyLocationStyleHandler:Com.Renlera.Amap.Mapcore.Interfaces.IAMapInvoker, MapBinding")] get;
            [Register("setMyLocationStyle", "(Lcom/amap/api/maps/model/MyLocationStyle;)V", "GetSetMyLocationStyle_Lcom_amap_api_maps_model_MyLocationStyle_Handler:Com.Renlera.Amap.Mapcore.Interfaces.IAMapInvoker, MapBinding")] set;
        }

        int NativeEngineID { [Register("getNativeEngineID", "()I", "GetGetNativeEngineIDHandler:Com.Renlera.Amap.Mapcore.Interfaces.IAMapInvoker, MapBinding")] get; }

        /// <summary>
        /// Like GlOverlayMgrPtr, this is a 64-bit value from a ()J getter. Keep it in a long
        /// wherever it is passed on.
        /// </summary>
        long NativeMapController { [Register("getNativeMapController", "()J", "GetGetNativeMapControllerHandler:Com.Renlera.Amap.Mapcore.Interfaces.IAMapInvoker, MapBinding")] get; }

        /// <summary>
        /// An int get and set pair bound to getRenderMode and setRenderMode. The managed side
        /// places no range limit on the value.
        /// </summary>
        int RenderMode {
            [Register("getRenderMode", "()I", "GetGetRenderModeHandler:Com.Renlera.Amap.Mapcore.Interfaces.IAMapInvoker, MapBinding")] get;
            [Register("setRenderMode", "(I)V", "GetSetRenderMode_IHandler:Com.Renlera.Amap.Mapcore.Interfaces.IAMapInvoker, MapBinding")] set;
        }

        int SX { [Register("getSX", "()I", "GetGetSXHandler:Com.Renlera.Amap.Mapcore.Interfaces.IAMapInvoker, MapBinding")] get; }

        int SY { [Register("getSY", "()I", "GetGetSYHandler:Com.Renlera.Amap.Mapcore.Interfaces.IAMapInvoker, MapBinding")] get; }

        /// <summary>
        /// A read-only Java String getter whose result arrives as a C# string. It is one of three
        /// approval-number getters, each bound to its own Java method.
        /// </summary>
        string SatelliteImageApprovalNumber { [Register("getSatelliteImageApprovalNumber", "()Ljava/lang/String;", "GetGetSatelliteImageApprovalNumberHandler:Com.Renlera.Amap.Mapcore.Interfaces.IAMapInvoker, MapBinding")] get; }

        /// <summary>
        /// A ()F getter returning a 32-bit float. The name comes from getScalePerPixel with get
        /// removed.
        /// </summary>
        float ScalePerPixel { [Register("getScalePerPixel", "()F", "GetGetScalePerPixelHandler:Com.Renlera.Amap.Mapcore.Interfaces.IAMapInvoker, MapBinding")] get; }

        /// <summary>
        /// Another ()F getter, bound to getSkyHeight, with no setter.
        /// </summary>
        float SkyHeight { [Register("getSkyHeight", "()F", "GetGetSkyHeightHandler:Com.Renlera.Amap.Mapcore.Interfaces.IAMapInvoker, MapBinding")] get; }

        /// <summary>
        /// A read-only string getter, separate from the map-content and satellite approval-number
        /// getters above.
        /// </summary>
        string TerrainApprovalNumber { [Register("getTerrainApprovalNumber", "()Ljava/lang/String;", "GetGetTerrainApprovalNumberHandler:Com.Renlera.Amap.Mapcore.Interfaces.IAMapInvoker, MapBinding")] get; }

        /// <summary>
        /// The name keeps the Java spelling Enable rather than Enabled, taken from isTouchPoiEnable
        /// and setTouchPoiEnable.
        /// </summary>
        bool TouchPoiEnable {
            [Register("isTouchPoiEnable", "()Z", "GetIsTouchPoiEnableHandler:Com.Renlera.Amap.Mapcore.Interfaces.IAMapInvoker, MapBinding")] get;
            [Register("setTouchPoiEnable", "(Z)V", "GetSetTouchPoiEnable_ZHandler:Com.Renlera.Amap.Mapcore.Interfaces.IAMapInvoker, MapBinding")] set;
        }

        /// <summary>
        /// A boolean pair bound to isTrafficEnabled and setTrafficEnabled, with one handler per
        /// accessor.
        /// </summary>
        bool TrafficEnabled {
            [Register("isTrafficEnabled", "()Z", "GetIsTrafficEnabledHandler:Com.Renlera.Amap.Mapcore.Interfaces.IAMapInvoker, MapBinding")] get;
            [Register("setTrafficEnabled", "(Z)V", "GetSetTrafficEnabled_ZHandler:Com.Renlera.Amap.Mapcore.Interfaces.IAMapInvoker, MapBinding")] set;
        }

        /// <summary>
        /// The property is named View and its type is Android.Views.View. Full qualification keeps
        /// the type reference from resolving to the property.
        /// </summary>
        Android.Views.View View { [Register("getView", "()Landroid/view/View;", "GetGetViewHandler:Com.Renlera.Amap.Mapcore.Interfaces.IAMapInvoker, MapBinding")] get; }

        /// <summary>
        /// Read-only. SetMapLanguage below is bound to a different Java method, setMapLanguage, and
        /// is not this property's setter.
        /// </summary>
        string WorldVectorMapLanguage { [Register("getWorldVectorMapLanguage", "()Ljava/lang/String;", "GetGetWorldVectorMapLanguageHandler:Com.Renlera.Amap.Mapcore.Interfaces.IAMapInvoker, MapBinding")] get; }

        /// <summary>
        /// Unlike CurrentWorldVectorMapStyle, this style has both accessors; its setter takes a
        /// Java String, encoded as _Ljava_lang_String_ in the handler name.
        /// </summary>
        string WorldVectorMapStyle {
            [Register("getWorldVectorMapStyle", "()Ljava/lang/String;", "GetGetWorldVectorMapStyleHandler:Com.Renlera.Amap.Mapcore.Interfaces.IAMapInvoker, MapBinding")] get;
            [Register("setWorldVectorMapStyle", "(Ljava/lang/String;)V", "GetSetWorldVectorMapStyle_Ljava_lang_String_Handler:Com.Renlera.Amap.Mapcore.Interfaces.IAMapInvoker, MapBinding")] set;
        }

        /// <summary>
        /// (Z)V takes one boolean and returns nothing. JNI descriptors record only parameter types,
        /// not parameter names.
        /// </summary>
        [Register("accelerateNetworkInChinese", "(Z)V", "GetAccelerateNetworkInChinese_ZHandler:Com.Renlera.Amap.Mapcore.Interfaces.IAMapInvoker, MapBinding")]
        void AccelerateNetworkInChinese(bool p0);

        /// <summary>
        /// In a descriptor, the part inside the parentheses lists the arguments and the part after
        /// them is the result: here ArcOptions goes in and Arc comes out.
        /// </summary>
        [Register("addArc", "(Lcom/amap/api/maps/model/ArcOptions;)Lcom/amap/api/maps/model/Arc;", "GetAddArc_Lcom_amap_api_maps_model_ArcOptions_Handler:Com.Renlera.Amap.Mapcore.Interfaces.IAMapInvoker, MapBinding")]
        Com.Amap.Api.Maps.Model.Arc AddArc(Com.Amap.Api.Maps.Model.ArcOptions p0);

        /// <summary>
        /// Takes no arguments, unlike most add methods here, and returns a BuildingOverlay.
        /// </summary>
        [Register("addBuildingOverlay", "()Lcom/amap/api/maps/model/BuildingOverlay;", "GetAddBuildingOverlayHandler:Com.Renlera.Amap.Mapcore.Interfaces.IAMapInvoker, MapBinding")]
        Com.Amap.Api.Maps.Model.BuildingOverlay AddBuildingOverlay();

        /// <summary>
        /// CircleOptions in, Circle out. The handler name repeats the parameter class so that it
        /// stays unique among all the add methods.
        /// </summary>
        [Register("addCircle", "(Lcom/amap/api/maps/model/CircleOptions;)Lcom/amap/api/maps/model/Circle;", "GetAddCircle_Lcom_amap_api_maps_model_CircleOptions_Handler:Com.Renlera.Amap.Mapcore.Interfaces.IAMapInvoker, MapBinding")]
        Com.Amap.Api.Maps.Model.Circle AddCircle(Com.Amap.Api.Maps.Model.CircleOptions p0);

        /// <summary>
        /// The Java method is addCrossVector, but the types it uses are named CrossOverlayOptions
        /// and CrossOverlay. The Register string must keep the Java method name exactly as written.
        /// </summary>
        [Register("addCrossVector", "(Lcom/amap/api/maps/model/CrossOverlayOptions;)Lcom/amap/api/maps/model/CrossOverlay;", "GetAddCrossVector_Lcom_amap_api_maps_model_CrossOverlayOptions_Handler:Com.Renlera.Amap.Mapcore.Interfaces.IAMapInvoker, MapBinding")]
        Com.Amap.Api.Maps.Model.CrossOverlay AddCrossVector(Com.Amap.Api.Maps.Model.CrossOverlayOptions p0);

        /// <summary>
        /// The GL3DModel types keep their digit and capitals in both the managed name and the
        /// descriptor.
        /// </summary>
        [Register("addGLModel", "(Lcom/amap/api/maps/model/GL3DModelOptions;)Lcom/amap/api/maps/model/GL3DModel;", "GetAddGLModel_Lcom_amap_api_maps_model_GL3DModelOptions_Handler:Com.Renlera.Amap.Mapcore.Interfaces.IAMapInvoker, MapBinding")]
        Com.Amap.Api.Maps.Model.GL3DModel AddGLModel(Com.Amap.Api.Maps.Model.GL3DModelOptions p0);

        /// <summary>
        /// GroundOverlayOptions in, GroundOverlay out, following the same options-to-object pattern
        /// as the other add methods.
        /// </summary>
        [Register("addGroundOverlay", "(Lcom/amap/api/maps/model/GroundOverlayOptions;)Lcom/amap/api/maps/model/GroundOverlay;", "GetAddGroundOverlay_Lcom_amap_api_maps_model_GroundOverlayOptions_Handler:Com.Renlera.Amap.Mapcore.Interfaces.IAMapInvoker, MapBinding")]
        Com.Amap.Api.Maps.Model.GroundOverlay AddGroundOverlay(Com.Amap.Api.Maps.Model.GroundOverlayOptions p0);

        /// <summary>
        /// The grid heat-map layer has its own options and result classes, separate from
        /// AddHeatMapLayer below.
        /// </summary>
        [Register("addHeatMapGridLayer", "(Lcom/amap/api/maps/model/HeatMapGridLayerOptions;)Lcom/amap/api/maps/model/HeatMapGridLayer;", "GetAddHeatMapGridLayer_Lcom_amap_api_maps_model_HeatMapGridLayerOptions_Handler:Com.Renlera.Amap.Mapcore.Interfaces.IAMapInvoker, MapBinding")]
        Com.Amap.Api.Maps.Model.HeatMapGridLayer AddHeatMapGridLayer(Com.Amap.Api.Maps.Model.HeatMapGridLayerOptions p0);

        /// <summary>
        /// Bound to addHeatMapLayer; its handler name differs from the grid variant only by the
        /// class names it encodes.
        /// </summary>
        [Register("addHeatMapLayer", "(Lcom/amap/api/maps/model/HeatMapLayerOptions;)Lcom/amap/api/maps/model/HeatMapLayer;", "GetAddHeatMapLayer_Lcom_amap_api_maps_model_HeatMapLayerOptions_Handler:Com.Renlera.Amap.Mapcore.Interfaces.IAMapInvoker, MapBinding")]
        Com.Amap.Api.Maps.Model.HeatMapLayer AddHeatMapLayer(Com.Amap.Api.Maps.Model.HeatMapLayerOptions p0);

        /// <summary>
        /// The MVT acronym keeps its capitals in the managed method name, the types and the handler
        /// name.
        /// </summary>
        [Register("addMVTTileOverlay", "(Lcom/amap/api/maps/model/MVTTileOverlayOptions;)Lcom/amap/api/maps/model/MVTTileOverlay;", "GetAddMVTTileOverlay_Lcom_amap_api_maps_model_MVTTileOverlayOptions_Handler:Com.Renlera.Amap.Mapcore.Interfaces.IAMapInvoker, MapBinding")]
        Com.Amap.Api.Maps.Model.MVTTileOverlay AddMVTTileOverlay(Com.Amap.Api.Maps.Model.MVTTileOverlayOptions p0);

        /// <summary>
        /// Adds one marker per call. AddMarkers below takes a list instead.
        /// </summary>
        [Register("addMarker", "(Lcom/amap/api/maps/model/MarkerOptions;)Lcom/amap/api/maps/model/Marker;", "GetAddMarker_Lcom_amap_api_maps_model_MarkerOptions_Handler:Com.Renlera.Amap.Mapcore.Interfaces.IAMapInvoker, MapBinding")]
        Com.Amap.Api.Maps.Model.Marker AddMarker(Com.Amap.Api.Maps.Model.MarkerOptions p0);

        /// <summary>
        /// Java takes and returns the concrete class java/util/ArrayList, while the managed side
        /// exposes IList. The Z after the list in the descriptor fixes the argument order: list
        /// first, boolean second.
        /// </summary>
        [Register("addMarkers", "(Ljava/util/ArrayList;Z)Ljava/util/ArrayList;", "GetAddMarkers_Ljava_util_ArrayList_ZHandler:Com.Renlera.Amap.Mapcore.Interfaces.IAMapInvoker, MapBinding")]
        IList<Com.Amap.Api.Maps.Model.Marker> AddMarkers(IList<Com.Amap.Api.Maps.Model.MarkerOptions> p0, bool p1);

        /// <summary>
        /// MultiPointOverlayOptions in, MultiPointOverlay out. Its click listener has only a set
        /// form further down.
        /// </summary>
        [Register("addMultiPointOverlay", "(Lcom/amap/api/maps/model/MultiPointOverlayOptions;)Lcom/amap/api/maps/model/MultiPointOverlay;", "GetAddMultiPointOverlay_Lcom_amap_api_maps_model_MultiPointOverlayOptions_Handler:Com.Renlera.Amap.Mapcore.Interfaces.IAMapInvoker, MapBinding")]
        Com.Amap.Api.Maps.Model.MultiPointOverlay AddMultiPointOverlay(Com.Amap.Api.Maps.Model.MultiPointOverlayOptions p0);

        /// <summary>
        /// Takes no arguments and returns a RouteOverlay, although the method name says NaviRoute.
        /// </summary>
        [Register("addNaviRouteOverlay", "()Lcom/amap/api/maps/model/RouteOverlay;", "GetAddNaviRouteOverlayHandler:Com.Renlera.Amap.Mapcore.Interfaces.IAMapInvoker, MapBinding")]
        Com.Amap.Api.Maps.Model.RouteOverlay AddNaviRouteOverlay();

        /// <summary>
        /// NavigateArrowOptions in, NavigateArrow out.
        /// </summary>
        [Register("addNavigateArrow", "(Lcom/amap/api/maps/model/NavigateArrowOptions;)Lcom/amap/api/maps/model/NavigateArrow;", "GetAddNavigateArrow_Lcom_amap_api_maps_model_NavigateArrowOptions_Handler:Com.Renlera.Amap.Mapcore.Interfaces.IAMapInvoker, MapBinding")]
        Com.Amap.Api.Maps.Model.NavigateArrow AddNavigateArrow(Com.Amap.Api.Maps.Model.NavigateArrowOptions p0);

        /// <summary>
        /// The Java nested type AMap$OnCameraChangeListener becomes the nested interface
        /// AMap.IOnCameraChangeListener: the $ becomes a dot in the C# name and an underscore in
        /// the handler name. A managed implementation must inherit Java.Lang.Object so that a Java
        /// peer exists to pass in.
        /// </summary>
        [Register("addOnCameraChangeListener", "(Lcom/amap/api/maps/AMap$OnCameraChangeListener;)V", "GetAddOnCameraChangeListener_Lcom_amap_api_maps_AMap_OnCameraChangeListener_Handler:Com.Renlera.Amap.Mapcore.Interfaces.IAMapInvoker, MapBinding")]
        void AddOnCameraChangeListener(Com.Amap.Api.Maps.AMap.IOnCameraChangeListener p0);

        /// <summary>
        /// The listener type is nested in AMap; its descriptor and handler name spell it with AMap$
        /// and AMap_ respectively.
        /// </summary>
        [Register("addOnIndoorBuildingActiveListener", "(Lcom/amap/api/maps/AMap$OnIndoorBuildingActiveListener;)V", "GetAddOnIndoorBuildingActiveListener_Lcom_amap_api_maps_AMap_OnIndoorBuildingActiveListener_Handler:Com.Renlera.Amap.Mapcore.Interfaces.IAMapInvoker, MapBinding")]
        void AddOnIndoorBuildingActiveListener(Com.Amap.Api.Maps.AMap.IOnIndoorBuildingActiveListener p0);

        /// <summary>
        /// Takes an AMap.IOnInfoWindowClickListener. RemoveOnInfoWindowClickListener below takes
        /// the same type with the same descriptor shape.
        /// </summary>
        [Register("addOnInfoWindowClickListener", "(Lcom/amap/api/maps/AMap$OnInfoWindowClickListener;)V", "GetAddOnInfoWindowClickListener_Lcom_amap_api_maps_AMap_OnInfoWindowClickListener_Handler:Com.Renlera.Amap.Mapcore.Interfaces.IAMapInvoker, MapBinding")]
        void AddOnInfoWindowClickListener(Com.Amap.Api.Maps.AMap.IOnInfoWindowClickListener p0);

        /// <summary>
        /// The add form for map clicks. A separate set form, SetOnMapClickListener, is bound to its
        /// own Java method.
        /// </summary>
        [Register("addOnMapClickListener", "(Lcom/amap/api/maps/AMap$OnMapClickListener;)V", "GetAddOnMapClickListener_Lcom_amap_api_maps_AMap_OnMapClickListener_Handler:Com.Renlera.Amap.Mapcore.Interfaces.IAMapInvoker, MapBinding")]
        void AddOnMapClickListener(Com.Amap.Api.Maps.AMap.IOnMapClickListener p0);

        /// <summary>
        /// The descriptor names OnMapLoadedListener with a capital L, unlike the Java method
        /// setOnMaploadedListener further down.
        /// </summary>
        [Register("addOnMapLoadedListener", "(Lcom/amap/api/maps/AMap$OnMapLoadedListener;)V", "GetAddOnMapLoadedListener_Lcom_amap_api_maps_AMap_OnMapLoadedListener_Handler:Com.Renlera.Amap.Mapcore.Interfaces.IAMapInvoker, MapBinding")]
        void AddOnMapLoadedListener(Com.Amap.Api.Maps.AMap.IOnMapLoadedListener p0);

        /// <summary>
        /// Takes an AMap.IOnMapLongClickListener, mapped from the nested Java type
        /// AMap$OnMapLongClickListener.
        /// </summary>
        [Register("addOnMapLongClickListener", "(Lcom/amap/api/maps/AMap$OnMapLongClickListener;)V", "GetAddOnMapLongClickListener_Lcom_amap_api_maps_AMap_OnMapLongClickListener_Handler:Com.Renlera.Amap.Mapcore.Interfaces.IAMapInvoker, MapBinding")]
        void AddOnMapLongClickListener(Com.Amap.Api.Maps.AMap.IOnMapLongClickListener p0);

        /// <summary>
        /// The listener type is AMap$OnMapTouchListener in Java; the managed implementation must be
        /// a Java.Lang.Object subclass.
        /// </summary>
        [Register("addOnMapTouchListener", "(Lcom/amap/api/maps/AMap$OnMapTouchListener;)V", "GetAddOnMapTouchListener_Lcom_amap_api_maps_AMap_OnMapTouchListener_Handler:Com.Renlera.Amap.Mapcore.Interfaces.IAMapInvoker, MapBinding")]
        void AddOnMapTouchListener(Com.Amap.Api.Maps.AMap.IOnMapTouchListener p0);

        /// <summary>
        /// Add form for marker clicks, paired with RemoveOnMarkerClickListener.
        /// </summary>
        [Register("addOnMarkerClickListener", "(Lcom/amap/api/maps/AMap$OnMarkerClickListener;)V", "GetAddOnMarkerClickListener_Lcom_amap_api_maps_AMap_OnMarkerClickListener_Handler:Com.Renlera.Amap.Mapcore.Interfaces.IAMapInvoker, MapBinding")]
        void AddOnMarkerClickListener(Com.Amap.Api.Maps.AMap.IOnMarkerClickListener p0);

        /// <summary>
        /// Add form for marker drags, paired with RemoveOnMarkerDragListener.
        /// </summary>
        [Register("addOnMarkerDragListener", "(Lcom/amap/api/maps/AMap$OnMarkerDragListener;)V", "GetAddOnMarkerDragListener_Lcom_amap_api_maps_AMap_OnMarkerDragListener_Handler:Com.Renlera.Amap.Mapcore.Interfaces.IAMapInvoker, MapBinding")]
        void AddOnMarkerDragListener(Com.Amap.Api.Maps.AMap.IOnMarkerDragListener p0);

        /// <summary>
        /// Add form for location changes, paired with RemoveOnMyLocationChangeListener.
        /// </summary>
        [Register("addOnMyLocationChangeListener", "(Lcom/amap/api/maps/AMap$OnMyLocationChangeListener;)V", "GetAddOnMyLocationChangeListener_Lcom_amap_api_maps_AMap_OnMyLocationChangeListener_Handler:Com.Renlera.Amap.Mapcore.Interfaces.IAMapInvoker, MapBinding")]
        void AddOnMyLocationChangeListener(Com.Amap.Api.Maps.AMap.IOnMyLocationChangeListener p0);

        /// <summary>
        /// POI stays upper-case in the Java method name, the type, the descriptor and the handler
        /// name.
        /// </summary>
        [Register("addOnPOIClickListener", "(Lcom/amap/api/maps/AMap$OnPOIClickListener;)V", "GetAddOnPOIClickListener_Lcom_amap_api_maps_AMap_OnPOIClickListener_Handler:Com.Renlera.Amap.Mapcore.Interfaces.IAMapInvoker, MapBinding")]
        void AddOnPOIClickListener(Com.Amap.Api.Maps.AMap.IOnPOIClickListener p0);

        /// <summary>
        /// Add form for polyline clicks, paired with RemoveOnPolylineClickListener.
        /// </summary>
        [Register("addOnPolylineClickListener", "(Lcom/amap/api/maps/AMap$OnPolylineClickListener;)V", "GetAddOnPolylineClickListener_Lcom_amap_api_maps_AMap_OnPolylineClickListener_Handler:Com.Renlera.Amap.Mapcore.Interfaces.IAMapInvoker, MapBinding")]
        void AddOnPolylineClickListener(Com.Amap.Api.Maps.AMap.IOnPolylineClickListener p0);

        /// <summary>
        /// The particle types sit one package deeper, in com/amap/api/maps/model/particle, which
        /// maps to the Com.Amap.Api.Maps.Model.Particle namespace. Both the descriptor and the
        /// handler name carry the extra segment.
        /// </summary>
        [Register("addParticleOverlay", "(Lcom/amap/api/maps/model/particle/ParticleOverlayOptions;)Lcom/amap/api/maps/model/particle/ParticleOverlay;", "GetAddParticleOverlay_Lcom_amap_api_maps_model_particle_ParticleOverlayOptions_Handler:Com.Renlera.Amap.Mapcore.Interfaces.IAMapInvoker, MapBinding")]
        Com.Amap.Api.Maps.Model.Particle.ParticleOverlay AddParticleOverlay(Com.Amap.Api.Maps.Model.Particle.ParticleOverlayOptions p0);

        /// <summary>
        /// PolygonOptions in, Polygon out.
        /// </summary>
        [Register("addPolygon", "(Lcom/amap/api/maps/model/PolygonOptions;)Lcom/amap/api/maps/model/Polygon;", "GetAddPolygon_Lcom_amap_api_maps_model_PolygonOptions_Handler:Com.Renlera.Amap.Mapcore.Interfaces.IAMapInvoker, MapBinding")]
        Com.Amap.Api.Maps.Model.Polygon AddPolygon(Com.Amap.Api.Maps.Model.PolygonOptions p0);

        /// <summary>
        /// PolylineOptions in, Polyline out. Clicks on the result are reported through the polyline
        /// click listeners.
        /// </summary>
        [Register("addPolyline", "(Lcom/amap/api/maps/model/PolylineOptions;)Lcom/amap/api/maps/model/Polyline;", "GetAddPolyline_Lcom_amap_api_maps_model_PolylineOptions_Handler:Com.Renlera.Amap.Mapcore.Interfaces.IAMapInvoker, MapBinding")]
        Com.Amap.Api.Maps.Model.Polyline AddPolyline(Com.Amap.Api.Maps.Model.PolylineOptions p0);

        /// <summary>
        /// TextOptions in, Text out; here Text is the map-library model class, not a string.
        /// </summary>
        [Register("addText", "(Lcom/amap/api/maps/model/TextOptions;)Lcom/amap/api/maps/model/Text;", "GetAddText_Lcom_amap_api_maps_model_TextOptions_Handler:Com.Renlera.Amap.Mapcore.Interfaces.IAMapInvoker, MapBinding")]
        Com.Amap.Api.Maps.Model.Text AddText(Com.Amap.Api.Maps.Model.TextOptions p0);

        /// <summary>
        /// TileOverlayOptions in, TileOverlay out. This is distinct from the MVT tile overlay
        /// above.
        /// </summary>
        [Register("addTileOverlay", "(Lcom/amap/api/maps/model/TileOverlayOptions;)Lcom/amap/api/maps/model/TileOverlay;", "GetAddTileOverlay_Lcom_amap_api_maps_model_TileOverlayOptions_Handler:Com.Renlera.Amap.Mapcore.Interfaces.IAMapInvoker, MapBinding")]
        Com.Amap.Api.Maps.Model.TileOverlay AddTileOverlay(Com.Amap.Api.Maps.Model.TileOverlayOptions p0);

        /// <summary>
        /// Takes only a CameraUpdate. The two variants below add a callback, and then a long plus a
        /// callback.
        /// </summary>
        [Register("animateCamera", "(Lcom/amap/api/maps/CameraUpdate;)V", "GetAnimateCamera_Lcom_amap_api_maps_CameraUpdate_Handler:Com.Renlera.Amap.Mapcore.Interfaces.IAMapInvoker, MapBinding")]
        void AnimateCamera(Com.Amap.Api.Maps.CameraUpdate p0);

        /// <summary>
        /// The second argument is AMap$CancelableCallback, mapped to the nested interface
        /// AMap.ICancelableCallback.
        /// </summary>
        [Register("animateCameraWithCallback", "(Lcom/amap/api/maps/CameraUpdate;Lcom/amap/api/maps/AMap$CancelableCallback;)V", "GetAnimateCameraWithCallback_Lcom_amap_api_maps_CameraUpdate_Lcom_amap_api_maps_AMap_CancelableCallback_Handler:Com.Renlera.Amap.Mapcore.Interfaces.IAMapInvoker, MapBinding")]
        void AnimateCameraWithCallback(Com.Amap.Api.Maps.CameraUpdate p0, Com.Amap.Api.Maps.AMap.ICancelableCallback p1);

        /// <summary>
        /// The descriptor places J, a Java long, between the CameraUpdate and the callback, so the
        /// managed parameters must keep that order. In the handler name the J runs straight into
        /// the next class as _JLcom.
        /// </summary>
        [Register("animateCameraWithDurationAndCallback", "(Lcom/amap/api/maps/CameraUpdate;JLcom/amap/api/maps/AMap$CancelableCallback;)V", "GetAnimateCameraWithDurationAndCallback_Lcom_amap_api_maps_CameraUpdate_JLcom_amap_api_maps_AMap_CancelableCallback_Handler:Com.Renlera.Amap.Mapcore.Interfaces.IAMapInvoker, MapBinding")]
        void AnimateCameraWithDurationAndCallback(Com.Amap.Api.Maps.CameraUpdate p0, long p1, Com.Amap.Api.Maps.AMap.ICancelableCallback p2);

        /// <summary>
        /// Takes four ints and then two LatLng objects, and returns the platform class
        /// Android.Util.Pair. The descriptor carries no type arguments for the pair's contents.
        /// </summary>
        [Register("calculateZoomToSpanLevel", "(IIIILcom/amap/api/maps/model/LatLng;Lcom/amap/api/maps/model/LatLng;)Landroid/util/Pair;", "GetCalculateZoomToSpanLevel_IIIILcom_amap_api_maps_model_LatLng_Lcom_amap_api_maps_model_LatLng_Handler:Com.Renlera.Amap.Mapcore.Interfaces.IAMapInvoker, MapBinding")]
        Android.Util.Pair CalculateZoomToSpanLevel(int p0, int p1, int p2, int p3, Com.Amap.Api.Maps.Model.LatLng p4, Com.Amap.Api.Maps.Model.LatLng p5);

        /// <summary>
        /// ()Z: takes no arguments and returns a boolean.
        /// </summary>
        [Register("canStopMapRender", "()Z", "GetCanStopMapRenderHandler:Com.Renlera.Amap.Mapcore.Interfaces.IAMapInvoker, MapBinding")]
        bool CanStopMapRender();

        /// <summary>
        /// GL10 is a Java interface, so it maps to IGL10. The handler name then ends in _IIHandler
        /// for the two trailing ints.
        /// </summary>
        [Register("changeSurface", "(Ljavax/microedition/khronos/opengles/GL10;II)V", "GetChangeSurface_Ljavax_microedition_khronos_opengles_GL10_IIHandler:Com.Renlera.Amap.Mapcore.Interfaces.IAMapInvoker, MapBinding")]
        void ChangeSurface(Javax.Microedition.Khronos.Opengles.IGL10 p0, int p1, int p2);

        /// <summary>
        /// The parameter type lives in the Amap.Api.Mapcore namespace, which resolves relative to
        /// the enclosing Com.Renlera namespace. This matches the Java package
        /// com/renlera/amap/api/mapcore.
        /// </summary>
        [Register("checkMapState", "(Lcom/renlera/amap/api/mapcore/IGLMapState;)V", "GetCheckMapState_Lcom_renlera_amap_api_mapcore_IGLMapState_Handler:Com.Renlera.Amap.Mapcore.Interfaces.IAMapInvoker, MapBinding")]
        void CheckMapState(Amap.Api.Mapcore.IGLMapState p0);

        /// <summary>
        /// Overloaded with Clear(bool). Java tells the two apart only by descriptor, ()V versus
        /// (Z)V, and the handler names GetClearHandler and GetClear_ZHandler keep them apart on the
        /// invoker.
        /// </summary>
        [Register("clear", "()V", "GetClearHandler:Com.Renlera.Amap.Mapcore.Interfaces.IAMapInvoker, MapBinding")]
        void Clear();

        /// <summary>
        /// The boolean overload of Java clear. Its _Z handler suffix keeps it distinct from the
        /// no-argument version.
        /// </summary>
        [Register("clear", "(Z)V", "GetClear_ZHandler:Com.Renlera.Amap.Mapcore.Interfaces.IAMapInvoker, MapBinding")]
        void Clear(bool p0);

        /// <summary>
        /// (I)J takes an int and returns a 64-bit long. Keep the result in a long, as with the
        /// other J-typed members.
        /// </summary>
        [Register("createGLOverlay", "(I)J", "GetCreateGLOverlay_IHandler:Com.Renlera.Amap.Mapcore.Interfaces.IAMapInvoker, MapBinding")]
        long CreateGLOverlay(int p0);

        [Register("createSurface", "(Ljavax/microedition/khronos/opengles/GL10;Ljavax/microedition/khronos/egl/EGLConfig;)V", "GetCreateSurface_Ljavax_microedition_khronos_opengles_GL10_Ljavax_microedition_khronos_egl_EGLConfig_Handler:Com.Renlera.Amap.Mapcore.Interfaces.IAMapInvoker, MapBinding")]
        void CreateSurface(Javax.Microedition.Khronos.Opengles.IGL10 p0, Javax.Microedition.Khronos.Egl.EGLConfig p1);

        /// <summary>
        /// ()V: no arguments and no result.
        /// </summary>
        [Register("destroy", "()V", "GetDestroyHandler:Com.Renlera.Amap.Mapcore.Interfaces.IAMapInvoker, MapBinding")]
        void Destroy();

        /// <summary>
        /// Takes a single int, encoded as _I in the handler name, and returns nothing.
        /// </summary>
        [Register("destroySurface", "(I)V", "GetDestroySurface_IHandler:Com.Renlera.Amap.Mapcore.Interfaces.IAMapInvoker, MapBinding")]
        void DestroySurface(int p0);

        /// <summary>
        /// Takes only the GL10 interface, passed as IGL10, and returns nothing.
        /// </summary>
        [Register("drawFrame", "(Ljavax/microedition/khronos/opengles/GL10;)V", "GetDrawFrame_Ljavax_microedition_khronos_opengles_GL10_Handler:Com.Renlera.Amap.Mapcore.Interfaces.IAMapInvoker, MapBinding")]
        void DrawFrame(Javax.Microedition.Khronos.Opengles.IGL10 p0);

        /// <summary>
        /// The [ prefix marks a Java array, here of DPoint. The handler name spells the array as
        /// arrayL. DPoint resolves as Amap.Mapcore.DPoint relative to the enclosing Com.Renlera
        /// namespace, which matches com/renlera/amap/mapcore. The method returns void.
        /// </summary>
        [Register("getLatLngRect", "([Lcom/renlera/amap/mapcore/DPoint;)V", "GetGetLatLngRect_arrayLcom_renlera_amap_mapcore_DPoint_Handler:Com.Renlera.Amap.Mapcore.Interfaces.IAMapInvoker, MapBinding")]
        void GetLatLngRect(Amap.Mapcore.DPoint[] p0);

        /// <summary>
        /// The Java nested type is spelled onMapPrintScreenListener with a lowercase o. The managed
        /// interface capitalizes it as IOnMapPrintScreenListener, but the descriptor and the
        /// handler name must keep the lowercase Java spelling.
        /// </summary>
        [Register("getMapPrintScreen", "(Lcom/amap/api/maps/AMap$onMapPrintScreenListener;)V", "GetGetMapPrintScreen_Lcom_amap_api_maps_AMap_onMapPrintScreenListener_Handler:Com.Renlera.Amap.Mapcore.Interfaces.IAMapInvoker, MapBinding")]
        void GetMapPrintScreen(Com.Amap.Api.Maps.AMap.IOnMapPrintScreenListener p0);

        /// <summary>
        /// Unlike the print-screen method above, this listener type has a capital O in Java.
        /// </summary>
        [Register("getMapScreenShot", "(Lcom/amap/api/maps/AMap$OnMapScreenShotListener;)V", "GetGetMapScreenShot_Lcom_amap_api_maps_AMap_OnMapScreenShotListener_Handler:Com.Renlera.Amap.Mapcore.Interfaces.IAMapInvoker, MapBinding")]
        void GetMapScreenShot(Com.Amap.Api.Maps.AMap.IOnMapScreenShotListener p0);

        /// <summary>
        /// ()[F returns a Java float array as float[]. The descriptor fixes neither its length nor
        /// whether it can be null.
        /// </summary>
        [Register("getProjectionMatrix", "()[F", "GetGetProjectionMatrixHandler:Com.Renlera.Amap.Mapcore.Interfaces.IAMapInvoker, MapBinding")]
        float[] GetProjectionMatrix();

        /// <summary>
        /// Same ()[F shape as GetProjectionMatrix, bound to getViewMatrix.
        /// </summary>
        [Register("getViewMatrix", "()[F", "GetGetViewMatrixHandler:Com.Renlera.Amap.Mapcore.Interfaces.IAMapInvoker, MapBinding")]
        float[] GetViewMatrix();

        /// <summary>
        /// Takes two LatLng values and returns a float. Compare CalculateZoomToSpanLevel, which
        /// also takes four ints and returns a Pair.
        /// </summary>
        [Register("getZoomToSpanLevel", "(Lcom/amap/api/maps/model/LatLng;Lcom/amap/api/maps/model/LatLng;)F", "GetGetZoomToSpanLevel_Lcom_amap_api_maps_model_LatLng_Lcom_amap_api_maps_model_LatLng_Handler:Com.Renlera.Amap.Mapcore.Interfaces.IAMapInvoker, MapBinding")]
        float GetZoomToSpanLevel(Com.Amap.Api.Maps.Model.LatLng p0, Com.Amap.Api.Maps.Model.LatLng p1);

        /// <summary>
        /// (Z)V: takes a boolean and returns nothing.
        /// </summary>
        [Register("loadWorldVectorMap", "(Z)V", "GetLoadWorldVectorMap_ZHandler:Com.Renlera.Amap.Mapcore.Interfaces.IAMapInvoker, MapBinding")]
        void LoadWorldVectorMap(bool p0);

        /// <summary>
        /// Takes only a CameraUpdate, with no duration or callback, unlike the AnimateCamera
        /// variants.
        /// </summary>
        [Register("moveCamera", "(Lcom/amap/api/maps/CameraUpdate;)V", "GetMoveCamera_Lcom_amap_api_maps_CameraUpdate_Handler:Com.Renlera.Amap.Mapcore.Interfaces.IAMapInvoker, MapBinding")]
        void MoveCamera(Com.Amap.Api.Maps.CameraUpdate p0);

        /// <summary>
        /// ()V, with no arguments. It is bound separately from OnActivityResume, so each must be
        /// called on its own.
        /// </summary>
        [Register("onActivityPause", "()V", "GetOnActivityPauseHandler:Com.Renlera.Amap.Mapcore.Interfaces.IAMapInvoker, MapBinding")]
        void OnActivityPause();

        /// <summary>
        /// The ()V counterpart of OnActivityPause, with its own handler.
        /// </summary>
        [Register("onActivityResume", "()V", "GetOnActivityResumeHandler:Com.Renlera.Amap.Mapcore.Interfaces.IAMapInvoker, MapBinding")]
        void OnActivityResume();

        /// <summary>
        /// ()V with no arguments.
        /// </summary>
        [Register("onChangeFinish", "()V", "GetOnChangeFinishHandler:Com.Renlera.Amap.Mapcore.Interfaces.IAMapInvoker, MapBinding")]
        void OnChangeFinish();

        /// <summary>
        /// ()V with no arguments.
        /// </summary>
        [Register("onFling", "()V", "GetOnFlingHandler:Com.Renlera.Amap.Mapcore.Interfaces.IAMapInvoker, MapBinding")]
        void OnFling();

        /// <summary>
        /// The descriptor (I[B)V takes an int and a byte array, and the handler name encodes them
        /// as _IarrayB. Java byte is signed and C# byte is not, so the same bits read differently:
        /// a Java byte of -1 is 255 in C#.
        /// </summary>
        [Register("onIndoorBuildingActivity", "(I[B)V", "GetOnIndoorBuildingActivity_IarrayBHandler:Com.Renlera.Amap.Mapcore.Interfaces.IAMapInvoker, MapBinding")]
        void OnIndoorBuildingActivity(int p0, byte[] p1);

        /// <summary>
        /// Takes an Android MotionEvent and returns a boolean.
        /// </summary>
        [Register("onTouchEvent", "(Landroid/view/MotionEvent;)Z", "GetOnTouchEvent_Landroid_view_MotionEvent_Handler:Com.Renlera.Amap.Mapcore.Interfaces.IAMapInvoker, MapBinding")]
        bool OnTouchEvent(Android.Views.MotionEvent p0);

        /// <summary>
        /// A managed implementation must inherit Java.Lang.Object. Java.Lang.Runnable, which wraps
        /// an Action, is one such type.
        /// </summary>
        [Register("queueEvent", "(Ljava/lang/Runnable;)V", "GetQueueEvent_Ljava_lang_Runnable_Handler:Com.Renlera.Amap.Mapcore.Interfaces.IAMapInvoker, MapBinding")]
        void QueueEvent(Java.Lang.IRunnable p0);

        /// <summary>
        /// ()V with no arguments.
        /// </summary>
        [Register("reloadMap", "()V", "GetReloadMapHandler:Com.Renlera.Amap.Mapcore.Interfaces.IAMapInvoker, MapBinding")]
        void ReloadMap();

        /// <summary>
        /// The counterpart of AddOnCameraChangeListener, taking the same listener type. Passing the
        /// same instance that was added refers to the same Java peer.
        /// </summary>
        [Register("removeOnCameraChangeListener", "(Lcom/amap/api/maps/AMap$OnCameraChangeListener;)V", "GetRemoveOnCameraChangeListener_Lcom_amap_api_maps_AMap_OnCameraChangeListener_Handler:Com.Renlera.Amap.Mapcore.Interfaces.IAMapInvoker, MapBinding")]
        void RemoveOnCameraChangeListener(Com.Amap.Api.Maps.AMap.IOnCameraChangeListener p0);

        /// <summary>
        /// Takes the same listener type as AddOnIndoorBuildingActiveListener.
        /// </summary>
        [Register("removeOnIndoorBuildingActiveListener", "(Lcom/amap/api/maps/AMap$OnIndoorBuildingActiveListener;)V", "GetRemoveOnIndoorBuildingActiveListener_Lcom_amap_api_maps_AMap_OnIndoorBuildingActiveListener_Handler:Com.Renlera.Amap.Mapcore.Interfaces.IAMapInvoker, MapBinding")]
        void RemoveOnIndoorBuildingActiveListener(Com.Amap.Api.Maps.AMap.IOnIndoorBuildingActiveListener p0);

        /// <summary>
        /// Takes the same listener type as AddOnInfoWindowClickListener.
        /// </summary>
        [Register("removeOnInfoWindowClickListener", "(Lcom/amap/api/maps/AMap$OnInfoWindowClickListener;)V", "GetRemoveOnInfoWindowClickListener_Lcom_amap_api_maps_AMap_OnInfoWindowClickListener_Handler:Com.Renlera.Amap.Mapcore.Interfaces.IAMapInvoker, MapBinding")]
        void RemoveOnInfoWindowClickListener(Com.Amap.Api.Maps.AMap.IOnInfoWindowClickListener p0);

        /// <summary>
        /// Takes the same listener type as AddOnMapClickListener.
        /// </summary>
        [Register("removeOnMapClickListener", "(Lcom/amap/api/maps/AMap$OnMapClickListener;)V", "GetRemoveOnMapClickListener_Lcom_amap_api_maps_AMap_OnMapClickListener_Handler:Com.Renlera.Amap.Mapcore.Interfaces.IAMapInvoker, MapBinding")]
        void RemoveOnMapClickListener(Com.Amap.Api.Maps.AMap.IOnMapClickListener p0);

        /// <summary>
        /// Takes the same OnMapLoadedListener type as the add method.
        /// </summary>
        [Register("removeOnMapLoadedListener", "(Lcom/amap/api/maps/AMap$OnMapLoadedListener;)V", "GetRemoveOnMapLoadedListener_Lcom_amap_api_maps_AMap_OnMapLoadedListener_Handler:Com.Renlera.Amap.Mapcore.Interfaces.IAMapInvoker, MapBinding")]
        void RemoveOnMapLoadedListener(Com.Amap.Api.Maps.AMap.IOnMapLoadedListener p0);

        /// <summary>
        /// Takes the same listener type as AddOnMapLongClickListener.
        /// </summary>
        [Register("removeOnMapLongClickListener", "(Lcom/amap/api/maps/AMap$OnMapLongClickListener;)V", "GetRemoveOnMapLongClickListener_Lcom_amap_api_maps_AMap_OnMapLongClickListener_Handler:Com.Renlera.Amap.Mapcore.Interfaces.IAMapInvoker, MapBinding")]
        void RemoveOnMapLongClickListener(Com.Amap.Api.Maps.AMap.IOnMapLongClickListener p0);

        /// <summary>
        /// Takes the same listener type as AddOnMapTouchListener.
        /// </summary>
        [Register("removeOnMapTouchListener", "(Lcom/amap/api/maps/AMap$OnMapTouchListener;)V", "GetRemoveOnMapTouchListener_Lcom_amap_api_maps_AMap_OnMapTouchListener_Handler:Com.Renlera.Amap.Mapcore.Interfaces.IAMapInvoker, MapBinding")]
        void RemoveOnMapTouchListener(Com.Amap.Api.Maps.AMap.IOnMapTouchListener p0);

        /// <summary>
        /// Takes the same listener type as AddOnMarkerClickListener.
        /// </summary>
        [Register("removeOnMarkerClickListener", "(Lcom/amap/api/maps/AMap$OnMarkerClickListener;)V", "GetRemoveOnMarkerClickListener_Lcom_amap_api_maps_AMap_OnMarkerClickListener_Handler:Com.Renlera.Amap.Mapcore.Interfaces.IAMapInvoker, MapBinding")]
        void RemoveOnMarkerClickListener(Com.Amap.Api.Maps.AMap.IOnMarkerClickListener p0);

        /// <summary>
        /// Takes the same listener type as AddOnMarkerDragListener.
        /// </summary>
        [Register("removeOnMarkerDragListener", "(Lcom/amap/api/maps/AMap$OnMarkerDragListener;)V", "GetRemoveOnMarkerDragListener_Lcom_amap_api_maps_AMap_OnMarkerDragListener_Handler:Com.Renlera.Amap.Mapcore.Interfaces.IAMapInvoker, MapBinding")]
        void RemoveOnMarkerDragListener(Com.Amap.Api.Maps.AMap.IOnMarkerDragListener p0);

        /// <summary>
        /// Takes the same listener type as AddOnMyLocationChangeListener.
        /// </summary>
        [Register("removeOnMyLocationChangeListener", "(Lcom/amap/api/maps/AMap$OnMyLocationChangeListener;)V", "GetRemoveOnMyLocationChangeListener_Lcom_amap_api_maps_AMap_OnMyLocationChangeListener_Handler:Com.Renlera.Amap.Mapcore.Interfaces.IAMapInvoker, MapBinding")]
        void RemoveOnMyLocationChangeListener(Com.Amap.Api.Maps.AMap.IOnMyLocationChangeListener p0);

        /// <summary>
        /// Takes the same listener type as AddOnPOIClickListener.
        /// </summary>
        [Register("removeOnPOIClickListener", "(Lcom/amap/api/maps/AMap$OnPOIClickListener;)V", "GetRemoveOnPOIClickListener_Lcom_amap_api_maps_AMap_OnPOIClickListener_Handler:Com.Renlera.Amap.Mapcore.Interfaces.IAMapInvoker, MapBinding")]
        void RemoveOnPOIClickListener(Com.Amap.Api.Maps.AMap.IOnPOIClickListener p0);

        /// <summary>
        /// Takes the same listener type as AddOnPolylineClickListener.
        /// </summary>
        [Register("removeOnPolylineClickListener", "(Lcom/amap/api/maps/AMap$OnPolylineClickListener;)V", "GetRemoveOnPolylineClickListener_Lcom_amap_api_maps_AMap_OnPolylineClickListener_Handler:Com.Renlera.Amap.Mapcore.Interfaces.IAMapInvoker, MapBinding")]
        void RemoveOnPolylineClickListener(Com.Amap.Api.Maps.AMap.IOnPolylineClickListener p0);

        /// <summary>
        /// Overloaded with the listener version below, and told apart by descriptor. The managed
        /// name capitalizes only the first letter of removecache.
        /// </summary>
        [Register("removecache", "()V", "GetRemovecacheHandler:Com.Renlera.Amap.Mapcore.Interfaces.IAMapInvoker, MapBinding")]
        void Removecache();

        /// <summary>
        /// Takes an AMap.IOnCacheRemoveListener. Its handler name adds the encoded class, which
        /// keeps it distinct from the no-argument overload.
        /// </summary>
        [Register("removecache", "(Lcom/amap/api/maps/AMap$OnCacheRemoveListener;)V", "GetRemovecache_Lcom_amap_api_maps_AMap_OnCacheRemoveListener_Handler:Com.Renlera.Amap.Mapcore.Interfaces.IAMapInvoker, MapBinding")]
        void Removecache(Com.Amap.Api.Maps.AMap.IOnCacheRemoveListener p0);

        /// <summary>
        /// Takes the GL10 interface as IGL10 and returns nothing.
        /// </summary>
        [Register("renderSurface", "(Ljavax/microedition/khronos/opengles/GL10;)V", "GetRenderSurface_Ljavax_microedition_khronos_opengles_GL10_Handler:Com.Renlera.Amap.Mapcore.Interfaces.IAMapInvoker, MapBinding")]
        void RenderSurface(Javax.Microedition.Khronos.Opengles.IGL10 p0);

        /// <summary>
        /// ()V with no arguments.
        /// </summary>
        [Register("requestRender", "()V", "GetRequestRenderHandler:Com.Renlera.Amap.Mapcore.Interfaces.IAMapInvoker, MapBinding")]
        void RequestRender();

        /// <summary>
        /// Bound to its own Java method. It is not an accessor of MinZoomLevel or MaxZoomLevel.
        /// </summary>
        [Register("resetMinMaxZoomPreference", "()V", "GetResetMinMaxZoomPreferenceHandler:Com.Renlera.Amap.Mapcore.Interfaces.IAMapInvoker, MapBinding")]
        void ResetMinMaxZoomPreference();

        /// <summary>
        /// ()V with no arguments.
        /// </summary>
        [Register("resetRenderTime", "()V", "GetResetRenderTimeHandler:Com.Renlera.Amap.Mapcore.Interfaces.IAMapInvoker, MapBinding")]
        void ResetRenderTime();

        /// <summary>
        /// The digit stays in both the Java and the managed name; the boolean is Z.
        /// </summary>
        [Register("set3DBuildingEnabled", "(Z)V", "GetSet3DBuildingEnabled_ZHandler:Com.Renlera.Amap.Mapcore.Interfaces.IAMapInvoker, MapBinding")]
        void Set3DBuildingEnabled(bool p0);

        /// <summary>
        /// The gesture listener lives in the model package, com/amap/api/maps/model, not nested in
        /// AMap, so its managed name carries no AMap prefix.
        /// </summary>
        [Register("setAMapGestureListener", "(Lcom/amap/api/maps/model/AMapGestureListener;)V", "GetSetAMapGestureListener_Lcom_amap_api_maps_model_AMapGestureListener_Handler:Com.Renlera.Amap.Mapcore.Interfaces.IAMapInvoker, MapBinding")]
        void SetAMapGestureListener(Com.Amap.Api.Maps.Model.IAMapGestureListener p0);

        /// <summary>
        /// (II)V: two ints and no result. The managed argument order follows the descriptor.
        /// </summary>
        [Register("setCenterToPixel", "(II)V", "GetSetCenterToPixel_IIHandler:Com.Renlera.Amap.Mapcore.Interfaces.IAMapInvoker, MapBinding")]
        void SetCenterToPixel(int p0, int p1);

        /// <summary>
        /// (Z)V, keeping the Java spelling Enable.
        /// </summary>
        [Register("setConstructingRoadEnable", "(Z)V", "GetSetConstructingRoadEnable_ZHandler:Com.Renlera.Amap.Mapcore.Interfaces.IAMapInvoker, MapBinding")]
        void SetConstructingRoadEnable(bool p0);

        /// <summary>
        /// Takes a CustomMapStyleOptions object, unlike the string-based ID and path setters that
        /// follow.
        /// </summary>
        [Register("setCustomMapStyle", "(Lcom/amap/api/maps/model/CustomMapStyleOptions;)V", "GetSetCustomMapStyle_Lcom_amap_api_maps_model_CustomMapStyleOptions_Handler:Com.Renlera.Amap.Mapcore.Interfaces.IAMapInvoker, MapBinding")]
        void SetCustomMapStyle(Com.Amap.Api.Maps.Model.CustomMapStyleOptions p0);

        /// <summary>
        /// Takes a Java String, encoded as _Ljava_lang_String_ in the handler name.
        /// </summary>
        [Register("setCustomMapStyleID", "(Ljava/lang/String;)V", "GetSetCustomMapStyleID_Ljava_lang_String_Handler:Com.Renlera.Amap.Mapcore.Interfaces.IAMapInvoker, MapBinding")]
        void SetCustomMapStyleID(string p0);

        /// <summary>
        /// Same string-taking shape as SetCustomMapStyleID, bound to setCustomMapStylePath.
        /// </summary>
        [Register("setCustomMapStylePath", "(Ljava/lang/String;)V", "GetSetCustomMapStylePath_Ljava_lang_String_Handler:Com.Renlera.Amap.Mapcore.Interfaces.IAMapInvoker, MapBinding")]
        void SetCustomMapStylePath(string p0);

        /// <summary>
        /// com/amap/api/maps/CustomRenderer is a top-level Java interface, so it maps to
        /// Com.Amap.Api.Maps.ICustomRenderer.
        /// </summary>
        [Register("setCustomRenderer", "(Lcom/amap/api/maps/CustomRenderer;)V", "GetSetCustomRenderer_Lcom_amap_api_maps_CustomRenderer_Handler:Com.Renlera.Amap.Mapcore.Interfaces.IAMapInvoker, MapBinding")]
        void SetCustomRenderer(Com.Amap.Api.Maps.ICustomRenderer p0);

        /// <summary>
        /// Takes a single string and returns nothing.
        /// </summary>
        [Register("setCustomTextureResourcePath", "(Ljava/lang/String;)V", "GetSetCustomTextureResourcePath_Ljava_lang_String_Handler:Com.Renlera.Amap.Mapcore.Interfaces.IAMapInvoker, MapBinding")]
        void SetCustomTextureResourcePath(string p0);

        /// <summary>
        /// Takes an IndoorBuildingInfo model object.
        /// </summary>
        [Register("setIndoorBuildingInfo", "(Lcom/amap/api/maps/model/IndoorBuildingInfo;)V", "GetSetIndoorBuildingInfo_Lcom_amap_api_maps_model_IndoorBuildingInfo_Handler:Com.Renlera.Amap.Mapcore.Interfaces.IAMapInvoker, MapBinding")]
        void SetIndoorBuildingInfo(Com.Amap.Api.Maps.Model.IndoorBuildingInfo p0);

        /// <summary>
        /// One of two overloads of setInfoWindowAdapter that differ only in parameter type. C#
        /// picks one from the argument's static type, so an object that implements both interfaces
        /// needs a cast to make the call compile.
        /// </summary>
        [Register("setInfoWindowAdapter", "(Lcom/amap/api/maps/AMap$CommonInfoWindowAdapter;)V", "GetSetInfoWindowAdapter_Lcom_amap_api_maps_AMap_CommonInfoWindowAdapter_Handler:Com.Renlera.Amap.Mapcore.Interfaces.IAMapInvoker, MapBinding")]
        void SetInfoWindowAdapter(Com.Amap.Api.Maps.AMap.ICommonInfoWindowAdapter p0);

        /// <summary>
        /// Takes AMap$InfoWindowAdapter, mapped to AMap.IInfoWindowAdapter. Its handler name
        /// differs from the other overload only in the encoded class.
        /// </summary>
        [Register("setInfoWindowAdapter", "(Lcom/amap/api/maps/AMap$InfoWindowAdapter;)V", "GetSetInfoWindowAdapter_Lcom_amap_api_maps_AMap_InfoWindowAdapter_Handler:Com.Renlera.Amap.Mapcore.Interfaces.IAMapInvoker, MapBinding")]
        void SetInfoWindowAdapter(Com.Amap.Api.Maps.AMap.IInfoWindowAdapter p0);

        /// <summary>
        /// (Z)V.
        /// </summary>
        [Register("setLoadOfflineData", "(Z)V", "GetSetLoadOfflineData_ZHandler:Com.Renlera.Amap.Mapcore.Interfaces.IAMapInvoker, MapBinding")]
        void SetLoadOfflineData(bool p0);

        /// <summary>
        /// com/amap/api/maps/LocationSource is a top-level Java interface, mapped to
        /// ILocationSource.
        /// </summary>
        [Register("setLocationSource", "(Lcom/amap/api/maps/LocationSource;)V", "GetSetLocationSource_Lcom_amap_api_maps_LocationSource_Handler:Com.Renlera.Amap.Mapcore.Interfaces.IAMapInvoker, MapBinding")]
        void SetLocationSource(Com.Amap.Api.Maps.ILocationSource p0);

        /// <summary>
        /// (Z)V, keeping the Java spelling Enable.
        /// </summary>
        [Register("setMapCustomEnable", "(Z)V", "GetSetMapCustomEnable_ZHandler:Com.Renlera.Amap.Mapcore.Interfaces.IAMapInvoker, MapBinding")]
        void SetMapCustomEnable(bool p0);

        /// <summary>
        /// Takes a Java String.
        /// </summary>
        [Register("setMapLanguage", "(Ljava/lang/String;)V", "GetSetMapLanguage_Ljava_lang_String_Handler:Com.Renlera.Amap.Mapcore.Interfaces.IAMapInvoker, MapBinding")]
        void SetMapLanguage(string p0);

        /// <summary>
        /// Takes a LatLngBounds object.
        /// </summary>
        [Register("setMapStatusLimits", "(Lcom/amap/api/maps/model/LatLngBounds;)V", "GetSetMapStatusLimits_Lcom_amap_api_maps_model_LatLngBounds_Handler:Com.Renlera.Amap.Mapcore.Interfaces.IAMapInvoker, MapBinding")]
        void SetMapStatusLimits(Com.Amap.Api.Maps.Model.LatLngBounds p0);

        /// <summary>
        /// (Z)V.
        /// </summary>
        [Register("setMapTextEnable", "(Z)V", "GetSetMapTextEnable_ZHandler:Com.Renlera.Amap.Mapcore.Interfaces.IAMapInvoker, MapBinding")]
        void SetMapTextEnable(bool p0);

        /// <summary>
        /// (IIIIIJ)V: five ints followed by a 64-bit long. The last argument keeps its full width,
        /// so a value such as 5000000000, which exceeds int range, passes through unchanged.
        /// </summary>
        [Register("setMaskLayerParams", "(IIIIIJ)V", "GetSetMaskLayerParams_IIIIIJHandler:Com.Renlera.Amap.Mapcore.Interfaces.IAMapInvoker, MapBinding")]
        void SetMaskLayerParams(int p0, int p1, int p2, int p3, int p4, long p5);

        /// <summary>
        /// (F)V: takes one float.
        /// </summary>
        [Register("setMyLocationRotateAngle", "(F)V", "GetSetMyLocationRotateAngle_FHandler:Com.Renlera.Amap.Mapcore.Interfaces.IAMapInvoker, MapBinding")]
        void SetMyLocationRotateAngle(float p0);

        /// <summary>
        /// (I)V: takes one int, with no managed enum restricting it.
        /// </summary>
        [Register("setMyLocationType", "(I)V", "GetSetMyLocationType_IHandler:Com.Renlera.Amap.Mapcore.Interfaces.IAMapInvoker, MapBinding")]
        void SetMyLocationType(int p0);

        /// <summary>
        /// (ZII)V: a boolean followed by two ints, and the handler suffix _ZII repeats that order.
        /// </summary>
        [Register("setNaviLabelEnable", "(ZII)V", "GetSetNaviLabelEnable_ZIIHandler:Com.Renlera.Amap.Mapcore.Interfaces.IAMapInvoker, MapBinding")]
        void SetNaviLabelEnable(bool p0, int p1, int p2);

        /// <summary>
        /// Bound to setOnCameraChangeListener, a Java method distinct from
        /// addOnCameraChangeListener, with its own handler.
        /// </summary>
        [Register("setOnCameraChangeListener", "(Lcom/amap/api/maps/AMap$OnCameraChangeListener;)V", "GetSetOnCameraChangeListener_Lcom_amap_api_maps_AMap_OnCameraChangeListener_Handler:Com.Renlera.Amap.Mapcore.Interfaces.IAMapInvoker, MapBinding")]
        void SetOnCameraChangeListener(Com.Amap.Api.Maps.AMap.IOnCameraChangeListener p0);

        /// <summary>
        /// The set form, separate from the add and remove pair for the same listener type.
        /// </summary>
        [Register("setOnIndoorBuildingActiveListener", "(Lcom/amap/api/maps/AMap$OnIndoorBuildingActiveListener;)V", "GetSetOnIndoorBuildingActiveListener_Lcom_amap_api_maps_AMap_OnIndoorBuildingActiveListener_Handler:Com.Renlera.Amap.Mapcore.Interfaces.IAMapInvoker, MapBinding")]
        void SetOnIndoorBuildingActiveListener(Com.Amap.Api.Maps.AMap.IOnIndoorBuildingActiveListener p0);

        /// <summary>
        /// The set form for info-window clicks.
        /// </summary>
        [Register("setOnInfoWindowClickListener", "(Lcom/amap/api/maps/AMap$OnInfoWindowClickListener;)V", "GetSetOnInfoWindowClickListener_Lcom_amap_api_maps_AMap_OnInfoWindowClickListener_Handler:Com.Renlera.Amap.Mapcore.Interfaces.IAMapInvoker, MapBinding")]
        void SetOnInfoWindowClickListener(Com.Amap.Api.Maps.AMap.IOnInfoWindowClickListener p0);

        /// <summary>
        /// The set form for map clicks.
        /// </summary>
        [Register("setOnMapClickListener", "(Lcom/amap/api/maps/AMap$OnMapClickListener;)V", "GetSetOnMapClickListener_Lcom_amap_api_maps_AMap_OnMapClickListener_Handler:Com.Renlera.Amap.Mapcore.Interfaces.IAMapInvoker, MapBinding")]
        void SetOnMapClickListener(Com.Amap.Api.Maps.AMap.IOnMapClickListener p0);

        /// <summary>
        /// The set form for long clicks.
        /// </summary>
        [Register("setOnMapLongClickListener", "(Lcom/amap/api/maps/AMap$OnMapLongClickListener;)V", "GetSetOnMapLongClickListener_Lcom_amap_api_maps_AMap_OnMapLongClickListener_Handler:Com.Renlera.Amap.Mapcore.Interfaces.IAMapInvoker, MapBinding")]
        void SetOnMapLongClickListener(Com.Amap.Api.Maps.AMap.IOnMapLongClickListener p0);

        /// <summary>
        /// The set form for touches.
        /// </summary>
        [Register("setOnMapTouchListener", "(Lcom/amap/api/maps/AMap$OnMapTouchListener;)V", "GetSetOnMapTouchListener_Lcom_amap_api_maps_AMap_OnMapTouchListener_Handler:Com.Renlera.Amap.Mapcore.Interfaces.IAMapInvoker, MapBinding")]
        void SetOnMapTouchListener(Com.Amap.Api.Maps.AMap.IOnMapTouchListener p0);

        /// <summary>
        /// The Java method is setOnMaploadedListener with a lowercase l, while its parameter type
        /// is OnMapLoadedListener. The Register string must keep the Java spelling.
        /// </summary>
        [Register("setOnMaploadedListener", "(Lcom/amap/api/maps/AMap$OnMapLoadedListener;)V", "GetSetOnMaploadedListener_Lcom_amap_api_maps_AMap_OnMapLoadedListener_Handler:Com.Renlera.Amap.Mapcore.Interfaces.IAMapInvoker, MapBinding")]
        void SetOnMaploadedListener(Com.Amap.Api.Maps.AMap.IOnMapLoadedListener p0);

        /// <summary>
        /// The set form for marker clicks.
        /// </summary>
        [Register("setOnMarkerClickListener", "(Lcom/amap/api/maps/AMap$OnMarkerClickListener;)V", "GetSetOnMarkerClickListener_Lcom_amap_api_maps_AMap_OnMarkerClickListener_Handler:Com.Renlera.Amap.Mapcore.Interfaces.IAMapInvoker, MapBinding")]
        void SetOnMarkerClickListener(Com.Amap.Api.Maps.AMap.IOnMarkerClickListener p0);

        /// <summary>
        /// The set form for marker drags.
        /// </summary>
        [Register("setOnMarkerDragListener", "(Lcom/amap/api/maps/AMap$OnMarkerDragListener;)V", "GetSetOnMarkerDragListener_Lcom_amap_api_maps_AMap_OnMarkerDragListener_Handler:Com.Renlera.Amap.Mapcore.Interfaces.IAMapInvoker, MapBinding")]
        void SetOnMarkerDragListener(Com.Amap.Api.Maps.AMap.IOnMarkerDragListener p0);

        /// <summary>
        /// Only a set form exists in this interface for multi-point clicks; there is no add or
        /// remove pair.
        /// </summary>
        [Register("setOnMultiPointClickListener", "(Lcom/amap/api/maps/AMap$OnMultiPointClickListener;)V", "GetSetOnMultiPointClickListener_Lcom_amap_api_maps_AMap_OnMultiPointClickListener_Handler:Com.Renlera.Amap.Mapcore.Interfaces.IAMapInvoker, MapBinding")]
        void SetOnMultiPointClickListener(Com.Amap.Api.Maps.AMap.IOnMultiPointClickListener p0);

        /// <summary>
        /// The set form for location changes.
        /// </summary>
        [Register("setOnMyLocationChangeListener", "(Lcom/amap/api/maps/AMap$OnMyLocationChangeListener;)V", "GetSetOnMyLocationChangeListener_Lcom_amap_api_maps_AMap_OnMyLocationChangeListener_Handler:Com.Renlera.Amap.Mapcore.Interfaces.IAMapInvoker, MapBinding")]
        void SetOnMyLocationChangeListener(Com.Amap.Api.Maps.AMap.IOnMyLocationChangeListener p0);

        /// <summary>
        /// The set form for POI clicks.
        /// </summary>
        [Register("setOnPOIClickListener", "(Lcom/amap/api/maps/AMap$OnPOIClickListener;)V", "GetSetOnPOIClickListener_Lcom_amap_api_maps_AMap_OnPOIClickListener_Handler:Com.Renlera.Amap.Mapcore.Interfaces.IAMapInvoker, MapBinding")]
        void SetOnPOIClickListener(Com.Amap.Api.Maps.AMap.IOnPOIClickListener p0);

        /// <summary>
        /// The set form for polyline clicks.
        /// </summary>
        [Register("setOnPolylineClickListener", "(Lcom/amap/api/maps/AMap$OnPolylineClickListener;)V", "GetSetOnPolylineClickListener_Lcom_amap_api_maps_AMap_OnPolylineClickListener_Handler:Com.Renlera.Amap.Mapcore.Interfaces.IAMapInvoker, MapBinding")]
        void SetOnPolylineClickListener(Com.Amap.Api.Maps.AMap.IOnPolylineClickListener p0);

        /// <summary>
        /// (I)V: takes one int.
        /// </summary>
        [Register("setRenderFps", "(I)V", "GetSetRenderFps_IHandler:Com.Renlera.Amap.Mapcore.Interfaces.IAMapInvoker, MapBinding")]
        void SetRenderFps(int p0);

        /// <summary>
        /// (Z)V, keeping the Java spelling Enable.
        /// </summary>
        [Register("setRoadArrowEnable", "(Z)V", "GetSetRoadArrowEnable_ZHandler:Com.Renlera.Amap.Mapcore.Interfaces.IAMapInvoker, MapBinding")]
        void SetRoadArrowEnable(bool p0);

        /// <summary>
        /// (Z)V.
        /// </summary>
        [Register("setRunLowFrame", "(Z)V", "GetSetRunLowFrame_ZHandler:Com.Renlera.Amap.Mapcore.Interfaces.IAMapInvoker, MapBinding")]
        void SetRunLowFrame(bool p0);

        /// <summary>
        /// [B is a Java byte array, encoded as arrayB in the handler name. The same signed and
        /// unsigned byte difference applies as in OnIndoorBuildingActivity.
        /// </summary>
        [Register("setTrafficStyleWithTextureData", "([B)V", "GetSetTrafficStyleWithTextureData_arrayBHandler:Com.Renlera.Amap.Mapcore.Interfaces.IAMapInvoker, MapBinding")]
        void SetTrafficStyleWithTextureData(byte[] p0);

        /// <summary>
        /// (I)V: takes one int.
        /// </summary>
        [Register("setVisibilityEx", "(I)V", "GetSetVisibilityEx_IHandler:Com.Renlera.Amap.Mapcore.Interfaces.IAMapInvoker, MapBinding")]
        void SetVisibilityEx(int p0);

        /// <summary>
        /// (Z)V.
        /// </summary>
        [Register("setZOrderOnTop", "(Z)V", "GetSetZOrderOnTop_ZHandler:Com.Renlera.Amap.Mapcore.Interfaces.IAMapInvoker, MapBinding")]
        void SetZOrderOnTop(bool p0);

        /// <summary>
        /// (F)V: takes one float.
        /// </summary>
        [Register("setZoomScaleParam", "(F)V", "GetSetZoomScaleParam_FHandler:Com.Renlera.Amap.Mapcore.Interfaces.IAMapInvoker, MapBinding")]
        void SetZoomScaleParam(float p0);

        /// <summary>
        /// ()V with no arguments, bound to stopAnimation.
        /// </summary>
        [Register("stopAnimation", "()V", "GetStopAnimationHandler:Com.Renlera.Amap.Mapcore.Interfaces.IAMapInvoker, MapBinding")]
        void StopAnimation();
    }
}
