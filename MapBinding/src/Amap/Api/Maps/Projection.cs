/*
 * Binds a Java map projection class into managed code, so C# callers can convert between
 * geographic coordinates, screen pixels and render-space values, read the camera info and visible
 * region, and compute zoom levels and tile projections. Each public member packs its arguments
 * into a stack-allocated JNI argument array and invokes the Java method through the shared
 * peer-member cache, using the method's name and signature. It then wraps any returned reference
 * as a managed peer. The static n_ callbacks and handler getters work in the opposite direction:
 * when Java calls an overridden method on a managed subclass, the cached delegate routes the call
 * into the virtual C# member.
 */
using System;
using Android.Graphics;
using Android.Runtime;
using Java.Interop;
using Com.Amap.Api.Maps.Model;
using Com.Renlera.Amap.Mapcore.Interfaces;

namespace Com.Amap.Api.Maps
{
    /// <summary>
    /// No Android callable wrapper is generated for this type; the registered name ties it to an
    /// existing Java class, and the runtime uses that name to match Java instances to this managed
    /// type.
    /// </summary>
    [global::Android.Runtime.Register("com/amap/api/maps/Projection", DoNotGenerateAcw = true)]
    public class Projection : Java.Lang.Object
    {
        /// <summary>
        /// Caches the Java class reference and the method IDs looked up by the name.signature
        /// strings used below. Every invocation goes through this cache, so each string must match
        /// a method on the Java class exactly, or the lookup fails when that member is first
        /// called.
        /// </summary>
        static readonly JniPeerMembers _members = new XAPeerMembers("com/amap/api/maps/Projection", typeof(Projection));

        /// <summary>
        /// Each cb_ field holds a delegate that its handler getter builds on first request and
        /// reuses afterwards. A field stays null until Java needs to dispatch into that managed
        /// override.
        /// </summary>
        static Delegate? cb_getCameraInfo;
        static Delegate? cb_getVisibleRegion;
        static Delegate? cb_calZoomByTargetPos_Lcom_amap_api_maps_model_LatLng_I;
        static Delegate? cb_fromBoundsToTile_Lcom_amap_api_maps_model_LatLngBounds_II;
        static Delegate? cb_fromScreenLocation_Landroid_graphics_Point_;
        static Delegate? cb_getMapBounds_Lcom_amap_api_maps_model_LatLng_F;
        static Delegate? cb_toMapLocation_Lcom_amap_api_maps_model_LatLng_;
        static Delegate? cb_toOpenGLLocation_Lcom_amap_api_maps_model_LatLng_;
        static Delegate? cb_toOpenGLWidth_I;
        static Delegate? cb_toScreenLocation_Lcom_amap_api_maps_model_LatLng_;

        /// <summary>
        /// Gives the raw JNI handle of the Java class, taken from the shared peer-member cache
        /// instead of being looked up again.
        /// </summary>
        internal static nint class_ref
        {
            get
            {
                return _members.JniPeerType.PeerReference.Handle;
            }
        }

        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        public override JniPeerMembers JniPeerMembers
        {
            get
            {
                return _members;
            }
        }

        /// <summary>
        /// Together with ThresholdType, reports this binding's Java class and managed type to the
        /// base object, so it can tell a plain binding instance apart from a managed subclass.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        protected override nint ThresholdClass
        {
            get
            {
                return _members.JniPeerType.PeerReference.Handle;
            }
        }

        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        protected override System.Type ThresholdType
        {
            get
            {
                return _members.ManagedPeerType;
            }
        }

