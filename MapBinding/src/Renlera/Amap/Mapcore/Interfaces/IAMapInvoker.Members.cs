using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;

namespace Com.Renlera.Amap.Mapcore.Interfaces {

	/// <summary>
	/// The rest of IAMapInvoker: the wrapped object's class reference, the constructor that checks the handle, and
	/// the IAMap members the other pieces do not bind, each calling its Java method through the class reference.
	/// </summary>
	internal partial class IAMapInvoker {
		static IntPtr java_class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		IntPtr class_ref;

		// The marshalling delegates (built once, when Java first calls a member) and the method IDs (looked up on
		// first use) of the members bound in the other pieces.
		static Delegate? cb_addGroundOverlay_Lcom_amap_api_maps_model_GroundOverlayOptions_;
		static Delegate? cb_addHeatMapGridLayer_Lcom_amap_api_maps_model_HeatMapGridLayerOptions_;
		static Delegate? cb_addHeatMapLayer_Lcom_amap_api_maps_model_HeatMapLayerOptions_;
		static Delegate? cb_addMVTTileOverlay_Lcom_amap_api_maps_model_MVTTileOverlayOptions_;
		static Delegate? cb_addMarker_Lcom_amap_api_maps_model_MarkerOptions_;
		static Delegate? cb_addMarkers_Ljava_util_ArrayList_Z;
		static Delegate? cb_addMultiPointOverlay_Lcom_amap_api_maps_model_MultiPointOverlayOptions_;
		static Delegate? cb_addNaviRouteOverlay;
		static Delegate? cb_addNavigateArrow_Lcom_amap_api_maps_model_NavigateArrowOptions_;
		static Delegate? cb_addOnCameraChangeListener_Lcom_amap_api_maps_AMap_OnCameraChangeListener_;
		static Delegate? cb_addOnIndoorBuildingActiveListener_Lcom_amap_api_maps_AMap_OnIndoorBuildingActiveListener_;
		static Delegate? cb_addOnInfoWindowClickListener_Lcom_amap_api_maps_AMap_OnInfoWindowClickListener_;
		static Delegate? cb_addOnMapClickListener_Lcom_amap_api_maps_AMap_OnMapClickListener_;
		static Delegate? cb_addOnMapLoadedListener_Lcom_amap_api_maps_AMap_OnMapLoadedListener_;
		static Delegate? cb_addOnMapLongClickListener_Lcom_amap_api_maps_AMap_OnMapLongClickListener_;
		static Delegate? cb_addOnMapTouchListener_Lcom_amap_api_maps_AMap_OnMapTouchListener_;
		static Delegate? cb_addOnMarkerClickListener_Lcom_amap_api_maps_AMap_OnMarkerClickListener_;
		static Delegate? cb_addOnMarkerDragListener_Lcom_amap_api_maps_AMap_OnMarkerDragListener_;
		static Delegate? cb_addOnMyLocationChangeListener_Lcom_amap_api_maps_AMap_OnMyLocationChangeListener_;
		static Delegate? cb_addOnPOIClickListener_Lcom_amap_api_maps_AMap_OnPOIClickListener_;
		static Delegate? cb_addOnPolylineClickListener_Lcom_amap_api_maps_AMap_OnPolylineClickListener_;
		static Delegate? cb_addParticleOverlay_Lcom_amap_api_maps_model_particle_ParticleOverlayOptions_;
		static Delegate? cb_addPolygon_Lcom_amap_api_maps_model_PolygonOptions_;
		static Delegate? cb_addPolyline_Lcom_amap_api_maps_model_PolylineOptions_;
		static Delegate? cb_addText_Lcom_amap_api_maps_model_TextOptions_;
		static Delegate? cb_setMyLocationType_I;
		static Delegate? cb_setNaviLabelEnable_ZII;
		static Delegate? cb_setOnCameraChangeListener_Lcom_amap_api_maps_AMap_OnCameraChangeListener_;
		static Delegate? cb_setOnIndoorBuildingActiveListener_Lcom_amap_api_maps_AMap_OnIndoorBuildingActiveListener_;
		static Delegate? cb_setOnInfoWindowClickListener_Lcom_amap_api_maps_AMap_OnInfoWindowClickListener_;
		static Delegate? cb_setOnMapClickListener_Lcom_amap_api_maps_AMap_OnMapClickListener_;
		static Delegate? cb_setOnMapLongClickListener_Lcom_amap_api_maps_AMap_OnMapLongClickListener_;
		static Delegate? cb_setOnMapTouchListener_Lcom_amap_api_maps_AMap_OnMapTouchListener_;
		static Delegate? cb_setOnMaploadedListener_Lcom_amap_api_maps_AMap_OnMapLoadedListener_;
		static Delegate? cb_setOnMarkerClickListener_Lcom_amap_api_maps_AMap_OnMarkerClickListener_;
		static Delegate? cb_setOnMarkerDragListener_Lcom_amap_api_maps_AMap_OnMarkerDragListener_;
		static Delegate? cb_setOnMultiPointClickListener_Lcom_amap_api_maps_AMap_OnMultiPointClickListener_;
		static Delegate? cb_setOnMyLocationChangeListener_Lcom_amap_api_maps_AMap_OnMyLocationChangeListener_;
		static Delegate? cb_setOnPOIClickListener_Lcom_amap_api_maps_AMap_OnPOIClickListener_;
		static Delegate? cb_setOnPolylineClickListener_Lcom_amap_api_maps_AMap_OnPolylineClickListener_;
		static Delegate? cb_setRenderFps_I;
		static Delegate? cb_setRoadArrowEnable_Z;
		static Delegate? cb_setRunLowFrame_Z;
		static Delegate? cb_setTrafficStyleWithTextureData_arrayB;
		static Delegate? cb_setVisibilityEx_I;
		static Delegate? cb_setZOrderOnTop_Z;
		static Delegate? cb_setZoomScaleParam_F;
		static Delegate? cb_stopAnimation;
		IntPtr id_addGLModel_Lcom_amap_api_maps_model_GL3DModelOptions_;
		IntPtr id_addGroundOverlay_Lcom_amap_api_maps_model_GroundOverlayOptions_;
		IntPtr id_addHeatMapGridLayer_Lcom_amap_api_maps_model_HeatMapGridLayerOptions_;
		IntPtr id_addHeatMapLayer_Lcom_amap_api_maps_model_HeatMapLayerOptions_;
		IntPtr id_addMVTTileOverlay_Lcom_amap_api_maps_model_MVTTileOverlayOptions_;
		IntPtr id_addMarker_Lcom_amap_api_maps_model_MarkerOptions_;
		IntPtr id_addMarkers_Ljava_util_ArrayList_Z;
		IntPtr id_addMultiPointOverlay_Lcom_amap_api_maps_model_MultiPointOverlayOptions_;
		IntPtr id_addNaviRouteOverlay;
		IntPtr id_addNavigateArrow_Lcom_amap_api_maps_model_NavigateArrowOptions_;
		IntPtr id_addOnCameraChangeListener_Lcom_amap_api_maps_AMap_OnCameraChangeListener_;
		IntPtr id_addOnIndoorBuildingActiveListener_Lcom_amap_api_maps_AMap_OnIndoorBuildingActiveListener_;
		IntPtr id_addOnInfoWindowClickListener_Lcom_amap_api_maps_AMap_OnInfoWindowClickListener_;
		IntPtr id_addOnMapClickListener_Lcom_amap_api_maps_AMap_OnMapClickListener_;
		IntPtr id_addOnMapLoadedListener_Lcom_amap_api_maps_AMap_OnMapLoadedListener_;
		IntPtr id_addOnMapLongClickListener_Lcom_amap_api_maps_AMap_OnMapLongClickListener_;
		IntPtr id_addOnMapTouchListener_Lcom_amap_api_maps_AMap_OnMapTouchListener_;
		IntPtr id_addOnMarkerClickListener_Lcom_amap_api_maps_AMap_OnMarkerClickListener_;
		IntPtr id_addOnMarkerDragListener_Lcom_amap_api_maps_AMap_OnMarkerDragListener_;
		IntPtr id_addOnMyLocationChangeListener_Lcom_amap_api_maps_AMap_OnMyLocationChangeListener_;
		IntPtr id_addOnPOIClickListener_Lcom_amap_api_maps_AMap_OnPOIClickListener_;
		IntPtr id_addOnPolylineClickListener_Lcom_amap_api_maps_AMap_OnPolylineClickListener_;
		IntPtr id_addParticleOverlay_Lcom_amap_api_maps_model_particle_ParticleOverlayOptions_;
		IntPtr id_addPolygon_Lcom_amap_api_maps_model_PolygonOptions_;
		IntPtr id_addPolyline_Lcom_amap_api_maps_model_PolylineOptions_;
		IntPtr id_addText_Lcom_amap_api_maps_model_TextOptions_;
		IntPtr id_setOnPolylineClickListener_Lcom_amap_api_maps_AMap_OnPolylineClickListener_;
		IntPtr id_setRenderFps_I;
		IntPtr id_setRoadArrowEnable_Z;
		IntPtr id_setRunLowFrame_Z;
		IntPtr id_setTrafficStyleWithTextureData_arrayB;
		IntPtr id_setVisibilityEx_I;
		IntPtr id_setZOrderOnTop_Z;
		IntPtr id_setZoomScaleParam_F;
		IntPtr id_stopAnimation;


