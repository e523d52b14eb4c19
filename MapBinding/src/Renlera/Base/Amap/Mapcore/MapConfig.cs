/*
 * Wraps a Java map-configuration object as the C# type MapConfig, which also implements
 * IMapConfig. Almost every property and method reads or writes the Java object through the one
 * shared _members cache, using the __id strings as lookup keys. Calls run two ways. C# callers
 * reach Java through the InstanceMethods invokers. When Java calls a method on an object whose
 * class comes from a C# subclass, the static n_ callbacks run instead; each Register attribute
 * names the Get...Handler that builds its callback. The class keeps no instance fields, so each
 * read asks the Java object again, and local references are released as each call finishes.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Renlera.Base.Amap.Mapcore {
    /// <summary>
    /// DoNotGenerateAcw means no new Java class is emitted for MapConfig itself, because the
    /// attribute points the wrapper at the existing Java class with this JNI name. C# subclasses
    /// still get their own Java classes, and those are what reach the n_ callbacks below.
    /// </summary>
    [global::Android.Runtime.Register ("com/renlera/base/amap/mapcore/MapConfig", DoNotGenerateAcw=true)]
    public class MapConfig : global::Java.Lang.Object, global::Com.Renlera.Amap.Mapcore.Interfaces.IMapConfig {
        /// <summary>
        /// A single cache shared by every instance. It resolves the Java class from its JNI name
        /// once and keeps method IDs keyed by the __id strings below. Each __id must match the Java
        /// method's name and JNI signature exactly, or the lookup fails when that member is first
        /// called rather than when the type loads.
        /// </summary>
        static readonly JniPeerMembers _members = new XAPeerMembers ("com/renlera/base/amap/mapcore/MapConfig", typeof (MapConfig));

        /// <summary>
        /// Raw class handle for other code in this assembly. It reads the same cached class
        /// reference as ThresholdClass, so the two always agree.
        /// </summary>
        internal static IntPtr class_ref {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        [global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
        public override global::Java.Interop.JniPeerMembers JniPeerMembers {
            // Returning the class-level cache lets the base Java.Lang.Object code resolve members
            // against this Java class rather than against a base class's cache. A subclass
            // inherits this value unless it overrides the property.
            get { return _members; }
        }

        [global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
        protected override IntPtr ThresholdClass {
            // ThresholdClass and ThresholdType mark the type boundary the runtime checks for calls
            // made through this wrapper. The check decides whether a call may dispatch virtually
            // in Java or must go directly to the MapConfig implementation because the object is a
            // C# subclass.
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        [global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
        protected override global::System.Type ThresholdType {
            // Reports the managed type that _members was built for, which is MapConfig. Comparing
            // an instance's runtime type against it tells the runtime whether the instance is a
            // subclass.
            get { return _members.ManagedPeerType; }
        }

        /// <summary>
        /// Wraps a Java object that already exists, as when the runtime builds a C# peer for an
        /// object coming out of Java. No Java constructor runs here. The transfer value decides
        /// whether the wrapper adopts javaReference or leaves it with its current owner.
        /// </summary>
        protected MapConfig (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }

        /// <summary>
        /// Creates a new Java object through the Java constructor with the JNI signature (Z)V,
        /// passing p0 as its one boolean. The base call starts the wrapper with a zero handle and
        /// DoNotTransfer, so the wrapper owns nothing until the body assigns a handle.
        /// </summary>
        [global::Android.Runtime.Register (".ctor", "(Z)V", "")]
        public unsafe MapConfig (bool p0) : base (global::System.IntPtr.Zero, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)
        {
            const string __id = "(Z)V";

            // A handle that is already set means a Java peer was attached before this body ran.
            // This happens, for instance, when Java constructed the object and the runtime is now
            // running the C# constructor for it. Building a second Java object here would leave
            // the wrapper pointing at a different object from the one Java holds.
            if (((global::Java.Lang.Object) this).Handle != global::System.IntPtr.Zero)
                return;

            try {
                // One-slot argument buffer on the stack, valid only for this call. The same
                // pointer must go to both StartCreateInstance and FinishCreateInstance so that
                // both steps see the same argument.
                global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
                // JniArgumentValue stores p0 as a JNI boolean, the Z in the (Z)V signature.
                __args [0] = new global::Java.Interop.JniArgumentValue (p0);
                // Passing GetType() instead of typeof(MapConfig) makes a C# subclass get allocated
                // as its own Java class. That is what lets Java route its overridden methods back
                // into C# through the n_ callbacks.
                var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), __args);
                // The new object arrives as a local reference. TransferLocalRef lets SetHandle
                // keep a lasting reference of its own and release the local one, which would
                // otherwise become invalid once the current JNI frame ends.
                SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
                // Finishes construction with the same signature and arguments. Splitting
                // allocation from the constructor call is what lets a subclass object be allocated
                // as its own Java class while still running this (Z)V constructor of MapConfig.
                _members.InstanceMethods.FinishCreateInstance (__id, this, __args);
            } finally {
            }
        }
        /// <summary>
        /// Each cb_ field caches the delegate built by its matching Get...Handler method, and stays
        /// null until the runtime first asks for that handler. The runtime does this when it
        /// registers native methods for a C# subclass, so each field is filled at most once and
        /// then reused.
        /// </summary>
        static System.Delegate cb_isAbroadEnable;
        static System.Delegate cb_setAbroadEnable_Z;
        static System.Delegate cb_getAbroadState;
        static System.Delegate cb_setAbroadState_I;
        static System.Delegate cb_getAnchorX;
        static System.Delegate cb_setAnchorX_I;
        static System.Delegate cb_getAnchorY;
        static System.Delegate cb_setAnchorY_I;
        static System.Delegate cb_isBuildingEnable;
        static System.Delegate cb_setBuildingEnable_Z;
        static System.Delegate cb_getChangeGridRatio;
        static System.Delegate cb_getChangeRatio;
        static System.Delegate cb_getChangedCounter;
        static System.Delegate cb_getCustomBackgroundColor;
        static System.Delegate cb_setCustomBackgroundColor_I;
        static System.Delegate cb_isCustomStyleEnable;
        static System.Delegate cb_setCustomStyleEnable_Z;
        static System.Delegate cb_getCustomStyleID;
        static System.Delegate cb_setCustomStyleID_Ljava_lang_String_;
        static System.Delegate cb_getCustomStylePath;
        static System.Delegate cb_setCustomStylePath_Ljava_lang_String_;
        static System.Delegate cb_getCustomTextureResourcePath;
        static System.Delegate cb_setCustomTextureResourcePath_Ljava_lang_String_;
        static System.Delegate cb_getGeoRectangle;
        static System.Delegate cb_getGridX;
        static System.Delegate cb_getGridY;
        static System.Delegate cb_isIndoorEnable;
        static System.Delegate cb_setIndoorEnable_Z;
        static System.Delegate cb_isBearingChanged;
        static System.Delegate cb_isHideLogoEnable;
        static System.Delegate cb_isMapStateChange;
        static System.Delegate cb_isNeedUpdateZoomControllerState;
        static System.Delegate cb_isSetLimitZoomLevel;
        static System.Delegate cb_isTiltChanged;
        static System.Delegate cb_isZoomChanged;
        static System.Delegate cb_getLimitLatLngBounds;
        static System.Delegate cb_setLimitLatLngBounds_Lcom_amap_api_maps_model_LatLngBounds_;
        static System.Delegate cb_isMapEnable;
        static System.Delegate cb_setMapEnable_Z;
        static System.Delegate cb_getMapGeoCenter;
        static System.Delegate cb_getMapHeight;
        static System.Delegate cb_setMapHeight_I;
        static System.Delegate cb_getMapLanguage;
        static System.Delegate cb_setMapLanguage_Ljava_lang_String_;
        static System.Delegate cb_getMapStyleMode;
        static System.Delegate cb_setMapStyleMode_I;
        static System.Delegate cb_getMapStyleState;
        static System.Delegate cb_setMapStyleState_I;
        static System.Delegate cb_getMapStyleTime;
        static System.Delegate cb_setMapStyleTime_I;
        static System.Delegate cb_isMapTextEnable;
        static System.Delegate cb_setMapTextEnable_Z;
        static System.Delegate cb_getMapWidth;
        static System.Delegate cb_setMapWidth_I;
        static System.Delegate cb_getMapZoomScale;
        static System.Delegate cb_setMapZoomScale_F;
        static System.Delegate cb_getMaxZoomLevel;
        static System.Delegate cb_setMaxZoomLevel_F;
        static System.Delegate cb_getMinZoomLevel;
        static System.Delegate cb_setMinZoomLevel_F;
        static System.Delegate cb_isProFunctionAuthEnable;
        static System.Delegate cb_setProFunctionAuthEnable_Z;
        static System.Delegate cb_getSC;
        static System.Delegate cb_setSC_F;
        static System.Delegate cb_getSR;
        static System.Delegate cb_setSR_F;
        static System.Delegate cb_getSX;
        static System.Delegate cb_setSX_D;
        static System.Delegate cb_getSY;
        static System.Delegate cb_setSY_D;
        static System.Delegate cb_getSZ;
        static System.Delegate cb_setSZ_F;
        static System.Delegate cb_getSkyHeight;
        static System.Delegate cb_setSkyHeight_F;
        static System.Delegate cb_isTerrainEnable;
        static System.Delegate cb_setTerrainEnable_Z;
        static System.Delegate cb_isTouchPoiEnable;
        static System.Delegate cb_setTouchPoiEnable_Z;
        static System.Delegate cb_isTrafficEnabled;
        static System.Delegate cb_setTrafficEnabled_Z;
        static System.Delegate cb_isUseProFunction;
        static System.Delegate cb_setUseProFunction_Z;
        static System.Delegate cb_isWorldMapEnable;
        static System.Delegate cb_setWorldMapEnable_Z;
        static System.Delegate cb_addChangedCounter;
        static System.Delegate cb_getLimitIPoints;
        static System.Delegate cb_getMvpMatrix;
        static System.Delegate cb_getProjectionMatrix;
        static System.Delegate cb_getViewMatrix;
        static System.Delegate cb_resetChangedCounter;
        static System.Delegate cb_resetMinMaxZoomPreference;
        static System.Delegate cb_setGridXY_II;
        static System.Delegate cb_setHideLogoEnble_Z;
        static System.Delegate cb_setLimitIPoints_arrayLcom_renlera_amap_mapcore_IPoint_;
        static System.Delegate cb_updateFinalMatrix;
        static System.Delegate cb_updateMapRectNextFrame_Z;
        // Metadata.xml XPath field reference: path="/api/package[@name='com.renlera.base.amap.mapcore']/class[@name='MapConfig']/field[@name='MAX_ZOOM']"
        [Register ("MAX_ZOOM")]
        public const float MaxZoom = (float) 20;
        // Metadata.xml XPath field reference: path="/api/package[@name='com.renlera.base.amap.mapcore']/class[@name='MapConfig']/field[@name='MAX_ZOOM_INDOOR']"
        [Register ("MAX_ZOOM_INDOOR")]
        public const float MaxZoomIndoor = (float) 20;
        // Metadata.xml XPath field reference: path="/api/package[@name='com.renlera.base.amap.mapcore']/class[@name='MapConfig']/field[@name='MIN_ZOOM']"
        [Register ("MIN_ZOOM")]
        public const float MinZoom = (float) 3;
        // Metadata.xml XPath field reference: path="/api/package[@name='com.renlera.base.amap.mapcore']/class[@name='MapConfig']/field[@name='MSG_ACTION_ONBASEPOICLICK']"
        [Register ("MSG_ACTION_ONBASEPOICLICK")]
        public const int MsgActionOnbasepoiclick = (int) 20;
        // Metadata.xml XPath field reference: path="/api/package[@name='com.renlera.base.amap.mapcore']/class[@name='MapConfig']/field[@name='MSG_ACTION_ONMAPCLICK']"
        [Register ("MSG_ACTION_ONMAPCLICK")]
        public const int MsgActionOnmapclick = (int) 19;
        // Metadata.xml XPath field reference: path="/api/package[@name='com.renlera.base.amap.mapcore']/class[@name='MapConfig']/field[@name='MSG_AUTH_FAILURE']"
        [Register ("MSG_AUTH_FAILURE")]
        public const int MsgAuthFailure = (int) 2;
        // Metadata.xml XPath field reference: path="/api/package[@name='com.renlera.base.amap.mapcore']/class[@name='MapConfig']/field[@name='MSG_CALLBACK_MAPLOADED']"
        [Register ("MSG_CALLBACK_MAPLOADED")]
        public const int MsgCallbackMaploaded = (int) 16;
        // Metadata.xml XPath field reference: path="/api/package[@name='com.renlera.base.amap.mapcore']/class[@name='MapConfig']/field[@name='MSG_CALLBACK_ONTOUCHEVENT']"
        [Register ("MSG_CALLBACK_ONTOUCHEVENT")]
        public const int MsgCallbackOntouchevent = (int) 14;
        // Metadata.xml XPath field reference: path="/api/package[@name='com.renlera.base.amap.mapcore']/class[@name='MapConfig']/field[@name='MSG_CALLBACK_SCREENSHOT']"
        [Register ("MSG_CALLBACK_SCREENSHOT")]
        public const int MsgCallbackScreenshot = (int) 15;
        // Metadata.xml XPath field reference: path="/api/package[@name='com.renlera.base.amap.mapcore']/class[@name='MapConfig']/field[@name='MSG_CAMERAUPDATE_CHANGE']"
        [Register ("MSG_CAMERAUPDATE_CHANGE")]
        public const int MsgCameraupdateChange = (int) 10;
        // Metadata.xml XPath field reference: path="/api/package[@name='com.renlera.base.amap.mapcore']/class[@name='MapConfig']/field[@name='MSG_CAMERAUPDATE_FINISH']"
        [Register ("MSG_CAMERAUPDATE_FINISH")]
        public const int MsgCameraupdateFinish = (int) 11;
        // Metadata.xml XPath field reference: path="/api/package[@name='com.renlera.base.amap.mapcore']/class[@name='MapConfig']/field[@name='MSG_COMPASSVIEW_CHANGESTATE']"
        [Register ("MSG_COMPASSVIEW_CHANGESTATE")]
        public const int MsgCompassviewChangestate = (int) 13;
        // Metadata.xml XPath field reference: path="/api/package[@name='com.renlera.base.amap.mapcore']/class[@name='MapConfig']/field[@name='MSG_INFOWINDOW_UPDATE']"
        [Register ("MSG_INFOWINDOW_UPDATE")]
        public const int MsgInfowindowUpdate = (int) 18;
        // Metadata.xml XPath field reference: path="/api/package[@name='com.renlera.base.amap.mapcore']/class[@name='MapConfig']/field[@name='MSG_TILEOVERLAY_REFRESH']"
        [Register ("MSG_TILEOVERLAY_REFRESH")]
        public const int MsgTileoverlayRefresh = (int) 17;
        // Metadata.xml XPath field reference: path="/api/package[@name='com.renlera.base.amap.mapcore']/class[@name='MapConfig']/field[@name='MSG_ZOOMVIEW_CHANGESTATE']"
        [Register ("MSG_ZOOMVIEW_CHANGESTATE")]
        public const int MsgZoomviewChangestate = (int) 12;
        // Metadata.xml XPath field reference: path="/api/package[@name='com.renlera.base.amap.mapcore']/class[@name='MapConfig']/field[@name='DEFAULT_RATIO']"
        [Register ("DEFAULT_RATIO")]
        public const int DefaultRatio = (int) 1;

        /// <summary>
        /// Named in the Register attribute of AddChangedCounter, so the runtime finds this method
        /// by that name during native-method registration. The first call builds the delegate and
        /// every later call returns the cached one.
        /// </summary>
        static Delegate GetAddChangedCounterHandler ()
        {
            // JNINativeWrapper.CreateDelegate wraps n_AddChangedCounter so that an exception
            // thrown by a managed override is handled at the boundary instead of unwinding through
            // Java's native frame. The _JniMarshal_PP_V type fixes the callback's shape: two
            // pointers in, nothing out.
            if (cb_addChangedCounter == null)
                cb_addChangedCounter = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_V (n_AddChangedCounter));
            return cb_addChangedCounter;
        }

        /// <summary>
        /// Runs when Java calls addChangedCounter on an object whose class comes from a C#
        /// subclass. jnienv and native__this arrive as raw JNI pointers.
        /// </summary>
        static void n_AddChangedCounter (IntPtr jnienv, IntPtr native__this)
        {
            // GetObject finds the C# wrapper already registered for native__this, or makes one.
            // DoNotTransfer is needed because the reference belongs to the JNI call frame, and the
            // wrapper must not release it.
            var __this = global::Java.Lang.Object.GetObject<MapConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // This is a virtual call, so a subclass override runs. If that override calls base,
            // the invoke in AddChangedCounter reaches the Java method instead of arriving back
            // here.
            __this.AddChangedCounter ();
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.renlera.base.amap.mapcore']/class[@name='MapConfig']/method[@name='addChangedCounter' and count(parameter)=0]"
        [Register ("addChangedCounter", "()V", "GetAddChangedCounterHandler")]
        public virtual unsafe void AddChangedCounter ()
        {
            // The __id joins the Java method name and its JNI signature. _members uses the whole
            // string as the key for the cached method ID.
            const string __id = "addChangedCounter.()V";

            try {
                // Null is passed as the argument pointer because the Java method takes no
                // arguments. If this is exactly a MapConfig, InvokeVirtualVoidMethod dispatches
                // virtually. For a C# subclass it calls the MapConfig Java method non-virtually,
                // which keeps a base call from looping back through n_AddChangedCounter. The same
                // rule holds for every Invoke call in this class.
                _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
            } finally {
            }
        }

        /// <summary>
        /// Callback factory for getLimitIPoints. The L in _JniMarshal_PP_L marks an object
        /// reference as the return value, here a Java array.
        /// </summary>
        static Delegate GetGetLimitIPointsHandler ()
        {
            if (cb_getLimitIPoints == null)
                cb_getLimitIPoints = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_L (n_GetLimitIPoints));
            return cb_getLimitIPoints;
        }

        /// <summary>
        /// Java's entry into a subclass override of GetLimitIPoints. It must return a JNI
        /// reference, not a managed array.
        /// </summary>
        static IntPtr n_GetLimitIPoints (IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<MapConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // Builds a new Java array from the IPoint[] the override returns, and its local
            // reference becomes the JNI return value. Java sees the elements' Java peers but never
            // the managed array itself.
            return JNIEnv.NewArray<global::Com.Renlera.Amap.Mapcore.IPoint> (__this.GetLimitIPoints ());
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.renlera.base.amap.mapcore']/class[@name='MapConfig']/method[@name='getLimitIPoints' and count(parameter)=0]"
        [Register ("getLimitIPoints", "()[Lcom/renlera/amap/mapcore/IPoint;", "GetGetLimitIPointsHandler")]
        public virtual unsafe global::Com.Renlera.Amap.Mapcore.IPoint[] GetLimitIPoints ()
        {
            const string __id = "getLimitIPoints.()[Lcom/renlera/amap/mapcore/IPoint;";

            try {
                // InvokeVirtualObjectMethod returns a JniObjectReference holding a local reference
                // to the Java array. Only its Handle is used on the next line.
                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
                // GetArray turns the Java array into a managed IPoint[] with one wrapper per
                // element. TransferLocalRef lets it release the array's local reference during the
                // conversion. Nothing is written back here, so changing the returned array leaves
                // the Java array as it was.
                return (global::Com.Renlera.Amap.Mapcore.IPoint[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Renlera.Amap.Mapcore.IPoint));
            } finally {
            }
        }

        /// <summary>
        /// Factory for the getMvpMatrix callback, built on first request and then reused from
        /// cb_getMvpMatrix.
        /// </summary>
        static Delegate GetGetMvpMatrixHandler ()
        {
            if (cb_getMvpMatrix == null)
                cb_getMvpMatrix = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_L (n_GetMvpMatrix));
            return cb_getMvpMatrix;
        }

        /// <summary>
        /// Java's entry into an override of GetMvpMatrix for a subclass object.
        /// </summary>
        static IntPtr n_GetMvpMatrix (IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<MapConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // NewArray builds a Java float[] from the managed array the override returns, and that
            // array becomes the result of the ()[F call.
            return JNIEnv.NewArray (__this.GetMvpMatrix ());
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.renlera.base.amap.mapcore']/class[@name='MapConfig']/method[@name='getMvpMatrix' and count(parameter)=0]"
        [Register ("getMvpMatrix", "()[F", "GetGetMvpMatrixHandler")]
        public virtual unsafe float[] GetMvpMatrix ()
        {
            // The signature ()[F means no arguments and a Java float array as the result.
            const string __id = "getMvpMatrix.()[F";

            try {
                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
                // Converts the Java float[] into a managed float[] and releases the local
                // reference. The managed array is never copied back, so editing its elements does
                // not change the matrix held by Java.
                return (float[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (float));
            } finally {
            }
        }

        /// <summary>
        /// Factory for the getProjectionMatrix callback. It has the same return shape as the MVP
        /// and view matrix callbacks.
        /// </summary>
        static Delegate GetGetProjectionMatrixHandler ()
        {
            if (cb_getProjectionMatrix == null)
                cb_getProjectionMatrix = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_L (n_GetProjectionMatrix));
            return cb_getProjectionMatrix;
        }

        static IntPtr n_GetProjectionMatrix (IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<MapConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // Builds a Java float[] from the override's projection matrix and returns it to Java
            // as this callback's result.
            return JNIEnv.NewArray (__this.GetProjectionMatrix ());
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.renlera.base.amap.mapcore']/class[@name='MapConfig']/method[@name='getProjectionMatrix' and count(parameter)=0]"
        [Register ("getProjectionMatrix", "()[F", "GetGetProjectionMatrixHandler")]
        public virtual unsafe float[] GetProjectionMatrix ()
        {
            // JNI key for getProjectionMatrix; the ()[F part must match the Java declaration or
            // the lookup fails on first use.
            const string __id = "getProjectionMatrix.()[F";

            try {
                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
                // Follows the same path as GetMvpMatrix: the Java array becomes a managed float[],
                // and the local reference is released as part of the conversion.
                return (float[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (float));
            } finally {
            }
        }

        /// <summary>
        /// Factory for the getViewMatrix callback. The delegate is created once and kept in
        /// cb_getViewMatrix.
        /// </summary>
        static Delegate GetGetViewMatrixHandler ()
        {
            if (cb_getViewMatrix == null)
                cb_getViewMatrix = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_L (n_GetViewMatrix));
            return cb_getViewMatrix;
        }

        static IntPtr n_GetViewMatrix (IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<MapConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // A subclass override's view matrix goes back to Java as a newly built Java float
            // array.
            return JNIEnv.NewArray (__this.GetViewMatrix ());
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.renlera.base.amap.mapcore']/class[@name='MapConfig']/method[@name='getViewMatrix' and count(parameter)=0]"
        [Register ("getViewMatrix", "()[F", "GetGetViewMatrixHandler")]
        public virtual unsafe float[] GetViewMatrix ()
        {
            // JNI key for getViewMatrix, a no-argument method returning float[].
            const string __id = "getViewMatrix.()[F";

            try {
                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
                // Conversion and reference release work as in GetMvpMatrix and
                // GetProjectionMatrix. Each call returns a new managed array, so two reads never
                // share one array.
                return (float[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (float));
            } finally {
            }
        }

        /// <summary>
        /// Factory for the isAbroadEnable callback. The Z in _JniMarshal_PP_Z marks a JNI boolean
        /// as the return value.
        /// </summary>
        static Delegate GetIsAbroadEnableHandler ()
        {
            // The delegate is built only while the cache field is null. Once it is stored, later
            // registrations reuse the same delegate object.
            if (cb_isAbroadEnable == null)
                cb_isAbroadEnable = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_Z (n_IsAbroadEnable));
            return cb_isAbroadEnable;
        }

        /// <summary>
        /// Java's entry into an override of the AbroadEnable getter. It returns the managed bool,
        /// which JNI receives as a boolean.
        /// </summary>
        static bool n_IsAbroadEnable (IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<MapConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.AbroadEnable;
        }

        /// <summary>
        /// Factory for the setAbroadEnable callback. _JniMarshal_PPZ_V takes the two JNI pointers
        /// plus one boolean and returns nothing.
        /// </summary>
        static Delegate GetSetAbroadEnable_ZHandler ()
        {
            if (cb_setAbroadEnable_Z == null)
                cb_setAbroadEnable_Z = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPZ_V (n_SetAbroadEnable_Z));
            return cb_setAbroadEnable_Z;
        }

        /// <summary>
        /// Java's entry into an override of the AbroadEnable setter. p0 arrives already as a C#
        /// bool, so there is no conversion step before the assignment.
        /// </summary>
        static void n_SetAbroadEnable_Z (IntPtr jnienv, IntPtr native__this, bool p0)
        {
            var __this = global::Java.Lang.Object.GetObject<MapConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // Assigning the property calls the virtual setter, so a subclass override receives the
            // value that Java passed.
            __this.AbroadEnable = p0;
        }

        /// <summary>
        /// Each read calls Java isAbroadEnable and each write calls setAbroadEnable. Nothing is
        /// cached in C#, so a read returns whatever the Java object holds at that moment, even if
        /// that differs from the last value set here.
        /// </summary>
        public virtual unsafe bool AbroadEnable {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.renlera.base.amap.mapcore']/class[@name='MapConfig']/method[@name='isAbroadEnable' and count(parameter)=0]"
            [Register ("isAbroadEnable", "()Z", "GetIsAbroadEnableHandler")]
            get {
                // The getter's JNI key; isAbroadEnable takes no arguments and returns Z, a
                // boolean.
                const string __id = "isAbroadEnable.()Z";

                try {
                    // The boolean result comes straight back from the JNI call, with no reference
                    // to release and no conversion beyond JNI boolean to C# bool.
                    var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
                    return __rm;
                } finally {
                }
            }
            // Metadata.xml XPath method reference: path="/api/package[@name='com.renlera.base.amap.mapcore']/class[@name='MapConfig']/method[@name='setAbroadEnable' and count(parameter)=1 and parameter[1][@type='boolean']]"
            [Register ("setAbroadEnable", "(Z)V", "GetSetAbroadEnable_ZHandler")]
            set {
                // The setter's JNI key; the single Z argument and V result say setAbroadEnable
                // takes one boolean and returns nothing.
                const string __id = "setAbroadEnable.(Z)V";

                try {
                    // A single stack slot for the boolean argument. This stackalloc is why the
                    // property carries the unsafe modifier.
                    JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                    __args [0] = new JniArgumentValue (value);
                    // Hands the value to Java setAbroadEnable. This wrapper validates nothing, so
                    // any checking happens in Java.
                    _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
                } finally {
                }
            }
        }

        static Delegate GetGetAbroadStateHandler ()
        {
            if (cb_getAbroadState == null)
                cb_getAbroadState = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_I (n_GetAbroadState));
            return cb_getAbroadState;
        }

        /// <summary>
        /// Returns the override's AbroadState to Java as a JNI int.
        /// </summary>
        static int n_GetAbroadState (IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<MapConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.AbroadState;
        }

        /// <summary>
        /// Factory for the setAbroadState callback, which takes one int argument after the two JNI
        /// pointers.
        /// </summary>
        static Delegate GetSetAbroadState_IHandler ()
        {
            if (cb_setAbroadState_I == null)
                cb_setAbroadState_I = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPI_V (n_SetAbroadState_I));
            return cb_setAbroadState_I;
        }

        /// <summary>
        /// Passes Java's int unchanged to the virtual setter, so a subclass override can act on it.
        /// </summary>
        static void n_SetAbroadState_I (IntPtr jnienv, IntPtr native__this, int p0)
        {
            var __this = global::Java.Lang.Object.GetObject<MapConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.AbroadState = p0;
        }

        /// <summary>
        /// An int pair backed by Java getAbroadState and setAbroadState. Every int value, negative
        /// ones included, passes through unchecked on this side.
        /// </summary>
        public virtual unsafe int AbroadState {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.renlera.base.amap.mapcore']/class[@name='MapConfig']/method[@name='getAbroadState' and count(parameter)=0]"
            [Register ("getAbroadState", "()I", "GetGetAbroadStateHandler")]
            get {
                const string __id = "getAbroadState.()I";

                try {
                    // InvokeVirtualInt32Method maps the Java int to a C# int of the same 32-bit
                    // width, so the value cannot be narrowed or overflow here.
                    var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
                    return __rm;
                } finally {
                }
            }
            // Metadata.xml XPath method reference: path="/api/package[@name='com.renlera.base.amap.mapcore']/class[@name='MapConfig']/method[@name='setAbroadState' and count(parameter)=1 and parameter[1][@type='int']]"
            [Register ("setAbroadState", "(I)V", "GetSetAbroadState_IHandler")]
            set {
                const string __id = "setAbroadState.(I)V";

                try {
                    // One argument slot for the int; JniArgumentValue carries it as a JNI int.
                    JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                    __args [0] = new JniArgumentValue (value);
                    // Calls setAbroadState with the value just stored in the argument slot.
                    _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
                } finally {
                }
            }
        }

        /// <summary>
        /// Factory for the getAnchorX callback, cached in cb_getAnchorX after the first build.
        /// </summary>
        static Delegate GetGetAnchorXHandler ()
        {
            if (cb_getAnchorX == null)
                cb_getAnchorX = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_I (n_GetAnchorX));
            return cb_getAnchorX;
        }

        /// <summary>
        /// Returns the override's AnchorX value to Java.
        /// </summary>
        static int n_GetAnchorX (IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<MapConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.AnchorX;
        }

        /// <summary>
        /// Factory for the setAnchorX callback, which has the same int-argument shape as the
        /// setAbroadState callback.
        /// </summary>
        static Delegate GetSetAnchorX_IHandler ()
        {
            if (cb_setAnchorX_I == null)
                cb_setAnchorX_I = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPI_V (n_SetAnchorX_I));
            return cb_setAnchorX_I;
        }

        /// <summary>
        /// Forwards Java's setAnchorX argument to the virtual AnchorX setter.
        /// </summary>
        static void n_SetAnchorX_I (IntPtr jnienv, IntPtr native__this, int p0)
        {
            var __this = global::Java.Lang.Object.GetObject<MapConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.AnchorX = p0;
        }

        /// <summary>
        /// AnchorX and AnchorY are independent Java getter and setter pairs. Setting both takes two
        /// separate Java calls, and Java sees the first change before the second is made.
        /// </summary>
        public virtual unsafe int AnchorX {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.renlera.base.amap.mapcore']/class[@name='MapConfig']/method[@name='getAnchorX' and count(parameter)=0]"
            [Register ("getAnchorX", "()I", "GetGetAnchorXHandler")]
            get {
                const string __id = "getAnchorX.()I";

                try {
                    // Reads the X value directly from Java on every access; the wrapper keeps no
                    // copy.
                    var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
                    return __rm;
                } finally {
                }
            }
            // Metadata.xml XPath method reference: path="/api/package[@name='com.renlera.base.amap.mapcore']/class[@name='MapConfig']/method[@name='setAnchorX' and count(parameter)=1 and parameter[1][@type='int']]"
            [Register ("setAnchorX", "(I)V", "GetSetAnchorX_IHandler")]
            set {
                const string __id = "setAnchorX.(I)V";

                try {
                    JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                    __args [0] = new JniArgumentValue (value);
                    // Sends the new X value to Java setAnchorX; AnchorY is left as it was.
                    _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
                } finally {
                }
            }
        }

        /// <summary>
        /// Factory for the getAnchorY callback.
        /// </summary>
        static Delegate GetGetAnchorYHandler ()
        {
            if (cb_getAnchorY == null)
                cb_getAnchorY = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_I (n_GetAnchorY));
            return cb_getAnchorY;
        }

        /// <summary>
        /// Returns the override's AnchorY value to Java.
        /// </summary>
        static int n_GetAnchorY (IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<MapConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.AnchorY;
        }

        /// <summary>
        /// Factory for the setAnchorY callback.
        /// </summary>
        static Delegate GetSetAnchorY_IHandler ()
        {
            if (cb_setAnchorY_I == null)
                cb_setAnchorY_I = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPI_V (n_SetAnchorY_I));
            return cb_setAnchorY_I;
        }

        /// <summary>
        /// Forwards Java's setAnchorY argument to the virtual AnchorY setter.
        /// </summary>
        static void n_SetAnchorY_I (IntPtr jnienv, IntPtr native__this, int p0)
        {
            var __this = global::Java.Lang.Object.GetObject<MapConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.AnchorY = p0;
        }

        /// <summary>
        /// Mirrors AnchorX for the Y value, through getAnchorY and setAnchorY.
        /// </summary>
        public virtual unsafe int AnchorY {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.renlera.base.amap.mapcore']/class[@name='MapConfig']/method[@name='getAnchorY' and count(parameter)=0]"
            [Register ("getAnchorY", "()I", "GetGetAnchorYHandler")]
            get {
                const string __id = "getAnchorY.()I";

                try {
                    // Reads the Y value fresh from Java on each access.
                    var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
                    return __rm;
                } finally {
                }
            }
            // Metadata.xml XPath method reference: path="/api/package[@name='com.renlera.base.amap.mapcore']/class[@name='MapConfig']/method[@name='setAnchorY' and count(parameter)=1 and parameter[1][@type='int']]"
            [Register ("setAnchorY", "(I)V", "GetSetAnchorY_IHandler")]
            set {
                const string __id = "setAnchorY.(I)V";

                try {
                    JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                    __args [0] = new JniArgumentValue (value);
                    // Sends the new Y value to Java setAnchorY without touching AnchorX.
                    _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
                } finally {
                }
            }
        }

        /// <summary>
        /// Factory for the isBuildingEnable callback, a no-argument method returning a boolean.
        /// </summary>
        static Delegate GetIsBuildingEnableHandler ()
        {
            if (cb_isBuildingEnable == null)
                cb_isBuildingEnable = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_Z (n_IsBuildingEnable));
            return cb_isBuildingEnable;
        }

        /// <summary>
        /// Returns the override's BuildingEnable value to Java.
        /// </summary>
        static bool n_IsBuildingEnable (IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<MapConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.BuildingEnable;
        }

        /// <summary>
        /// Factory for the setBuildingEnable callback.
        /// </summary>
        static Delegate GetSetBuildingEnable_ZHandler ()
        {
            if (cb_setBuildingEnable_Z == null)
                cb_setBuildingEnable_Z = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPZ_V (n_SetBuildingEnable_Z));
            return cb_setBuildingEnable_Z;
        }

        /// <summary>
        /// Forwards the boolean Java passed to the virtual BuildingEnable setter.
        /// </summary>
        static void n_SetBuildingEnable_Z (IntPtr jnienv, IntPtr native__this, bool p0)
        {
            var __this = global::Java.Lang.Object.GetObject<MapConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.BuildingEnable = p0;
        }

        /// <summary>
        /// A boolean pair backed by Java isBuildingEnable and setBuildingEnable, with no state kept
        /// in C#.
        /// </summary>
        public virtual unsafe bool BuildingEnable {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.renlera.base.amap.mapcore']/class[@name='MapConfig']/method[@name='isBuildingEnable' and count(parameter)=0]"
            [Register ("isBuildingEnable", "()Z", "GetIsBuildingEnableHandler")]
            get {
                const string __id = "isBuildingEnable.()Z";

                try {
                    // The JNI boolean result becomes the property value directly.
                    var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
                    return __rm;
                } finally {
                }
            }
            // Metadata.xml XPath method reference: path="/api/package[@name='com.renlera.base.amap.mapcore']/class[@name='MapConfig']/method[@name='setBuildingEnable' and count(parameter)=1 and parameter[1][@type='boolean']]"
            [Register ("setBuildingEnable", "(Z)V", "GetSetBuildingEnable_ZHandler")]
            set {
                const string __id = "setBuildingEnable.(Z)V";

                try {
                    JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                    __args [0] = new JniArgumentValue (value);
                    // Calls setBuildingEnable with the value as a JNI boolean.
                    _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
                } finally {
                }
            }
        }

        /// <summary>
        /// Factory for the getChangeGridRatio callback. The D in _JniMarshal_PP_D marks a 64-bit
        /// double result.
        /// </summary>
        static Delegate GetGetChangeGridRatioHandler ()
        {
            // No setter factory exists for this value, so only the getter can be overridden from
            // Java's side.
            if (cb_getChangeGridRatio == null)
                cb_getChangeGridRatio = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_D (n_GetChangeGridRatio));
            return cb_getChangeGridRatio;
        }

        /// <summary>
        /// Returns the override's ChangeGridRatio to Java as a JNI double.
        /// </summary>
        static double n_GetChangeGridRatio (IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<MapConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.ChangeGridRatio;
        }

        /// <summary>
        /// Read-only because only the Java getter getChangeGridRatio is bound. No setter and no
        /// n_Set callback exist for it.
        /// </summary>
        public virtual unsafe double ChangeGridRatio {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.renlera.base.amap.mapcore']/class[@name='MapConfig']/method[@name='getChangeGridRatio' and count(parameter)=0]"
            [Register ("getChangeGridRatio", "()D", "GetGetChangeGridRatioHandler")]
            get {
                const string __id = "getChangeGridRatio.()D";

                try {
                    // InvokeVirtualDoubleMethod returns the Java double as a C# double of the same
                    // 64-bit format, bit for bit.
                    var __rm = _members.InstanceMethods.InvokeVirtualDoubleMethod (__id, this, null);
                    return __rm;
                } finally {
                }
            }
        }

        /// <summary>
        /// Factory for the getChangeRatio callback, which returns a double like ChangeGridRatio.
        /// </summary>
        static Delegate GetGetChangeRatioHandler ()
        {
            if (cb_getChangeRatio == null)
                cb_getChangeRatio = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_D (n_GetChangeRatio));
            return cb_getChangeRatio;
        }

        /// <summary>
        /// Returns the override's ChangeRatio value to Java.
        /// </summary>
        static double n_GetChangeRatio (IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<MapConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.ChangeRatio;
        }

        /// <summary>
        /// Read-only double taken from Java getChangeRatio on each access. It is a separate Java
        /// call from ChangeGridRatio, even though both return doubles.
        /// </summary>
        public virtual unsafe double ChangeRatio {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.renlera.base.amap.mapcore']/class[@name='MapConfig']/method[@name='getChangeRatio' and count(parameter)=0]"
            [Register ("getChangeRatio", "()D", "GetGetChangeRatioHandler")]
            get {
                const string __id = "getChangeRatio.()D";

                try {
                    // The Java double result is returned unchanged.
                    var __rm = _members.InstanceMethods.InvokeVirtualDoubleMethod (__id, this, null);
                    return __rm;
                } finally {
                }
            }
        }

        /// <summary>
        /// Factory for the getChangedCounter callback, which returns an int.
        /// </summary>
        static Delegate GetGetChangedCounterHandler ()
        {
            if (cb_getChangedCounter == null)
                cb_getChangedCounter = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_I (n_GetChangedCounter));
            return cb_getChangedCounter;
        }

        /// <summary>
        /// Returns the override's ChangedCounter value to Java.
        /// </summary>
        static int n_GetChangedCounter (IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<MapConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.ChangedCounter;
        }

        /// <summary>
        /// Read-only: there is no setter for this value. AddChangedCounter and ResetChangedCounter
        /// are the separate no-argument Java calls in this class whose names share its stem.
        /// </summary>
        public virtual unsafe int ChangedCounter {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.renlera.base.amap.mapcore']/class[@name='MapConfig']/method[@name='getChangedCounter' and count(parameter)=0]"
            [Register ("getChangedCounter", "()I", "GetGetChangedCounterHandler")]
            get {
                const string __id = "getChangedCounter.()I";

                try {
                    // Each read makes a new Java call, so two reads in a row can differ if Java
                    // updates the value between them.
                    var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
                    return __rm;
                } finally {
                }
            }
        }

        /// <summary>
        /// Factory for the getCustomBackgroundColor callback.
        /// </summary>
        static Delegate GetGetCustomBackgroundColorHandler ()
        {
            if (cb_getCustomBackgroundColor == null)
                cb_getCustomBackgroundColor = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_I (n_GetCustomBackgroundColor));
            return cb_getCustomBackgroundColor;
        }

        /// <summary>
        /// Returns the override's CustomBackgroundColor as a JNI int.
        /// </summary>
        static int n_GetCustomBackgroundColor (IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<MapConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.CustomBackgroundColor;
        }

        /// <summary>
        /// Factory for the setCustomBackgroundColor callback.
        /// </summary>
        static Delegate GetSetCustomBackgroundColor_IHandler ()
        {
            if (cb_setCustomBackgroundColor_I == null)
                cb_setCustomBackgroundColor_I = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPI_V (n_SetCustomBackgroundColor_I));
            return cb_setCustomBackgroundColor_I;
        }

        /// <summary>
        /// Forwards Java's int argument to the virtual CustomBackgroundColor setter.
        /// </summary>
        static void n_SetCustomBackgroundColor_I (IntPtr jnienv, IntPtr native__this, int p0)
        {
            var __this = global::Java.Lang.Object.GetObject<MapConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.CustomBackgroundColor = p0;
        }

        /// <summary>
        /// An int pair. The wrapper passes the int as it stands, so how color channels are packed
        /// into it is decided only on the Java side.
        /// </summary>
        public virtual unsafe int CustomBackgroundColor {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.renlera.base.amap.mapcore']/class[@name='MapConfig']/method[@name='getCustomBackgroundColor' and count(parameter)=0]"
            [Register ("getCustomBackgroundColor", "()I", "GetGetCustomBackgroundColorHandler")]
            get {
                const string __id = "getCustomBackgroundColor.()I";

                try {
                    // The int comes back from Java unchanged.
                    var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
                    return __rm;
                } finally {
                }
            }
            // Metadata.xml XPath method reference: path="/api/package[@name='com.renlera.base.amap.mapcore']/class[@name='MapConfig']/method[@name='setCustomBackgroundColor' and count(parameter)=1 and parameter[1][@type='int']]"
            [Register ("setCustomBackgroundColor", "(I)V", "GetSetCustomBackgroundColor_IHandler")]
            set {
                const string __id = "setCustomBackgroundColor.(I)V";

                try {
                    JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                    __args [0] = new JniArgumentValue (value);
                    // Calls setCustomBackgroundColor with the int in the single argument slot.
                    _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
                } finally {
                }
            }
        }

        /// <summary>
        /// Factory for the isCustomStyleEnable callback.
        /// </summary>
        static Delegate GetIsCustomStyleEnableHandler ()
        {
            if (cb_isCustomStyleEnable == null)
                cb_isCustomStyleEnable = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_Z (n_IsCustomStyleEnable));
            return cb_isCustomStyleEnable;
        }

        /// <summary>
        /// Returns the override's CustomStyleEnable value to Java.
        /// </summary>
        static bool n_IsCustomStyleEnable (IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<MapConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.CustomStyleEnable;
        }

        /// <summary>
        /// Factory for the setCustomStyleEnable callback.
        /// </summary>
        static Delegate GetSetCustomStyleEnable_ZHandler ()
        {
            if (cb_setCustomStyleEnable_Z == null)
                cb_setCustomStyleEnable_Z = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPZ_V (n_SetCustomStyleEnable_Z));
            return cb_setCustomStyleEnable_Z;
        }

        /// <summary>
        /// Forwards Java's boolean to the virtual CustomStyleEnable setter.
        /// </summary>
        static void n_SetCustomStyleEnable_Z (IntPtr jnienv, IntPtr native__this, bool p0)
        {
            var __this = global::Java.Lang.Object.GetObject<MapConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.CustomStyleEnable = p0;
        }

        /// <summary>
        /// A boolean pair backed by isCustomStyleEnable and setCustomStyleEnable. Setting it is
        /// independent of CustomStyleID and CustomStylePath, which are separate Java calls.
        /// </summary>
        public virtual unsafe bool CustomStyleEnable {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.renlera.base.amap.mapcore']/class[@name='MapConfig']/method[@name='isCustomStyleEnable' and count(parameter)=0]"
            [Register ("isCustomStyleEnable", "()Z", "GetIsCustomStyleEnableHandler")]
            get {
                const string __id = "isCustomStyleEnable.()Z";

                try {
                    // The JNI boolean result is returned directly.
                    var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
                    return __rm;
                } finally {
                }
            }
            // Metadata.xml XPath method reference: path="/api/package[@name='com.renlera.base.amap.mapcore']/class[@name='MapConfig']/method[@name='setCustomStyleEnable' and count(parameter)=1 and parameter[1][@type='boolean']]"
            [Register ("setCustomStyleEnable", "(Z)V", "GetSetCustomStyleEnable_ZHandler")]
            set {
                const string __id = "setCustomStyleEnable.(Z)V";

                try {
                    JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                    __args [0] = new JniArgumentValue (value);
                    // Calls setCustomStyleEnable with the value as a JNI boolean.
                    _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
                } finally {
                }
            }
        }

        /// <summary>
        /// Factory for the getCustomStyleID callback. Its L return marks an object reference, here
        /// a Java string.
        /// </summary>
        static Delegate GetGetCustomStyleIDHandler ()
        {
            if (cb_getCustomStyleID == null)
                cb_getCustomStyleID = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_L (n_GetCustomStyleID));
            return cb_getCustomStyleID;
        }

        /// <summary>
        /// Java's entry into an override of the CustomStyleID getter.
        /// </summary>
        static IntPtr n_GetCustomStyleID (IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<MapConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // NewString builds a Java string from the override's result, and its local reference
            // becomes the return value. JNI frees that reference when this native call returns to
            // Java.
            return JNIEnv.NewString (__this.CustomStyleID);
        }

        /// <summary>
        /// Factory for the setCustomStyleID callback. _JniMarshal_PPL_V takes one object reference
        /// after the two JNI pointers.
        /// </summary>
        static Delegate GetSetCustomStyleID_Ljava_lang_String_Handler ()
        {
            if (cb_setCustomStyleID_Ljava_lang_String_ == null)
                cb_setCustomStyleID_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPL_V (n_SetCustomStyleID_Ljava_lang_String_));
            return cb_setCustomStyleID_Ljava_lang_String_;
        }

        /// <summary>
        /// Java's entry into an override of the CustomStyleID setter.
        /// </summary>
        static void n_SetCustomStyleID_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            var __this = global::Java.Lang.Object.GetObject<MapConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // GetString reads the incoming Java string into a C# string. DoNotTransfer is used
            // because the reference belongs to Java's call frame and must not be released here.
            var p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
            // The override receives a C# string, not the Java one.
            __this.CustomStyleID = p0;
        }

        /// <summary>
        /// A string pair backed by getCustomStyleID and setCustomStyleID. Each set builds a new
        /// Java string, and each get builds a new C# string from the Java result.
        /// </summary>
        public virtual unsafe string CustomStyleID {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.renlera.base.amap.mapcore']/class[@name='MapConfig']/method[@name='getCustomStyleID' and count(parameter)=0]"
            [Register ("getCustomStyleID", "()Ljava/lang/String;", "GetGetCustomStyleIDHandler")]
            get {
                const string __id = "getCustomStyleID.()Ljava/lang/String;";

                try {
                    // The result arrives as a local reference to a Java string.
                    var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
                    // GetString converts the Java string and, with TransferLocalRef, releases its
                    // local reference in the same step.
                    return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
                } finally {
                }
            }
            // Metadata.xml XPath method reference: path="/api/package[@name='com.renlera.base.amap.mapcore']/class[@name='MapConfig']/method[@name='setCustomStyleID' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
            [Register ("setCustomStyleID", "(Ljava/lang/String;)V", "GetSetCustomStyleID_Ljava_lang_String_Handler")]
            set {
                const string __id = "setCustomStyleID.(Ljava/lang/String;)V";
                // The Java string is created before the try block, so the finally below always has
                // the reference it must release.
                IntPtr native_value = JNIEnv.NewString (value);
                try {
                    JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                    __args [0] = new JniArgumentValue (native_value);
                    // Sends the reference to Java setCustomStyleID; Java receives its own string
                    // object, not the C# one.
                    _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
                } finally {
                    // Releasing the local reference in finally keeps it from accumulating in the
                    // current JNI frame even when the Java setter throws. The local-reference
                    // table of a long-running native frame is limited.
                    JNIEnv.DeleteLocalRef (native_value);
                }
            }
        }

        /// <summary>
        /// Factory for the getCustomStylePath callback.
        /// </summary>
        static Delegate GetGetCustomStylePathHandler ()
        {
            if (cb_getCustomStylePath == null)
                cb_getCustomStylePath = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_L (n_GetCustomStylePath));
            return cb_getCustomStylePath;
        }

        /// <summary>
        /// Java's entry into an override of the CustomStylePath getter.
        /// </summary>
        static IntPtr n_GetCustomStylePath (IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<MapConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // Converts the override's path to a Java string and returns its local reference to
            // Java.
            return JNIEnv.NewString (__this.CustomStylePath);
        }

        /// <summary>
        /// Factory for the setCustomStylePath callback.
        /// </summary>
        static Delegate GetSetCustomStylePath_Ljava_lang_String_Handler ()
        {
            if (cb_setCustomStylePath_Ljava_lang_String_ == null)
                cb_setCustomStylePath_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPL_V (n_SetCustomStylePath_Ljava_lang_String_));
            return cb_setCustomStylePath_Ljava_lang_String_;
        }

        static void n_SetCustomStylePath_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            var __this = global::Java.Lang.Object.GetObject<MapConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // Reads the Java path argument into a C# string without taking over Java's reference.
            var p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
            __this.CustomStylePath = p0;
        }

        /// <summary>
        /// A string pair backed by getCustomStylePath and setCustomStylePath. It works the same way
        /// as CustomStyleID, with its own Java methods.
        /// </summary>
        public virtual unsafe string CustomStylePath {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.renlera.base.amap.mapcore']/class[@name='MapConfig']/method[@name='getCustomStylePath' and count(parameter)=0]"
            [Register ("getCustomStylePath", "()Ljava/lang/String;", "GetGetCustomStylePathHandler")]
            get {
                const string __id = "getCustomStylePath.()Ljava/lang/String;";

                try {
                    var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
                    // Converts the Java result and releases its local reference together.
                    return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
                } finally {
                }
            }
            // Metadata.xml XPath method reference: path="/api/package[@name='com.renlera.base.amap.mapcore']/class[@name='MapConfig']/method[@name='setCustomStylePath' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
            [Register ("setCustomStylePath", "(Ljava/lang/String;)V", "GetSetCustomStylePath_Ljava_lang_String_Handler")]
            set {
                const string __id = "setCustomStylePath.(Ljava/lang/String;)V";
                // Made before the try block so that the finally can always release the Java
                // string.
                IntPtr native_value = JNIEnv.NewString (value);
                try {
                    JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                    __args [0] = new JniArgumentValue (native_value);
                    _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
                } finally {
                    // Releases the Java string built for the call, even if setCustomStylePath
                    // throws.
                    JNIEnv.DeleteLocalRef (native_value);
                }
            }
        }

        /// <summary>
        /// Factory for the getCustomTextureResourcePath callback.
        /// </summary>
        static Delegate GetGetCustomTextureResourcePathHandler ()
        {
            if (cb_getCustomTextureResourcePath == null)
                cb_getCustomTextureResourcePath = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_L (n_GetCustomTextureResourcePath));
            return cb_getCustomTextureResourcePath;
        }

        /// <summary>
        /// Java's entry into an override of the CustomTextureResourcePath getter.
        /// </summary>
        static IntPtr n_GetCustomTextureResourcePath (IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<MapConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // Turns the override's path into a Java string, returned as a local reference.
            return JNIEnv.NewString (__this.CustomTextureResourcePath);
        }

        /// <summary>
        /// Factory for the setCustomTextureResourcePath callback.
        /// </summary>
        static Delegate GetSetCustomTextureResourcePath_Ljava_lang_String_Handler ()
        {
            if (cb_setCustomTextureResourcePath_Ljava_lang_String_ == null)
                cb_setCustomTextureResourcePath_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPL_V (n_SetCustomTextureResourcePath_Ljava_lang_String_));
            return cb_setCustomTextureResourcePath_Ljava_lang_String_;
        }

        static void n_SetCustomTextureResourcePath_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            var __this = global::Java.Lang.Object.GetObject<MapConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // Converts the incoming Java string while leaving its ownership with the caller.
            var p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
            __this.CustomTextureResourcePath = p0;
        }

        /// <summary>
        /// A string pair backed by getCustomTextureResourcePath and setCustomTextureResourcePath.
        /// It follows the same create, call, and release order as the other string properties.
        /// </summary>
        public virtual unsafe string CustomTextureResourcePath {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.renlera.base.amap.mapcore']/class[@name='MapConfig']/method[@name='getCustomTextureResourcePath' and count(parameter)=0]"
            [Register ("getCustomTextureResourcePath", "()Ljava/lang/String;", "GetGetCustomTextureResourcePathHandler")]
            get {
                const string __id = "getCustomTextureResourcePath.()Ljava/lang/String;";

                try {
                    var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
                    // The Java string's local reference is released as part of the conversion.
                    return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
                } finally {
                }
            }
            // Metadata.xml XPath method reference: path="/api/package[@name='com.renlera.base.amap.mapcore']/class[@name='MapConfig']/method[@name='setCustomTextureResourcePath' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
            [Register ("setCustomTextureResourcePath", "(Ljava/lang/String;)V", "GetSetCustomTextureResourcePath_Ljava_lang_String_Handler")]
            set {
                const string __id = "setCustomTextureResourcePath.(Ljava/lang/String;)V";
                // The Java string is built up front so that the finally block has a definite
                // reference to delete.
                IntPtr native_value = JNIEnv.NewString (value);
                try {
                    JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                    __args [0] = new JniArgumentValue (native_value);
                    _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
                } finally {
                    // Deletes the local reference once the Java setter has finished or failed.
                    JNIEnv.DeleteLocalRef (native_value);
                }
            }
        }

        /// <summary>
        /// Factory for the getGeoRectangle callback, which returns an object reference.
        /// </summary>
        static Delegate GetGetGeoRectangleHandler ()
        {
            if (cb_getGeoRectangle == null)
                cb_getGeoRectangle = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_L (n_GetGeoRectangle));
            return cb_getGeoRectangle;
        }

        /// <summary>
        /// Java's entry into an override of GeoRectangle.
        /// </summary>
        static IntPtr n_GetGeoRectangle (IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<MapConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // ToLocalJniHandle returns a new local reference to the Java peer of the override's
            // Rectangle, and JNI passes that reference back to Java as the result.
            return JNIEnv.ToLocalJniHandle (__this.GeoRectangle);
        }

        /// <summary>
        /// A read-only object property. Each get wraps the Java Rectangle returned by
        /// getGeoRectangle; there is no setter to replace it.
        /// </summary>
        public virtual unsafe global::Com.Renlera.Base.Amap.Mapcore.Rectangle GeoRectangle {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.renlera.base.amap.mapcore']/class[@name='MapConfig']/method[@name='getGeoRectangle' and count(parameter)=0]"
            [Register ("getGeoRectangle", "()Lcom/renlera/base/amap/mapcore/Rectangle;", "GetGetGeoRectangleHandler")]
            get {
                const string __id = "getGeoRectangle.()Lcom/renlera/base/amap/mapcore/Rectangle;";

                try {
                    // The Java call returns a local reference to the Rectangle.
                    var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
                    // GetObject returns the C# wrapper already registered for that Java object, or
                    // makes a new one. Through TransferLocalRef it takes over the local reference.
                    return global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.Amap.Mapcore.Rectangle> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
                } finally {
                }
            }
        }

        /// <summary>
        /// Factory for the getGridX callback, so a subclass override of GridX is reachable from
        /// Java.
        /// </summary>
        static Delegate GetGetGridXHandler ()
        {
            if (cb_getGridX == null)
                cb_getGridX = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_I (n_GetGridX));
            return cb_getGridX;
        }

        /// <summary>
        /// Returns the override's GridX value to Java.
        /// </summary>
        static int n_GetGridX (IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<MapConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.GridX;
        }

        /// <summary>
        /// Protected, so only subclasses can read it in C#. It is read-only here; SetGridXY below
        /// is the matching Java call that takes two ints.
        /// </summary>
        protected virtual unsafe int GridX {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.renlera.base.amap.mapcore']/class[@name='MapConfig']/method[@name='getGridX' and count(parameter)=0]"
            [Register ("getGridX", "()I", "GetGetGridXHandler")]
            get {
                const string __id = "getGridX.()I";

                try {
                    // Reads the int straight from Java getGridX.
                    var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
                    return __rm;
                } finally {
                }
            }
        }

        /// <summary>
        /// Factory for the getGridY callback.
        /// </summary>
        static Delegate GetGetGridYHandler ()
        {
            if (cb_getGridY == null)
                cb_getGridY = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_I (n_GetGridY));
            return cb_getGridY;
        }

        /// <summary>
        /// Returns the override's GridY value to Java.
        /// </summary>
        static int n_GetGridY (IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<MapConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.GridY;
        }

        /// <summary>
        /// Protected and read-only like GridX, backed by Java getGridY.
        /// </summary>
        protected virtual unsafe int GridY {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.renlera.base.amap.mapcore']/class[@name='MapConfig']/method[@name='getGridY' and count(parameter)=0]"
            [Register ("getGridY", "()I", "GetGetGridYHandler")]
            get {
                const string __id = "getGridY.()I";

                try {
                    // Reads the int straight from Java getGridY.
                    var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
                    return __rm;
                } finally {
                }
            }
        }

        /// <summary>
        /// Factory for the isIndoorEnable callback.
        /// </summary>
        static Delegate GetIsIndoorEnableHandler ()
        {
            if (cb_isIndoorEnable == null)
                cb_isIndoorEnable = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_Z (n_IsIndoorEnable));
            return cb_isIndoorEnable;
        }

        /// <summary>
        /// Returns the override's IndoorEnable value to Java.
        /// </summary>
        static bool n_IsIndoorEnable (IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<MapConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.IndoorEnable;
        }

        /// <summary>
        /// Factory for the setIndoorEnable callback.
        /// </summary>
        static Delegate GetSetIndoorEnable_ZHandler ()
        {
            if (cb_setIndoorEnable_Z == null)
                cb_setIndoorEnable_Z = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPZ_V (n_SetIndoorEnable_Z));
            return cb_setIndoorEnable_Z;
        }

        /// <summary>
        /// Forwards Java's boolean to the virtual IndoorEnable setter.
        /// </summary>
        static void n_SetIndoorEnable_Z (IntPtr jnienv, IntPtr native__this, bool p0)
        {
            var __this = global::Java.Lang.Object.GetObject<MapConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.IndoorEnable = p0;
        }

        /// <summary>
        /// A boolean pair backed by isIndoorEnable and setIndoorEnable. The MaxZoomIndoor constant
        /// is not read by any code in this class.
        /// </summary>
        public virtual unsafe bool IndoorEnable {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.renlera.base.amap.mapcore']/class[@name='MapConfig']/method[@name='isIndoorEnable' and count(parameter)=0]"
            [Register ("isIndoorEnable", "()Z", "GetIsIndoorEnableHandler")]
            get {
                const string __id = "isIndoorEnable.()Z";

                try {
                    // The JNI boolean result is returned directly.
                    var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
                    return __rm;
                } finally {
                }
            }
            // Metadata.xml XPath method reference: path="/api/package[@name='com.renlera.base.amap.mapcore']/class[@name='MapConfig']/method[@name='setIndoorEnable' and count(parameter)=1 and parameter[1][@type='boolean']]"
            [Register ("setIndoorEnable", "(Z)V", "GetSetIndoorEnable_ZHandler")]
            set {
                const string __id = "setIndoorEnable.(Z)V";

                try {
                    JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                    __args [0] = new JniArgumentValue (value);
                    // Calls setIndoorEnable with the value as a JNI boolean.
                    _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
                } finally {
                }
            }
        }

        /// <summary>
        /// Factory for the isBearingChanged callback.
        /// </summary>
        static Delegate GetIsBearingChangedHandler ()
        {
            if (cb_isBearingChanged == null)
                cb_isBearingChanged = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_Z (n_IsBearingChanged));
            return cb_isBearingChanged;
        }

        /// <summary>
        /// Returns the override's IsBearingChanged value to Java.
        /// </summary>
        static bool n_IsBearingChanged (IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<MapConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.IsBearingChanged;
        }

        /// <summary>
        /// A read-only flag from Java isBearingChanged. With no setter, a subclass can change what
        /// Java sees only by overriding this getter.
        /// </summary>
        public virtual unsafe bool IsBearingChanged {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.renlera.base.amap.mapcore']/class[@name='MapConfig']/method[@name='isBearingChanged' and count(parameter)=0]"
            [Register ("isBearingChanged", "()Z", "GetIsBearingChangedHandler")]
            get {
                const string __id = "isBearingChanged.()Z";

                try {
                    // Each read makes a new Java call; the result is not kept.
                    var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
                    return __rm;
                } finally {
                }
            }
        }

        /// <summary>
        /// Factory for the isHideLogoEnable callback.
        /// </summary>
        static Delegate GetIsHideLogoEnableHandler ()
        {
            if (cb_isHideLogoEnable == null)
                cb_isHideLogoEnable = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_Z (n_IsHideLogoEnable));
            return cb_isHideLogoEnable;
        }

        /// <summary>
        /// Returns the override's IsHideLogoEnable value to Java.
        /// </summary>
        static bool n_IsHideLogoEnable (IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<MapConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.IsHideLogoEnable;
        }

        /// <summary>
        /// Read-only here. The write side in this class is the plain method SetHideLogoEnble, which
        /// calls Java setHideLogoEnble.
        /// </summary>
        public virtual unsafe bool IsHideLogoEnable {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.renlera.base.amap.mapcore']/class[@name='MapConfig']/method[@name='isHideLogoEnable' and count(parameter)=0]"
            [Register ("isHideLogoEnable", "()Z", "GetIsHideLogoEnableHandler")]
            get {
                const string __id = "isHideLogoEnable.()Z";

                try {
                    // Reads the flag fresh from Java on each access.
                    var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
                    return __rm;
                } finally {
                }
            }
        }

        /// <summary>
        /// Factory for the isMapStateChange callback.
        /// </summary>
        static Delegate GetIsMapStateChangeHandler ()
        {
            if (cb_isMapStateChange == null)
                cb_isMapStateChange = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_Z (n_IsMapStateChange));
            return cb_isMapStateChange;
        }

        /// <summary>
        /// Returns the override's IsMapStateChange value to Java.
        /// </summary>
        static bool n_IsMapStateChange (IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<MapConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.IsMapStateChange;
        }

        /// <summary>
        /// A read-only flag from Java isMapStateChange. Nothing in this class sets it.
        /// </summary>
        public virtual unsafe bool IsMapStateChange {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.renlera.base.amap.mapcore']/class[@name='MapConfig']/method[@name='isMapStateChange' and count(parameter)=0]"
            [Register ("isMapStateChange", "()Z", "GetIsMapStateChangeHandler")]
            get {
                const string __id = "isMapStateChange.()Z";

                try {
                    // The JNI boolean result is returned directly.
                    var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
                    return __rm;
                } finally {
                }
            }
        }

        /// <summary>
        /// Factory for the isNeedUpdateZoomControllerState callback.
        /// </summary>
        static Delegate GetIsNeedUpdateZoomControllerStateHandler ()
        {
            if (cb_isNeedUpdateZoomControllerState == null)
                cb_isNeedUpdateZoomControllerState = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_Z (n_IsNeedUpdateZoomControllerState));
            return cb_isNeedUpdateZoomControllerState;
        }

        /// <summary>
        /// Returns the override's IsNeedUpdateZoomControllerState value to Java.
        /// </summary>
        static bool n_IsNeedUpdateZoomControllerState (IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<MapConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.IsNeedUpdateZoomControllerState;
        }

        /// <summary>
        /// A read-only flag from Java isNeedUpdateZoomControllerState, read anew on every access.
        /// </summary>
        public virtual unsafe bool IsNeedUpdateZoomControllerState {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.renlera.base.amap.mapcore']/class[@name='MapConfig']/method[@name='isNeedUpdateZoomControllerState' and count(parameter)=0]"
            [Register ("isNeedUpdateZoomControllerState", "()Z", "GetIsNeedUpdateZoomControllerStateHandler")]
            get {
                const string __id = "isNeedUpdateZoomControllerState.()Z";

                try {
                    // The JNI boolean result is returned directly.
                    var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
                    return __rm;
                } finally {
                }
            }
        }

        /// <summary>
        /// Factory for the isSetLimitZoomLevel callback.
        /// </summary>
        static Delegate GetIsSetLimitZoomLevelHandler ()
        {
            if (cb_isSetLimitZoomLevel == null)
                cb_isSetLimitZoomLevel = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_Z (n_IsSetLimitZoomLevel));
            return cb_isSetLimitZoomLevel;
        }

        /// <summary>
        /// Returns the override's IsSetLimitZoomLevel value to Java.
        /// </summary>
        static bool n_IsSetLimitZoomLevel (IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<MapConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.IsSetLimitZoomLevel;
        }

        /// <summary>
        /// A read-only flag from Java isSetLimitZoomLevel. This wrapper does not derive it from
        /// MinZoomLevel or MaxZoomLevel; Java alone supplies it.
        /// </summary>
        public virtual unsafe bool IsSetLimitZoomLevel {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.renlera.base.amap.mapcore']/class[@name='MapConfig']/method[@name='isSetLimitZoomLevel' and count(parameter)=0]"
            [Register ("isSetLimitZoomLevel", "()Z", "GetIsSetLimitZoomLevelHandler")]
            get {
                const string __id = "isSetLimitZoomLevel.()Z";

                try {
                    // The JNI boolean result is returned directly.
                    var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
                    return __rm;
                } finally {
                }
            }
        }

        /// <summary>
        /// Factory for the isTiltChanged callback.
        /// </summary>
        static Delegate GetIsTiltChangedHandler ()
        {
            if (cb_isTiltChanged == null)
                cb_isTiltChanged = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_Z (n_IsTiltChanged));
            return cb_isTiltChanged;
        }

        /// <summary>
        /// Returns the override's IsTiltChanged value to Java.
        /// </summary>
        static bool n_IsTiltChanged (IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<MapConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.IsTiltChanged;
        }

        /// <summary>
        /// A read-only flag from Java isTiltChanged, with no C# state behind it.
        /// </summary>
        public virtual unsafe bool IsTiltChanged {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.renlera.base.amap.mapcore']/class[@name='MapConfig']/method[@name='isTiltChanged' and count(parameter)=0]"
            [Register ("isTiltChanged", "()Z", "GetIsTiltChangedHandler")]
            get {
                const string __id = "isTiltChanged.()Z";

                try {
                    // The JNI boolean result is returned directly.
                    var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
                    return __rm;
                } finally {
                }
            }
        }

        /// <summary>
        /// Factory for the isZoomChanged callback.
        /// </summary>
        static Delegate GetIsZoomChangedHandler ()
        {
            if (cb_isZoomChanged == null)
                cb_isZoomChanged = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_Z (n_IsZoomChanged));
            return cb_isZoomChanged;
        }

        /// <summary>
        /// Returns the override's IsZoomChanged value to Java.
        /// </summary>
        static bool n_IsZoomChanged (IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<MapConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.IsZoomChanged;
        }

        /// <summary>
        /// A read-only flag from Java isZoomChanged. Like IsBearingChanged and IsTiltChanged, it
        /// has no setter in this class.
        /// </summary>
        public virtual unsafe bool IsZoomChanged {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.renlera.base.amap.mapcore']/class[@name='MapConfig']/method[@name='isZoomChanged' and count(parameter)=0]"
            [Register ("isZoomChanged", "()Z", "GetIsZoomChangedHandler")]
            get {
                const string __id = "isZoomChanged.()Z";

                try {
                    // The JNI boolean result is returned directly.
                    var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
                    return __rm;
                } finally {
                }
            }
        }

        /// <summary>
        /// Factory for the getLimitLatLngBounds callback.
        /// </summary>
        static Delegate GetGetLimitLatLngBoundsHandler ()
        {
            if (cb_getLimitLatLngBounds == null)
                cb_getLimitLatLngBounds = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_L (n_GetLimitLatLngBounds));
            return cb_getLimitLatLngBounds;
        }

        /// <summary>
        /// Java's entry into an override of the LimitLatLngBounds getter.
        /// </summary>
        static IntPtr n_GetLimitLatLngBounds (IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<MapConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // Returns a new local reference to the Java peer of the override's LatLngBounds, which
            // JNI hands back to Java.
            return JNIEnv.ToLocalJniHandle (__this.LimitLatLngBounds);
        }

        /// <summary>
        /// Factory for the setLimitLatLngBounds callback, which takes one object reference.
        /// </summary>
        static Delegate GetSetLimitLatLngBounds_Lcom_amap_api_maps_model_LatLngBounds_Handler ()
        {
            // The long field name repeats the JNI parameter type, so this callback is not confused
            // with any other overload.
            if (cb_setLimitLatLngBounds_Lcom_amap_api_maps_model_LatLngBounds_ == null)
                cb_setLimitLatLngBounds_Lcom_amap_api_maps_model_LatLngBounds_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPL_V (n_SetLimitLatLngBounds_Lcom_amap_api_maps_model_LatLngBounds_));
            return cb_setLimitLatLngBounds_Lcom_amap_api_maps_model_LatLngBounds_;
        }

        static void n_SetLimitLatLngBounds_Lcom_amap_api_maps_model_LatLngBounds_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            // Finds the C# wrapper for this object without taking ownership of Java's reference.
            var __this = global::Java.Lang.Object.GetObject<MapConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // Wraps the incoming Java LatLngBounds in its C# type, again without owning the
            // caller's reference.
            var p0 = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.Model.LatLngBounds> (native_p0, JniHandleOwnership.DoNotTransfer);
            // The virtual setter runs, so a subclass override receives the wrapped bounds.
            __this.LimitLatLngBounds = p0;
        }

        /// <summary>
        /// An object pair backed by getLimitLatLngBounds and setLimitLatLngBounds. Each get returns
        /// a wrapper over whatever Java currently holds.
        /// </summary>
        public virtual unsafe global::Com.Amap.Api.Maps.Model.LatLngBounds LimitLatLngBounds {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.renlera.base.amap.mapcore']/class[@name='MapConfig']/method[@name='getLimitLatLngBounds' and count(parameter)=0]"
            [Register ("getLimitLatLngBounds", "()Lcom/amap/api/maps/model/LatLngBounds;", "GetGetLimitLatLngBoundsHandler")]
            get {
                const string __id = "getLimitLatLngBounds.()Lcom/amap/api/maps/model/LatLngBounds;";

                try {
                    // The getter's Java result arrives as a local reference.
                    var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
                    // Reuses or creates the C# wrapper and takes over the local reference through
                    // TransferLocalRef.
                    return global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.Model.LatLngBounds> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
                } finally {
                }
            }
            // Metadata.xml XPath method reference: path="/api/package[@name='com.renlera.base.amap.mapcore']/class[@name='MapConfig']/method[@name='setLimitLatLngBounds' and count(parameter)=1 and parameter[1][@type='com.amap.api.maps.model.LatLngBounds']]"
            [Register ("setLimitLatLngBounds", "(Lcom/amap/api/maps/model/LatLngBounds;)V", "GetSetLimitLatLngBounds_Lcom_amap_api_maps_model_LatLngBounds_Handler")]
            set {
                const string __id = "setLimitLatLngBounds.(Lcom/amap/api/maps/model/LatLngBounds;)V";

                try {
                    // A single slot for the object reference argument.
                    JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                    // A null value is sent as a zero handle, which Java receives as null.
                    // Otherwise the wrapper's own handle is passed, so no extra reference is
                    // created or freed.
                    __args [0] = new JniArgumentValue ((value == null) ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
                    // Calls Java setLimitLatLngBounds with the handle from the argument slot.
                    _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
                } finally {
                    // KeepAlive keeps the managed wrapper reachable until the Java call returns.
                    // Without it, the collector could finalize the wrapper mid-call and release
                    // the handle Java is still using.
                    global::System.GC.KeepAlive (value);
                }
            }
        }

        /// <summary>
        /// Factory for the isMapEnable callback.
        /// </summary>
        static Delegate GetIsMapEnableHandler ()
        {
            if (cb_isMapEnable == null)
                cb_isMapEnable = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_Z (n_IsMapEnable));
            return cb_isMapEnable;
        }

        /// <summary>
        /// Returns the override's MapEnable value to Java.
        /// </summary>
        static bool n_IsMapEnable (IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<MapConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.MapEnable;
        }

        /// <summary>
        /// Factory for the setMapEnable callback.
        /// </summary>
        static Delegate GetSetMapEnable_ZHandler ()
        {
            if (cb_setMapEnable_Z == null)
                cb_setMapEnable_Z = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPZ_V (n_SetMapEnable_Z));
            return cb_setMapEnable_Z;
        }

        /// <summary>
        /// Forwards Java's boolean to the virtual MapEnable setter.
        /// </summary>
        static void n_SetMapEnable_Z (IntPtr jnienv, IntPtr native__this, bool p0)
        {
            var __this = global::Java.Lang.Object.GetObject<MapConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.MapEnable = p0;
        }

        /// <summary>
        /// A boolean pair backed by isMapEnable and setMapEnable, kept only on the Java side.
        /// </summary>
        public virtual unsafe bool MapEnable {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.renlera.base.amap.mapcore']/class[@name='MapConfig']/method[@name='isMapEnable' and count(parameter)=0]"
            [Register ("isMapEnable", "()Z", "GetIsMapEnableHandler")]
            get {
                const string __id = "isMapEnable.()Z";

                try {
                    // The JNI boolean result is returned directly.
                    var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
                    return __rm;
                } finally {
                }
            }
            // Metadata.xml XPath method reference: path="/api/package[@name='com.renlera.base.amap.mapcore']/class[@name='MapConfig']/method[@name='setMapEnable' and count(parameter)=1 and parameter[1][@type='boolean']]"
            [Register ("setMapEnable", "(Z)V", "GetSetMapEnable_ZHandler")]
            set {
                const string __id = "setMapEnable.(Z)V";

                try {
                    JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                    __args [0] = new JniArgumentValue (value);
                    // Calls setMapEnable with the value as a JNI boolean.
                    _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
                } finally {
                }
            }
        }

        /// <summary>
        /// Factory for the getMapGeoCenter callback.
        /// </summary>
        static Delegate GetGetMapGeoCenterHandler ()
        {
            if (cb_getMapGeoCenter == null)
                cb_getMapGeoCenter = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_L (n_GetMapGeoCenter));
            return cb_getMapGeoCenter;
        }

        /// <summary>
        /// Java's entry into an override of MapGeoCenter.
        /// </summary>
        static IntPtr n_GetMapGeoCenter (IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<MapConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // Returns a new local reference to the Java peer of the override's DPoint.
            return JNIEnv.ToLocalJniHandle (__this.MapGeoCenter);
        }

        /// <summary>
        /// A read-only object property that wraps the DPoint returned by Java getMapGeoCenter.
        /// There is no setter here to move it.
        /// </summary>
        public virtual unsafe global::Com.Renlera.Amap.Mapcore.DPoint MapGeoCenter {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.renlera.base.amap.mapcore']/class[@name='MapConfig']/method[@name='getMapGeoCenter' and count(parameter)=0]"
            [Register ("getMapGeoCenter", "()Lcom/renlera/amap/mapcore/DPoint;", "GetGetMapGeoCenterHandler")]
            get {
                const string __id = "getMapGeoCenter.()Lcom/renlera/amap/mapcore/DPoint;";

                try {
                    // The Java call returns a local reference to the DPoint.
                    var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
                    // Finds or creates the C# wrapper and takes over the local reference.
                    return global::Java.Lang.Object.GetObject<global::Com.Renlera.Amap.Mapcore.DPoint> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
                } finally {
                }
            }
        }

        /// <summary>
        /// Factory for the getMapHeight callback.
        /// </summary>
        static Delegate GetGetMapHeightHandler ()
        {
            if (cb_getMapHeight == null)
                cb_getMapHeight = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_I (n_GetMapHeight));
            return cb_getMapHeight;
        }

        /// <summary>
        /// Returns the override's MapHeight value to Java.
        /// </summary>
        static int n_GetMapHeight (IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<MapConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.MapHeight;
        }

        /// <summary>
        /// Factory for the setMapHeight callback.
        /// </summary>
        static Delegate GetSetMapHeight_IHandler ()
        {
            if (cb_setMapHeight_I == null)
                cb_setMapHeight_I = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPI_V (n_SetMapHeight_I));
            return cb_setMapHeight_I;
        }

        /// <summary>
        /// Forwards Java's int to the virtual MapHeight setter.
        /// </summary>
        static void n_SetMapHeight_I (IntPtr jnienv, IntPtr native__this, int p0)
        {
            var __this = global::Java.Lang.Object.GetObject<MapConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.MapHeight = p0;
        }

        /// <summary>
        /// An int pair backed by getMapHeight and setMapHeight. Zero and negative values are passed
        /// through without a check on this side.
        /// </summary>
        public virtual unsafe int MapHeight {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.renlera.base.amap.mapcore']/class[@name='MapConfig']/method[@name='getMapHeight' and count(parameter)=0]"
            [Register ("getMapHeight", "()I", "GetGetMapHeightHandler")]
            get {
                const string __id = "getMapHeight.()I";

                try {
                    // Reads the int straight from Java.
                    var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
                    return __rm;
                } finally {
                }
            }
            // Metadata.xml XPath method reference: path="/api/package[@name='com.renlera.base.amap.mapcore']/class[@name='MapConfig']/method[@name='setMapHeight' and count(parameter)=1 and parameter[1][@type='int']]"
            [Register ("setMapHeight", "(I)V", "GetSetMapHeight_IHandler")]
            set {
                const string __id = "setMapHeight.(I)V";

                try {
                    JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                    __args [0] = new JniArgumentValue (value);
                    // Calls setMapHeight; MapWidth is a separate Java call and is left as it was.
                    _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
                } finally {
                }
            }
        }

        /// <summary>
        /// Factory for the getMapLanguage callback.
        /// </summary>
        static Delegate GetGetMapLanguageHandler ()
        {
            if (cb_getMapLanguage == null)
                cb_getMapLanguage = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_L (n_GetMapLanguage));
            return cb_getMapLanguage;
        }

        /// <summary>
        /// Java's entry into an override of the MapLanguage getter.
        /// </summary>
        static IntPtr n_GetMapLanguage (IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<MapConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // Converts the override's language string to a Java string and returns its local
            // reference.
            return JNIEnv.NewString (__this.MapLanguage);
        }

        /// <summary>
        /// Factory for the setMapLanguage callback.
        /// </summary>
        static Delegate GetSetMapLanguage_Ljava_lang_String_Handler ()
        {
            if (cb_setMapLanguage_Ljava_lang_String_ == null)
                cb_setMapLanguage_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPL_V (n_SetMapLanguage_Ljava_lang_String_));
            return cb_setMapLanguage_Ljava_lang_String_;
        }

        static void n_SetMapLanguage_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            var __this = global::Java.Lang.Object.GetObject<MapConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // Reads the Java string argument into a C# string without taking over Java's
            // reference.
            var p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
            __this.MapLanguage = p0;
        }

        /// <summary>
        /// A string pair backed by getMapLanguage and setMapLanguage. The text is passed as it
        /// stands, so which values are valid is decided only by Java.
        /// </summary>
        public virtual unsafe string MapLanguage {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.renlera.base.amap.mapcore']/class[@name='MapConfig']/method[@name='getMapLanguage' and count(parameter)=0]"
            [Register ("getMapLanguage", "()Ljava/lang/String;", "GetGetMapLanguageHandler")]
            get {
                const string __id = "getMapLanguage.()Ljava/lang/String;";

                try {
                    var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
                    // Converts the Java result and releases its local reference in the same step.
                    return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
                } finally {
                }
            }
            // Metadata.xml XPath method reference: path="/api/package[@name='com.renlera.base.amap.mapcore']/class[@name='MapConfig']/method[@name='setMapLanguage' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
            [Register ("setMapLanguage", "(Ljava/lang/String;)V", "GetSetMapLanguage_Ljava_lang_String_Handler")]
            set {
                const string __id = "setMapLanguage.(Ljava/lang/String;)V";
                // The Java string is built before the try block so that the finally below can
                // release it in every case.
                IntPtr native_value = JNIEnv.NewString (value);
                try {
                    JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                    __args [0] = new JniArgumentValue (native_value);
                    _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
                } finally {
                    // Frees the Java string once setMapLanguage has returned or thrown.
                    JNIEnv.DeleteLocalRef (native_value);
                }
            }
        }

        /// <summary>
        /// Factory for the getMapStyleMode callback.
        /// </summary>
        static Delegate GetGetMapStyleModeHandler ()
        {
            if (cb_getMapStyleMode == null)
                cb_getMapStyleMode = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_I (n_GetMapStyleMode));
            return cb_getMapStyleMode;
        }

        /// <summary>
        /// Returns the override's MapStyleMode value to Java.
        /// </summary>
        static int n_GetMapStyleMode (IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<MapConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.MapStyleMode;
        }

        /// <summary>
        /// Factory for the setMapStyleMode callback.
        /// </summary>
        static Delegate GetSetMapStyleMode_IHandler ()
        {
            if (cb_setMapStyleMode_I == null)
                cb_setMapStyleMode_I = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPI_V (n_SetMapStyleMode_I));
            return cb_setMapStyleMode_I;
        }

        /// <summary>
        /// Forwards Java's int to the virtual MapStyleMode setter.
        /// </summary>
        static void n_SetMapStyleMode_I (IntPtr jnienv, IntPtr native__this, int p0)
        {
            var __this = global::Java.Lang.Object.GetObject<MapConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.MapStyleMode = p0;
        }

        /// <summary>
        /// An int pair backed by getMapStyleMode and setMapStyleMode. It is separate from
        /// MapStyleState and MapStyleTime, which make their own Java calls.
        /// </summary>
        public virtual unsafe int MapStyleMode {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.renlera.base.amap.mapcore']/class[@name='MapConfig']/method[@name='getMapStyleMode' and count(parameter)=0]"
            [Register ("getMapStyleMode", "()I", "GetGetMapStyleModeHandler")]
            get {
                const string __id = "getMapStyleMode.()I";

                try {
                    // Reads the int straight from Java.
                    var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
                    return __rm;
                } finally {
                }
            }
            // Metadata.xml XPath method reference: path="/api/package[@name='com.renlera.base.amap.mapcore']/class[@name='MapConfig']/method[@name='setMapStyleMode' and count(parameter)=1 and parameter[1][@type='int']]"
            [Register ("setMapStyleMode", "(I)V", "GetSetMapStyleMode_IHandler")]
            set {
                const string __id = "setMapStyleMode.(I)V";

                try {
                    JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                    __args [0] = new JniArgumentValue (value);
                    // Calls setMapStyleMode with the int argument.
                    _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
                } finally {
                }
            }
        }

        /// <summary>
        /// Factory for the getMapStyleState callback.
        /// </summary>
        static Delegate GetGetMapStyleStateHandler ()
        {
            if (cb_getMapStyleState == null)
                cb_getMapStyleState = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_I (n_GetMapStyleState));
            return cb_getMapStyleState;
        }

        /// <summary>
        /// Returns the override's MapStyleState value to Java.
        /// </summary>
        static int n_GetMapStyleState (IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<MapConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.MapStyleState;
        }

        /// <summary>
        /// Factory for the setMapStyleState callback.
        /// </summary>
        static Delegate GetSetMapStyleState_IHandler ()
        {
            if (cb_setMapStyleState_I == null)
                cb_setMapStyleState_I = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPI_V (n_SetMapStyleState_I));
            return cb_setMapStyleState_I;
        }

        /// <summary>
        /// Forwards Java's int to the virtual MapStyleState setter.
        /// </summary>
        static void n_SetMapStyleState_I (IntPtr jnienv, IntPtr native__this, int p0)
        {
            var __this = global::Java.Lang.Object.GetObject<MapConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.MapStyleState = p0;
        }

        /// <summary>
        /// An int pair backed by getMapStyleState and setMapStyleState, passed through unchanged.
        /// </summary>
        public virtual unsafe int MapStyleState {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.renlera.base.amap.mapcore']/class[@name='MapConfig']/method[@name='getMapStyleState' and count(parameter)=0]"
            [Register ("getMapStyleState", "()I", "GetGetMapStyleStateHandler")]
            get {
                const string __id = "getMapStyleState.()I";

                try {
                    // Reads the int straight from Java.
                    var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
                    return __rm;
                } finally {
                }
            }
            // Metadata.xml XPath method reference: path="/api/package[@name='com.renlera.base.amap.mapcore']/class[@name='MapConfig']/method[@name='setMapStyleState' and count(parameter)=1 and parameter[1][@type='int']]"
            [Register ("setMapStyleState", "(I)V", "GetSetMapStyleState_IHandler")]
            set {
                const string __id = "setMapStyleState.(I)V";

                try {
                    JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                    __args [0] = new JniArgumentValue (value);
                    // Calls setMapStyleState with the int argument.
                    _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
                } finally {
                }
            }
        }

        /// <summary>
        /// Factory for the getMapStyleTime callback.
        /// </summary>
        static Delegate GetGetMapStyleTimeHandler ()
        {
            if (cb_getMapStyleTime == null)
                cb_getMapStyleTime = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_I (n_GetMapStyleTime));
            return cb_getMapStyleTime;
        }

        /// <summary>
        /// Returns the override's MapStyleTime value to Java.
        /// </summary>
        static int n_GetMapStyleTime (IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<MapConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.MapStyleTime;
        }

        /// <summary>
        /// Factory for the setMapStyleTime callback.
        /// </summary>
        static Delegate GetSetMapStyleTime_IHandler ()
        {
            if (cb_setMapStyleTime_I == null)
                cb_setMapStyleTime_I = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPI_V (n_SetMapStyleTime_I));
            return cb_setMapStyleTime_I;
        }

        /// <summary>
        /// Forwards Java's int to the virtual MapStyleTime setter.
        /// </summary>
        static void n_SetMapStyleTime_I (IntPtr jnienv, IntPtr native__this, int p0)
        {
            var __this = global::Java.Lang.Object.GetObject<MapConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.MapStyleTime = p0;
        }

        /// <summary>
        /// An int pair backed by getMapStyleTime and setMapStyleTime. The value is a plain 32-bit
        /// int on both sides.
        /// </summary>
        public virtual unsafe int MapStyleTime {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.renlera.base.amap.mapcore']/class[@name='MapConfig']/method[@name='getMapStyleTime' and count(parameter)=0]"
            [Register ("getMapStyleTime", "()I", "GetGetMapStyleTimeHandler")]
            get {
                const string __id = "getMapStyleTime.()I";

                try {
                    // Reads the int straight from Java.
                    var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
                    return __rm;
                } finally {
                }
            }
            // Metadata.xml XPath method reference: path="/api/package[@name='com.renlera.base.amap.mapcore']/class[@name='MapConfig']/method[@name='setMapStyleTime' and count(parameter)=1 and parameter[1][@type='int']]"
            [Register ("setMapStyleTime", "(I)V", "GetSetMapStyleTime_IHandler")]
            set {
                const string __id = "setMapStyleTime.(I)V";

                try {
                    JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                    __args [0] = new JniArgumentValue (value);
                    // Calls setMapStyleTime with the int argument.
                    _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
                } finally {
                }
            }
        }

        /// <summary>
        /// Factory for the isMapTextEnable callback.
        /// </summary>
        static Delegate GetIsMapTextEnableHandler ()
        {
            if (cb_isMapTextEnable == null)
                cb_isMapTextEnable = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_Z (n_IsMapTextEnable));
            return cb_isMapTextEnable;
        }

        /// <summary>
        /// Returns the override's MapTextEnable value to Java.
        /// </summary>
        static bool n_IsMapTextEnable (IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<MapConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.MapTextEnable;
        }

        /// <summary>
        /// Factory for the setMapTextEnable callback.
        /// </summary>
        static Delegate GetSetMapTextEnable_ZHandler ()
        {
            if (cb_setMapTextEnable_Z == null)
                cb_setMapTextEnable_Z = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPZ_V (n_SetMapTextEnable_Z));
            return cb_setMapTextEnable_Z;
        }

        /// <summary>
        /// Forwards Java's boolean to the virtual MapTextEnable setter.
        /// </summary>
        static void n_SetMapTextEnable_Z (IntPtr jnienv, IntPtr native__this, bool p0)
        {
            var __this = global::Java.Lang.Object.GetObject<MapConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.MapTextEnable = p0;
        }

        /// <summary>
        /// A boolean pair backed by isMapTextEnable and setMapTextEnable.
        /// </summary>
        public virtual unsafe bool MapTextEnable {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.renlera.base.amap.mapcore']/class[@name='MapConfig']/method[@name='isMapTextEnable' and count(parameter)=0]"
            [Register ("isMapTextEnable", "()Z", "GetIsMapTextEnableHandler")]
            get {
                const string __id = "isMapTextEnable.()Z";

                try {
                    // The JNI boolean result is returned directly.
                    var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
                    return __rm;
                } finally {
                }
            }
            // Metadata.xml XPath method reference: path="/api/package[@name='com.renlera.base.amap.mapcore']/class[@name='MapConfig']/method[@name='setMapTextEnable' and count(parameter)=1 and parameter[1][@type='boolean']]"
            [Register ("setMapTextEnable", "(Z)V", "GetSetMapTextEnable_ZHandler")]
            set {
                const string __id = "setMapTextEnable.(Z)V";

                try {
                    JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                    __args [0] = new JniArgumentValue (value);
                    // Calls setMapTextEnable with the value as a JNI boolean.
                    _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
                } finally {
                }
            }
        }

        /// <summary>
        /// Factory for the getMapWidth callback.
        /// </summary>
        static Delegate GetGetMapWidthHandler ()
        {
            if (cb_getMapWidth == null)
                cb_getMapWidth = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_I (n_GetMapWidth));
            return cb_getMapWidth;
        }

        /// <summary>
        /// Returns the override's MapWidth value to Java.
        /// </summary>
        static int n_GetMapWidth (IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<MapConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.MapWidth;
        }

        /// <summary>
        /// Factory for the setMapWidth callback.
        /// </summary>
        static Delegate GetSetMapWidth_IHandler ()
        {
            if (cb_setMapWidth_I == null)
                cb_setMapWidth_I = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPI_V (n_SetMapWidth_I));
            return cb_setMapWidth_I;
        }

        /// <summary>
        /// Forwards Java's int to the virtual MapWidth setter.
        /// </summary>
        static void n_SetMapWidth_I (IntPtr jnienv, IntPtr native__this, int p0)
        {
            var __this = global::Java.Lang.Object.GetObject<MapConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.MapWidth = p0;
        }

        /// <summary>
        /// An int pair backed by getMapWidth and setMapWidth. Like MapHeight, it is written without
        /// range checks.
        /// </summary>
        public virtual unsafe int MapWidth {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.renlera.base.amap.mapcore']/class[@name='MapConfig']/method[@name='getMapWidth' and count(parameter)=0]"
            [Register ("getMapWidth", "()I", "GetGetMapWidthHandler")]
            get {
                const string __id = "getMapWidth.()I";

                try {
                    // Reads the int straight from Java.
                    var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
                    return __rm;
                } finally {
                }
            }
            // Metadata.xml XPath method reference: path="/api/package[@name='com.renlera.base.amap.mapcore']/class[@name='MapConfig']/method[@name='setMapWidth' and count(parameter)=1 and parameter[1][@type='int']]"
            [Register ("setMapWidth", "(I)V", "GetSetMapWidth_IHandler")]
            set {
                const string __id = "setMapWidth.(I)V";

                try {
                    JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                    __args [0] = new JniArgumentValue (value);
                    // Calls setMapWidth; MapHeight is left as it was.
                    _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
                } finally {
                }
            }
        }

        /// <summary>
        /// Factory for the getMapZoomScale callback. The F in _JniMarshal_PP_F marks a 32-bit float
        /// result.
        /// </summary>
        static Delegate GetGetMapZoomScaleHandler ()
        {
            // Built once and cached in cb_getMapZoomScale, like every other factory here.
            if (cb_getMapZoomScale == null)
                cb_getMapZoomScale = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_F (n_GetMapZoomScale));
            return cb_getMapZoomScale;
        }

        /// <summary>
        /// Returns the override's MapZoomScale value to Java as a JNI float.
        /// </summary>
        static float n_GetMapZoomScale (IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<MapConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.MapZoomScale;
        }

        /// <summary>
        /// Factory for the setMapZoomScale callback, which takes one float after the two JNI
        /// pointers.
        /// </summary>
        static Delegate GetSetMapZoomScale_FHandler ()
        {
            if (cb_setMapZoomScale_F == null)
                cb_setMapZoomScale_F = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPF_V (n_SetMapZoomScale_F));
            return cb_setMapZoomScale_F;
        }

        /// <summary>
        /// Forwards Java's float to the virtual MapZoomScale setter.
        /// </summary>
        static void n_SetMapZoomScale_F (IntPtr jnienv, IntPtr native__this, float p0)
        {
            var __this = global::Java.Lang.Object.GetObject<MapConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.MapZoomScale = p0;
        }

        /// <summary>
        /// A float pair backed by getMapZoomScale and setMapZoomScale. Java and C# floats share the
        /// 32-bit IEEE format, so values, NaN included, cross without rounding.
        /// </summary>
        public virtual unsafe float MapZoomScale {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.renlera.base.amap.mapcore']/class[@name='MapConfig']/method[@name='getMapZoomScale' and count(parameter)=0]"
            [Register ("getMapZoomScale", "()F", "GetGetMapZoomScaleHandler")]
            get {
                const string __id = "getMapZoomScale.()F";

                try {
                    // InvokeVirtualSingleMethod returns the Java float as a C# float.
                    var __rm = _members.InstanceMethods.InvokeVirtualSingleMethod (__id, this, null);
                    return __rm;
                } finally {
                }
            }
            // Metadata.xml XPath method reference: path="/api/package[@name='com.renlera.base.amap.mapcore']/class[@name='MapConfig']/method[@name='setMapZoomScale' and count(parameter)=1 and parameter[1][@type='float']]"
            [Register ("setMapZoomScale", "(F)V", "GetSetMapZoomScale_FHandler")]
            set {
                const string __id = "setMapZoomScale.(F)V";

                try {
                    JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                    __args [0] = new JniArgumentValue (value);
                    // Calls setMapZoomScale with the float argument.
                    _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
                } finally {
                }
            }
        }

        /// <summary>
        /// Factory for the getMaxZoomLevel callback.
        /// </summary>
        static Delegate GetGetMaxZoomLevelHandler ()
        {
            if (cb_getMaxZoomLevel == null)
                cb_getMaxZoomLevel = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_F (n_GetMaxZoomLevel));
            return cb_getMaxZoomLevel;
        }

        /// <summary>
        /// Returns the override's MaxZoomLevel value to Java.
        /// </summary>
        static float n_GetMaxZoomLevel (IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<MapConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.MaxZoomLevel;
        }

        /// <summary>
        /// Factory for the setMaxZoomLevel callback.
        /// </summary>
        static Delegate GetSetMaxZoomLevel_FHandler ()
        {
            if (cb_setMaxZoomLevel_F == null)
                cb_setMaxZoomLevel_F = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPF_V (n_SetMaxZoomLevel_F));
            return cb_setMaxZoomLevel_F;
        }

        /// <summary>
        /// Forwards Java's float to the virtual MaxZoomLevel setter.
        /// </summary>
        static void n_SetMaxZoomLevel_F (IntPtr jnienv, IntPtr native__this, float p0)
        {
            var __this = global::Java.Lang.Object.GetObject<MapConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.MaxZoomLevel = p0;
        }

        /// <summary>
        /// A float pair backed by getMaxZoomLevel and setMaxZoomLevel. This wrapper does not
        /// compare the value with the MaxZoom constant of 20 or with MinZoomLevel, so setting 25,
        /// or a value below the minimum, is forwarded to Java as is.
        /// </summary>
        public virtual unsafe float MaxZoomLevel {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.renlera.base.amap.mapcore']/class[@name='MapConfig']/method[@name='getMaxZoomLevel' and count(parameter)=0]"
            [Register ("getMaxZoomLevel", "()F", "GetGetMaxZoomLevelHandler")]
            get {
                const string __id = "getMaxZoomLevel.()F";

                try {
                    // Reads the float straight from Java.
                    var __rm = _members.InstanceMethods.InvokeVirtualSingleMethod (__id, this, null);
                    return __rm;
                } finally {
                }
            }
            // Metadata.xml XPath method reference: path="/api/package[@name='com.renlera.base.amap.mapcore']/class[@name='MapConfig']/method[@name='setMaxZoomLevel' and count(parameter)=1 and parameter[1][@type='float']]"
            [Register ("setMaxZoomLevel", "(F)V", "GetSetMaxZoomLevel_FHandler")]
            set {
                const string __id = "setMaxZoomLevel.(F)V";

                try {
                    JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                    __args [0] = new JniArgumentValue (value);
                    // Calls setMaxZoomLevel with the float argument.
                    _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
                } finally {
                }
            }
        }

        /// <summary>
        /// Factory for the getMinZoomLevel callback.
        /// </summary>
        static Delegate GetGetMinZoomLevelHandler ()
        {
            if (cb_getMinZoomLevel == null)
                cb_getMinZoomLevel = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_F (n_GetMinZoomLevel));
            return cb_getMinZoomLevel;
        }

        /// <summary>
        /// Returns the override's MinZoomLevel value to Java.
        /// </summary>
        static float n_GetMinZoomLevel (IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<MapConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.MinZoomLevel;
        }

        /// <summary>
        /// Factory for the setMinZoomLevel callback.
        /// </summary>
        static Delegate GetSetMinZoomLevel_FHandler ()
        {
            if (cb_setMinZoomLevel_F == null)
                cb_setMinZoomLevel_F = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPF_V (n_SetMinZoomLevel_F));
            return cb_setMinZoomLevel_F;
        }

        /// <summary>
        /// Forwards Java's float to the virtual MinZoomLevel setter.
        /// </summary>
        static void n_SetMinZoomLevel_F (IntPtr jnienv, IntPtr native__this, float p0)
        {
            var __this = global::Java.Lang.Object.GetObject<MapConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.MinZoomLevel = p0;
        }

        /// <summary>
        /// A float pair backed by getMinZoomLevel and setMinZoomLevel. As with MaxZoomLevel, no
        /// clamp to the MinZoom constant of 3 happens here, so a value of 1 reaches Java unchanged.
        /// </summary>
        public virtual unsafe float MinZoomLevel {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.renlera.base.amap.mapcore']/class[@name='MapConfig']/method[@name='getMinZoomLevel' and count(parameter)=0]"
            [Register ("getMinZoomLevel", "()F", "GetGetMinZoomLevelHandler")]
            get {
                const string __id = "getMinZoomLevel.()F";

                try {
                    // Reads the float straight from Java.
                    var __rm = _members.InstanceMethods.InvokeVirtualSingleMethod (__id, this, null);
                    return __rm;
                } finally {
                }
            }
            // Metadata.xml XPath method reference: path="/api/package[@name='com.renlera.base.amap.mapcore']/class[@name='MapConfig']/method[@name='setMinZoomLevel' and count(parameter)=1 and parameter[1][@type='float']]"
            [Register ("setMinZoomLevel", "(F)V", "GetSetMinZoomLevel_FHandler")]
            set {
                const string __id = "setMinZoomLevel.(F)V";

                try {
                    JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                    __args [0] = new JniArgumentValue (value);
                    // Calls setMinZoomLevel with the float argument.
                    _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
                } finally {
                }
            }
        }

        /// <summary>
        /// Factory for the isProFunctionAuthEnable callback.
        /// </summary>
        static Delegate GetIsProFunctionAuthEnableHandler ()
        {
            if (cb_isProFunctionAuthEnable == null)
                cb_isProFunctionAuthEnable = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_Z (n_IsProFunctionAuthEnable));
            return cb_isProFunctionAuthEnable;
        }

        /// <summary>
        /// Returns the override's ProFunctionAuthEnable value to Java.
        /// </summary>
        static bool n_IsProFunctionAuthEnable (IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<MapConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.ProFunctionAuthEnable;
        }

        /// <summary>
        /// Factory for the setProFunctionAuthEnable callback.
        /// </summary>
        static Delegate GetSetProFunctionAuthEnable_ZHandler ()
        {
            if (cb_setProFunctionAuthEnable_Z == null)
                cb_setProFunctionAuthEnable_Z = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPZ_V (n_SetProFunctionAuthEnable_Z));
            return cb_setProFunctionAuthEnable_Z;
        }

        /// <summary>
        /// Forwards Java's boolean to the virtual ProFunctionAuthEnable setter.
        /// </summary>
        static void n_SetProFunctionAuthEnable_Z (IntPtr jnienv, IntPtr native__this, bool p0)
        {
            var __this = global::Java.Lang.Object.GetObject<MapConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.ProFunctionAuthEnable = p0;
        }

        /// <summary>
        /// A boolean pair backed by isProFunctionAuthEnable and setProFunctionAuthEnable. It is a
        /// separate Java call from UseProFunction.
        /// </summary>
        public virtual unsafe bool ProFunctionAuthEnable {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.renlera.base.amap.mapcore']/class[@name='MapConfig']/method[@name='isProFunctionAuthEnable' and count(parameter)=0]"
            [Register ("isProFunctionAuthEnable", "()Z", "GetIsProFunctionAuthEnableHandler")]
            get {
                const string __id = "isProFunctionAuthEnable.()Z";

                try {
                    // The JNI boolean result is returned directly.
                    var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
                    return __rm;
                } finally {
                }
            }
            // Metadata.xml XPath method reference: path="/api/package[@name='com.renlera.base.amap.mapcore']/class[@name='MapConfig']/method[@name='setProFunctionAuthEnable' and count(parameter)=1 and parameter[1][@type='boolean']]"
            [Register ("setProFunctionAuthEnable", "(Z)V", "GetSetProFunctionAuthEnable_ZHandler")]
            set {
                const string __id = "setProFunctionAuthEnable.(Z)V";

                try {
                    JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                    __args [0] = new JniArgumentValue (value);
                    // Calls setProFunctionAuthEnable with the value as a JNI boolean.
                    _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
                } finally {
                }
            }
        }

        /// <summary>
        /// Factory for the getSC callback, which returns a float.
        /// </summary>
        static Delegate GetGetSCHandler ()
        {
            if (cb_getSC == null)
                cb_getSC = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_F (n_GetSC));
            return cb_getSC;
        }

        /// <summary>
        /// Returns the override's SC value to Java.
        /// </summary>
        static float n_GetSC (IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<MapConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.SC;
        }

        /// <summary>
        /// Factory for the setSC callback.
        /// </summary>
        static Delegate GetSetSC_FHandler ()
        {
            if (cb_setSC_F == null)
                cb_setSC_F = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPF_V (n_SetSC_F));
            return cb_setSC_F;
        }

        /// <summary>
        /// Forwards Java's float to the virtual SC setter.
        /// </summary>
        static void n_SetSC_F (IntPtr jnienv, IntPtr native__this, float p0)
        {
            var __this = global::Java.Lang.Object.GetObject<MapConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.SC = p0;
        }

        /// <summary>
        /// A float pair backed by Java getSC and setSC. The value passes through unchanged in both
        /// directions.
        /// </summary>
        public virtual unsafe float SC {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.renlera.base.amap.mapcore']/class[@name='MapConfig']/method[@name='getSC' and count(parameter)=0]"
            [Register ("getSC", "()F", "GetGetSCHandler")]
            get {
                const string __id = "getSC.()F";

                try {
                    // Reads the float straight from Java.
                    var __rm = _members.InstanceMethods.InvokeVirtualSingleMethod (__id, this, null);
                    return __rm;
                } finally {
                }
            }
            // Metadata.xml XPath method reference: path="/api/package[@name='com.renlera.base.amap.mapcore']/class[@name='MapConfig']/method[@name='setSC' and count(parameter)=1 and parameter[1][@type='float']]"
            [Register ("setSC", "(F)V", "GetSetSC_FHandler")]
            set {
                const string __id = "setSC.(F)V";

                try {
                    JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                    __args [0] = new JniArgumentValue (value);
                    // Calls setSC with the float argument.
                    _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
                } finally {
                }
            }
        }

        /// <summary>
        /// Factory for the getSR callback, which returns a float.
        /// </summary>
        static Delegate GetGetSRHandler ()
        {
            if (cb_getSR == null)
                cb_getSR = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_F (n_GetSR));
            return cb_getSR;
        }

        /// <summary>
        /// Returns the override's SR value to Java.
        /// </summary>
        static float n_GetSR (IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<MapConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.SR;
        }

        /// <summary>
        /// Factory for the setSR callback.
        /// </summary>
        static Delegate GetSetSR_FHandler ()
        {
            if (cb_setSR_F == null)
                cb_setSR_F = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPF_V (n_SetSR_F));
            return cb_setSR_F;
        }

        /// <summary>
        /// Forwards Java's float to the virtual SR setter.
        /// </summary>
        static void n_SetSR_F (IntPtr jnienv, IntPtr native__this, float p0)
        {
            var __this = global::Java.Lang.Object.GetObject<MapConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.SR = p0;
        }

        /// <summary>
        /// A float pair backed by Java getSR and setSR, independent of SC and SZ.
        /// </summary>
        public virtual unsafe float SR {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.renlera.base.amap.mapcore']/class[@name='MapConfig']/method[@name='getSR' and count(parameter)=0]"
            [Register ("getSR", "()F", "GetGetSRHandler")]
            get {
                const string __id = "getSR.()F";

                try {
                    // Reads the float straight from Java.
                    var __rm = _members.InstanceMethods.InvokeVirtualSingleMethod (__id, this, null);
                    return __rm;
                } finally {
                }
            }
            // Metadata.xml XPath method reference: path="/api/package[@name='com.renlera.base.amap.mapcore']/class[@name='MapConfig']/method[@name='setSR' and count(parameter)=1 and parameter[1][@type='float']]"
            [Register ("setSR", "(F)V", "GetSetSR_FHandler")]
            set {
                const string __id = "setSR.(F)V";

                try {
                    JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                    __args [0] = new JniArgumentValue (value);
                    // Calls setSR with the float argument.
                    _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
                } finally {
                }
            }
        }

        /// <summary>
        /// Factory for the getSX callback. SX and SY return doubles, unlike the float-valued SC, SR
        /// and SZ.
        /// </summary>
        static Delegate GetGetSXHandler ()
        {
            // The D marshal type carries a 64-bit double, matching the ()D signature of getSX.
            if (cb_getSX == null)
                cb_getSX = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_D (n_GetSX));
            return cb_getSX;
        }

        /// <summary>
        /// Returns the override's SX value to Java as a JNI double.
        /// </summary>
        static double n_GetSX (IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<MapConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.SX;
        }

        /// <summary>
        /// Factory for the setSX callback, which takes one double argument.
        /// </summary>
        static Delegate GetSetSX_DHandler ()
        {
            // _JniMarshal_PPD_V takes a double after the two JNI pointers and returns nothing.
            if (cb_setSX_D == null)
                cb_setSX_D = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPD_V (n_SetSX_D));
            return cb_setSX_D;
        }

        /// <summary>
        /// Forwards Java's double to the virtual SX setter.
        /// </summary>
        static void n_SetSX_D (IntPtr jnienv, IntPtr native__this, double p0)
        {
            var __this = global::Java.Lang.Object.GetObject<MapConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.SX = p0;
        }

        /// <summary>
        /// A double pair backed by Java getSX and setSX. The full 64-bit value crosses in both
        /// directions with no narrowing to float.
        /// </summary>
        public virtual unsafe double SX {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.renlera.base.amap.mapcore']/class[@name='MapConfig']/method[@name='getSX' and count(parameter)=0]"
            [Register ("getSX", "()D", "GetGetSXHandler")]
            get {
                const string __id = "getSX.()D";

                try {
                    // InvokeVirtualDoubleMethod returns the Java double unchanged.
                    var __rm = _members.InstanceMethods.InvokeVirtualDoubleMethod (__id, this, null);
                    return __rm;
                } finally {
                }
            }
            // Metadata.xml XPath method reference: path="/api/package[@name='com.renlera.base.amap.mapcore']/class[@name='MapConfig']/method[@name='setSX' and count(parameter)=1 and parameter[1][@type='double']]"
            [Register ("setSX", "(D)V", "GetSetSX_DHandler")]
            set {
                const string __id = "setSX.(D)V";

                try {
                    JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                    __args [0] = new JniArgumentValue (value);
                    // Calls setSX with the double in the argument slot.
                    _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
                } finally {
                }
            }
        }

        /// <summary>
        /// Factory for the getSY callback, which returns a double.
        /// </summary>
        static Delegate GetGetSYHandler ()
        {
            if (cb_getSY == null)
                cb_getSY = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_D (n_GetSY));
            return cb_getSY;
        }

        /// <summary>
        /// Returns the override's SY value to Java.
        /// </summary>
        static double n_GetSY (IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<MapConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.SY;
        }

        /// <summary>
        /// Factory for the setSY callback.
        /// </summary>
        static Delegate GetSetSY_DHandler ()
        {
            if (cb_setSY_D == null)
                cb_setSY_D = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPD_V (n_SetSY_D));
            return cb_setSY_D;
        }

        /// <summary>
        /// Forwards Java's double to the virtual SY setter.
        /// </summary>
        static void n_SetSY_D (IntPtr jnienv, IntPtr native__this, double p0)
        {
            var __this = global::Java.Lang.Object.GetObject<MapConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.SY = p0;
        }

        /// <summary>
        /// A double pair backed by Java getSY and setSY, set separately from SX.
        /// </summary>
        public virtual unsafe double SY {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.renlera.base.amap.mapcore']/class[@name='MapConfig']/method[@name='getSY' and count(parameter)=0]"
            [Register ("getSY", "()D", "GetGetSYHandler")]
            get {
                const string __id = "getSY.()D";

                try {
                    // Reads the double straight from Java.
                    var __rm = _members.InstanceMethods.InvokeVirtualDoubleMethod (__id, this, null);
                    return __rm;
                } finally {
                }
            }
            // Metadata.xml XPath method reference: path="/api/package[@name='com.renlera.base.amap.mapcore']/class[@name='MapConfig']/method[@name='setSY' and count(parameter)=1 and parameter[1][@type='double']]"
            [Register ("setSY", "(D)V", "GetSetSY_DHandler")]
            set {
                const string __id = "setSY.(D)V";

                try {
                    JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                    __args [0] = new JniArgumentValue (value);
                    // Calls setSY with the double argument.
                    _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
                } finally {
                }
            }
        }

        /// <summary>
        /// Factory for the getSZ callback, which returns a float.
        /// </summary>
        static Delegate GetGetSZHandler ()
        {
            if (cb_getSZ == null)
                cb_getSZ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_F (n_GetSZ));
            return cb_getSZ;
        }

        /// <summary>
        /// Returns the override's SZ value to Java.
        /// </summary>
        static float n_GetSZ (IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<MapConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.SZ;
        }

        /// <summary>
        /// Factory for the setSZ callback.
        /// </summary>
        static Delegate GetSetSZ_FHandler ()
        {
            if (cb_setSZ_F == null)
                cb_setSZ_F = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPF_V (n_SetSZ_F));
            return cb_setSZ_F;
        }

        /// <summary>
        /// Forwards Java's float to the virtual SZ setter.
        /// </summary>
        static void n_SetSZ_F (IntPtr jnienv, IntPtr native__this, float p0)
        {
            var __this = global::Java.Lang.Object.GetObject<MapConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.SZ = p0;
        }

        /// <summary>
        /// A float pair backed by Java getSZ and setSZ. It is a float, while SX and SY are doubles.
        /// </summary>
        public virtual unsafe float SZ {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.renlera.base.amap.mapcore']/class[@name='MapConfig']/method[@name='getSZ' and count(parameter)=0]"
            [Register ("getSZ", "()F", "GetGetSZHandler")]
            get {
                const string __id = "getSZ.()F";

                try {
                    // Reads the float straight from Java.
                    var __rm = _members.InstanceMethods.InvokeVirtualSingleMethod (__id, this, null);
                    return __rm;
                } finally {
                }
            }
            // Metadata.xml XPath method reference: path="/api/package[@name='com.renlera.base.amap.mapcore']/class[@name='MapConfig']/method[@name='setSZ' and count(parameter)=1 and parameter[1][@type='float']]"
            [Register ("setSZ", "(F)V", "GetSetSZ_FHandler")]
            set {
                const string __id = "setSZ.(F)V";

                try {
                    JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                    __args [0] = new JniArgumentValue (value);
                    // Calls setSZ with the float argument.
                    _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
                } finally {
                }
            }
        }

        /// <summary>
        /// Factory for the getSkyHeight callback.
        /// </summary>
        static Delegate GetGetSkyHeightHandler ()
        {
            if (cb_getSkyHeight == null)
                cb_getSkyHeight = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_F (n_GetSkyHeight));
            return cb_getSkyHeight;
        }

        /// <summary>
        /// Returns the override's SkyHeight value to Java.
        /// </summary>
        static float n_GetSkyHeight (IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<MapConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.SkyHeight;
        }

        /// <summary>
        /// Factory for the setSkyHeight callback.
        /// </summary>
        static Delegate GetSetSkyHeight_FHandler ()
        {
            if (cb_setSkyHeight_F == null)
                cb_setSkyHeight_F = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPF_V (n_SetSkyHeight_F));
            return cb_setSkyHeight_F;
        }

        /// <summary>
        /// Forwards Java's float to the virtual SkyHeight setter.
        /// </summary>
        static void n_SetSkyHeight_F (IntPtr jnienv, IntPtr native__this, float p0)
        {
            var __this = global::Java.Lang.Object.GetObject<MapConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.SkyHeight = p0;
        }

        /// <summary>
        /// A float pair backed by getSkyHeight and setSkyHeight, with no bounds checked on this
        /// side.
        /// </summary>
        public virtual unsafe float SkyHeight {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.renlera.base.amap.mapcore']/class[@name='MapConfig']/method[@name='getSkyHeight' and count(parameter)=0]"
            [Register ("getSkyHeight", "()F", "GetGetSkyHeightHandler")]
            get {
                const string __id = "getSkyHeight.()F";

                try {
                    // Reads the float straight from Java.
                    var __rm = _members.InstanceMethods.InvokeVirtualSingleMethod (__id, this, null);
                    return __rm;
                } finally {
                }
            }
            // Metadata.xml XPath method reference: path="/api/package[@name='com.renlera.base.amap.mapcore']/class[@name='MapConfig']/method[@name='setSkyHeight' and count(parameter)=1 and parameter[1][@type='float']]"
            [Register ("setSkyHeight", "(F)V", "GetSetSkyHeight_FHandler")]
            set {
                const string __id = "setSkyHeight.(F)V";

                try {
                    JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                    __args [0] = new JniArgumentValue (value);
                    // Calls setSkyHeight with the float argument.
                    _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
                } finally {
                }
            }
        }

        /// <summary>
        /// Factory for the isTerrainEnable callback.
        /// </summary>
        static Delegate GetIsTerrainEnableHandler ()
        {
            if (cb_isTerrainEnable == null)
                cb_isTerrainEnable = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_Z (n_IsTerrainEnable));
            return cb_isTerrainEnable;
        }

        /// <summary>
        /// Returns the override's TerrainEnable value to Java.
        /// </summary>
        static bool n_IsTerrainEnable (IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<MapConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.TerrainEnable;
        }

        /// <summary>
        /// Factory for the setTerrainEnable callback.
        /// </summary>
        static Delegate GetSetTerrainEnable_ZHandler ()
        {
            if (cb_setTerrainEnable_Z == null)
                cb_setTerrainEnable_Z = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPZ_V (n_SetTerrainEnable_Z));
            return cb_setTerrainEnable_Z;
        }

        /// <summary>
        /// Forwards Java's boolean to the virtual TerrainEnable setter.
        /// </summary>
        static void n_SetTerrainEnable_Z (IntPtr jnienv, IntPtr native__this, bool p0)
        {
            var __this = global::Java.Lang.Object.GetObject<MapConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.TerrainEnable = p0;
        }

        /// <summary>
        /// A boolean pair backed by isTerrainEnable and setTerrainEnable.
        /// </summary>
        public virtual unsafe bool TerrainEnable {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.renlera.base.amap.mapcore']/class[@name='MapConfig']/method[@name='isTerrainEnable' and count(parameter)=0]"
            [Register ("isTerrainEnable", "()Z", "GetIsTerrainEnableHandler")]
            get {
                const string __id = "isTerrainEnable.()Z";

                try {
                    // The JNI boolean result is returned directly.
                    var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
                    return __rm;
                } finally {
                }
            }
            // Metadata.xml XPath method reference: path="/api/package[@name='com.renlera.base.amap.mapcore']/class[@name='MapConfig']/method[@name='setTerrainEnable' and count(parameter)=1 and parameter[1][@type='boolean']]"
            [Register ("setTerrainEnable", "(Z)V", "GetSetTerrainEnable_ZHandler")]
            set {
                const string __id = "setTerrainEnable.(Z)V";

                try {
                    JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                    __args [0] = new JniArgumentValue (value);
                    // Calls setTerrainEnable with the value as a JNI boolean.
                    _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
                } finally {
                }
            }
        }

        /// <summary>
        /// Factory for the isTouchPoiEnable callback.
        /// </summary>
        static Delegate GetIsTouchPoiEnableHandler ()
        {
            if (cb_isTouchPoiEnable == null)
                cb_isTouchPoiEnable = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_Z (n_IsTouchPoiEnable));
            return cb_isTouchPoiEnable;
        }

        /// <summary>
        /// Returns the override's TouchPoiEnable value to Java.
        /// </summary>
        static bool n_IsTouchPoiEnable (IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<MapConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.TouchPoiEnable;
        }

        /// <summary>
        /// Factory for the setTouchPoiEnable callback.
        /// </summary>
        static Delegate GetSetTouchPoiEnable_ZHandler ()
        {
            if (cb_setTouchPoiEnable_Z == null)
                cb_setTouchPoiEnable_Z = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPZ_V (n_SetTouchPoiEnable_Z));
            return cb_setTouchPoiEnable_Z;
        }

        /// <summary>
        /// Forwards Java's boolean to the virtual TouchPoiEnable setter.
        /// </summary>
        static void n_SetTouchPoiEnable_Z (IntPtr jnienv, IntPtr native__this, bool p0)
        {
            var __this = global::Java.Lang.Object.GetObject<MapConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.TouchPoiEnable = p0;
        }

        /// <summary>
        /// A boolean pair backed by isTouchPoiEnable and setTouchPoiEnable.
        /// </summary>
        public virtual unsafe bool TouchPoiEnable {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.renlera.base.amap.mapcore']/class[@name='MapConfig']/method[@name='isTouchPoiEnable' and count(parameter)=0]"
            [Register ("isTouchPoiEnable", "()Z", "GetIsTouchPoiEnableHandler")]
            get {
                const string __id = "isTouchPoiEnable.()Z";

                try {
                    // The JNI boolean result is returned directly.
                    var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
                    return __rm;
                } finally {
                }
            }
            // Metadata.xml XPath method reference: path="/api/package[@name='com.renlera.base.amap.mapcore']/class[@name='MapConfig']/method[@name='setTouchPoiEnable' and count(parameter)=1 and parameter[1][@type='boolean']]"
            [Register ("setTouchPoiEnable", "(Z)V", "GetSetTouchPoiEnable_ZHandler")]
            set {
                const string __id = "setTouchPoiEnable.(Z)V";

                try {
                    JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                    __args [0] = new JniArgumentValue (value);
                    // Calls setTouchPoiEnable with the value as a JNI boolean.
                    _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
                } finally {
                }
            }
        }

        /// <summary>
        /// Factory for the isTrafficEnabled callback; note that the Java name ends in Enabled, not
        /// Enable.
        /// </summary>
        static Delegate GetIsTrafficEnabledHandler ()
        {
            if (cb_isTrafficEnabled == null)
                cb_isTrafficEnabled = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_Z (n_IsTrafficEnabled));
            return cb_isTrafficEnabled;
        }

        /// <summary>
        /// Returns the override's TrafficEnabled value to Java.
        /// </summary>
        static bool n_IsTrafficEnabled (IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<MapConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.TrafficEnabled;
        }

        /// <summary>
        /// Factory for the setTrafficEnabled callback.
        /// </summary>
        static Delegate GetSetTrafficEnabled_ZHandler ()
        {
            if (cb_setTrafficEnabled_Z == null)
                cb_setTrafficEnabled_Z = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPZ_V (n_SetTrafficEnabled_Z));
            return cb_setTrafficEnabled_Z;
        }

        /// <summary>
        /// Forwards Java's boolean to the virtual TrafficEnabled setter.
        /// </summary>
        static void n_SetTrafficEnabled_Z (IntPtr jnienv, IntPtr native__this, bool p0)
        {
            var __this = global::Java.Lang.Object.GetObject<MapConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.TrafficEnabled = p0;
        }

        /// <summary>
        /// A boolean pair backed by isTrafficEnabled and setTrafficEnabled.
        /// </summary>
        public virtual unsafe bool TrafficEnabled {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.renlera.base.amap.mapcore']/class[@name='MapConfig']/method[@name='isTrafficEnabled' and count(parameter)=0]"
            [Register ("isTrafficEnabled", "()Z", "GetIsTrafficEnabledHandler")]
            get {
                const string __id = "isTrafficEnabled.()Z";

                try {
                    // The JNI boolean result is returned directly.
                    var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
                    return __rm;
                } finally {
                }
            }
            // Metadata.xml XPath method reference: path="/api/package[@name='com.renlera.base.amap.mapcore']/class[@name='MapConfig']/method[@name='setTrafficEnabled' and count(parameter)=1 and parameter[1][@type='boolean']]"
            [Register ("setTrafficEnabled", "(Z)V", "GetSetTrafficEnabled_ZHandler")]
            set {
                const string __id = "setTrafficEnabled.(Z)V";

                try {
                    JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                    __args [0] = new JniArgumentValue (value);
                    // Calls setTrafficEnabled with the value as a JNI boolean.
                    _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
                } finally {
                }
            }
        }

        /// <summary>
        /// Factory for the isUseProFunction callback.
        /// </summary>
        static Delegate GetIsUseProFunctionHandler ()
        {
            if (cb_isUseProFunction == null)
                cb_isUseProFunction = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_Z (n_IsUseProFunction));
            return cb_isUseProFunction;
        }

        /// <summary>
        /// Returns the override's UseProFunction value to Java.
        /// </summary>
        static bool n_IsUseProFunction (IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<MapConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.UseProFunction;
        }

        /// <summary>
        /// Factory for the setUseProFunction callback.
        /// </summary>
        static Delegate GetSetUseProFunction_ZHandler ()
        {
            if (cb_setUseProFunction_Z == null)
                cb_setUseProFunction_Z = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPZ_V (n_SetUseProFunction_Z));
            return cb_setUseProFunction_Z;
        }

        /// <summary>
        /// Forwards Java's boolean to the virtual UseProFunction setter.
        /// </summary>
        static void n_SetUseProFunction_Z (IntPtr jnienv, IntPtr native__this, bool p0)
        {
            var __this = global::Java.Lang.Object.GetObject<MapConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.UseProFunction = p0;
        }

        /// <summary>
        /// A boolean pair backed by isUseProFunction and setUseProFunction. Setting it leaves
        /// ProFunctionAuthEnable as it was, since that value has its own Java calls.
        /// </summary>
        public virtual unsafe bool UseProFunction {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.renlera.base.amap.mapcore']/class[@name='MapConfig']/method[@name='isUseProFunction' and count(parameter)=0]"
            [Register ("isUseProFunction", "()Z", "GetIsUseProFunctionHandler")]
            get {
                const string __id = "isUseProFunction.()Z";

                try {
                    // The JNI boolean result is returned directly.
                    var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
                    return __rm;
                } finally {
                }
            }
            // Metadata.xml XPath method reference: path="/api/package[@name='com.renlera.base.amap.mapcore']/class[@name='MapConfig']/method[@name='setUseProFunction' and count(parameter)=1 and parameter[1][@type='boolean']]"
            [Register ("setUseProFunction", "(Z)V", "GetSetUseProFunction_ZHandler")]
            set {
                const string __id = "setUseProFunction.(Z)V";

                try {
                    JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                    __args [0] = new JniArgumentValue (value);
                    // Calls setUseProFunction with the value as a JNI boolean.
                    _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
                } finally {
                }
            }
        }

        /// <summary>
        /// Factory for the isWorldMapEnable callback.
        /// </summary>
        static Delegate GetIsWorldMapEnableHandler ()
        {
            if (cb_isWorldMapEnable == null)
                cb_isWorldMapEnable = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_Z (n_IsWorldMapEnable));
            return cb_isWorldMapEnable;
        }

        /// <summary>
        /// Returns the override's WorldMapEnable value to Java.
        /// </summary>
        static bool n_IsWorldMapEnable (IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<MapConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.WorldMapEnable;
        }

        /// <summary>
        /// Factory for the setWorldMapEnable callback.
        /// </summary>
        static Delegate GetSetWorldMapEnable_ZHandler ()
        {
            if (cb_setWorldMapEnable_Z == null)
                cb_setWorldMapEnable_Z = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPZ_V (n_SetWorldMapEnable_Z));
            return cb_setWorldMapEnable_Z;
        }

        /// <summary>
        /// Forwards Java's boolean to the virtual WorldMapEnable setter.
        /// </summary>
        static void n_SetWorldMapEnable_Z (IntPtr jnienv, IntPtr native__this, bool p0)
        {
            var __this = global::Java.Lang.Object.GetObject<MapConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.WorldMapEnable = p0;
        }

        /// <summary>
        /// A boolean pair backed by isWorldMapEnable and setWorldMapEnable. The setter only toggles
        /// this Java-side value; it is not coupled to AbroadEnable by anything in this class.
        /// </summary>
        public virtual unsafe bool WorldMapEnable {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.renlera.base.amap.mapcore']/class[@name='MapConfig']/method[@name='isWorldMapEnable' and count(parameter)=0]"
            [Register ("isWorldMapEnable", "()Z", "GetIsWorldMapEnableHandler")]
            get {
                const string __id = "isWorldMapEnable.()Z";

                try {
                    // The JNI boolean result is returned directly.
                    var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
                    return __rm;
                } finally {
                }
            }
            // Metadata.xml XPath method reference: path="/api/package[@name='com.renlera.base.amap.mapcore']/class[@name='MapConfig']/method[@name='setWorldMapEnable' and count(parameter)=1 and parameter[1][@type='boolean']]"
            [Register ("setWorldMapEnable", "(Z)V", "GetSetWorldMapEnable_ZHandler")]
            set {
                const string __id = "setWorldMapEnable.(Z)V";

                try {
                    JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                    __args [0] = new JniArgumentValue (value);
                    // Calls setWorldMapEnable with the value as a JNI boolean.
                    _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
                } finally {
                }
            }
        }

        /// <summary>
        /// Factory for the resetChangedCounter callback, which has no arguments and no result.
        /// </summary>
        static Delegate GetResetChangedCounterHandler ()
        {
            if (cb_resetChangedCounter == null)
                cb_resetChangedCounter = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_V (n_ResetChangedCounter));
            return cb_resetChangedCounter;
        }

        /// <summary>
        /// Java's entry into an override of ResetChangedCounter.
        /// </summary>
        static void n_ResetChangedCounter (IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<MapConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // The virtual call lets a subclass run its own logic before or instead of the Java
            // method.
            __this.ResetChangedCounter ();
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.renlera.base.amap.mapcore']/class[@name='MapConfig']/method[@name='resetChangedCounter' and count(parameter)=0]"
        [Register ("resetChangedCounter", "()V", "GetResetChangedCounterHandler")]
        public virtual unsafe void ResetChangedCounter ()
        {
            // JNI key for resetChangedCounter, a no-argument void method.
            const string __id = "resetChangedCounter.()V";

            try {
                // Calls the Java method with no arguments. Reading ChangedCounter afterward makes
                // a new Java call to see the result.
                _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
            } finally {
            }
        }

        /// <summary>
        /// Factory for the resetMinMaxZoomPreference callback.
        /// </summary>
        static Delegate GetResetMinMaxZoomPreferenceHandler ()
        {
            if (cb_resetMinMaxZoomPreference == null)
                cb_resetMinMaxZoomPreference = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_V (n_ResetMinMaxZoomPreference));
            return cb_resetMinMaxZoomPreference;
        }

        /// <summary>
        /// Java's entry into an override of ResetMinMaxZoomPreference.
        /// </summary>
        static void n_ResetMinMaxZoomPreference (IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<MapConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // A virtual call, so an override that calls base still reaches the Java method through
            // the invoke below.
            __this.ResetMinMaxZoomPreference ();
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.renlera.base.amap.mapcore']/class[@name='MapConfig']/method[@name='resetMinMaxZoomPreference' and count(parameter)=0]"
        [Register ("resetMinMaxZoomPreference", "()V", "GetResetMinMaxZoomPreferenceHandler")]
        public virtual unsafe void ResetMinMaxZoomPreference ()
        {
            // JNI key for resetMinMaxZoomPreference, a no-argument void method.
            const string __id = "resetMinMaxZoomPreference.()V";

            try {
                // Calls the Java method. Reading MinZoomLevel and MaxZoomLevel afterward fetches
                // whatever values Java then holds.
                _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
            } finally {
            }
        }

        /// <summary>
        /// Factory for the setGridXY callback. _JniMarshal_PPII_V takes two ints after the JNI
        /// pointers.
        /// </summary>
        static Delegate GetSetGridXY_IIHandler ()
        {
            if (cb_setGridXY_II == null)
                cb_setGridXY_II = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPII_V (n_SetGridXY_II));
            return cb_setGridXY_II;
        }

        /// <summary>
        /// Java's entry into an override of SetGridXY, with both ints passed in Java's order.
        /// </summary>
        static void n_SetGridXY_II (IntPtr jnienv, IntPtr native__this, int p0, int p1)
        {
            var __this = global::Java.Lang.Object.GetObject<MapConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // Calls the protected virtual method, so a subclass override receives p0 and p1
            // unchanged.
            __this.SetGridXY (p0, p1);
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.renlera.base.amap.mapcore']/class[@name='MapConfig']/method[@name='setGridXY' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='int']]"
        [Register ("setGridXY", "(II)V", "GetSetGridXY_IIHandler")]
        protected virtual unsafe void SetGridXY (int p0, int p1)
        {
            // JNI key for setGridXY; (II)V means two ints and no result.
            const string __id = "setGridXY.(II)V";

            try {
                // Two stack slots, filled in order. Java receives p0 first and p1 second, so
                // swapping the slots would swap the values Java sees.
                JniArgumentValue* __args = stackalloc JniArgumentValue [2];
                __args [0] = new JniArgumentValue (p0);
                __args [1] = new JniArgumentValue (p1);
                // One Java call carries both values, so Java never sees one value updated without
                // the other, unlike a pair of separate setter calls.
                _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
            } finally {
            }
        }

        /// <summary>
        /// Factory for the setHideLogoEnble callback.
        /// </summary>
        static Delegate GetSetHideLogoEnble_ZHandler ()
        {
            if (cb_setHideLogoEnble_Z == null)
                cb_setHideLogoEnble_Z = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPZ_V (n_SetHideLogoEnble_Z));
            return cb_setHideLogoEnble_Z;
        }

        /// <summary>
        /// Java's entry into an override of SetHideLogoEnble.
        /// </summary>
        static void n_SetHideLogoEnble_Z (IntPtr jnienv, IntPtr native__this, bool p0)
        {
            var __this = global::Java.Lang.Object.GetObject<MapConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // Forwards Java's boolean to the virtual method.
            __this.SetHideLogoEnble (p0);
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.renlera.base.amap.mapcore']/class[@name='MapConfig']/method[@name='setHideLogoEnble' and count(parameter)=1 and parameter[1][@type='boolean']]"
        [Register ("setHideLogoEnble", "(Z)V", "GetSetHideLogoEnble_ZHandler")]
        public virtual unsafe void SetHideLogoEnble (bool p0)
        {
            // JNI key for setHideLogoEnble, spelled exactly as the Java method, with one boolean
            // argument. IsHideLogoEnable is the read side.
            const string __id = "setHideLogoEnble.(Z)V";

            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (p0);
                // Calls the Java method with p0 as a JNI boolean.
                _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
            } finally {
            }
        }

        /// <summary>
        /// Factory for the setLimitIPoints callback, which takes one array reference.
        /// </summary>
        static Delegate GetSetLimitIPoints_arrayLcom_renlera_amap_mapcore_IPoint_Handler ()
        {
            if (cb_setLimitIPoints_arrayLcom_renlera_amap_mapcore_IPoint_ == null)
                cb_setLimitIPoints_arrayLcom_renlera_amap_mapcore_IPoint_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPL_V (n_SetLimitIPoints_arrayLcom_renlera_amap_mapcore_IPoint_));
            return cb_setLimitIPoints_arrayLcom_renlera_amap_mapcore_IPoint_;
        }

        /// <summary>
        /// Java's entry into an override of SetLimitIPoints.
        /// </summary>
        static void n_SetLimitIPoints_arrayLcom_renlera_amap_mapcore_IPoint_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            var __this = global::Java.Lang.Object.GetObject<MapConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // Turns the incoming Java array into a managed IPoint[], leaving ownership of Java's
            // reference with the caller.
            var p0 = (global::Com.Renlera.Amap.Mapcore.IPoint[]) JNIEnv.GetArray (native_p0, JniHandleOwnership.DoNotTransfer, typeof (global::Com.Renlera.Amap.Mapcore.IPoint));
            // The override receives the managed array and may replace its elements.
            __this.SetLimitIPoints (p0);
            // Afterward, the managed elements are copied back into the Java array, so replacements
            // the override made in p0 become visible to the Java caller.
            if (p0 != null)
                JNIEnv.CopyArray (p0, native_p0);
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.renlera.base.amap.mapcore']/class[@name='MapConfig']/method[@name='setLimitIPoints' and count(parameter)=1 and parameter[1][@type='com.renlera.amap.mapcore.IPoint[]']]"
        [Register ("setLimitIPoints", "([Lcom/renlera/amap/mapcore/IPoint;)V", "GetSetLimitIPoints_arrayLcom_renlera_amap_mapcore_IPoint_Handler")]
        public virtual unsafe void SetLimitIPoints (global::Com.Renlera.Amap.Mapcore.IPoint[] p0)
        {
            // JNI key for setLimitIPoints; the [ prefix marks a Java array of IPoint.
            const string __id = "setLimitIPoints.([Lcom/renlera/amap/mapcore/IPoint;)V";
            // Builds a new Java array from p0 before the call; the Java method works on this
            // array, not on p0.
            IntPtr native_p0 = JNIEnv.NewArray (p0);
            try {
                // A single slot for the array reference.
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (native_p0);
                // Calls Java setLimitIPoints with the newly built array.
                _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
            } finally {
                // The copy-back and the release of the local reference happen only for a non-null
                // p0, and run in finally so that they also happen when Java throws.
                if (p0 != null) {
                    // Copies the Java array's elements back into p0, so any element changes made
                    // by the Java method show up in the caller's array.
                    JNIEnv.CopyArray (native_p0, p0);
                    // Releases the Java array's local reference once its contents have been copied
                    // back.
                    JNIEnv.DeleteLocalRef (native_p0);
                }
                // Keeps p0, and through it the element wrappers, reachable until the Java call and
                // the copy-back are done.
                global::System.GC.KeepAlive (p0);
            }
        }

        /// <summary>
        /// Factory for the updateFinalMatrix callback.
        /// </summary>
        static Delegate GetUpdateFinalMatrixHandler ()
        {
            if (cb_updateFinalMatrix == null)
                cb_updateFinalMatrix = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_V (n_UpdateFinalMatrix));
            return cb_updateFinalMatrix;
        }

        /// <summary>
        /// Java's entry into an override of UpdateFinalMatrix.
        /// </summary>
        static void n_UpdateFinalMatrix (IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<MapConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // The virtual call lets a subclass act before or instead of the Java method.
            __this.UpdateFinalMatrix ();
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.renlera.base.amap.mapcore']/class[@name='MapConfig']/method[@name='updateFinalMatrix' and count(parameter)=0]"
        [Register ("updateFinalMatrix", "()V", "GetUpdateFinalMatrixHandler")]
        public virtual unsafe void UpdateFinalMatrix ()
        {
            // JNI key for updateFinalMatrix, a no-argument void method.
            const string __id = "updateFinalMatrix.()V";

            try {
                // Calls the Java method. GetMvpMatrix, GetProjectionMatrix and GetViewMatrix each
                // make their own Java call, so arrays read before this call are not refreshed.
                _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
            } finally {
            }
        }

        /// <summary>
        /// Factory for the updateMapRectNextFrame callback, which takes one boolean.
        /// </summary>
        static Delegate GetUpdateMapRectNextFrame_ZHandler ()
        {
            if (cb_updateMapRectNextFrame_Z == null)
                cb_updateMapRectNextFrame_Z = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPZ_V (n_UpdateMapRectNextFrame_Z));
            return cb_updateMapRectNextFrame_Z;
        }

        /// <summary>
        /// Java's entry into an override of UpdateMapRectNextFrame.
        /// </summary>
        static void n_UpdateMapRectNextFrame_Z (IntPtr jnienv, IntPtr native__this, bool p0)
        {
            var __this = global::Java.Lang.Object.GetObject<MapConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // Forwards Java's boolean to the virtual method unchanged.
            __this.UpdateMapRectNextFrame (p0);
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.renlera.base.amap.mapcore']/class[@name='MapConfig']/method[@name='updateMapRectNextFrame' and count(parameter)=1 and parameter[1][@type='boolean']]"
        [Register ("updateMapRectNextFrame", "(Z)V", "GetUpdateMapRectNextFrame_ZHandler")]
        public virtual unsafe void UpdateMapRectNextFrame (bool p0)
        {
            // JNI key for updateMapRectNextFrame, which takes one boolean and returns nothing.
            const string __id = "updateMapRectNextFrame.(Z)V";

            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                // Stores p0 as a JNI boolean in the only argument slot.
                __args [0] = new JniArgumentValue (p0);
                // Calls the Java method; no result comes back, and any effect shows only through
                // later reads from Java.
                _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
            } finally {
            }
        }

    }
}