        /// <summary>
        /// The runtime uses this constructor to wrap a Java object that already exists. The
        /// transfer argument says whether the new peer takes over the given reference or only
        /// borrows it.
        /// </summary>
        protected Projection(nint javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        [global::Android.Runtime.Register(".ctor", "(Lcom/renlera/amap/mapcore/interfaces/IProjection;)V", "")]
        public unsafe Projection(IProjection? p0) : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            const string signature = "(Lcom/renlera/amap/mapcore/interfaces/IProjection;)V";

            // A nonzero handle here means the Java object already exists and is bound, for example
            // when Java itself constructed a managed subclass. Creating a second Java instance
            // must be skipped in that case.
            if (Handle != IntPtr.Zero)
                return;

            try
            {
                JniArgumentValue* ptr = stackalloc JniArgumentValue[1];
                // A null p0 becomes a zero handle, which Java receives as null. A non-null p0 must
                // be a Java.Lang.Object, or the cast throws InvalidCastException before any Java
                // object is made.
                ptr[0] = new JniArgumentValue((p0 == null) ? IntPtr.Zero : ((Java.Lang.Object)p0).Handle);
                // Passing GetType() lets a subclass get an instance of its own Java wrapper class,
                // not the plain bound class.
                var reference = _members.InstanceMethods.StartCreateInstance(signature, GetType(), ptr);
                // The handle is set before FinishCreateInstance, so the Java constructor run in
                // the next step can find this managed peer. TransferLocalRef makes the peer own
                // the new reference.
                SetHandle(reference.Handle, JniHandleOwnership.TransferLocalRef);
                _members.InstanceMethods.FinishCreateInstance(signature, this, ptr);
            }
            finally
            {
                // Keeps p0's managed peer, and therefore its Java handle, reachable until the JNI
                // calls have finished using the raw handle copied into the argument array.
                GC.KeepAlive(p0);
            }
        }

        /// <summary>
        /// The Register attribute on the CameraInfo getter names this method. The runtime calls it
        /// when a managed subclass overrides that getter, so Java can reach the override.
        /// </summary>
        static Delegate GetGetCameraInfoHandler()
        {
            if (cb_getCameraInfo == null)
                cb_getCameraInfo = JNINativeWrapper.CreateDelegate(new _JniMarshal_PP_L(n_GetCameraInfo));
            return cb_getCameraInfo;
        }

