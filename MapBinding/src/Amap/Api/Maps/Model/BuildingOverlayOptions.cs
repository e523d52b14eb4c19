/*
 * Exposes a Java options object for building overlays to managed code, so callers can read and set
 * its height, height scale, outline coordinates, side and top colors, visibility and z-index.
 * Calls go one way through `_members`: each managed member invokes the Java method by a
 * "name.signature" key and converts the result into a managed value, list, array or wrapper. Calls
 * go the other way through static `n_` callbacks. The `Get...Handler` methods named in each
 * Register attribute create these callbacks lazily and cache them. Each callback finds the managed
 * peer of the Java object and forwards to the virtual managed member, so an override in a subclass
 * answers Java. The Set methods return the wrapped object that Java returns, which lets calls be
 * chained.
 */
using Android.Runtime;
using Com.Amap.Api.Maps.Model;
using Java.Interop;
using System;
using System.Collections.Generic;
namespace Com.Amap.Api.Maps.Model
{
    [global::Android.Runtime.RegisterAttribute("com/amap/api/maps/model/BuildingOverlayOptions", DoNotGenerateAcw = true)]
    public partial class BuildingOverlayOptions : global::Com.Amap.Api.Maps.Model.BaseOptions
    {
        /// <summary>
        /// Gives the JNI class handle that `_members` resolved for this type. The `new` modifier
        /// hides the base options class's handle, so code inside this class resolves against the
        /// building-overlay class instead.
        /// </summary>
        internal new static IntPtr class_ref
        {
            get
            {
                return _members.JniPeerType.PeerReference.Handle;
            }
        }

        /// <summary>
        /// Returns this class's own member table, so the base class's invocation helpers find
        /// methods on the building-overlay Java class and not on the base class.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        public override global::Java.Interop.JniPeerMembers JniPeerMembers
        {
            get
            {
                return _members;
            }
        }

        /// <summary>
        /// Reports this type's Java class handle to the object runtime, which compares it with the
        /// instance's actual class when it dispatches calls.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        protected override IntPtr ThresholdClass
        {
            get
            {
                return _members.JniPeerType.PeerReference.Handle;
            }
        }

        /// <summary>
        /// Managed counterpart of ThresholdClass: the managed type that the `_members` table was
        /// built for.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        protected override global::System.Type ThresholdType
        {
            get
            {
                return _members.ManagedPeerType;
            }
        }

        /// <summary>
        /// Wraps a Java object that already exists instead of creating one. `transfer` says whether
        /// this wrapper takes over the given reference or leaves it with the caller.
        /// </summary>
        protected BuildingOverlayOptions(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        /// <summary>
        /// Creates a new Java object with the no-argument constructor. The base call passes a zero
        /// handle, so nothing on the Java side exists yet when this body starts.
        /// </summary>
        [global::Android.Runtime.RegisterAttribute(".ctor", "()V", "")]
        public unsafe BuildingOverlayOptions() : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // A nonzero handle at this point means a Java object is already attached to this
            // wrapper, so a second one must not be created.
            if (((global::Java.Lang.Object)this).Handle != IntPtr.Zero)
                return;

            try {
                // Passes the runtime type of `this`, so a managed subclass gets a Java instance
                // that matches its own type rather than this base type.
                JniObjectReference __result = _members.InstanceMethods.StartCreateInstance("()V", ((object)this).GetType(), null);
                // The handle has to be attached between the start and finish steps, so that
                // finishing construction runs against this wrapper. TransferLocalRef lets the
                // wrapper take the local reference and release it.
                SetHandle(__result.Handle, JniHandleOwnership.TransferLocalRef);
                _members.InstanceMethods.FinishCreateInstance("()V", this, null);
            } finally {
            }
        }
        /// <summary>
        /// Cached callback for getBuildingHeight. It stays null until the runtime first asks for
        /// the handler and is then reused for the life of the process.
        /// </summary>
        static Delegate? cb_getBuildingHeight;
#pragma warning disable 0169
        /// <summary>
        /// The Register attribute on BuildingHeight names this method. When Java needs a managed
        /// implementation of getBuildingHeight, this builds the wrapped delegate once, and every
        /// later request gets the same delegate.
        /// </summary>
        static Delegate GetGetBuildingHeightHandler()
        {
            if (cb_getBuildingHeight == null)
                cb_getBuildingHeight = JNINativeWrapper.CreateDelegate((_JniMarshal_PP_I)n_GetBuildingHeight);
            return cb_getBuildingHeight;
        }