		public static IAMap GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<IAMap> (handle, transfer);
		}

		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.renlera.amap.mapcore.interfaces.IAMap"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public IAMapInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		IntPtr id_AMapProjection_get;
		public unsafe Com.Amap.Api.Maps.Projection AMapProjection {
			get {
				if (id_AMapProjection_get == IntPtr.Zero)
					id_AMapProjection_get = JNIEnv.GetMethodID (class_ref, "getAMapProjection", "()Lcom/amap/api/maps/Projection;");
				return global::Java.Lang.Object.GetObject<Com.Amap.Api.Maps.Projection> (JNIEnv.CallObjectMethod (Handle, id_AMapProjection_get), JniHandleOwnership.TransferLocalRef);
			}
		}

		IntPtr id_AMapUiSettings_get;
		public unsafe Com.Amap.Api.Maps.UiSettings AMapUiSettings {
			get {
				if (id_AMapUiSettings_get == IntPtr.Zero)
					id_AMapUiSettings_get = JNIEnv.GetMethodID (class_ref, "getAMapUiSettings", "()Lcom/amap/api/maps/UiSettings;");
				return global::Java.Lang.Object.GetObject<Com.Amap.Api.Maps.UiSettings> (JNIEnv.CallObjectMethod (Handle, id_AMapUiSettings_get), JniHandleOwnership.TransferLocalRef);
			}
		}