        static nint n_GetCameraInfo(nint jnienv, nint native__this)
        {
            // The JNI references are only borrowed for the length of the callback, which is why
            // DoNotTransfer is used. The null-forgiving operator assumes Java always passes a live
            // receiver.
            var __this = Java.Lang.Object.GetObject<Projection>(jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            // Converts the managed result into a new local reference that Java owns. A null
            // property value becomes a zero handle, which Java sees as null.
            return JNIEnv.ToLocalJniHandle(__this.CameraInfo);
        }

        public virtual unsafe AMapCameraInfo? CameraInfo
        {
            [global::Android.Runtime.Register("getCameraInfo", "()Lcom/amap/api/maps/model/AMapCameraInfo;", "GetGetCameraInfoHandler")]
            get
            {
                // The argument pointer is null because the Java getter takes no parameters.
                JniObjectReference jniObjectReference = _members.InstanceMethods.InvokeVirtualObjectMethod("getCameraInfo.()Lcom/amap/api/maps/model/AMapCameraInfo;", this, null);
                // TransferLocalRef hands the returned local reference to the wrapper. A Java null
                // comes back as a zero handle and yields a null AMapCameraInfo.
                return Java.Lang.Object.GetObject<AMapCameraInfo>(jniObjectReference.Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        static Delegate GetGetVisibleRegionHandler()
        {
            if (cb_getVisibleRegion == null)
                cb_getVisibleRegion = JNINativeWrapper.CreateDelegate(new _JniMarshal_PP_L(n_GetVisibleRegion));
            return cb_getVisibleRegion;
        }

        static nint n_GetVisibleRegion(nint jnienv, nint native__this)
        {
            var __this = Java.Lang.Object.GetObject<Projection>(jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            // Same pattern as the camera-info callback: the receiver is borrowed, and the result
            // is returned as a new Java-owned local reference.
            return JNIEnv.ToLocalJniHandle(__this.VisibleRegion);
        }

        public virtual unsafe VisibleRegion? VisibleRegion
        {
            [global::Android.Runtime.Register("getVisibleRegion", "()Lcom/amap/api/maps/model/VisibleRegion;", "GetGetVisibleRegionHandler")]
            get
            {
                JniObjectReference jniObjectReference = _members.InstanceMethods.InvokeVirtualObjectMethod("getVisibleRegion.()Lcom/amap/api/maps/model/VisibleRegion;", this, null);
                // A Java null result yields a null VisibleRegion rather than an exception.
                return Java.Lang.Object.GetObject<VisibleRegion>(jniObjectReference.Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        static Delegate GetCalZoomByTargetPos_Lcom_amap_api_maps_model_LatLng_IHandler()
        {
            if (cb_calZoomByTargetPos_Lcom_amap_api_maps_model_LatLng_I == null)
                cb_calZoomByTargetPos_Lcom_amap_api_maps_model_LatLng_I = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPLI_F(n_CalZoomByTargetPos_Lcom_amap_api_maps_model_LatLng_I));
            return cb_calZoomByTargetPos_Lcom_amap_api_maps_model_LatLng_I;
        }

        static float n_CalZoomByTargetPos_Lcom_amap_api_maps_model_LatLng_I(nint jnienv, nint native__this, nint native_p0, int p1)
        {
            var __this = Java.Lang.Object.GetObject<Projection>(jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            // p0 is null here when Java passed null, and it is forwarded to the override as it is.
            var p0 = Java.Lang.Object.GetObject<LatLng>(native_p0, JniHandleOwnership.DoNotTransfer);
            return __this.CalZoomByTargetPos(p0, p1);
        }

        [global::Android.Runtime.Register("calZoomByTargetPos", "(Lcom/amap/api/maps/model/LatLng;I)F", "GetCalZoomByTargetPos_Lcom_amap_api_maps_model_LatLng_IHandler")]
        public virtual unsafe float CalZoomByTargetPos(LatLng? p0, int p1)
        {
            try
            {
                // The two slots follow the Java signature's order, object then int. A different
                // order or count would not match the method ID cached for that signature.
                JniArgumentValue* ptr = stackalloc JniArgumentValue[2];
                ptr[0] = new JniArgumentValue((p0 == null) ? IntPtr.Zero : ((Java.Lang.Object)p0).Handle);
                // For CalZoomByTargetPos(null, 5), slot 0 holds a zero handle and slot 1 holds 5.
                // Java is called with (null, 5), and its float comes back unchanged.
                ptr[1] = new JniArgumentValue(p1);
                // The peer members compare this instance's managed type with the bound type. For a
                // plain Projection the call is virtual; for a subclass it is nonvirtual, so a
                // subclass override that calls base reaches the Java implementation instead of
                // looping back through the n_ callback.
                var result = _members.InstanceMethods.InvokeVirtualSingleMethod("calZoomByTargetPos.(Lcom/amap/api/maps/model/LatLng;I)F", this, ptr);
                return result;
            }
            finally
            {
                GC.KeepAlive(p0);
            }
        }

        static Delegate GetFromBoundsToTile_Lcom_amap_api_maps_model_LatLngBounds_IIHandler()
        {
            if (cb_fromBoundsToTile_Lcom_amap_api_maps_model_LatLngBounds_II == null)
                cb_fromBoundsToTile_Lcom_amap_api_maps_model_LatLngBounds_II = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPLII_L(n_FromBoundsToTile_Lcom_amap_api_maps_model_LatLngBounds_II));
            return cb_fromBoundsToTile_Lcom_amap_api_maps_model_LatLngBounds_II;
        }

        static nint n_FromBoundsToTile_Lcom_amap_api_maps_model_LatLngBounds_II(nint jnienv, nint native__this, nint native_p0, int p1, int p2)
        {
            var __this = Java.Lang.Object.GetObject<Projection>(jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            var p0 = Java.Lang.Object.GetObject<LatLngBounds>(native_p0, JniHandleOwnership.DoNotTransfer);
            // Both int arguments pass straight through to the override. Its TileProjection is
            // handed back to Java as a new local reference, or a zero handle if it is null.
            return JNIEnv.ToLocalJniHandle(__this.FromBoundsToTile(p0, p1, p2));
        }

        [global::Android.Runtime.Register("fromBoundsToTile", "(Lcom/amap/api/maps/model/LatLngBounds;II)Lcom/amap/api/maps/model/TileProjection;", "GetFromBoundsToTile_Lcom_amap_api_maps_model_LatLngBounds_IIHandler")]
        public virtual unsafe TileProjection? FromBoundsToTile(LatLngBounds? p0, int p1, int p2)
        {
            try
            {
                // There are three slots, in the signature's order: the bounds object, then the two
                // ints.
                JniArgumentValue* ptr = stackalloc JniArgumentValue[3];
                ptr[0] = new JniArgumentValue((p0 == null) ? IntPtr.Zero : ((Java.Lang.Object)p0).Handle);
                ptr[1] = new JniArgumentValue(p1);
                ptr[2] = new JniArgumentValue(p2);
                var jniObjectReference = _members.InstanceMethods.InvokeVirtualObjectMethod("fromBoundsToTile.(Lcom/amap/api/maps/model/LatLngBounds;II)Lcom/amap/api/maps/model/TileProjection;", this, ptr);
                // Takes ownership of the returned local reference. A null TileProjection from Java
                // becomes a null managed result.
                return Java.Lang.Object.GetObject<TileProjection>(jniObjectReference.Handle, JniHandleOwnership.TransferLocalRef);
            }
            finally
            {
                GC.KeepAlive(p0);
            }
        }

        static Delegate GetFromScreenLocation_Landroid_graphics_Point_Handler()
        {
            if (cb_fromScreenLocation_Landroid_graphics_Point_ == null)
                cb_fromScreenLocation_Landroid_graphics_Point_ = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPL_L(n_FromScreenLocation_Landroid_graphics_Point_));
            return cb_fromScreenLocation_Landroid_graphics_Point_;
        }

        static nint n_FromScreenLocation_Landroid_graphics_Point_(nint jnienv, nint native__this, nint native_p0)
        {
            var __this = Java.Lang.Object.GetObject<Projection>(jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            // The argument is an Android.Graphics.Point peer; it is borrowed, not owned, so the
            // runtime does not release Java's reference.
            var p0 = Java.Lang.Object.GetObject<Point>(native_p0, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.ToLocalJniHandle(__this.FromScreenLocation(p0));
        }

        [global::Android.Runtime.Register("fromScreenLocation", "(Landroid/graphics/Point;)Lcom/amap/api/maps/model/LatLng;", "GetFromScreenLocation_Landroid_graphics_Point_Handler")]
        public virtual unsafe LatLng? FromScreenLocation(Point? p0)
        {
            try
            {
                JniArgumentValue* ptr = stackalloc JniArgumentValue[1];
                // A null screen point is sent to Java as null; how Java handles that depends on
                // its implementation.
                ptr[0] = new JniArgumentValue((p0 == null) ? IntPtr.Zero : ((Java.Lang.Object)p0).Handle);
                var jniObjectReference = _members.InstanceMethods.InvokeVirtualObjectMethod("fromScreenLocation.(Landroid/graphics/Point;)Lcom/amap/api/maps/model/LatLng;", this, ptr);
                // Wraps the LatLng that Java returns, or returns null when Java returns null.
                return Java.Lang.Object.GetObject<LatLng>(jniObjectReference.Handle, JniHandleOwnership.TransferLocalRef);
            }
            finally
            {
                GC.KeepAlive(p0);
            }
        }

        static Delegate GetGetMapBounds_Lcom_amap_api_maps_model_LatLng_FHandler()
        {
            if (cb_getMapBounds_Lcom_amap_api_maps_model_LatLng_F == null)
                cb_getMapBounds_Lcom_amap_api_maps_model_LatLng_F = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPLF_L(n_GetMapBounds_Lcom_amap_api_maps_model_LatLng_F));
            return cb_getMapBounds_Lcom_amap_api_maps_model_LatLng_F;
        }

        static nint n_GetMapBounds_Lcom_amap_api_maps_model_LatLng_F(nint jnienv, nint native__this, nint native_p0, float p1)
        {
            var __this = Java.Lang.Object.GetObject<Projection>(jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            var p0 = Java.Lang.Object.GetObject<LatLng>(native_p0, JniHandleOwnership.DoNotTransfer);
            // The float argument is forwarded to the override unchanged, and the returned bounds
            // go back to Java as a new local reference.
            return JNIEnv.ToLocalJniHandle(__this.GetMapBounds(p0, p1));
        }

        [global::Android.Runtime.Register("getMapBounds", "(Lcom/amap/api/maps/model/LatLng;F)Lcom/amap/api/maps/model/LatLngBounds;", "GetGetMapBounds_Lcom_amap_api_maps_model_LatLng_FHandler")]
        public virtual unsafe LatLngBounds? GetMapBounds(LatLng? p0, float p1)
        {
            try
            {
                JniArgumentValue* ptr = stackalloc JniArgumentValue[2];
                ptr[0] = new JniArgumentValue((p0 == null) ? IntPtr.Zero : ((Java.Lang.Object)p0).Handle);
                // The float travels as a JNI float in slot 1, after the LatLng in slot 0.
                ptr[1] = new JniArgumentValue(p1);
                var jniObjectReference = _members.InstanceMethods.InvokeVirtualObjectMethod("getMapBounds.(Lcom/amap/api/maps/model/LatLng;F)Lcom/amap/api/maps/model/LatLngBounds;", this, ptr);
                return Java.Lang.Object.GetObject<LatLngBounds>(jniObjectReference.Handle, JniHandleOwnership.TransferLocalRef);
            }
            finally
            {
                GC.KeepAlive(p0);
            }
        }

        /// <summary>
        /// The handler and its callback carry the same obsolete mark as ToMapLocation. The Register
        /// attribute on that method still names this handler, so Java can reach an override of it.
        /// </summary>
        [Obsolete]
        static Delegate GetToMapLocation_Lcom_amap_api_maps_model_LatLng_Handler()
        {
            if (cb_toMapLocation_Lcom_amap_api_maps_model_LatLng_ == null)
                cb_toMapLocation_Lcom_amap_api_maps_model_LatLng_ = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPL_L(n_ToMapLocation_Lcom_amap_api_maps_model_LatLng_));
            return cb_toMapLocation_Lcom_amap_api_maps_model_LatLng_;
        }

        [Obsolete]
        static nint n_ToMapLocation_Lcom_amap_api_maps_model_LatLng_(nint jnienv, nint native__this, nint native_p0)
        {
            var __this = Java.Lang.Object.GetObject<Projection>(jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            var p0 = Java.Lang.Object.GetObject<LatLng>(native_p0, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.ToLocalJniHandle(__this.ToMapLocation(p0));
        }

        /// <summary>
        /// The attribute makes callers get a compiler warning; the call itself still goes through
        /// to Java as usual.
        /// </summary>
        [Obsolete("deprecated")]
        [global::Android.Runtime.Register("toMapLocation", "(Lcom/amap/api/maps/model/LatLng;)Landroid/graphics/PointF;", "GetToMapLocation_Lcom_amap_api_maps_model_LatLng_Handler")]
        public virtual unsafe PointF? ToMapLocation(LatLng? p0)
        {
            try
            {
                JniArgumentValue* ptr = stackalloc JniArgumentValue[1];
                ptr[0] = new JniArgumentValue((p0 == null) ? IntPtr.Zero : ((Java.Lang.Object)p0).Handle);
                var jniObjectReference = _members.InstanceMethods.InvokeVirtualObjectMethod("toMapLocation.(Lcom/amap/api/maps/model/LatLng;)Landroid/graphics/PointF;", this, ptr);
                // Returns the Java PointF wrapped as a managed peer, or null when Java returns
                // null.
                return Java.Lang.Object.GetObject<PointF>(jniObjectReference.Handle, JniHandleOwnership.TransferLocalRef);
            }
            finally
            {
                GC.KeepAlive(p0);
            }
        }

        static Delegate GetToOpenGLLocation_Lcom_amap_api_maps_model_LatLng_Handler()
        {
            if (cb_toOpenGLLocation_Lcom_amap_api_maps_model_LatLng_ == null)
                cb_toOpenGLLocation_Lcom_amap_api_maps_model_LatLng_ = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPL_L(n_ToOpenGLLocation_Lcom_amap_api_maps_model_LatLng_));
            return cb_toOpenGLLocation_Lcom_amap_api_maps_model_LatLng_;
        }

        static nint n_ToOpenGLLocation_Lcom_amap_api_maps_model_LatLng_(nint jnienv, nint native__this, nint native_p0)
        {
            var __this = Java.Lang.Object.GetObject<Projection>(jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            var p0 = Java.Lang.Object.GetObject<LatLng>(native_p0, JniHandleOwnership.DoNotTransfer);
            // Forwards the borrowed LatLng to the override and returns its PointF to Java as a new
            // local reference.
            return JNIEnv.ToLocalJniHandle(__this.ToOpenGLLocation(p0));
        }

        [global::Android.Runtime.Register("toOpenGLLocation", "(Lcom/amap/api/maps/model/LatLng;)Landroid/graphics/PointF;", "GetToOpenGLLocation_Lcom_amap_api_maps_model_LatLng_Handler")]
        public virtual unsafe PointF? ToOpenGLLocation(LatLng? p0)
        {
            try
            {
                JniArgumentValue* ptr = stackalloc JniArgumentValue[1];
                ptr[0] = new JniArgumentValue((p0 == null) ? IntPtr.Zero : ((Java.Lang.Object)p0).Handle);
                var jniObjectReference = _members.InstanceMethods.InvokeVirtualObjectMethod("toOpenGLLocation.(Lcom/amap/api/maps/model/LatLng;)Landroid/graphics/PointF;", this, ptr);
                // The returned PointF is an Android.Graphics.PointF peer that owns the local
                // reference it was given.
                return Java.Lang.Object.GetObject<PointF>(jniObjectReference.Handle, JniHandleOwnership.TransferLocalRef);
            }
            finally
            {
                GC.KeepAlive(p0);
            }
        }

        static Delegate GetToOpenGLWidth_IHandler()
        {
            if (cb_toOpenGLWidth_I == null)
                cb_toOpenGLWidth_I = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPI_F(n_ToOpenGLWidth_I));
            return cb_toOpenGLWidth_I;
        }

        static float n_ToOpenGLWidth_I(nint jnienv, nint native__this, int p0)
        {
            var __this = Java.Lang.Object.GetObject<Projection>(jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            // The int passes straight through, and the float result goes back to Java with no
            // conversion.
            return __this.ToOpenGLWidth(p0);
        }

        [global::Android.Runtime.Register("toOpenGLWidth", "(I)F", "GetToOpenGLWidth_IHandler")]
        public virtual unsafe float ToOpenGLWidth(int p0)
        {
            // There is no try/finally here: the only argument is an int, so there is no managed
            // peer to keep alive during the call.
            JniArgumentValue* ptr = stackalloc JniArgumentValue[1];
            ptr[0] = new JniArgumentValue(p0);
            // This call uses the same virtual-versus-nonvirtual choice as the other members, based
            // on whether this instance is a subclass.
            var result = _members.InstanceMethods.InvokeVirtualSingleMethod("toOpenGLWidth.(I)F", this, ptr);
            return result;
        }

        static Delegate GetToScreenLocation_Lcom_amap_api_maps_model_LatLng_Handler()
        {
            if (cb_toScreenLocation_Lcom_amap_api_maps_model_LatLng_ == null)
                cb_toScreenLocation_Lcom_amap_api_maps_model_LatLng_ = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPL_L(n_ToScreenLocation_Lcom_amap_api_maps_model_LatLng_));
            return cb_toScreenLocation_Lcom_amap_api_maps_model_LatLng_;
        }

        static nint n_ToScreenLocation_Lcom_amap_api_maps_model_LatLng_(nint jnienv, nint native__this, nint native_p0)
        {
            var __this = Java.Lang.Object.GetObject<Projection>(jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            var p0 = Java.Lang.Object.GetObject<LatLng>(native_p0, JniHandleOwnership.DoNotTransfer);
            // Forwards the borrowed LatLng to the override and returns its Point to Java as a new
            // local reference, or a zero handle for null.
            return JNIEnv.ToLocalJniHandle(__this.ToScreenLocation(p0));
        }

        [global::Android.Runtime.Register("toScreenLocation", "(Lcom/amap/api/maps/model/LatLng;)Landroid/graphics/Point;", "GetToScreenLocation_Lcom_amap_api_maps_model_LatLng_Handler")]
        public virtual unsafe Point? ToScreenLocation(LatLng? p0)
        {
            try
            {
                JniArgumentValue* ptr = stackalloc JniArgumentValue[1];
                // A null LatLng is sent as a zero handle, which Java receives as null.
                ptr[0] = new JniArgumentValue((p0 == null) ? IntPtr.Zero : ((Java.Lang.Object)p0).Handle);
                var jniObjectReference = _members.InstanceMethods.InvokeVirtualObjectMethod("toScreenLocation.(Lcom/amap/api/maps/model/LatLng;)Landroid/graphics/Point;", this, ptr);
                // Wraps the Java Point result as an Android.Graphics.Point peer that takes the
                // local reference, or returns null when Java returns null.
                return Java.Lang.Object.GetObject<Point>(jniObjectReference.Handle, JniHandleOwnership.TransferLocalRef);
            }
            finally
            {
                GC.KeepAlive(p0);
            }
        }
    }
}