        /// <summary>
        /// Entry point for Java calls to getBuildingHeight. It looks up the existing managed peer
        /// without taking ownership of the caller's reference, then reads the virtual property so
        /// that a subclass override supplies the value.
        /// </summary>
        static int n_GetBuildingHeight(IntPtr jnienv, IntPtr native__this)
        {
            global::Com.Amap.Api.Maps.Model.BuildingOverlayOptions __this = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.Model.BuildingOverlayOptions>(jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            return __this.BuildingHeight;
        }
#pragma warning restore 0169

        /// <summary>
        /// Reads the height from the Java object. The `__id` key has to match the Java name and
        /// signature exactly; otherwise the method lookup fails at run time.
        /// </summary>
        public virtual unsafe int BuildingHeight
        {
            [global::Android.Runtime.RegisterAttribute("getBuildingHeight", "()I", "GetGetBuildingHeightHandler")]
            get
            {
                const string __id = "getBuildingHeight.()I";
                try {
                    int __rm = _members.InstanceMethods.InvokeVirtualInt32Method(__id, this, null);
                    return __rm;
                } finally {
                }
            }
        }
        /// <summary>
        /// Cached callback for getBuildingHeightScale. It is built on first use in the same way as
        /// the height callback.
        /// </summary>
        static Delegate? cb_getBuildingHeightScale;
#pragma warning disable 0169
        static Delegate GetGetBuildingHeightScaleHandler()
        {
            if (cb_getBuildingHeightScale == null)
                cb_getBuildingHeightScale = JNINativeWrapper.CreateDelegate((_JniMarshal_PP_I)n_GetBuildingHeightScale);
            return cb_getBuildingHeightScale;
        }

        static int n_GetBuildingHeightScale(IntPtr jnienv, IntPtr native__this)
        {
            global::Com.Amap.Api.Maps.Model.BuildingOverlayOptions __this = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.Model.BuildingOverlayOptions>(jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            return __this.BuildingHeightScale;
        }
#pragma warning restore 0169

        /// <summary>
        /// Returns the height scale as the Java int, with no conversion on the managed side.
        /// </summary>
        public virtual unsafe int BuildingHeightScale
        {
            [global::Android.Runtime.RegisterAttribute("getBuildingHeightScale", "()I", "GetGetBuildingHeightScaleHandler")]
            get
            {
                const string __id = "getBuildingHeightScale.()I";
                try {
                    int __rm = _members.InstanceMethods.InvokeVirtualInt32Method(__id, this, null);
                    return __rm;
                } finally {
                }
            }
        }
        /// <summary>
        /// Cached callback for getBuildingLatlngs. It is created the first time the runtime
        /// requests the handler.
        /// </summary>
        static Delegate? cb_getBuildingLatlngs;
#pragma warning disable 0169
        static Delegate GetGetBuildingLatlngsHandler()
        {
            if (cb_getBuildingLatlngs == null)
                cb_getBuildingLatlngs = JNINativeWrapper.CreateDelegate((_JniMarshal_PP_L)n_GetBuildingLatlngs);
            return cb_getBuildingLatlngs;
        }

        static IntPtr n_GetBuildingLatlngs(IntPtr jnienv, IntPtr native__this)
        {
            global::Com.Amap.Api.Maps.Model.BuildingOverlayOptions __this = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.Model.BuildingOverlayOptions>(jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            // Hands the managed list back to Java as a new local reference, which Java receives as
            // the method's return value.
            return global::Android.Runtime.JavaList<global::Com.Amap.Api.Maps.Model.LatLng>.ToLocalJniHandle(__this.BuildingLatlngs);
        }
#pragma warning restore 0169

        public virtual unsafe global::System.Collections.Generic.IList<global::Com.Amap.Api.Maps.Model.LatLng>? BuildingLatlngs
        {
            [global::Android.Runtime.RegisterAttribute("getBuildingLatlngs", "()Ljava/util/List;", "GetGetBuildingLatlngsHandler")]
            get
            {
                const string __id = "getBuildingLatlngs.()Ljava/util/List;";
                try {
                    var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod(__id, this, null);
                    // Wraps the returned Java list as a managed IList and takes over its local
                    // reference; the declared result is nullable. The entries stay in the Java
                    // list and are reached through the wrapper.
                    return global::Android.Runtime.JavaList<global::Com.Amap.Api.Maps.Model.LatLng>.FromJniHandle(__rm.Handle, JniHandleOwnership.TransferLocalRef);
                } finally {
                }
            }
        }
        /// <summary>
        /// Cached callback for getBuildingSideColor. It is built lazily when the runtime first asks
        /// for it.
        /// </summary>
        static Delegate? cb_getBuildingSideColor;
#pragma warning disable 0169
        static Delegate GetGetBuildingSideColorHandler()
        {
            if (cb_getBuildingSideColor == null)
                cb_getBuildingSideColor = JNINativeWrapper.CreateDelegate((_JniMarshal_PP_I)n_GetBuildingSideColor);
            return cb_getBuildingSideColor;
        }

        static int n_GetBuildingSideColor(IntPtr jnienv, IntPtr native__this)
        {
            global::Com.Amap.Api.Maps.Model.BuildingOverlayOptions __this = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.Model.BuildingOverlayOptions>(jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            return __this.BuildingSideColor;
        }
#pragma warning restore 0169

        /// <summary>
        /// Returns the side color int exactly as Java reports it; nothing on the managed side
        /// converts or checks it.
        /// </summary>
        public virtual unsafe int BuildingSideColor
        {
            [global::Android.Runtime.RegisterAttribute("getBuildingSideColor", "()I", "GetGetBuildingSideColorHandler")]
            get
            {
                const string __id = "getBuildingSideColor.()I";
                try {
                    int __rm = _members.InstanceMethods.InvokeVirtualInt32Method(__id, this, null);
                    return __rm;
                } finally {
                }
            }
        }
        /// <summary>
        /// Cached callback for getBuildingTopColor. It follows the same lazy pattern as the other
        /// getters.
        /// </summary>
        static Delegate? cb_getBuildingTopColor;
#pragma warning disable 0169
        static Delegate GetGetBuildingTopColorHandler()
        {
            if (cb_getBuildingTopColor == null)
                cb_getBuildingTopColor = JNINativeWrapper.CreateDelegate((_JniMarshal_PP_I)n_GetBuildingTopColor);
            return cb_getBuildingTopColor;
        }

        static int n_GetBuildingTopColor(IntPtr jnienv, IntPtr native__this)
        {
            global::Com.Amap.Api.Maps.Model.BuildingOverlayOptions __this = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.Model.BuildingOverlayOptions>(jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            return __this.BuildingTopColor;
        }
#pragma warning restore 0169

        /// <summary>
        /// Returns the top color int unchanged from the Java getter.
        /// </summary>
        public virtual unsafe int BuildingTopColor
        {
            [global::Android.Runtime.RegisterAttribute("getBuildingTopColor", "()I", "GetGetBuildingTopColorHandler")]
            get
            {
                const string __id = "getBuildingTopColor.()I";
                try {
                    int __rm = _members.InstanceMethods.InvokeVirtualInt32Method(__id, this, null);
                    return __rm;
                } finally {
                }
            }
        }
        /// <summary>
        /// Cached callback for isVisible. The Java getter and setter have different names, so they
        /// get separate delegates, yet both land on the one Visible property.
        /// </summary>
        static Delegate? cb_isVisible;
#pragma warning disable 0169
        static Delegate GetIsVisibleHandler()
        {
            if (cb_isVisible == null)
                cb_isVisible = JNINativeWrapper.CreateDelegate((_JniMarshal_PP_Z)n_IsVisible);
            return cb_isVisible;
        }

        /// <summary>
        /// Handles Java calls to isVisible by reading the managed Visible property, which may be
        /// overridden.
        /// </summary>
        static bool n_IsVisible(IntPtr jnienv, IntPtr native__this)
        {
            global::Com.Amap.Api.Maps.Model.BuildingOverlayOptions __this = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.Model.BuildingOverlayOptions>(jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            return __this.Visible;
        }
#pragma warning restore 0169

        static Delegate? cb_setVisible_Z;
#pragma warning disable 0169
        static Delegate GetSetVisible_ZHandler()
        {
            if (cb_setVisible_Z == null)
                cb_setVisible_Z = JNINativeWrapper.CreateDelegate((_JniMarshal_PPZ_V)n_SetVisible_Z);
            return cb_setVisible_Z;
        }

        /// <summary>
        /// Handles Java calls to setVisible by assigning the managed Visible property, so a
        /// subclass setter runs before any base Java behavior it chooses to call.
        /// </summary>
        static void n_SetVisible_Z(IntPtr jnienv, IntPtr native__this, bool p0)
        {
            global::Com.Amap.Api.Maps.Model.BuildingOverlayOptions __this = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.Model.BuildingOverlayOptions>(jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            __this.Visible = p0;
        }
#pragma warning restore 0169

        /// <summary>
        /// Maps the Java isVisible/setVisible pair onto one managed property. The getter and setter
        /// each carry their own Register attribute.
        /// </summary>
        public virtual unsafe bool Visible
        {
            [global::Android.Runtime.RegisterAttribute("isVisible", "()Z", "GetIsVisibleHandler")]
            get
            {
                const string __id = "isVisible.()Z";
                try {
                    bool __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod(__id, this, null);
                    return __rm;
                } finally {
                }
            }

            [global::Android.Runtime.RegisterAttribute("setVisible", "(Z)V", "GetSetVisible_ZHandler")]
            set
            {
                const string __id = "setVisible.(Z)V";
                try {
                    // The single boolean argument is stored in a one-slot stack buffer that exists
                    // only for this call, so setting the value allocates nothing on the heap.
                    JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                    __args [0] = new JniArgumentValue (value);
                    _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
                } finally {
                }
            }
        }
        /// <summary>
        /// Cached callback for getZIndex. It is built on first request and reused afterwards.
        /// </summary>
        static Delegate? cb_getZIndex;
#pragma warning disable 0169
        static Delegate GetGetZIndexHandler()
        {
            if (cb_getZIndex == null)
                cb_getZIndex = JNINativeWrapper.CreateDelegate((_JniMarshal_PP_F)n_GetZIndex);
            return cb_getZIndex;
        }

        /// <summary>
        /// Handles Java calls to getZIndex by reading the managed float property.
        /// </summary>
        static float n_GetZIndex(IntPtr jnienv, IntPtr native__this)
        {
            global::Com.Amap.Api.Maps.Model.BuildingOverlayOptions __this = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.Model.BuildingOverlayOptions>(jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            return __this.ZIndex;
        }
#pragma warning restore 0169

        static Delegate? cb_setZIndex_F;
#pragma warning disable 0169
        static Delegate GetSetZIndex_FHandler()
        {
            if (cb_setZIndex_F == null)
                cb_setZIndex_F = JNINativeWrapper.CreateDelegate((_JniMarshal_PPF_V)n_SetZIndex_F);
            return cb_setZIndex_F;
        }

        /// <summary>
        /// Handles Java calls to setZIndex by assigning the managed float property.
        /// </summary>
        static void n_SetZIndex_F(IntPtr jnienv, IntPtr native__this, float p0)
        {
            global::Com.Amap.Api.Maps.Model.BuildingOverlayOptions __this = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.Model.BuildingOverlayOptions>(jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            __this.ZIndex = p0;
        }
#pragma warning restore 0169

        /// <summary>
        /// The z-index is a Java float carried as a C# float, so the value keeps its fractional
        /// part in both directions; a value such as 2.5f passes through unchanged.
        /// </summary>
        public virtual unsafe float ZIndex
        {
            [global::Android.Runtime.RegisterAttribute("getZIndex", "()F", "GetGetZIndexHandler")]
            get
            {
                const string __id = "getZIndex.()F";
                try {
                    float __rm = _members.InstanceMethods.InvokeVirtualSingleMethod(__id, this, null);
                    return __rm;
                } finally {
                }
            }

            [global::Android.Runtime.RegisterAttribute("setZIndex", "(F)V", "GetSetZIndex_FHandler")]
            set
            {
                const string __id = "setZIndex.(F)V";
                try {
                    JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                    __args [0] = new JniArgumentValue (value);
                    _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
                } finally {
                }
            }
        }
        /// <summary>
        /// Cached callback for getPoints. It is created the first time the runtime requests it.
        /// </summary>
        static Delegate? cb_getPoints;
#pragma warning disable 0169
        static Delegate GetGetPointsHandler()
        {
            if (cb_getPoints == null)
                cb_getPoints = JNINativeWrapper.CreateDelegate((_JniMarshal_PP_L)n_GetPoints);
            return cb_getPoints;
        }

        static IntPtr n_GetPoints(IntPtr jnienv, IntPtr native__this)
        {
            global::Com.Amap.Api.Maps.Model.BuildingOverlayOptions __this = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.Model.BuildingOverlayOptions>(jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            // Copies the managed int array into a new Java int array and returns a local reference
            // to that array to the Java caller.
            return JNIEnv.NewArray(__this.GetPoints());
        }
#pragma warning restore 0169

        /// <summary>
        /// This is a method rather than a property, and each call gives back a new managed copy of
        /// the Java int array. Changing the returned array leaves the Java object as it was.
        /// </summary>
        [global::Android.Runtime.RegisterAttribute("getPoints", "()[I", "GetGetPointsHandler")]
        public virtual unsafe global::System.Int32[] GetPoints()
        {
            const string __id = "getPoints.()[I";
            try {
                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod(__id, this, null);
                // GetArray copies the elements and releases the returned local reference. The cast
                // is needed because GetArray returns an untyped Array.
                return (int[]?)JNIEnv.GetArray(__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof(int));
            } finally {
            }
        }
        /// <summary>
        /// Cached callback for setBuildingHeight. It uses a marshal type that takes an int and
        /// returns an object reference.
        /// </summary>
        static Delegate? cb_setBuildingHeight_I;
#pragma warning disable 0169
        static Delegate GetSetBuildingHeight_IHandler()
        {
            if (cb_setBuildingHeight_I == null)
                cb_setBuildingHeight_I = JNINativeWrapper.CreateDelegate((_JniMarshal_PPI_L)n_SetBuildingHeight_I);
            return cb_setBuildingHeight_I;
        }

        /// <summary>
        /// Handles Java calls to setBuildingHeight by forwarding to the virtual method, then turns
        /// the managed result into a new local reference for Java. A null result becomes a zero
        /// reference.
        /// </summary>
        static IntPtr n_SetBuildingHeight_I(IntPtr jnienv, IntPtr native__this, int p0)
        {
            global::Com.Amap.Api.Maps.Model.BuildingOverlayOptions __this = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.Model.BuildingOverlayOptions>(jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            return JNIEnv.ToLocalJniHandle(__this.SetBuildingHeight(p0));
        }
#pragma warning restore 0169

        /// <summary>
        /// Returns the object that the Java setter returns. If that is this same Java object,
        /// GetObject hands back the existing wrapper, so chained calls keep working on the same
        /// instance.
        /// </summary>
        [global::Android.Runtime.RegisterAttribute("setBuildingHeight", "(I)Lcom/amap/api/maps/model/BuildingOverlayOptions;", "GetSetBuildingHeight_IHandler")]
        public virtual unsafe global::Com.Amap.Api.Maps.Model.BuildingOverlayOptions? SetBuildingHeight(int p0)
        {
            const string __id = "setBuildingHeight.(I)Lcom/amap/api/maps/model/BuildingOverlayOptions;";
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (p0);
                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod(__id, this, __args);
                return global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.Model.BuildingOverlayOptions>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            } finally {
            }
        }
        /// <summary>
        /// Cached callback for setBuildingHeightScale. It is created lazily, like the other
        /// setters.
        /// </summary>
        static Delegate? cb_setBuildingHeightScale_I;
#pragma warning disable 0169
        static Delegate GetSetBuildingHeightScale_IHandler()
        {
            if (cb_setBuildingHeightScale_I == null)
                cb_setBuildingHeightScale_I = JNINativeWrapper.CreateDelegate((_JniMarshal_PPI_L)n_SetBuildingHeightScale_I);
            return cb_setBuildingHeightScale_I;
        }

        static IntPtr n_SetBuildingHeightScale_I(IntPtr jnienv, IntPtr native__this, int p0)
        {
            global::Com.Amap.Api.Maps.Model.BuildingOverlayOptions __this = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.Model.BuildingOverlayOptions>(jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            return JNIEnv.ToLocalJniHandle(__this.SetBuildingHeightScale(p0));
        }
#pragma warning restore 0169

        /// <summary>
        /// Passes the scale int straight to Java and wraps the returned object in the same way as
        /// SetBuildingHeight.
        /// </summary>
        [global::Android.Runtime.RegisterAttribute("setBuildingHeightScale", "(I)Lcom/amap/api/maps/model/BuildingOverlayOptions;", "GetSetBuildingHeightScale_IHandler")]
        public virtual unsafe global::Com.Amap.Api.Maps.Model.BuildingOverlayOptions? SetBuildingHeightScale(int p0)
        {
            const string __id = "setBuildingHeightScale.(I)Lcom/amap/api/maps/model/BuildingOverlayOptions;";
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (p0);
                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod(__id, this, __args);
                return global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.Model.BuildingOverlayOptions>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            } finally {
            }
        }
        /// <summary>
        /// Cached callback for setBuildingLatlngs. Its marshal type takes an object reference and
        /// returns one.
        /// </summary>
        static Delegate? cb_setBuildingLatlngs_Ljava_util_List_;
#pragma warning disable 0169
        static Delegate GetSetBuildingLatlngs_Ljava_util_List_Handler()
        {
            if (cb_setBuildingLatlngs_Ljava_util_List_ == null)
                cb_setBuildingLatlngs_Ljava_util_List_ = JNINativeWrapper.CreateDelegate((_JniMarshal_PPL_L)n_SetBuildingLatlngs_Ljava_util_List_);
            return cb_setBuildingLatlngs_Ljava_util_List_;
        }

        static IntPtr n_SetBuildingLatlngs_Ljava_util_List_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            global::Com.Amap.Api.Maps.Model.BuildingOverlayOptions __this = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.Model.BuildingOverlayOptions>(jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            // The incoming list reference belongs to the Java caller, so the wrapper is made with
            // DoNotTransfer and the caller's reference is left alone.
            global::System.Collections.Generic.IList<global::Com.Amap.Api.Maps.Model.LatLng>? p0 = global::Android.Runtime.JavaList<global::Com.Amap.Api.Maps.Model.LatLng>.FromJniHandle(native_p0, JniHandleOwnership.DoNotTransfer)!;
            IntPtr __ret = JNIEnv.ToLocalJniHandle(__this.SetBuildingLatlngs(p0));
            return __ret;
        }
#pragma warning restore 0169

        [global::Android.Runtime.RegisterAttribute("setBuildingLatlngs", "(Ljava/util/List;)Lcom/amap/api/maps/model/BuildingOverlayOptions;", "GetSetBuildingLatlngs_Ljava_util_List_Handler")]
        public virtual unsafe global::Com.Amap.Api.Maps.Model.BuildingOverlayOptions? SetBuildingLatlngs(global::System.Collections.Generic.IList<global::Com.Amap.Api.Maps.Model.LatLng>? p0)
        {
            const string __id = "setBuildingLatlngs.(Ljava/util/List;)Lcom/amap/api/maps/model/BuildingOverlayOptions;";
            // The list is converted before the try block, so that the finally block can always
            // release it. A managed list that Java does not already back is copied into a new Java
            // list, and changes made to `p0` after the call are not seen by Java.
            IntPtr native_p0 = global::Android.Runtime.JavaList<global::Com.Amap.Api.Maps.Model.LatLng>.ToLocalJniHandle(p0);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (native_p0);
                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod(__id, this, __args);
                return global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.Model.BuildingOverlayOptions>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            } finally {
                // Frees the local reference made for the argument. Without this, repeated calls
                // from one native frame would use up the local reference table.
                JNIEnv.DeleteLocalRef(native_p0);
                // Keeps `p0` reachable until the Java call has returned, so it cannot be collected
                // while Java is still using the list object it backs.
                GC.KeepAlive(p0);
            }
        }
        /// <summary>
        /// Cached callback for setBuildingSideColor. It is built on first request.
        /// </summary>
        static Delegate? cb_setBuildingSideColor_I;
#pragma warning disable 0169
        static Delegate GetSetBuildingSideColor_IHandler()
        {
            if (cb_setBuildingSideColor_I == null)
                cb_setBuildingSideColor_I = JNINativeWrapper.CreateDelegate((_JniMarshal_PPI_L)n_SetBuildingSideColor_I);
            return cb_setBuildingSideColor_I;
        }

        static IntPtr n_SetBuildingSideColor_I(IntPtr jnienv, IntPtr native__this, int p0)
        {
            global::Com.Amap.Api.Maps.Model.BuildingOverlayOptions __this = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.Model.BuildingOverlayOptions>(jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            return JNIEnv.ToLocalJniHandle(__this.SetBuildingSideColor(p0));
        }
#pragma warning restore 0169

        /// <summary>
        /// Sends the side color int to Java unchanged and returns the wrapped result for chaining.
        /// </summary>
        [global::Android.Runtime.RegisterAttribute("setBuildingSideColor", "(I)Lcom/amap/api/maps/model/BuildingOverlayOptions;", "GetSetBuildingSideColor_IHandler")]
        public virtual unsafe global::Com.Amap.Api.Maps.Model.BuildingOverlayOptions? SetBuildingSideColor(int p0)
        {
            const string __id = "setBuildingSideColor.(I)Lcom/amap/api/maps/model/BuildingOverlayOptions;";
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (p0);
                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod(__id, this, __args);
                return global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.Model.BuildingOverlayOptions>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            } finally {
            }
        }
        /// <summary>
        /// Cached callback for setBuildingTopColor. It is created lazily and reused.
        /// </summary>
        static Delegate? cb_setBuildingTopColor_I;
#pragma warning disable 0169
        static Delegate GetSetBuildingTopColor_IHandler()
        {
            if (cb_setBuildingTopColor_I == null)
                cb_setBuildingTopColor_I = JNINativeWrapper.CreateDelegate((_JniMarshal_PPI_L)n_SetBuildingTopColor_I);
            return cb_setBuildingTopColor_I;
        }

        static IntPtr n_SetBuildingTopColor_I(IntPtr jnienv, IntPtr native__this, int p0)
        {
            global::Com.Amap.Api.Maps.Model.BuildingOverlayOptions __this = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.Model.BuildingOverlayOptions>(jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            return JNIEnv.ToLocalJniHandle(__this.SetBuildingTopColor(p0));
        }
#pragma warning restore 0169

        /// <summary>
        /// Sends the top color int to Java unchanged and wraps the object Java returns.
        /// </summary>
        [global::Android.Runtime.RegisterAttribute("setBuildingTopColor", "(I)Lcom/amap/api/maps/model/BuildingOverlayOptions;", "GetSetBuildingTopColor_IHandler")]
        public virtual unsafe global::Com.Amap.Api.Maps.Model.BuildingOverlayOptions? SetBuildingTopColor(int p0)
        {
            const string __id = "setBuildingTopColor.(I)Lcom/amap/api/maps/model/BuildingOverlayOptions;";
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (p0);
                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod(__id, this, __args);
                return global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.Model.BuildingOverlayOptions>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            } finally {
            }
        }
        /// <summary>
        /// Shared by every instance: it records the JNI class name and the managed type, and every
        /// call in this class looks up its Java method through it by "name.signature" key. It has
        /// to be initialized before class_ref or any member is used, which the static initializer
        /// ensures.
        /// </summary>
        private static readonly JniPeerMembers _members = new XAPeerMembers ("com/amap/api/maps/model/BuildingOverlayOptions", typeof (BuildingOverlayOptions));
    }
}
