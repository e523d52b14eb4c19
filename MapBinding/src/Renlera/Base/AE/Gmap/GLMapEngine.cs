/*
 * Wraps the Java class registered as com/renlera/base/ae/gmap/GLMapEngine so managed code can call
 * it, and lets Java calls reach managed overrides. Each member shown works in two directions. A
 * public virtual property or method calls into Java through the _members table, naming its target
 * by a "name.descriptor" id. A static n_ method is the entry point Java uses when that member is
 * dispatched to managed code. It finds the managed peer for the incoming handle and calls the same
 * virtual member. The Get…Handler methods named in each RegisterAttribute create that entry-point
 * delegate on first request and cache it in a static cb_ field.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Renlera.Base.AE.Gmap {
	[global::Android.Runtime.RegisterAttribute ("com/renlera/base/ae/gmap/GLMapEngine", DoNotGenerateAcw=true)]
	public partial class GLMapEngine : global::Java.Lang.Object, global::Com.Renlera.Amap.Api.Mapcore.IGLMapEngine, global::Com.Renlera.Base.Amap.Mapcore.IAMapEngineCallback, global::Com.Renlera.Base.Amap.Mapcore.Maploader.NetworkState.INetworkChangeListener {
		static Delegate? cb_addMessage_Lcom_renlera_amap_mapcore_AbstractCameraUpdateMessage_Z;
		static Delegate? cb_addNativeOverlay_III;
		static Delegate? cb_addOverlayTexture_ILandroid_graphics_Bitmap_II;
		static Delegate? cb_addOverlayTexture_ILcom_renlera_base_ae_gmap_gloverlay_GLTextureProperty_;
		static Delegate? cb_canStopMapRender_I;
		static Delegate? cb_cancelAllAMapDownload;
		static Delegate? cb_cancelRequireMapData_Ljava_lang_Object_;
		static Delegate? cb_changeSurface_II;
		static Delegate? cb_clearAllMessages_I;
		static Delegate? cb_clearAnimations_IZ;
		static Delegate? cb_clearAnimations_IZI;
		static Delegate? cb_createAMapEngineWithFrame_Lcom_renlera_base_ae_gmap_GLMapEngine_MapViewInitParam_;
		static Delegate? cb_createAMapInstance_Lcom_renlera_base_ae_gmap_GLMapEngine_InitParam_;
		static Delegate? cb_createOverlay_II;
		static Delegate? cb_destroyAMapEngine;
		static Delegate? cb_finishDownLoad_IJ;
		static Delegate? cb_generateRequestId;
		static Delegate? cb_getCurTileIDs_IarrayI;
		static Delegate? cb_getEngineIDWithGestureInfo_Lcom_renlera_base_ae_gmap_gesture_EAMapPlatformGestureInfo_;
		static Delegate? cb_getEngineIDWithType_I;
		static Delegate? cb_getGlOverlayMgrPtr_I;
		static Delegate? cb_getIsProcessBuildingMark_I;
		static Delegate? cb_getLabelBuffer_IIII;
		static Delegate? cb_getMapDataTaskIsCancel_IJ;
		static Delegate? cb_getMapModeState_IZ;
		static Delegate? cb_getMapState_I;
		static Delegate? cb_getMapStateInstance_I;
		static Delegate? cb_getNativeMapController_I;
		static Delegate? cb_getNewMapState_I;
		static Delegate? cb_getOverlayBundle_I;
		static Delegate? cb_getScreenShot_IIIII;
		static Delegate? cb_getSrvViewStateBoolValue_II;
		static Delegate? cb_initMapOpenLayer_Ljava_lang_String_;
		static Delegate? cb_initNativeTexture_I;
		static Delegate? cb_interruptAnimation;
		static Delegate? cb_isEngineCreated_I;
		static Delegate? cb_isInMapAction_I;
		static Delegate? cb_isInMapAnimation_I;
		static Delegate? cb_netCancel_IJI;
		static Delegate? cb_netError_IJII;
		static Delegate? cb_netStop_IJI;
		static Delegate? cb_networkStateChanged_Landroid_content_Context_;
		static Delegate? cb_onClearCache_I;
		static Delegate? cb_onMapRender_II;
		static Delegate? cb_popRendererState;
		static Delegate? cb_pushRendererState;
		static Delegate? cb_putResourceData_IarrayB;
		static Delegate? cb_receiveNetData_IJarrayBI;
		static Delegate? cb_releaseNetworkState;
		static Delegate? cb_reloadMapResource_ILjava_lang_String_I;
		static Delegate? cb_removeNativeAllOverlay_I;
		static Delegate? cb_removeNativeOverlay_ILjava_lang_String_;
		static Delegate? cb_renderAMap;
		static Delegate? cb_requireCharBitmap_III;
		static Delegate? cb_requireCharsWidths_IarrayIII;
		static Delegate? cb_requireMapData_IarrayB;
		static Delegate? cb_requireMapDataAsyn_IarrayB;
		static Delegate? cb_requireMapRender_III;
		static Delegate? cb_requireMapResource_ILjava_lang_String_;
		static Delegate? cb_setAllContentEnable_IZ;
		static Delegate? cb_setBackgroundTexture_IarrayB;
		static Delegate? cb_setBuildingEnable_IZ;
		static Delegate? cb_setBuildingTextureEnable_IZ;
		static Delegate? cb_setCustomStyleData_IarrayBarrayB;
		static Delegate? cb_setCustomStyleTexture_IarrayB;
		static Delegate? cb_setCustomThirdLayerStyle_ILjava_lang_String_;
		static Delegate? cb_setHighlightSubwayEnable_IZ;
		static Delegate? cb_setIndoorBuildingToBeActive_ILjava_lang_String_ILjava_lang_String_;
		static Delegate? cb_setIndoorEnable_IZ;
		static Delegate? cb_setInternaltexture_IarrayBI;
		static Delegate? cb_setLabelEnable_IZ;
		static Delegate? cb_setMapListener_Lcom_renlera_base_amap_mapcore_interfaces_IAMapListener_;
		static Delegate? cb_setMapLoaderToTask_IJLcom_renlera_base_amap_mapcore_maploader_AMapLoader_;
		static Delegate? cb_setMapModeAndStyle_IIIIZZarrayLcom_renlera_base_ae_gmap_style_StyleItem_;
		static Delegate? cb_setMapOpenLayerEnable_Z;
		static Delegate? cb_setMapState_ILcom_renlera_base_ae_gmap_GLMapState_;
		static Delegate? cb_setMapState_ILcom_renlera_base_ae_gmap_GLMapState_Z;
		static Delegate? cb_setNativeMapModeAndStyle_IIIIZZarrayLcom_renlera_base_ae_gmap_style_StyleItem_;
		static Delegate? cb_setNaviLabelEnable_IZII;
		static Delegate? cb_setOfflineDataEnable_IZ;
		static Delegate? cb_setOvelayBundle_ILcom_renlera_base_ae_gmap_gloverlay_GLOverlayBundle_;
		static Delegate? cb_setParamater_IIIIII;
		static Delegate? cb_setProjectionCenter_III;
		static Delegate? cb_setRoadArrowEnable_IZ;
		static Delegate? cb_setServiceViewRect_IIIIIII;
		static Delegate? cb_setSimple3DEnable_IZ;
		static Delegate? cb_setSkyTexture_IarrayB;
		static Delegate? cb_setSrvViewStateBoolValue_IIZ;
		static Delegate? cb_setStyleChangeGradualEnable_IZ;
		static Delegate? cb_setTrafficEnable_IZ;
		static Delegate? cb_setTrafficStyleWithTextureData_IarrayB;
		static Delegate? cb_setVectorOverlayPath_Ljava_lang_String_;
		static Delegate? cb_startCheckEngineRenderComplete;
		static Delegate? cb_startMapSlidAnim_ILandroid_graphics_Point_FF;
		static Delegate? cb_startPivotZoomRotateAnim_ILandroid_graphics_Point_FII;
		static Delegate? cb_updateNativeArrowOverlay_ILjava_lang_String_arrayIarrayIIIIFIIIZ;
		/// <summary>
		/// This is a WeakReference, so whatever it points to is not kept alive by this engine
		/// instance.
		/// </summary>
		WeakReference? weak_implementor_SetMapListener;

		/// <summary>
		/// Returns the JNI class handle of the Java peer type held by _members. Internal static
		/// code can use it without an instance.
		/// </summary>
		internal static IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// The runtime uses this to wrap a Java object that already exists. transfer says whether
		/// the new wrapper takes over the given JNI reference or only borrows it.
		/// </summary>
		protected GLMapEngine (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Caches the delegate Java uses to read AnimateionsCount. It stays null until
		/// GetGetAnimateionsCountHandler first runs.
		/// </summary>
		static Delegate? cb_getAnimateionsCount;
#pragma warning disable 0169
		/// <summary>
		/// The runtime finds this method by the name given in the property's RegisterAttribute. It
		/// must keep returning a delegate whose shape matches the "()I" descriptor: two pointers
		/// in, an int out.
		/// </summary>
		static Delegate GetGetAnimateionsCountHandler ()
		{
			// Creates the wrapper only on the first request. Later calls return the cached
			// delegate, so each registration shares one instance.
			if (cb_getAnimateionsCount == null)
				cb_getAnimateionsCount = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetAnimateionsCount);
			return cb_getAnimateionsCount;
		}

		/// <summary>
		/// Java calls this with its environment pointer and the receiver's handle. DoNotTransfer
		/// leaves that handle owned by the Java caller, so resolving the peer does not release it.
		/// </summary>
		static int n_GetAnimateionsCount (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.AE.Gmap.GLMapEngine> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Reads the virtual property, so a managed subclass override produces the value handed
			// back to Java.
			return __this.AnimateionsCount;
		}
#pragma warning restore 0169
#pragma warning disable 0649 // warning CS0649: Field 'materialize' is never assigned to, and will always have its default value 'null'
		/// <summary>
		/// The int is read straight from the Java method getAnimateionsCount. Nothing is cached on
		/// the managed side, so each read makes a JNI call.
		/// </summary>
		public unsafe virtual int AnimateionsCount {
			[global::Android.Runtime.RegisterAttribute ("getAnimateionsCount", "()I", "GetGetAnimateionsCountHandler")]
 			get {
				// The id joins the Java method name and its JNI descriptor. "()I" means no
				// parameters and an int result, and both parts must match the Java declaration for
				// the lookup to succeed.
				const string __id = "getAnimateionsCount.()I";

				try {
					// InvokeVirtual makes a virtual call when the instance's type is this class
					// and a non-virtual one otherwise. That lets an override that calls base reach
					// the Java code without looping back into itself. Null is passed because the
					// method takes no arguments.
					var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
					return __rm;
				} finally {
				}
			}
		}
#pragma warning restore 0649

		/// <summary>
		/// Caches the delegate for the getCloneMapState entry point. Like the other cb_ fields, it
		/// is filled lazily by its handler getter.
		/// </summary>
		static Delegate? cb_getCloneMapState;
#pragma warning disable 0169
		static Delegate GetGetCloneMapStateHandler ()
		{
			if (cb_getCloneMapState == null)
				cb_getCloneMapState = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetCloneMapState);
			return cb_getCloneMapState;
		}

		/// <summary>
		/// Converts the managed GLMapState returned by the property into a new local JNI reference.
		/// The Java caller receives that reference as the method's return value.
		/// </summary>
		static IntPtr n_GetCloneMapState (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.AE.Gmap.GLMapEngine> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.CloneMapState);
		}
#pragma warning restore 0169
#pragma warning disable 0649 // warning CS0649: Field 'materialize' is never assigned to, and will always have its default value 'null'
		public unsafe virtual global::Com.Renlera.Base.AE.Gmap.GLMapState? CloneMapState {
			[global::Android.Runtime.RegisterAttribute ("getCloneMapState", "()Lcom/renlera/base/ae/gmap/GLMapState;", "GetGetCloneMapStateHandler")]
 			get {
				const string __id = "getCloneMapState.()Lcom/renlera/base/ae/gmap/GLMapState;";

				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					// TransferLocalRef lets the returned wrapper take ownership of the local
					// reference from the call. Without it, that reference would stay held until
					// the JNI frame ends.
					return global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.AE.Gmap.GLMapState> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}
#pragma warning restore 0649

		static Delegate? cb_getContext;
#pragma warning disable 0169
		static Delegate GetGetContextHandler ()
		{
			if (cb_getContext == null)
				cb_getContext = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetContext);
			return cb_getContext;
		}

		/// <summary>
		/// Same pattern as n_GetCloneMapState, but it returns an Android Context to Java.
		/// </summary>
		static IntPtr n_GetContext (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.AE.Gmap.GLMapEngine> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.Context);
		}
#pragma warning restore 0169
#pragma warning disable 0649 // warning CS0649: Field 'materialize' is never assigned to, and will always have its default value 'null'
		/// <summary>
		/// The Context comes from the Java object on each read. The binding does not store it.
		/// </summary>
		public unsafe virtual global::Android.Content.Context? Context {
			[global::Android.Runtime.RegisterAttribute ("getContext", "()Landroid/content/Context;", "GetGetContextHandler")]
 			get {
				const string __id = "getContext.()Landroid/content/Context;";

				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					// The object handle is resolved to a managed Context wrapper, and that wrapper
					// takes ownership of the local reference.
					return global::Java.Lang.Object.GetObject<global::Android.Content.Context> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}
#pragma warning restore 0649

		static Delegate? cb_isNetworkConnected;
#pragma warning disable 0169
		static Delegate GetIsNetworkConnectedHandler ()
		{
			if (cb_isNetworkConnected == null)
				cb_isNetworkConnected = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsNetworkConnected);
			return cb_isNetworkConnected;
		}

		/// <summary>
		/// Java's boolean result ("Z") maps directly to a C# bool, so no conversion step is needed
		/// in either direction.
		/// </summary>
		static bool n_IsNetworkConnected (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.AE.Gmap.GLMapEngine> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.IsNetworkConnected;
		}
#pragma warning restore 0169
#pragma warning disable 0649 // warning CS0649: Field 'materialize' is never assigned to, and will always have its default value 'null'
		public unsafe virtual bool IsNetworkConnected {
			[global::Android.Runtime.RegisterAttribute ("isNetworkConnected", "()Z", "GetIsNetworkConnectedHandler")]
 			get {
				const string __id = "isNetworkConnected.()Z";

				try {
					// InvokeVirtualBooleanMethod matches the "()Z" descriptor. Calling a different
					// Invoke variant than the descriptor declares would fail the call.
					var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
					return __rm;
				} finally {
				}
			}
		}
#pragma warning restore 0649

		static Delegate? cb_getNativeInstance;
#pragma warning disable 0169
		static Delegate GetGetNativeInstanceHandler ()
		{
			if (cb_getNativeInstance == null)
				cb_getNativeInstance = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_J) n_GetNativeInstance);
			return cb_getNativeInstance;
		}

		/// <summary>
		/// The long returned here maps to the Java "J" (64-bit) return type.
		/// </summary>
		static long n_GetNativeInstance (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.AE.Gmap.GLMapEngine> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.NativeInstance;
		}
#pragma warning restore 0169
#pragma warning disable 0649 // warning CS0649: Field 'materialize' is never assigned to, and will always have its default value 'null'
		/// <summary>
		/// The 64-bit value is passed through as is. This binding gives it no meaning.
		/// </summary>
		public unsafe virtual long NativeInstance {
			[global::Android.Runtime.RegisterAttribute ("getNativeInstance", "()J", "GetGetNativeInstanceHandler")]
 			get {
				const string __id = "getNativeInstance.()J";

				try {
					var __rm = _members.InstanceMethods.InvokeVirtualInt64Method (__id, this, null);
					return __rm;
				} finally {
				}
			}
		}
#pragma warning restore 0649

		static Delegate? cb_getSkyBoxImages;
#pragma warning disable 0169
		static Delegate GetGetSkyBoxImagesHandler ()
		{
			if (cb_getSkyBoxImages == null)
				cb_getSkyBoxImages = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetSkyBoxImages);
			return cb_getSkyBoxImages;
		}

		/// <summary>
		/// JavaList converts the managed list into a java.util.List and returns a local handle to
		/// it. That handle becomes the return value of the Java call.
		/// </summary>
		static IntPtr n_GetSkyBoxImages (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.AE.Gmap.GLMapEngine> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JavaList<global::Com.Amap.Api.Maps.Model.BitmapDescriptor>.ToLocalJniHandle (__this.SkyBoxImages);
		}
#pragma warning restore 0169
#pragma warning disable 0649 // warning CS0649: Field 'materialize' is never assigned to, and will always have its default value 'null'
		/// <summary>
		/// The descriptor returns a raw java.util.List. The BitmapDescriptor element type exists
		/// only on the managed side and is not enforced by the JNI signature.
		/// </summary>
		public unsafe virtual global::System.Collections.Generic.IList<global::Com.Amap.Api.Maps.Model.BitmapDescriptor>? SkyBoxImages {
			[global::Android.Runtime.RegisterAttribute ("getSkyBoxImages", "()Ljava/util/List;", "GetGetSkyBoxImagesHandler")]
 			get {
				const string __id = "getSkyBoxImages.()Ljava/util/List;";

				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					// FromJniHandle wraps the Java list as an IList of BitmapDescriptor and takes
					// ownership of the local reference. Elements are converted to that type when
					// they are accessed.
					return JavaList<global::Com.Amap.Api.Maps.Model.BitmapDescriptor>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}
#pragma warning restore 0649

		static Delegate? cb_getStateMessage;
#pragma warning disable 0169
		static Delegate GetGetStateMessageHandler ()
		{
			if (cb_getStateMessage == null)
				cb_getStateMessage = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetStateMessage);
			return cb_getStateMessage;
		}

		/// <summary>
		/// Returns the property's AbstractCameraUpdateMessage to Java as a new local reference.
		/// </summary>
		static IntPtr n_GetStateMessage (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.AE.Gmap.GLMapEngine> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.StateMessage);
		}
#pragma warning restore 0169
#pragma warning disable 0649 // warning CS0649: Field 'materialize' is never assigned to, and will always have its default value 'null'
		public unsafe virtual global::Com.Renlera.Amap.Mapcore.AbstractCameraUpdateMessage? StateMessage {
			[global::Android.Runtime.RegisterAttribute ("getStateMessage", "()Lcom/renlera/amap/mapcore/AbstractCameraUpdateMessage;", "GetGetStateMessageHandler")]
 			get {
				const string __id = "getStateMessage.()Lcom/renlera/amap/mapcore/AbstractCameraUpdateMessage;";

				try {
					// The Java method returns a plain object reference. It becomes a typed managed
					// wrapper on the next line.
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					return global::Java.Lang.Object.GetObject<global::Com.Renlera.Amap.Mapcore.AbstractCameraUpdateMessage> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}
#pragma warning restore 0649

		static Delegate? cb_getStateMessageCount;
#pragma warning disable 0169
		static Delegate GetGetStateMessageCountHandler ()
		{
			if (cb_getStateMessageCount == null)
				cb_getStateMessageCount = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetStateMessageCount);
			return cb_getStateMessageCount;
		}

		/// <summary>
		/// Forwards the count from the managed property to Java unchanged.
		/// </summary>
		static int n_GetStateMessageCount (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.AE.Gmap.GLMapEngine> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.StateMessageCount;
		}
#pragma warning restore 0169
#pragma warning disable 0649 // warning CS0649: Field 'materialize' is never assigned to, and will always have its default value 'null'
		public unsafe virtual int StateMessageCount {
			[global::Android.Runtime.RegisterAttribute ("getStateMessageCount", "()I", "GetGetStateMessageCountHandler")]
 			get {
				const string __id = "getStateMessageCount.()I";

				try {
					var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
					return __rm;
				} finally {
				}
			}
		}
#pragma warning restore 0649

		static Delegate? cb_getStorageInitParam;
#pragma warning disable 0169
		static Delegate GetGetStorageInitParamHandler ()
		{
			if (cb_getStorageInitParam == null)
				cb_getStorageInitParam = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetStorageInitParam);
			return cb_getStorageInitParam;
		}

		/// <summary>
		/// Hands the InitStorageParam from the managed property back to Java as a local reference.
		/// </summary>
		static IntPtr n_GetStorageInitParam (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.AE.Gmap.GLMapEngine> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.StorageInitParam);
		}
#pragma warning restore 0169
#pragma warning disable 0649 // warning CS0649: Field 'materialize' is never assigned to, and will always have its default value 'null'
		/// <summary>
		/// Each read calls getStorageInitParam in Java. Two reads may yield two wrapper lookups for
		/// the same Java object.
		/// </summary>
		public unsafe virtual global::Com.Renlera.Base.AE.Gmap.Bean.InitStorageParam? StorageInitParam {
			[global::Android.Runtime.RegisterAttribute ("getStorageInitParam", "()Lcom/renlera/base/ae/gmap/bean/InitStorageParam;", "GetGetStorageInitParamHandler")]
 			get {
				const string __id = "getStorageInitParam.()Lcom/renlera/base/ae/gmap/bean/InitStorageParam;";

				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					return global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.AE.Gmap.Bean.InitStorageParam> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}
#pragma warning restore 0649

		static Delegate? cb_getTerrainTileProvider;
#pragma warning disable 0169
		static Delegate GetGetTerrainTileProviderHandler ()
		{
			if (cb_getTerrainTileProvider == null)
				cb_getTerrainTileProvider = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetTerrainTileProvider);
			return cb_getTerrainTileProvider;
		}

		/// <summary>
		/// Hands the TileProviderInner from the managed property to Java as a local reference.
		/// </summary>
		static IntPtr n_GetTerrainTileProvider (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.AE.Gmap.GLMapEngine> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.TerrainTileProvider);
		}
#pragma warning restore 0169
#pragma warning disable 0649 // warning CS0649: Field 'materialize' is never assigned to, and will always have its default value 'null'
		public unsafe virtual global::Com.Renlera.Base.AE.Gmap.Bean.TileProviderInner? TerrainTileProvider {
			[global::Android.Runtime.RegisterAttribute ("getTerrainTileProvider", "()Lcom/renlera/base/ae/gmap/bean/TileProviderInner;", "GetGetTerrainTileProviderHandler")]
 			get {
				const string __id = "getTerrainTileProvider.()Lcom/renlera/base/ae/gmap/bean/TileProviderInner;";

				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					return global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.AE.Gmap.Bean.TileProviderInner> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}
#pragma warning restore 0649

		static Delegate? cb_getUserAgent;
#pragma warning disable 0169
		static Delegate GetGetUserAgentHandler ()
		{
			if (cb_getUserAgent == null)
				cb_getUserAgent = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetUserAgent);
			return cb_getUserAgent;
		}

		/// <summary>
		/// JNIEnv.NewString makes a new Java string from the managed UserAgent value. Java receives
		/// its local reference as the result.
		/// </summary>
		static IntPtr n_GetUserAgent (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.AE.Gmap.GLMapEngine> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.NewString (__this.UserAgent);
		}
#pragma warning restore 0169
#pragma warning disable 0649 // warning CS0649: Field 'materialize' is never assigned to, and will always have its default value 'null'
		public unsafe virtual string? UserAgent {
			[global::Android.Runtime.RegisterAttribute ("getUserAgent", "()Ljava/lang/String;", "GetGetUserAgentHandler")]
 			get {
				const string __id = "getUserAgent.()Ljava/lang/String;";

				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					// GetString copies the Java string into a managed string. TransferLocalRef
					// then releases the local reference once the copy is made.
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}
#pragma warning restore 0649

		/// <summary>
		/// Caches the entry-point delegate for OnIndoorBuildingActivity, whose descriptor "(I[B)V"
		/// takes an int and a byte array and returns nothing.
		/// </summary>
		static Delegate? cb_OnIndoorBuildingActivity_IarrayB;
#pragma warning disable 0169
		static Delegate GetOnIndoorBuildingActivity_IarrayBHandler ()
		{
			if (cb_OnIndoorBuildingActivity_IarrayB == null)
				cb_OnIndoorBuildingActivity_IarrayB = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPIL_V) n_OnIndoorBuildingActivity_IarrayB);
			return cb_OnIndoorBuildingActivity_IarrayB;
		}

		/// <summary>
		/// Java calls this when its OnIndoorBuildingActivity dispatch reaches a managed override.
		/// p0 arrives as a plain int, and the byte array arrives as a JNI handle.
		/// </summary>
		static void n_OnIndoorBuildingActivity_IarrayB (IntPtr jnienv, IntPtr native__this, int p0, IntPtr native_p1)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.AE.Gmap.GLMapEngine> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// GetArray copies the Java byte array into a new managed array. The managed override
			// therefore works on a copy, not on Java's storage.
			byte[]? p1 = (byte[]?) JNIEnv.GetArray (native_p1, JniHandleOwnership.DoNotTransfer, typeof (byte));
			__this.OnIndoorBuildingActivity (p0, p1);
			// Copies the managed array back into the Java array after the call, so any bytes the
			// override changed are seen by the Java caller. When p1 is null there is nothing to
			// copy.
			if (p1 != null)
				JNIEnv.CopyArray (p1, native_p1);
		}
#pragma warning restore 0169

#pragma warning disable 0649 // warning CS0649: Field 'materialize' is never assigned to, and will always have its default value 'null'
		[global::Android.Runtime.RegisterAttribute ("OnIndoorBuildingActivity", "(I[B)V", "GetOnIndoorBuildingActivity_IarrayBHandler")]
		public unsafe virtual void OnIndoorBuildingActivity (int p0, byte[]? p1)
		{
			const string __id = "OnIndoorBuildingActivity.(I[B)V";
			// NewArray makes a Java byte array holding a copy of p1. Java then works on that copy,
			// not on the managed array itself.
			IntPtr native_p1 = JNIEnv.NewArray (p1);
			try {
				// Two slots, in descriptor order: slot 0 is the int, slot 1 is the array handle.
				// Reordering them would pass the wrong types to Java.
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (p0);
				__args [1] = new JniArgumentValue (native_p1);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// After the Java call returns, its array is copied back into p1 so that changes
				// made on the Java side reach the managed caller. The local reference is then
				// deleted. Both steps are skipped when p1 is null.
				if (p1 != null) {
					JNIEnv.CopyArray (native_p1, p1);
					JNIEnv.DeleteLocalRef (native_p1);
				}

				// Keeps p1 reachable until the copy-back has finished.
				GC.KeepAlive (p1);
			}
		}
#pragma warning restore 0649

		/// <summary>
		/// Caches the entry-point delegate for addGestureMessage, whose descriptor takes an int, a
		/// gesture message object, a boolean and two ints.
		/// </summary>
		static Delegate? cb_addGestureMessage_ILcom_renlera_base_amap_mapcore_message_AbstractGestureMapMessage_ZII;
#pragma warning disable 0169
		static Delegate GetAddGestureMessage_ILcom_renlera_base_amap_mapcore_message_AbstractGestureMapMessage_ZIIHandler ()
		{
			if (cb_addGestureMessage_ILcom_renlera_base_amap_mapcore_message_AbstractGestureMapMessage_ZII == null)
				cb_addGestureMessage_ILcom_renlera_base_amap_mapcore_message_AbstractGestureMapMessage_ZII = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPILZII_V) n_AddGestureMessage_ILcom_renlera_base_amap_mapcore_message_AbstractGestureMapMessage_ZII);
			return cb_addGestureMessage_ILcom_renlera_base_amap_mapcore_message_AbstractGestureMapMessage_ZII;
		}

		/// <summary>
		/// Java calls this when a managed override of addGestureMessage must run. The four
		/// primitive arguments arrive already in managed form, and only the message needs
		/// converting.
		/// </summary>
		static void n_AddGestureMessage_ILcom_renlera_base_amap_mapcore_message_AbstractGestureMapMessage_ZII (IntPtr jnienv, IntPtr native__this, int p0, IntPtr native_p1, bool p2, int p3, int p4)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.AE.Gmap.GLMapEngine> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Resolves the Java message handle to its managed wrapper, reusing an existing peer or
			// creating one. DoNotTransfer is used because the reference belongs to the Java
			// caller.
			var p1 = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.Amap.Mapcore.Message.AbstractGestureMapMessage> (native_p1, JniHandleOwnership.DoNotTransfer)!;
			__this.AddGestureMessage (p0, p1, p2, p3, p4);
		}
#pragma warning restore 0169

#pragma warning disable 0649 // warning CS0649: Field 'materialize' is never assigned to, and will always have its default value 'null'
		/// <summary>
		/// Passes the call straight to Java addGestureMessage. No argument is checked or changed on
		/// the managed side.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute ("addGestureMessage", "(ILcom/renlera/base/amap/mapcore/message/AbstractGestureMapMessage;ZII)V", "GetAddGestureMessage_ILcom_renlera_base_amap_mapcore_message_AbstractGestureMapMessage_ZIIHandler")]
		public unsafe virtual void AddGestureMessage (int p0, global::Com.Renlera.Base.Amap.Mapcore.Message.AbstractGestureMapMessage? p1, bool p2, int p3, int p4)
		{
			const string __id = "addGestureMessage.(ILcom/renlera/base/amap/mapcore/message/AbstractGestureMapMessage;ZII)V";
			try {
				// Five slots follow the descriptor "(ILcom/...;ZII)V" in order: an int, an object,
				// a boolean, then two ints.
				JniArgumentValue* __args = stackalloc JniArgumentValue [5];
				__args [0] = new JniArgumentValue (p0);
				// A null message is sent as IntPtr.Zero, which Java receives as null. Otherwise
				// the wrapper's existing handle is passed without making a new reference.
				__args [1] = new JniArgumentValue ((p1 is null) ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
				__args [2] = new JniArgumentValue (p2);
				__args [3] = new JniArgumentValue (p3);
				__args [4] = new JniArgumentValue (p4);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Keeps the message wrapper reachable until the JNI call returns, so its handle
				// stays valid while Java uses it.
				GC.KeepAlive (p1);
			}
		}
#pragma warning restore 0649

		/// <summary>
		/// Caches the entry-point delegate for addGroupAnimation. Its descriptor takes two ints, a
		/// float, four ints and a CancelableCallback.
		/// </summary>
		static Delegate? cb_addGroupAnimation_IIFIIIILcom_amap_api_maps_AMap_CancelableCallback_;
#pragma warning disable 0169
		static Delegate GetAddGroupAnimation_IIFIIIILcom_amap_api_maps_AMap_CancelableCallback_Handler ()
		{
			if (cb_addGroupAnimation_IIFIIIILcom_amap_api_maps_AMap_CancelableCallback_ == null)
				cb_addGroupAnimation_IIFIIIILcom_amap_api_maps_AMap_CancelableCallback_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPIIFIIIIL_V) n_AddGroupAnimation_IIFIIIILcom_amap_api_maps_AMap_CancelableCallback_);
			return cb_addGroupAnimation_IIFIIIILcom_amap_api_maps_AMap_CancelableCallback_;
		}

		/// <summary>
		/// The eight Java arguments arrive in descriptor order. The float p2 is the only non-int
		/// primitive, and only the callback handle needs resolving to a managed object.
		/// </summary>
		static void n_AddGroupAnimation_IIFIIIILcom_amap_api_maps_AMap_CancelableCallback_ (IntPtr jnienv, IntPtr native__this, int p0, int p1, float p2, int p3, int p4, int p5, int p6, IntPtr native_p7)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.AE.Gmap.GLMapEngine> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Resolves the callback handle through the ICancelableCallback interface type. Any
			// Java object implementing the Java interface can be wrapped this way.
			var p7 = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.AMap.ICancelableCallback> (native_p7, JniHandleOwnership.DoNotTransfer)!;
			__this.AddGroupAnimation (p0, p1, p2, p3, p4, p5, p6, p7);
		}
#pragma warning restore 0169

#pragma warning disable 0649 // warning CS0649: Field 'materialize' is never assigned to, and will always have its default value 'null'
		/// <summary>
		/// In the descriptor, AMap$CancelableCallback is the JNI form of the nested type
		/// CancelableCallback inside AMap.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute ("addGroupAnimation", "(IIFIIIILcom/amap/api/maps/AMap$CancelableCallback;)V", "GetAddGroupAnimation_IIFIIIILcom_amap_api_maps_AMap_CancelableCallback_Handler")]
		public unsafe virtual void AddGroupAnimation (int p0, int p1, float p2, int p3, int p4, int p5, int p6, global::Com.Amap.Api.Maps.AMap.ICancelableCallback? p7)
		{
			const string __id = "addGroupAnimation.(IIFIIIILcom/amap/api/maps/AMap$CancelableCallback;)V";
			try {
				// Eight slots are filled in the same order as the descriptor. Their types must
				// match it exactly, or Java would read the values as the wrong types.
				JniArgumentValue* __args = stackalloc JniArgumentValue [8];
				__args [0] = new JniArgumentValue (p0);
				__args [1] = new JniArgumentValue (p1);
				__args [2] = new JniArgumentValue (p2);
				__args [3] = new JniArgumentValue (p3);
				__args [4] = new JniArgumentValue (p4);
				__args [5] = new JniArgumentValue (p5);
				__args [6] = new JniArgumentValue (p6);
				// A null callback is sent as IntPtr.Zero, which Java receives as null. Otherwise
				// the wrapper's handle is passed through.
				__args [7] = new JniArgumentValue (p7 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p7).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Keeps the callback wrapper alive until the call returns. This stops it from
				// being collected while Java still holds its handle for the call.
				GC.KeepAlive (p7);
			}
		}
#pragma warning restore 0649
	}
}