		IntPtr id_accelerateNetworkInChinese_Z;
		public unsafe void AccelerateNetworkInChinese (bool p0)
		{
			if (id_accelerateNetworkInChinese_Z == IntPtr.Zero)
				id_accelerateNetworkInChinese_Z = JNIEnv.GetMethodID (class_ref, "accelerateNetworkInChinese", "(Z)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod (Handle, id_accelerateNetworkInChinese_Z, __args);
		}

		IntPtr id_addArc_Lcom_amap_api_maps_model_ArcOptions_;
		public unsafe Com.Amap.Api.Maps.Model.Arc AddArc (Com.Amap.Api.Maps.Model.ArcOptions p0)
		{
			if (id_addArc_Lcom_amap_api_maps_model_ArcOptions_ == IntPtr.Zero)
				id_addArc_Lcom_amap_api_maps_model_ArcOptions_ = JNIEnv.GetMethodID (class_ref, "addArc", "(Lcom/amap/api/maps/model/ArcOptions;)Lcom/amap/api/maps/model/Arc;");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			return global::Java.Lang.Object.GetObject<Com.Amap.Api.Maps.Model.Arc> (JNIEnv.CallObjectMethod (Handle, id_addArc_Lcom_amap_api_maps_model_ArcOptions_, __args), JniHandleOwnership.TransferLocalRef);
		}

		IntPtr id_addBuildingOverlay_;
		public unsafe Com.Amap.Api.Maps.Model.BuildingOverlay AddBuildingOverlay ()
		{
			if (id_addBuildingOverlay_ == IntPtr.Zero)
				id_addBuildingOverlay_ = JNIEnv.GetMethodID (class_ref, "addBuildingOverlay", "()Lcom/amap/api/maps/model/BuildingOverlay;");
			return global::Java.Lang.Object.GetObject<Com.Amap.Api.Maps.Model.BuildingOverlay> (JNIEnv.CallObjectMethod (Handle, id_addBuildingOverlay_), JniHandleOwnership.TransferLocalRef);
		}

		IntPtr id_addCircle_Lcom_amap_api_maps_model_CircleOptions_;
		public unsafe Com.Amap.Api.Maps.Model.Circle AddCircle (Com.Amap.Api.Maps.Model.CircleOptions p0)
		{
			if (id_addCircle_Lcom_amap_api_maps_model_CircleOptions_ == IntPtr.Zero)
				id_addCircle_Lcom_amap_api_maps_model_CircleOptions_ = JNIEnv.GetMethodID (class_ref, "addCircle", "(Lcom/amap/api/maps/model/CircleOptions;)Lcom/amap/api/maps/model/Circle;");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			return global::Java.Lang.Object.GetObject<Com.Amap.Api.Maps.Model.Circle> (JNIEnv.CallObjectMethod (Handle, id_addCircle_Lcom_amap_api_maps_model_CircleOptions_, __args), JniHandleOwnership.TransferLocalRef);
		}

		IntPtr id_addCrossVector_Lcom_amap_api_maps_model_CrossOverlayOptions_;
		public unsafe Com.Amap.Api.Maps.Model.CrossOverlay AddCrossVector (Com.Amap.Api.Maps.Model.CrossOverlayOptions p0)
		{
			if (id_addCrossVector_Lcom_amap_api_maps_model_CrossOverlayOptions_ == IntPtr.Zero)
				id_addCrossVector_Lcom_amap_api_maps_model_CrossOverlayOptions_ = JNIEnv.GetMethodID (class_ref, "addCrossVector", "(Lcom/amap/api/maps/model/CrossOverlayOptions;)Lcom/amap/api/maps/model/CrossOverlay;");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			return global::Java.Lang.Object.GetObject<Com.Amap.Api.Maps.Model.CrossOverlay> (JNIEnv.CallObjectMethod (Handle, id_addCrossVector_Lcom_amap_api_maps_model_CrossOverlayOptions_, __args), JniHandleOwnership.TransferLocalRef);
		}

		IntPtr id_CamerInfo_get;
		public unsafe Com.Amap.Api.Maps.Model.AMapCameraInfo CamerInfo {
			get {
				if (id_CamerInfo_get == IntPtr.Zero)
					id_CamerInfo_get = JNIEnv.GetMethodID (class_ref, "getCamerInfo", "()Lcom/amap/api/maps/model/AMapCameraInfo;");
				return global::Java.Lang.Object.GetObject<Com.Amap.Api.Maps.Model.AMapCameraInfo> (JNIEnv.CallObjectMethod (Handle, id_CamerInfo_get), JniHandleOwnership.TransferLocalRef);
			}
		}

		IntPtr id_CameraAngle_get;
		public unsafe float CameraAngle {
			get {
				if (id_CameraAngle_get == IntPtr.Zero)
					id_CameraAngle_get = JNIEnv.GetMethodID (class_ref, "getCameraAngle", "()F");
				return JNIEnv.CallFloatMethod (Handle, id_CameraAngle_get);
			}
		}

		IntPtr id_CameraPosition_get;
		public unsafe Com.Amap.Api.Maps.Model.CameraPosition CameraPosition {
			get {
				if (id_CameraPosition_get == IntPtr.Zero)
					id_CameraPosition_get = JNIEnv.GetMethodID (class_ref, "getCameraPosition", "()Lcom/amap/api/maps/model/CameraPosition;");
				return global::Java.Lang.Object.GetObject<Com.Amap.Api.Maps.Model.CameraPosition> (JNIEnv.CallObjectMethod (Handle, id_CameraPosition_get), JniHandleOwnership.TransferLocalRef);
			}
		}

		IntPtr id_CurrentWorldVectorMapStyle_get;
		public unsafe string CurrentWorldVectorMapStyle {
			get {
				if (id_CurrentWorldVectorMapStyle_get == IntPtr.Zero)
					id_CurrentWorldVectorMapStyle_get = JNIEnv.GetMethodID (class_ref, "getCurrentWorldVectorMapStyle", "()Ljava/lang/String;");
				return JNIEnv.GetString (JNIEnv.CallObjectMethod (Handle, id_CurrentWorldVectorMapStyle_get), JniHandleOwnership.TransferLocalRef);
			}
		}

		IntPtr id_GlOverlayMgrPtr_get;
		public unsafe long GlOverlayMgrPtr {
			get {
				if (id_GlOverlayMgrPtr_get == IntPtr.Zero)
					id_GlOverlayMgrPtr_get = JNIEnv.GetMethodID (class_ref, "getGlOverlayMgrPtr", "()J");
				return JNIEnv.CallLongMethod (Handle, id_GlOverlayMgrPtr_get);
			}
		}

		IntPtr id_IndoorEnabled_get;
		IntPtr id_IndoorEnabled_set;
		public unsafe bool IndoorEnabled {
			get {
				if (id_IndoorEnabled_get == IntPtr.Zero)
					id_IndoorEnabled_get = JNIEnv.GetMethodID (class_ref, "isIndoorEnabled", "()Z");
				return JNIEnv.CallBooleanMethod (Handle, id_IndoorEnabled_get);
			}
			set {
				if (id_IndoorEnabled_set == IntPtr.Zero)
					id_IndoorEnabled_set = JNIEnv.GetMethodID (class_ref, "setIndoorEnabled", "(Z)V");
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (value);
				JNIEnv.CallVoidMethod (Handle, id_IndoorEnabled_set, __args);
			}
		}

		IntPtr id_InfoWindowAnimationManager_get;
		public unsafe Com.Amap.Api.Maps.InfoWindowAnimationManager InfoWindowAnimationManager {
			get {
				if (id_InfoWindowAnimationManager_get == IntPtr.Zero)
					id_InfoWindowAnimationManager_get = JNIEnv.GetMethodID (class_ref, "getInfoWindowAnimationManager", "()Lcom/amap/api/maps/InfoWindowAnimationManager;");
				return global::Java.Lang.Object.GetObject<Com.Amap.Api.Maps.InfoWindowAnimationManager> (JNIEnv.CallObjectMethod (Handle, id_InfoWindowAnimationManager_get), JniHandleOwnership.TransferLocalRef);
			}
		}

		IntPtr id_IsMaploaded_get;
		public unsafe bool IsMaploaded {
			get {
				if (id_IsMaploaded_get == IntPtr.Zero)
					id_IsMaploaded_get = JNIEnv.GetMethodID (class_ref, "isMaploaded", "()Z");
				return JNIEnv.CallBooleanMethod (Handle, id_IsMaploaded_get);
			}
		}

		IntPtr id_MainHandler_get;
		public unsafe Android.OS.Handler MainHandler {
			get {
				if (id_MainHandler_get == IntPtr.Zero)
					id_MainHandler_get = JNIEnv.GetMethodID (class_ref, "getMainHandler", "()Landroid/os/Handler;");
				return global::Java.Lang.Object.GetObject<Android.OS.Handler> (JNIEnv.CallObjectMethod (Handle, id_MainHandler_get), JniHandleOwnership.TransferLocalRef);
			}
		}

		IntPtr id_MapContentApprovalNumber_get;
		public unsafe string MapContentApprovalNumber {
			get {
				if (id_MapContentApprovalNumber_get == IntPtr.Zero)
					id_MapContentApprovalNumber_get = JNIEnv.GetMethodID (class_ref, "getMapContentApprovalNumber", "()Ljava/lang/String;");
				return JNIEnv.GetString (JNIEnv.CallObjectMethod (Handle, id_MapContentApprovalNumber_get), JniHandleOwnership.TransferLocalRef);
			}
		}

		IntPtr id_MapHeight_get;
		public unsafe int MapHeight {
			get {
				if (id_MapHeight_get == IntPtr.Zero)
					id_MapHeight_get = JNIEnv.GetMethodID (class_ref, "getMapHeight", "()I");
				return JNIEnv.CallIntMethod (Handle, id_MapHeight_get);
			}
		}

		IntPtr id_MapScreenMarkers_get;
		public unsafe IList<Com.Amap.Api.Maps.Model.Marker> MapScreenMarkers {
			get {
				if (id_MapScreenMarkers_get == IntPtr.Zero)
					id_MapScreenMarkers_get = JNIEnv.GetMethodID (class_ref, "getMapScreenMarkers", "()Ljava/util/List;");
				return global::Android.Runtime.JavaList<Com.Amap.Api.Maps.Model.Marker>.FromJniHandle (JNIEnv.CallObjectMethod (Handle, id_MapScreenMarkers_get), JniHandleOwnership.TransferLocalRef);
			}
		}

		IntPtr id_MapTextZIndex_get;
		IntPtr id_MapTextZIndex_set;
		public unsafe int MapTextZIndex {
			get {
				if (id_MapTextZIndex_get == IntPtr.Zero)
					id_MapTextZIndex_get = JNIEnv.GetMethodID (class_ref, "getMapTextZIndex", "()I");
				return JNIEnv.CallIntMethod (Handle, id_MapTextZIndex_get);
			}
			set {
				if (id_MapTextZIndex_set == IntPtr.Zero)
					id_MapTextZIndex_set = JNIEnv.GetMethodID (class_ref, "setMapTextZIndex", "(I)V");
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (value);
				JNIEnv.CallVoidMethod (Handle, id_MapTextZIndex_set, __args);
			}
		}

		IntPtr id_MapType_get;
		IntPtr id_MapType_set;
		public unsafe int MapType {
			get {
				if (id_MapType_get == IntPtr.Zero)
					id_MapType_get = JNIEnv.GetMethodID (class_ref, "getMapType", "()I");
				return JNIEnv.CallIntMethod (Handle, id_MapType_get);
			}
			set {
				if (id_MapType_set == IntPtr.Zero)
					id_MapType_set = JNIEnv.GetMethodID (class_ref, "setMapType", "(I)V");
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (value);
				JNIEnv.CallVoidMethod (Handle, id_MapType_set, __args);
			}
		}

		IntPtr id_MapWidth_get;
		public unsafe int MapWidth {
			get {
				if (id_MapWidth_get == IntPtr.Zero)
					id_MapWidth_get = JNIEnv.GetMethodID (class_ref, "getMapWidth", "()I");
				return JNIEnv.CallIntMethod (Handle, id_MapWidth_get);
			}
		}

		IntPtr id_MaxZoomLevel_get;
		IntPtr id_MaxZoomLevel_set;
		public unsafe float MaxZoomLevel {
			get {
				if (id_MaxZoomLevel_get == IntPtr.Zero)
					id_MaxZoomLevel_get = JNIEnv.GetMethodID (class_ref, "getMaxZoomLevel", "()F");
				return JNIEnv.CallFloatMethod (Handle, id_MaxZoomLevel_get);
			}
			set {
				if (id_MaxZoomLevel_set == IntPtr.Zero)
					id_MaxZoomLevel_set = JNIEnv.GetMethodID (class_ref, "setMaxZoomLevel", "(F)V");
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (value);
				JNIEnv.CallVoidMethod (Handle, id_MaxZoomLevel_set, __args);
			}
		}

		IntPtr id_MinZoomLevel_get;
		IntPtr id_MinZoomLevel_set;
		public unsafe float MinZoomLevel {
			get {
				if (id_MinZoomLevel_get == IntPtr.Zero)
					id_MinZoomLevel_get = JNIEnv.GetMethodID (class_ref, "getMinZoomLevel", "()F");
				return JNIEnv.CallFloatMethod (Handle, id_MinZoomLevel_get);
			}
			set {
				if (id_MinZoomLevel_set == IntPtr.Zero)
					id_MinZoomLevel_set = JNIEnv.GetMethodID (class_ref, "setMinZoomLevel", "(F)V");
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (value);
				JNIEnv.CallVoidMethod (Handle, id_MinZoomLevel_set, __args);
			}
		}

		IntPtr id_MyLocation_get;
		public unsafe Android.Locations.Location MyLocation {
			get {
				if (id_MyLocation_get == IntPtr.Zero)
					id_MyLocation_get = JNIEnv.GetMethodID (class_ref, "getMyLocation", "()Landroid/location/Location;");
				return global::Java.Lang.Object.GetObject<Android.Locations.Location> (JNIEnv.CallObjectMethod (Handle, id_MyLocation_get), JniHandleOwnership.TransferLocalRef);
			}
		}

		IntPtr id_MyLocationEnabled_get;
		IntPtr id_MyLocationEnabled_set;
		public unsafe bool MyLocationEnabled {
			get {
				if (id_MyLocationEnabled_get == IntPtr.Zero)
					id_MyLocationEnabled_get = JNIEnv.GetMethodID (class_ref, "isMyLocationEnabled", "()Z");
				return JNIEnv.CallBooleanMethod (Handle, id_MyLocationEnabled_get);
			}
			set {
				if (id_MyLocationEnabled_set == IntPtr.Zero)
					id_MyLocationEnabled_set = JNIEnv.GetMethodID (class_ref, "setMyLocationEnabled", "(Z)V");
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (value);
				JNIEnv.CallVoidMethod (Handle, id_MyLocationEnabled_set, __args);
			}
		}

		IntPtr id_MyLocationStyle_get;
		IntPtr id_MyLocationStyle_set;
		public unsafe Com.Amap.Api.Maps.Model.MyLocationStyle MyLocationStyle {
			get {
				if (id_MyLocationStyle_get == IntPtr.Zero)
					id_MyLocationStyle_get = JNIEnv.GetMethodID (class_ref, "getMyLocationStyle", "()Lcom/amap/api/maps/model/MyLocationStyle;");
				return global::Java.Lang.Object.GetObject<Com.Amap.Api.Maps.Model.MyLocationStyle> (JNIEnv.CallObjectMethod (Handle, id_MyLocationStyle_get), JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (id_MyLocationStyle_set == IntPtr.Zero)
					id_MyLocationStyle_set = JNIEnv.GetMethodID (class_ref, "setMyLocationStyle", "(Lcom/amap/api/maps/model/MyLocationStyle;)V");
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (value);
				JNIEnv.CallVoidMethod (Handle, id_MyLocationStyle_set, __args);
			}
		}

		IntPtr id_NativeEngineID_get;
		public unsafe int NativeEngineID {
			get {
				if (id_NativeEngineID_get == IntPtr.Zero)
					id_NativeEngineID_get = JNIEnv.GetMethodID (class_ref, "getNativeEngineID", "()I");
				return JNIEnv.CallIntMethod (Handle, id_NativeEngineID_get);
			}
		}

		IntPtr id_NativeMapController_get;
		public unsafe long NativeMapController {
			get {
				if (id_NativeMapController_get == IntPtr.Zero)
					id_NativeMapController_get = JNIEnv.GetMethodID (class_ref, "getNativeMapController", "()J");
				return JNIEnv.CallLongMethod (Handle, id_NativeMapController_get);
			}
		}

		IntPtr id_RenderMode_get;
		IntPtr id_RenderMode_set;
		public unsafe int RenderMode {
			get {
				if (id_RenderMode_get == IntPtr.Zero)
					id_RenderMode_get = JNIEnv.GetMethodID (class_ref, "getRenderMode", "()I");
				return JNIEnv.CallIntMethod (Handle, id_RenderMode_get);
			}
			set {
				if (id_RenderMode_set == IntPtr.Zero)
					id_RenderMode_set = JNIEnv.GetMethodID (class_ref, "setRenderMode", "(I)V");
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (value);
				JNIEnv.CallVoidMethod (Handle, id_RenderMode_set, __args);
			}
		}

		IntPtr id_SX_get;
		public unsafe int SX {
			get {
				if (id_SX_get == IntPtr.Zero)
					id_SX_get = JNIEnv.GetMethodID (class_ref, "getSX", "()I");
				return JNIEnv.CallIntMethod (Handle, id_SX_get);
			}
		}

		IntPtr id_SY_get;
		public unsafe int SY {
			get {
				if (id_SY_get == IntPtr.Zero)
					id_SY_get = JNIEnv.GetMethodID (class_ref, "getSY", "()I");
				return JNIEnv.CallIntMethod (Handle, id_SY_get);
			}
		}

		IntPtr id_SatelliteImageApprovalNumber_get;
		public unsafe string SatelliteImageApprovalNumber {
			get {
				if (id_SatelliteImageApprovalNumber_get == IntPtr.Zero)
					id_SatelliteImageApprovalNumber_get = JNIEnv.GetMethodID (class_ref, "getSatelliteImageApprovalNumber", "()Ljava/lang/String;");
				return JNIEnv.GetString (JNIEnv.CallObjectMethod (Handle, id_SatelliteImageApprovalNumber_get), JniHandleOwnership.TransferLocalRef);
			}
		}

		IntPtr id_ScalePerPixel_get;
		public unsafe float ScalePerPixel {
			get {
				if (id_ScalePerPixel_get == IntPtr.Zero)
					id_ScalePerPixel_get = JNIEnv.GetMethodID (class_ref, "getScalePerPixel", "()F");
				return JNIEnv.CallFloatMethod (Handle, id_ScalePerPixel_get);
			}
		}

		IntPtr id_setAMapGestureListener_Lcom_amap_api_maps_model_AMapGestureListener_;
		public unsafe void SetAMapGestureListener (Com.Amap.Api.Maps.Model.IAMapGestureListener p0)
		{
			if (id_setAMapGestureListener_Lcom_amap_api_maps_model_AMapGestureListener_ == IntPtr.Zero)
				id_setAMapGestureListener_Lcom_amap_api_maps_model_AMapGestureListener_ = JNIEnv.GetMethodID (class_ref, "setAMapGestureListener", "(Lcom/amap/api/maps/model/AMapGestureListener;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod (Handle, id_setAMapGestureListener_Lcom_amap_api_maps_model_AMapGestureListener_, __args);
		}

		IntPtr id_setCenterToPixel_II;
		public unsafe void SetCenterToPixel (int p0, int p1)
		{
			if (id_setCenterToPixel_II == IntPtr.Zero)
				id_setCenterToPixel_II = JNIEnv.GetMethodID (class_ref, "setCenterToPixel", "(II)V");
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			JNIEnv.CallVoidMethod (Handle, id_setCenterToPixel_II, __args);
		}

		IntPtr id_setConstructingRoadEnable_Z;
		public unsafe void SetConstructingRoadEnable (bool p0)
		{
			if (id_setConstructingRoadEnable_Z == IntPtr.Zero)
				id_setConstructingRoadEnable_Z = JNIEnv.GetMethodID (class_ref, "setConstructingRoadEnable", "(Z)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod (Handle, id_setConstructingRoadEnable_Z, __args);
		}

		IntPtr id_setCustomMapStyle_Lcom_amap_api_maps_model_CustomMapStyleOptions_;
		public unsafe void SetCustomMapStyle (Com.Amap.Api.Maps.Model.CustomMapStyleOptions p0)
		{
			if (id_setCustomMapStyle_Lcom_amap_api_maps_model_CustomMapStyleOptions_ == IntPtr.Zero)
				id_setCustomMapStyle_Lcom_amap_api_maps_model_CustomMapStyleOptions_ = JNIEnv.GetMethodID (class_ref, "setCustomMapStyle", "(Lcom/amap/api/maps/model/CustomMapStyleOptions;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod (Handle, id_setCustomMapStyle_Lcom_amap_api_maps_model_CustomMapStyleOptions_, __args);
		}

		IntPtr id_setCustomMapStyleID_Ljava_lang_String_;
		public unsafe void SetCustomMapStyleID (string p0)
		{
			if (id_setCustomMapStyleID_Ljava_lang_String_ == IntPtr.Zero)
				id_setCustomMapStyleID_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setCustomMapStyleID", "(Ljava/lang/String;)V");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (native_p0);
			try {
				JNIEnv.CallVoidMethod (Handle, id_setCustomMapStyleID_Ljava_lang_String_, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		IntPtr id_setCustomMapStylePath_Ljava_lang_String_;
		public unsafe void SetCustomMapStylePath (string p0)
		{
			if (id_setCustomMapStylePath_Ljava_lang_String_ == IntPtr.Zero)
				id_setCustomMapStylePath_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setCustomMapStylePath", "(Ljava/lang/String;)V");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (native_p0);
			try {
				JNIEnv.CallVoidMethod (Handle, id_setCustomMapStylePath_Ljava_lang_String_, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		IntPtr id_setCustomRenderer_Lcom_amap_api_maps_CustomRenderer_;
		public unsafe void SetCustomRenderer (Com.Amap.Api.Maps.ICustomRenderer p0)
		{
			if (id_setCustomRenderer_Lcom_amap_api_maps_CustomRenderer_ == IntPtr.Zero)
				id_setCustomRenderer_Lcom_amap_api_maps_CustomRenderer_ = JNIEnv.GetMethodID (class_ref, "setCustomRenderer", "(Lcom/amap/api/maps/CustomRenderer;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod (Handle, id_setCustomRenderer_Lcom_amap_api_maps_CustomRenderer_, __args);
		}

		IntPtr id_setCustomTextureResourcePath_Ljava_lang_String_;
		public unsafe void SetCustomTextureResourcePath (string p0)
		{
			if (id_setCustomTextureResourcePath_Ljava_lang_String_ == IntPtr.Zero)
				id_setCustomTextureResourcePath_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setCustomTextureResourcePath", "(Ljava/lang/String;)V");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (native_p0);
			try {
				JNIEnv.CallVoidMethod (Handle, id_setCustomTextureResourcePath_Ljava_lang_String_, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		IntPtr id_setIndoorBuildingInfo_Lcom_amap_api_maps_model_IndoorBuildingInfo_;
		public unsafe void SetIndoorBuildingInfo (Com.Amap.Api.Maps.Model.IndoorBuildingInfo p0)
		{
			if (id_setIndoorBuildingInfo_Lcom_amap_api_maps_model_IndoorBuildingInfo_ == IntPtr.Zero)
				id_setIndoorBuildingInfo_Lcom_amap_api_maps_model_IndoorBuildingInfo_ = JNIEnv.GetMethodID (class_ref, "setIndoorBuildingInfo", "(Lcom/amap/api/maps/model/IndoorBuildingInfo;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod (Handle, id_setIndoorBuildingInfo_Lcom_amap_api_maps_model_IndoorBuildingInfo_, __args);
		}

		IntPtr id_setInfoWindowAdapter_Lcom_amap_api_maps_AMap_CommonInfoWindowAdapter_;
		public unsafe void SetInfoWindowAdapter (Com.Amap.Api.Maps.AMap.ICommonInfoWindowAdapter p0)
		{
			if (id_setInfoWindowAdapter_Lcom_amap_api_maps_AMap_CommonInfoWindowAdapter_ == IntPtr.Zero)
				id_setInfoWindowAdapter_Lcom_amap_api_maps_AMap_CommonInfoWindowAdapter_ = JNIEnv.GetMethodID (class_ref, "setInfoWindowAdapter", "(Lcom/amap/api/maps/AMap$CommonInfoWindowAdapter;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod (Handle, id_setInfoWindowAdapter_Lcom_amap_api_maps_AMap_CommonInfoWindowAdapter_, __args);
		}

		IntPtr id_setInfoWindowAdapter_Lcom_amap_api_maps_AMap_InfoWindowAdapter_;
		public unsafe void SetInfoWindowAdapter (Com.Amap.Api.Maps.AMap.IInfoWindowAdapter p0)
		{
			if (id_setInfoWindowAdapter_Lcom_amap_api_maps_AMap_InfoWindowAdapter_ == IntPtr.Zero)
				id_setInfoWindowAdapter_Lcom_amap_api_maps_AMap_InfoWindowAdapter_ = JNIEnv.GetMethodID (class_ref, "setInfoWindowAdapter", "(Lcom/amap/api/maps/AMap$InfoWindowAdapter;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod (Handle, id_setInfoWindowAdapter_Lcom_amap_api_maps_AMap_InfoWindowAdapter_, __args);
		}

		IntPtr id_setLoadOfflineData_Z;
		public unsafe void SetLoadOfflineData (bool p0)
		{
			if (id_setLoadOfflineData_Z == IntPtr.Zero)
				id_setLoadOfflineData_Z = JNIEnv.GetMethodID (class_ref, "setLoadOfflineData", "(Z)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod (Handle, id_setLoadOfflineData_Z, __args);
		}

		IntPtr id_setLocationSource_Lcom_amap_api_maps_LocationSource_;
		public unsafe void SetLocationSource (Com.Amap.Api.Maps.ILocationSource p0)
		{
			if (id_setLocationSource_Lcom_amap_api_maps_LocationSource_ == IntPtr.Zero)
				id_setLocationSource_Lcom_amap_api_maps_LocationSource_ = JNIEnv.GetMethodID (class_ref, "setLocationSource", "(Lcom/amap/api/maps/LocationSource;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod (Handle, id_setLocationSource_Lcom_amap_api_maps_LocationSource_, __args);
		}

		IntPtr id_setMapCustomEnable_Z;
		public unsafe void SetMapCustomEnable (bool p0)
		{
			if (id_setMapCustomEnable_Z == IntPtr.Zero)
				id_setMapCustomEnable_Z = JNIEnv.GetMethodID (class_ref, "setMapCustomEnable", "(Z)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod (Handle, id_setMapCustomEnable_Z, __args);
		}

		IntPtr id_setMapLanguage_Ljava_lang_String_;
		public unsafe void SetMapLanguage (string p0)
		{
			if (id_setMapLanguage_Ljava_lang_String_ == IntPtr.Zero)
				id_setMapLanguage_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setMapLanguage", "(Ljava/lang/String;)V");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (native_p0);
			try {
				JNIEnv.CallVoidMethod (Handle, id_setMapLanguage_Ljava_lang_String_, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		IntPtr id_setMapStatusLimits_Lcom_amap_api_maps_model_LatLngBounds_;
		public unsafe void SetMapStatusLimits (Com.Amap.Api.Maps.Model.LatLngBounds p0)
		{
			if (id_setMapStatusLimits_Lcom_amap_api_maps_model_LatLngBounds_ == IntPtr.Zero)
				id_setMapStatusLimits_Lcom_amap_api_maps_model_LatLngBounds_ = JNIEnv.GetMethodID (class_ref, "setMapStatusLimits", "(Lcom/amap/api/maps/model/LatLngBounds;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod (Handle, id_setMapStatusLimits_Lcom_amap_api_maps_model_LatLngBounds_, __args);
		}

		IntPtr id_setMapTextEnable_Z;
		public unsafe void SetMapTextEnable (bool p0)
		{
			if (id_setMapTextEnable_Z == IntPtr.Zero)
				id_setMapTextEnable_Z = JNIEnv.GetMethodID (class_ref, "setMapTextEnable", "(Z)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod (Handle, id_setMapTextEnable_Z, __args);
		}

		IntPtr id_setMaskLayerParams_IIIIIJ;
		public unsafe void SetMaskLayerParams (int p0, int p1, int p2, int p3, int p4, long p5)
		{
			if (id_setMaskLayerParams_IIIIIJ == IntPtr.Zero)
				id_setMaskLayerParams_IIIIIJ = JNIEnv.GetMethodID (class_ref, "setMaskLayerParams", "(IIIIIJ)V");
			JValue* __args = stackalloc JValue [6];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			__args [2] = new JValue (p2);
			__args [3] = new JValue (p3);
			__args [4] = new JValue (p4);
			__args [5] = new JValue (p5);
			JNIEnv.CallVoidMethod (Handle, id_setMaskLayerParams_IIIIIJ, __args);
		}

		IntPtr id_SkyHeight_get;
		public unsafe float SkyHeight {
			get {
				if (id_SkyHeight_get == IntPtr.Zero)
					id_SkyHeight_get = JNIEnv.GetMethodID (class_ref, "getSkyHeight", "()F");
				return JNIEnv.CallFloatMethod (Handle, id_SkyHeight_get);
			}
		}

		IntPtr id_TerrainApprovalNumber_get;
		public unsafe string TerrainApprovalNumber {
			get {
				if (id_TerrainApprovalNumber_get == IntPtr.Zero)
					id_TerrainApprovalNumber_get = JNIEnv.GetMethodID (class_ref, "getTerrainApprovalNumber", "()Ljava/lang/String;");
				return JNIEnv.GetString (JNIEnv.CallObjectMethod (Handle, id_TerrainApprovalNumber_get), JniHandleOwnership.TransferLocalRef);
			}
		}

		IntPtr id_TouchPoiEnable_get;
		IntPtr id_TouchPoiEnable_set;
		public unsafe bool TouchPoiEnable {
			get {
				if (id_TouchPoiEnable_get == IntPtr.Zero)
					id_TouchPoiEnable_get = JNIEnv.GetMethodID (class_ref, "isTouchPoiEnable", "()Z");
				return JNIEnv.CallBooleanMethod (Handle, id_TouchPoiEnable_get);
			}
			set {
				if (id_TouchPoiEnable_set == IntPtr.Zero)
					id_TouchPoiEnable_set = JNIEnv.GetMethodID (class_ref, "setTouchPoiEnable", "(Z)V");
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (value);
				JNIEnv.CallVoidMethod (Handle, id_TouchPoiEnable_set, __args);
			}
		}

		IntPtr id_TrafficEnabled_get;
		IntPtr id_TrafficEnabled_set;
		public unsafe bool TrafficEnabled {
			get {
				if (id_TrafficEnabled_get == IntPtr.Zero)
					id_TrafficEnabled_get = JNIEnv.GetMethodID (class_ref, "isTrafficEnabled", "()Z");
				return JNIEnv.CallBooleanMethod (Handle, id_TrafficEnabled_get);
			}
			set {
				if (id_TrafficEnabled_set == IntPtr.Zero)
					id_TrafficEnabled_set = JNIEnv.GetMethodID (class_ref, "setTrafficEnabled", "(Z)V");
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (value);
				JNIEnv.CallVoidMethod (Handle, id_TrafficEnabled_set, __args);
			}
		}

		IntPtr id_View_get;
		public unsafe Android.Views.View View {
			get {
				if (id_View_get == IntPtr.Zero)
					id_View_get = JNIEnv.GetMethodID (class_ref, "getView", "()Landroid/view/View;");
				return global::Java.Lang.Object.GetObject<Android.Views.View> (JNIEnv.CallObjectMethod (Handle, id_View_get), JniHandleOwnership.TransferLocalRef);
			}
		}

		IntPtr id_WorldVectorMapLanguage_get;
		public unsafe string WorldVectorMapLanguage {
			get {
				if (id_WorldVectorMapLanguage_get == IntPtr.Zero)
					id_WorldVectorMapLanguage_get = JNIEnv.GetMethodID (class_ref, "getWorldVectorMapLanguage", "()Ljava/lang/String;");
				return JNIEnv.GetString (JNIEnv.CallObjectMethod (Handle, id_WorldVectorMapLanguage_get), JniHandleOwnership.TransferLocalRef);
			}
		}

		IntPtr id_WorldVectorMapStyle_get;
		IntPtr id_WorldVectorMapStyle_set;
		public unsafe string WorldVectorMapStyle {
			get {
				if (id_WorldVectorMapStyle_get == IntPtr.Zero)
					id_WorldVectorMapStyle_get = JNIEnv.GetMethodID (class_ref, "getWorldVectorMapStyle", "()Ljava/lang/String;");
				return JNIEnv.GetString (JNIEnv.CallObjectMethod (Handle, id_WorldVectorMapStyle_get), JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (id_WorldVectorMapStyle_set == IntPtr.Zero)
					id_WorldVectorMapStyle_set = JNIEnv.GetMethodID (class_ref, "setWorldVectorMapStyle", "(Ljava/lang/String;)V");
				IntPtr native_value = JNIEnv.NewString (value);
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_value);
				try {
					JNIEnv.CallVoidMethod (Handle, id_WorldVectorMapStyle_set, __args);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}
	}
}
