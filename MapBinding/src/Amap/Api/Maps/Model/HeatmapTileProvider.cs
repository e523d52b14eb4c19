/*
 * Exposes a Java heatmap tile provider and its nested builder to C# through JNI. Managed calls
 * become virtual Java method calls, looked up in a static JniPeerMembers table by strings that
 * pair the method name with its JNI signature. Results come back as local references that are
 * wrapped as managed peers. Calls also run the other way: each overridable member has a static n_
 * callback that Java reaches through a lazily created delegate named in its Register attribute,
 * and that callback invokes the virtual managed member, so a C# subclass override takes effect.
 * Builder methods return a builder so calls chain, ending with Build, which yields the provider
 * whose GetTile, TileWidth and TileHeight serve ITileProvider.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using Android.Runtime;
using Java.Interop;

namespace Com.Amap.Api.Maps.Model
{
    /// <summary>
    /// Register ties this class to the existing Java type, and DoNotGenerateAcw = true means no
    /// Java callable wrapper is produced for it, because the Java class already exists.
    /// </summary>
    [Register("com/amap/api/maps/model/HeatmapTileProvider", DoNotGenerateAcw = true)]
    public class HeatmapTileProvider : Java.Lang.Object, ITileProvider
    {
        /// <summary>
        /// A compile-time copy of the Java DEFAULT_OPACITY field, so callers get 0.6 built into
        /// their own assembly rather than read at run time.
        /// </summary>
        [Register("DEFAULT_OPACITY")]
        public const double DefaultOpacity = 0.6;

        [Register("DEFAULT_RADIUS")]
        public const int DefaultRadius = 12;

        [Register("DEFAULT_GRADIENT")]
        public static Com.Amap.Api.Maps.Model.Gradient DefaultGradient
        {
            get
            {
                // Every get reads the Java static field again; the key joins the field name with
                // its JNI type descriptor, and both must match the Java declaration or the lookup
                // fails.
                var __v = _members.StaticFields.GetObjectValue("DEFAULT_GRADIENT.Lcom/amap/api/maps/model/Gradient;");
                // TransferLocalRef hands the local reference to the returned wrapper, so this
                // getter does not delete it itself.
                return Java.Lang.Object.GetObject<Com.Amap.Api.Maps.Model.Gradient>(__v.Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        /// <summary>
        /// Peer table shared by every member of this class, including InterfaceConsts; the JNI
        /// class name must match the Java type exactly, since all method and field lookups resolve
        /// against it.
        /// </summary>
        static readonly JniPeerMembers _members = new XAPeerMembers("com/amap/api/maps/model/HeatmapTileProvider", typeof(HeatmapTileProvider));

        /// <summary>
        /// Raw JNI handle of the Java class, taken from the shared peer table.
        /// </summary>
        internal static IntPtr class_ref
        {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        /// <summary>
        /// Lets the Java.Lang.Object base resolve calls through this class's peer table instead of
        /// a base class's table.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override JniPeerMembers JniPeerMembers
        {
            get { return _members; }
        }

        /// <summary>
        /// Together with ThresholdType, tells the runtime which Java class and managed type this
        /// binding stands for, so calls made on a managed subclass can be told apart from calls on
        /// this class.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected override IntPtr ThresholdClass
        {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected override Type ThresholdType
        {
            get { return _members.ManagedPeerType; }
        }

        /// <summary>
        /// Used when the runtime wraps an existing Java object, for example in the GetObject calls
        /// below; transfer says whether the wrapper takes ownership of javaReference. No public
        /// constructor exists, so instances come from Builder.Build or from wrapping.
        /// </summary>
        protected HeatmapTileProvider(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        /// <summary>
        /// Cached callback delegate, built on first request and reused afterwards.
        /// </summary>
        static Delegate cb_getTileHeight;

        /// <summary>
        /// Named in the Register attribute of the TileHeight getter; the runtime asks for it when
        /// it binds Java's getTileHeight to managed code for a subclass.
        /// </summary>
        static Delegate GetGetTileHeightHandler()
        {
            if (cb_getTileHeight == null)
                cb_getTileHeight = JNINativeWrapper.CreateDelegate(new _JniMarshal_PP_I(n_GetTileHeight));
            return cb_getTileHeight;
        }

        static int n_GetTileHeight(IntPtr jnienv, IntPtr native__this)
        {
            // DoNotTransfer because Java still owns native__this; the wrapper must not release it.
            var __this = Java.Lang.Object.GetObject<HeatmapTileProvider>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // Goes through the virtual property, so a managed override answers Java's call.
            return __this.TileHeight;
        }

        public virtual unsafe int TileHeight
        {
            [Register("getTileHeight", "()I", "GetGetTileHeightHandler")]
            get
            {
                try
                {
                    // "()I" means no arguments and an int result, so null is passed for the
                    // argument array; the call dispatches virtually on the Java side.
                    var __rm = _members.InstanceMethods.InvokeVirtualInt32Method("getTileHeight.()I", this, null);
                    return __rm;
                }
                finally
                {
                }
            }
        }

        /// <summary>
        /// Cached delegate for the width callback, created the same lazy way as the height one.
        /// </summary>
        static Delegate cb_getTileWidth;

        static Delegate GetGetTileWidthHandler()
        {
            if (cb_getTileWidth == null)
                cb_getTileWidth = JNINativeWrapper.CreateDelegate(new _JniMarshal_PP_I(n_GetTileWidth));
            return cb_getTileWidth;
        }

        /// <summary>
        /// Java's entry point for getTileWidth; it resolves the peer without taking ownership and
        /// returns the virtual TileWidth.
        /// </summary>
        static int n_GetTileWidth(IntPtr jnienv, IntPtr native__this)
        {
            var __this = Java.Lang.Object.GetObject<HeatmapTileProvider>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.TileWidth;
        }

        public virtual unsafe int TileWidth
        {
            [Register("getTileWidth", "()I", "GetGetTileWidthHandler")]
            get
            {
                try
                {
                    // Same no-argument int call as TileHeight, but against getTileWidth.
                    var __rm = _members.InstanceMethods.InvokeVirtualInt32Method("getTileWidth.()I", this, null);
                    return __rm;
                }
                finally
                {
                }
            }
        }

        /// <summary>
        /// Cached delegate for the three-int getTile callback.
        /// </summary>
        static Delegate cb_getTile_III;

        static Delegate GetGetTile_IIIHandler()
        {
            if (cb_getTile_III == null)
                cb_getTile_III = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPIII_L(n_GetTile_III));
            return cb_getTile_III;
        }

        static IntPtr n_GetTile_III(IntPtr jnienv, IntPtr native__this, int p0, int p1, int p2)
        {
            var __this = Java.Lang.Object.GetObject<HeatmapTileProvider>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // The returned Tile is turned into a fresh local reference that Java receives as the
            // method result.
            return JNIEnv.ToLocalJniHandle(__this.GetTile(p0, p1, p2));
        }

        [Register("getTile", "(III)Lcom/amap/api/maps/model/Tile;", "GetGetTile_IIIHandler")]
        public virtual unsafe Tile GetTile(int p0, int p1, int p2)
        {
            try
            {
                // Three slots on the stack, one per int in the (III) signature; they are filled in
                // parameter order, so GetTile(3, 5, 4) sends 3, 5 and 4 as Java's first, second
                // and third argument.
                JniArgumentValue* __args = stackalloc JniArgumentValue[3];
                __args[0] = new JniArgumentValue(p0);
                __args[1] = new JniArgumentValue(p1);
                __args[2] = new JniArgumentValue(p2);
                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod("getTile.(III)Lcom/amap/api/maps/model/Tile;", this, __args);
                // The Tile result is wrapped with TransferLocalRef, so the wrapper owns and later
                // releases the local reference.
                return Java.Lang.Object.GetObject<Tile>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
            finally
            {
            }
        }

        /// <summary>
        /// Holds the interface constant NO_TILE, read through the outer class's peer table.
        /// </summary>
        public static class InterfaceConsts
        {
            [Register("NO_TILE")]
            public static Tile NoTile
            {
                get
                {
                    // Each get re-reads the Java static field and returns a new wrapper around the
                    // reference.
                    var __v = HeatmapTileProvider._members.StaticFields.GetObjectValue("NO_TILE.Lcom/amap/api/maps/model/Tile;");
                    return Java.Lang.Object.GetObject<Tile>(__v.Handle, JniHandleOwnership.TransferLocalRef);
                }
            }
        }

        /// <summary>
        /// Binds the nested Java class HeatmapTileProvider$Builder; the $ is the JNI spelling of a
        /// nested class.
        /// </summary>
        [Register("com/amap/api/maps/model/HeatmapTileProvider$Builder", DoNotGenerateAcw = true)]
        public class Builder : Java.Lang.Object
        {
            /// <summary>
            /// A separate peer table for the nested class; inside Builder it hides the outer
            /// _members, so every Builder call resolves against the builder's Java class.
            /// </summary>
            static readonly JniPeerMembers _members = new XAPeerMembers("com/amap/api/maps/model/HeatmapTileProvider$Builder", typeof(HeatmapTileProvider.Builder));

            internal static IntPtr class_ref
            {
                get { return _members.JniPeerType.PeerReference.Handle; }
            }

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            [EditorBrowsable(EditorBrowsableState.Never)]
            public override JniPeerMembers JniPeerMembers
            {
                get { return _members; }
            }

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            [EditorBrowsable(EditorBrowsableState.Never)]
            protected override IntPtr ThresholdClass
            {
                get { return _members.JniPeerType.PeerReference.Handle; }
            }

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            [EditorBrowsable(EditorBrowsableState.Never)]
            protected override Type ThresholdType
            {
                get { return _members.ManagedPeerType; }
            }

            /// <summary>
            /// Wraps an existing Java builder, for example the one returned from each chained
            /// setter.
            /// </summary>
            protected Builder(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
            {
            }

            [Register(".ctor", "()V", "")]
            public unsafe Builder() : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
            {
                // A nonzero Handle means a Java object is already attached, so the method returns
                // early instead of creating a second Java instance.
                if (Handle != IntPtr.Zero)
                    return;

                try
                {
                    // Passing GetType() lets a managed subclass have its own Java type
                    // instantiated rather than the base builder.
                    var __r = _members.InstanceMethods.StartCreateInstance("()V", GetType(), null);
                    // The handle must be set before FinishCreateInstance, which runs the Java
                    // "()V" constructor on this object.
                    SetHandle(__r.Handle, JniHandleOwnership.TransferLocalRef);
                    _members.InstanceMethods.FinishCreateInstance("()V", this, null);
                }
                finally
                {
                }
            }

            /// <summary>
            /// Cached delegate for the build callback.
            /// </summary>
            static Delegate cb_build;

            static Delegate GetBuildHandler()
            {
                if (cb_build == null)
                    cb_build = JNINativeWrapper.CreateDelegate(new _JniMarshal_PP_L(n_Build));
                return cb_build;
            }

            static IntPtr n_Build(IntPtr jnienv, IntPtr native__this)
            {
                // Resolves the builder peer without taking ownership and calls the virtual Build
                // so overrides apply.
                var __this = Java.Lang.Object.GetObject<HeatmapTileProvider.Builder>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                return JNIEnv.ToLocalJniHandle(__this.Build());
            }

            [Register("build", "()Lcom/amap/api/maps/model/HeatmapTileProvider;", "GetBuildHandler")]
            public virtual unsafe HeatmapTileProvider Build()
            {
                try
                {
                    // No arguments; the result is the provider configured by the earlier chained
                    // calls on this builder.
                    var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod("build.()Lcom/amap/api/maps/model/HeatmapTileProvider;", this, null);
                    return Java.Lang.Object.GetObject<HeatmapTileProvider>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
                }
                finally
                {
                }
            }

            /// <summary>
            /// Cached delegate for the data(Collection) callback.
            /// </summary>
            static Delegate cb_data_Ljava_util_Collection_;

            static Delegate GetData_Ljava_util_Collection_Handler()
            {
                if (cb_data_Ljava_util_Collection_ == null)
                    cb_data_Ljava_util_Collection_ = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPL_L(n_Data_Ljava_util_Collection_));
                return cb_data_Ljava_util_Collection_;
            }

            static IntPtr n_Data_Ljava_util_Collection_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
            {
                var __this = Java.Lang.Object.GetObject<HeatmapTileProvider.Builder>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                // Wraps the incoming Java collection as a LatLng collection without taking
                // ownership of native_p0.
                var p0 = JavaCollection<Com.Amap.Api.Maps.Model.LatLng>.FromJniHandle(native_p0, JniHandleOwnership.DoNotTransfer);
                // The builder returned by Data goes back to Java as a new local reference.
                IntPtr __ret = JNIEnv.ToLocalJniHandle(__this.Data(p0));
                return __ret;
            }

            /// <summary>
            /// The JNI descriptor is the raw java/util/Collection, because Java erases the element
            /// type; data and weightedData differ only by name.
            /// </summary>
            [Register("data", "(Ljava/util/Collection;)Lcom/amap/api/maps/model/HeatmapTileProvider$Builder;", "GetData_Ljava_util_Collection_Handler")]
            public virtual unsafe HeatmapTileProvider.Builder Data(System.Collections.Generic.ICollection<Com.Amap.Api.Maps.Model.LatLng> p0)
            {
                // Produces a local Java collection reference for p0, which is deleted in the
                // finally block.
                IntPtr native_p0 = JavaCollection<Com.Amap.Api.Maps.Model.LatLng>.ToLocalJniHandle(p0);
                try
                {
                    JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                    __args[0] = new JniArgumentValue(native_p0);
                    var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod("data.(Ljava/util/Collection;)Lcom/amap/api/maps/model/HeatmapTileProvider$Builder;", this, __args);
                    return Java.Lang.Object.GetObject<HeatmapTileProvider.Builder>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
                }
                finally
                {
                    // Runs whether the call succeeds or throws, so repeated calls don't pile up
                    // local references.
                    JNIEnv.DeleteLocalRef(native_p0);
                    // Keeps p0 reachable until the Java call has returned.
                    GC.KeepAlive(p0);
                }
            }

            /// <summary>
            /// Cached delegate for the gradient callback.
            /// </summary>
            static Delegate cb_gradient_Lcom_amap_api_maps_model_Gradient_;

            static Delegate GetGradient_Lcom_amap_api_maps_model_Gradient_Handler()
            {
                if (cb_gradient_Lcom_amap_api_maps_model_Gradient_ == null)
                    cb_gradient_Lcom_amap_api_maps_model_Gradient_ = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPL_L(n_Gradient_Lcom_amap_api_maps_model_Gradient_));
                return cb_gradient_Lcom_amap_api_maps_model_Gradient_;
            }

            static IntPtr n_Gradient_Lcom_amap_api_maps_model_Gradient_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
            {
                var __this = Java.Lang.Object.GetObject<HeatmapTileProvider.Builder>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                // Wraps the incoming gradient without taking ownership; Java keeps its reference.
                var p0 = Java.Lang.Object.GetObject<Com.Amap.Api.Maps.Model.Gradient>(native_p0, JniHandleOwnership.DoNotTransfer);
                IntPtr __ret = JNIEnv.ToLocalJniHandle(__this.Gradient(p0));
                return __ret;
            }

            [Register("gradient", "(Lcom/amap/api/maps/model/Gradient;)Lcom/amap/api/maps/model/HeatmapTileProvider$Builder;", "GetGradient_Lcom_amap_api_maps_model_Gradient_Handler")]
            public virtual unsafe HeatmapTileProvider.Builder Gradient(Com.Amap.Api.Maps.Model.Gradient p0)
            {
                try
                {
                    JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                    // A null gradient is sent as a zero handle, which Java receives as null.
                    __args[0] = new JniArgumentValue(p0 == null ? IntPtr.Zero : p0.Handle);
                    var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod("gradient.(Lcom/amap/api/maps/model/Gradient;)Lcom/amap/api/maps/model/HeatmapTileProvider$Builder;", this, __args);
                    return Java.Lang.Object.GetObject<HeatmapTileProvider.Builder>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
                }
                finally
                {
                    // Keeps the managed gradient alive until the call returns, so its Java
                    // reference is not released while Java may still be reading it.
                    GC.KeepAlive(p0);
                }
            }

            /// <summary>
            /// Cached delegate for the radius callback.
            /// </summary>
            static Delegate cb_radius_I;

            static Delegate GetRadius_IHandler()
            {
                if (cb_radius_I == null)
                    cb_radius_I = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPI_L(n_Radius_I));
                return cb_radius_I;
            }

            /// <summary>
            /// Java's entry point for radius(int); the int passes through unchanged to the virtual
            /// Radius.
            /// </summary>
            static IntPtr n_Radius_I(IntPtr jnienv, IntPtr native__this, int p0)
            {
                var __this = Java.Lang.Object.GetObject<HeatmapTileProvider.Builder>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                return JNIEnv.ToLocalJniHandle(__this.Radius(p0));
            }

            [Register("radius", "(I)Lcom/amap/api/maps/model/HeatmapTileProvider$Builder;", "GetRadius_IHandler")]
            public virtual unsafe HeatmapTileProvider.Builder Radius(int p0)
            {
                try
                {
                    JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                    // The int is forwarded as given; no range check is made on this side.
                    __args[0] = new JniArgumentValue(p0);
                    var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod("radius.(I)Lcom/amap/api/maps/model/HeatmapTileProvider$Builder;", this, __args);
                    return Java.Lang.Object.GetObject<HeatmapTileProvider.Builder>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
                }
                finally
                {
                }
            }

            /// <summary>
            /// Cached delegate for the transparency callback.
            /// </summary>
            static Delegate cb_transparency_D;

            static Delegate GetTransparency_DHandler()
            {
                if (cb_transparency_D == null)
                    cb_transparency_D = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPD_L(n_Transparency_D));
                return cb_transparency_D;
            }

            /// <summary>
            /// Java's entry point for transparency(double); the value passes through unchanged to
            /// the virtual Transparency.
            /// </summary>
            static IntPtr n_Transparency_D(IntPtr jnienv, IntPtr native__this, double p0)
            {
                var __this = Java.Lang.Object.GetObject<HeatmapTileProvider.Builder>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                return JNIEnv.ToLocalJniHandle(__this.Transparency(p0));
            }

            [Register("transparency", "(D)Lcom/amap/api/maps/model/HeatmapTileProvider$Builder;", "GetTransparency_DHandler")]
            public virtual unsafe HeatmapTileProvider.Builder Transparency(double p0)
            {
                try
                {
                    JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                    // The double is forwarded as given; no clamping is done here.
                    __args[0] = new JniArgumentValue(p0);
                    var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod("transparency.(D)Lcom/amap/api/maps/model/HeatmapTileProvider$Builder;", this, __args);
                    return Java.Lang.Object.GetObject<HeatmapTileProvider.Builder>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
                }
                finally
                {
                }
            }

            /// <summary>
            /// Cached delegate for the weightedData callback.
            /// </summary>
            static Delegate cb_weightedData_Ljava_util_Collection_;

            static Delegate GetWeightedData_Ljava_util_Collection_Handler()
            {
                if (cb_weightedData_Ljava_util_Collection_ == null)
                    cb_weightedData_Ljava_util_Collection_ = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPL_L(n_WeightedData_Ljava_util_Collection_));
                return cb_weightedData_Ljava_util_Collection_;
            }

            static IntPtr n_WeightedData_Ljava_util_Collection_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
            {
                var __this = Java.Lang.Object.GetObject<HeatmapTileProvider.Builder>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                // Same as the data callback, but the collection is wrapped with WeightedLatLng
                // elements.
                var p0 = JavaCollection<Com.Amap.Api.Maps.Model.WeightedLatLng>.FromJniHandle(native_p0, JniHandleOwnership.DoNotTransfer);
                IntPtr __ret = JNIEnv.ToLocalJniHandle(__this.WeightedData(p0));
                return __ret;
            }

            [Register("weightedData", "(Ljava/util/Collection;)Lcom/amap/api/maps/model/HeatmapTileProvider$Builder;", "GetWeightedData_Ljava_util_Collection_Handler")]
            public virtual unsafe HeatmapTileProvider.Builder WeightedData(System.Collections.Generic.ICollection<Com.Amap.Api.Maps.Model.WeightedLatLng> p0)
            {
                // Produces a local Java collection reference for p0, released in the finally block
                // like the one in Data.
                IntPtr native_p0 = JavaCollection<Com.Amap.Api.Maps.Model.WeightedLatLng>.ToLocalJniHandle(p0);
                try
                {
                    JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                    __args[0] = new JniArgumentValue(native_p0);
                    var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod("weightedData.(Ljava/util/Collection;)Lcom/amap/api/maps/model/HeatmapTileProvider$Builder;", this, __args);
                    return Java.Lang.Object.GetObject<HeatmapTileProvider.Builder>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
                }
                finally
                {
                    // Deletes the local reference and keeps p0 alive until after the Java call,
                    // the same cleanup order as in Data.
                    JNIEnv.DeleteLocalRef(native_p0);
                    GC.KeepAlive(p0);
                }
            }
        }
    }
}
