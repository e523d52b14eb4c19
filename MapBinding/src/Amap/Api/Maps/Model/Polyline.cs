/*
 * Wraps a Java polyline overlay so managed code can read and change its color, width, points,
 * textures, visibility, drawing order and shown range. It also lets Java call back into managed
 * subclasses that override these members. Each public member packs its arguments into a
 * stack-allocated JniArgumentValue array and calls the Java method through the shared _members
 * table, keyed by a name-plus-descriptor string. In the other direction, each Register attribute
 * names a static connector that lazily builds and caches a delegate to a static n_ method, which
 * finds the managed wrapper with GetThis and forwards to the virtual member. Reference arguments
 * are kept reachable with GC.KeepAlive, and list arguments get a temporary local JNI reference
 * that is deleted after the call.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;
using Java.Lang;

namespace Com.Amap.Api.Maps.Model
{
    // Metadata.xml XPath class reference: path="/api/package[@name='com.amap.api.maps.model']/class[@name='Polyline']"
    [Register("com/amap/api/maps/model/Polyline", DoNotGenerateAcw = true)]
    public class Polyline : BaseOverlay
    {
        // Disabling warnings for things this project can not do anything about.
#pragma warning disable CA1422, CA1416
        static readonly JniPeerMembers _members = new XAPeerMembers("com/amap/api/maps/model/Polyline", typeof(Polyline));

        /// <summary>
        /// Cached delegates for the Java-to-managed direction, one per connector below. Each field
        /// starts null and is filled the first time its Get...Handler connector runs; every later
        /// request returns that same delegate instead of building a new one.
        /// </summary>
        static Delegate cb_getColor;
        static Delegate cb_setColor_I;
        static Delegate cb_isDottedLine;
        static Delegate cb_setDottedLine_Z;
        static Delegate cb_getEraseColor;
        static Delegate cb_getEraseTexture;
        static Delegate cb_getEraseVisible;
        static Delegate cb_getFootPrintGap;
        static Delegate cb_setFootPrintGap_F;
        static Delegate cb_getFootPrintTexture;
        static Delegate cb_setFootPrintTexture_Lcom_amap_api_maps_model_BitmapDescriptor_;
        static Delegate cb_isGeodesic;
        static Delegate cb_setGeodesic_Z;
        static Delegate cb_getId;
        static Delegate cb_isShowPolylineRangeEnable;
        static Delegate cb_getOptions;
        static Delegate cb_setOptions_Lcom_amap_api_maps_model_PolylineOptions_;
        static Delegate cb_getPoints;
        static Delegate cb_setPoints_Ljava_util_List_;
        static Delegate cb_getPolylineShownRangeBegin;
        static Delegate cb_getPolylineShownRangeEnd;
        static Delegate cb_getShownRatio;
        static Delegate cb_setShownRatio_F;
        static Delegate cb_isVisible;
        static Delegate cb_setVisible_Z;
        static Delegate cb_getWidth;
        static Delegate cb_setWidth_F;
        static Delegate cb_getZIndex;
        static Delegate cb_setZIndex_F;
        static Delegate cb_getNearestLatLng_Lcom_amap_api_maps_model_LatLng_;
        static Delegate cb_remove;
        static Delegate cb_setAboveMaskLayer_Z;
        static Delegate cb_setCustemTextureIndex_Ljava_util_List_;
        static Delegate cb_setCustomTexture_Lcom_amap_api_maps_model_BitmapDescriptor_;
        static Delegate cb_setCustomTextureIndex_Ljava_util_List_;
        static Delegate cb_setCustomTextureList_Ljava_util_List_;
        static Delegate cb_setEraseColor_ZI;
        static Delegate cb_setEraseTexture_ZLcom_amap_api_maps_model_BitmapDescriptor_;
        static Delegate cb_setPolylineShowRange_FF;
        static Delegate cb_setShownRange_FF;
        static Delegate cb_setTransparency_F;
        static Delegate cb_showPolylineRangeEnabled_Z;

        /// <summary>
        /// Raw JNI handle of the Java class, read from the peer type held by _members. Being
        /// internal, it serves code elsewhere in this assembly rather than outside callers.
        /// </summary>
        internal static IntPtr class_ref
        {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        /// <summary>
        /// Hands the shared _members table to the interop base classes. The two attributes hide
        /// this plumbing from the debugger's variable view and from editor completion.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public override JniPeerMembers JniPeerMembers
        {
            get { return _members; }
        }

        /// <summary>
        /// Java class handle that the interop base compares with an instance's runtime class to
        /// tell a plain Polyline wrapper from a managed subclass. It comes from the same _members
        /// source as class_ref.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        protected override IntPtr ThresholdClass
        {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        /// <summary>
        /// Managed counterpart of ThresholdClass, also taken from _members, so the Java-side and
        /// managed-side thresholds describe the same binding type.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        protected override Type ThresholdType
        {
            get { return _members.ManagedPeerType; }
        }

        /// <summary>
        /// The only constructor in this class, and it wraps a Java object that already exists.
        /// transfer tells the base whether this wrapper takes over the given reference or must
        /// leave it alone. Because it is protected, managed callers cannot create a Polyline
        /// directly; the runtime and subclasses use it.
        /// </summary>
        protected Polyline(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        /// <summary>
        /// Finds or creates the managed wrapper for the Java object that a native callback was
        /// invoked on. DoNotTransfer is used because the incoming reference belongs to the calling
        /// JVM frame, so the wrapper must not release it.
        /// </summary>
        static Polyline GetThis(IntPtr jnienv, IntPtr native__this)
        {
            return Java.Lang.Object.GetObject<Polyline>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
        }

        // Color
        static Delegate GetGetColorHandler()
        {
            // Builds the delegate once, when the runtime first asks for it while registering
            // getColor for a managed subclass. _JniMarshal_PP_I describes two pointer arguments
            // (JNI environment and target object) and an int result, matching n_GetColor exactly.
            if (cb_getColor == null)
                cb_getColor = JNINativeWrapper.CreateDelegate(new _JniMarshal_PP_I(n_GetColor));
            return cb_getColor;
        }

        /// <summary>
        /// Entry point from Java for getColor. It resolves the wrapper and reads the virtual Color
        /// property, so an override in a managed subclass supplies the value Java receives.
        /// </summary>
        static int n_GetColor(IntPtr jnienv, IntPtr native__this)
        {
            return GetThis(jnienv, native__this).Color;
        }

        static Delegate GetSetColor_IHandler()
        {
            // The PPI_V delegate shape adds one int parameter and returns nothing, which lines up
            // with the (I)V descriptor on the Color setter.
            if (cb_setColor_I == null)
                cb_setColor_I = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPI_V(n_SetColor_I));
            return cb_setColor_I;
        }

        /// <summary>
        /// A Java-side setColor call lands here and goes to the virtual setter, so a managed
        /// override runs with the int Java passed.
        /// </summary>
        static void n_SetColor_I(IntPtr jnienv, IntPtr native__this, int p0)
        {
            GetThis(jnienv, native__this).Color = p0;
        }

        /// <summary>
        /// Color as the Java side's int. The getter returns whatever getColor gives, and the setter
        /// passes the int unchanged, with no range or format check in managed code.
        /// </summary>
        public virtual unsafe int Color
        {
            // The three Register values are the Java method name, its JNI descriptor, and the name
            // of the static connector the runtime calls to obtain the callback delegate. Renaming
            // the connector without updating this string would break callback registration for
            // getColor.
            [Register("getColor", "()I", "GetGetColorHandler")]
            get
            {
                const string __id = "getColor.()I";
                // Null is passed as the argument pointer because getColor takes no arguments.
                return _members.InstanceMethods.InvokeVirtualInt32Method(__id, this, null);
            }
            [Register("setColor", "(I)V", "GetSetColor_IHandler")]
            set
            {
                const string __id = "setColor.(I)V";
                // One stack slot is enough for the single int. stackalloc avoids a heap allocation
                // per call, and the pointer is valid only until this setter returns.
                JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                __args[0] = new JniArgumentValue(value);
                _members.InstanceMethods.InvokeVirtualVoidMethod(__id, this, __args);
            }
        }

        // DottedLine
        static Delegate GetIsDottedLineHandler()
        {
            // Connector for isDottedLine; the _Z suffix on the delegate type marks a boolean
            // result.
            if (cb_isDottedLine == null)
                cb_isDottedLine = JNINativeWrapper.CreateDelegate(new _JniMarshal_PP_Z(n_IsDottedLine));
            return cb_isDottedLine;
        }

        /// <summary>
        /// Returns the managed DottedLine value to Java, marshalled as a JNI boolean.
        /// </summary>
        static bool n_IsDottedLine(IntPtr jnienv, IntPtr native__this)
        {
            return GetThis(jnienv, native__this).DottedLine;
        }

        static Delegate GetSetDottedLine_ZHandler()
        {
            if (cb_setDottedLine_Z == null)
                cb_setDottedLine_Z = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPZ_V(n_SetDottedLine_Z));
            return cb_setDottedLine_Z;
        }

        static void n_SetDottedLine_Z(IntPtr jnienv, IntPtr native__this, bool p0)
        {
            GetThis(jnienv, native__this).DottedLine = p0;
        }

        /// <summary>
        /// Boolean read with isDottedLine and written with setDottedLine. The Java getter starts
        /// with "is", so the connector and __id use isDottedLine while the managed property drops
        /// the prefix.
        /// </summary>
        public virtual unsafe bool DottedLine
        {
            [Register("isDottedLine", "()Z", "GetIsDottedLineHandler")]
            get
            {
                const string __id = "isDottedLine.()Z";
                return _members.InstanceMethods.InvokeVirtualBooleanMethod(__id, this, null);
            }
            [Register("setDottedLine", "(Z)V", "GetSetDottedLine_ZHandler")]
            set
            {
                // (Z)V: one boolean argument and a void result.
                const string __id = "setDottedLine.(Z)V";
                JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                __args[0] = new JniArgumentValue(value);
                _members.InstanceMethods.InvokeVirtualVoidMethod(__id, this, __args);
            }
        }

        // EraseColor
        static Delegate GetGetEraseColorHandler()
        {
            // Only a getter connector exists for EraseColor. No setEraseColor(I) is bound; the
            // shown write method with that name is the two-argument SetEraseColor(bool, int)
            // further down.
            if (cb_getEraseColor == null)
                cb_getEraseColor = JNINativeWrapper.CreateDelegate(new _JniMarshal_PP_I(n_GetEraseColor));
            return cb_getEraseColor;
        }

        static int n_GetEraseColor(IntPtr jnienv, IntPtr native__this)
        {
            return GetThis(jnienv, native__this).EraseColor;
        }

        /// <summary>
        /// Read-only int with no managed caching, so every read makes a fresh call to
        /// getEraseColor.
        /// </summary>
        public virtual unsafe int EraseColor
        {
            [Register("getEraseColor", "()I", "GetGetEraseColorHandler")]
            get
            {
                const string __id = "getEraseColor.()I";
                return _members.InstanceMethods.InvokeVirtualInt32Method(__id, this, null);
            }
        }

        // EraseTexture
        static Delegate GetGetEraseTextureHandler()
        {
            // _JniMarshal_PP_L returns an IntPtr, the JNI form of an object reference, which here
            // is a BitmapDescriptor.
            if (cb_getEraseTexture == null)
                cb_getEraseTexture = JNINativeWrapper.CreateDelegate(new _JniMarshal_PP_L(n_GetEraseTexture));
            return cb_getEraseTexture;
        }

        /// <summary>
        /// Turns the managed BitmapDescriptor into a new local JNI reference that Java receives as
        /// the return value of getEraseTexture.
        /// </summary>
        static IntPtr n_GetEraseTexture(IntPtr jnienv, IntPtr native__this)
        {
            return JNIEnv.ToLocalJniHandle(GetThis(jnienv, native__this).EraseTexture);
        }

        /// <summary>
        /// Read-only texture property. In this class, the method that sends a texture under the
        /// same name stem is SetEraseTexture(bool, BitmapDescriptor).
        /// </summary>
        public virtual unsafe BitmapDescriptor EraseTexture
        {
            [Register("getEraseTexture", "()Lcom/amap/api/maps/model/BitmapDescriptor;", "GetGetEraseTextureHandler")]
            get
            {
                const string __id = "getEraseTexture.()Lcom/amap/api/maps/model/BitmapDescriptor;";
                // __rm holds the local reference that getEraseTexture returned.
                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod(__id, this, null);
                // TransferLocalRef hands that local reference to GetObject, which takes ownership
                // of it, so this getter does not delete __rm itself.
                return Java.Lang.Object.GetObject<BitmapDescriptor>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        // EraseVisible
        static Delegate GetGetEraseVisibleHandler()
        {
            // Connector for getEraseVisible. The Java name uses "get" even though it returns a
            // boolean, and the __id below has to match that exact spelling.
            if (cb_getEraseVisible == null)
                cb_getEraseVisible = JNINativeWrapper.CreateDelegate(new _JniMarshal_PP_Z(n_GetEraseVisible));
            return cb_getEraseVisible;
        }

        static bool n_GetEraseVisible(IntPtr jnienv, IntPtr native__this)
        {
            return GetThis(jnienv, native__this).EraseVisible;
        }

        /// <summary>
        /// Read-only boolean, fetched fresh from Java on every access.
        /// </summary>
        public virtual unsafe bool EraseVisible
        {
            [Register("getEraseVisible", "()Z", "GetGetEraseVisibleHandler")]
            get
            {
                const string __id = "getEraseVisible.()Z";
                return _members.InstanceMethods.InvokeVirtualBooleanMethod(__id, this, null);
            }
        }

        // FootPrintGap
        static Delegate GetGetFootPrintGapHandler()
        {
            // _JniMarshal_PP_F returns a float, matching the ()F descriptor of getFootPrintGap.
            if (cb_getFootPrintGap == null)
                cb_getFootPrintGap = JNINativeWrapper.CreateDelegate(new _JniMarshal_PP_F(n_GetFootPrintGap));
            return cb_getFootPrintGap;
        }

        static float n_GetFootPrintGap(IntPtr jnienv, IntPtr native__this)
        {
            // Reads the virtual FootPrintGap so an override decides what Java gets back.
            return GetThis(jnienv, native__this).FootPrintGap;
        }

        static Delegate GetSetFootPrintGap_FHandler()
        {
            if (cb_setFootPrintGap_F == null)
                cb_setFootPrintGap_F = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPF_V(n_SetFootPrintGap_F));
            return cb_setFootPrintGap_F;
        }

        /// <summary>
        /// Receives the float Java passed to setFootPrintGap and routes it through the virtual
        /// setter.
        /// </summary>
        static void n_SetFootPrintGap_F(IntPtr jnienv, IntPtr native__this, float p0)
        {
            GetThis(jnienv, native__this).FootPrintGap = p0;
        }

        /// <summary>
        /// Float gap passed through without clamping in managed code; zero, negative values or NaN
        /// reach setFootPrintGap exactly as given.
        /// </summary>
        public virtual unsafe float FootPrintGap
        {
            [Register("getFootPrintGap", "()F", "GetGetFootPrintGapHandler")]
            get
            {
                const string __id = "getFootPrintGap.()F";
                // InvokeVirtualSingleMethod is the float-returning variant, since Single is the
                // .NET name for a 32-bit float.
                return _members.InstanceMethods.InvokeVirtualSingleMethod(__id, this, null);
            }
            [Register("setFootPrintGap", "(F)V", "GetSetFootPrintGap_FHandler")]
            set
            {
                const string __id = "setFootPrintGap.(F)V";
                JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                __args[0] = new JniArgumentValue(value);
                _members.InstanceMethods.InvokeVirtualVoidMethod(__id, this, __args);
            }
        }

        // FootPrintTexture
        static Delegate GetGetFootPrintTextureHandler()
        {
            if (cb_getFootPrintTexture == null)
                cb_getFootPrintTexture = JNINativeWrapper.CreateDelegate(new _JniMarshal_PP_L(n_GetFootPrintTexture));
            return cb_getFootPrintTexture;
        }

        static IntPtr n_GetFootPrintTexture(IntPtr jnienv, IntPtr native__this)
        {
            // Returns a new local reference to the texture that the virtual getter produced.
            return JNIEnv.ToLocalJniHandle(GetThis(jnienv, native__this).FootPrintTexture);
        }

        static Delegate GetSetFootPrintTexture_Lcom_amap_api_maps_model_BitmapDescriptor_Handler()
        {
            // The L in _JniMarshal_PPL_V stands for the single object-reference parameter, which
            // arrives as an IntPtr.
            if (cb_setFootPrintTexture_Lcom_amap_api_maps_model_BitmapDescriptor_ == null)
                cb_setFootPrintTexture_Lcom_amap_api_maps_model_BitmapDescriptor_ = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPL_V(n_SetFootPrintTexture_Lcom_amap_api_maps_model_BitmapDescriptor_));
            return cb_setFootPrintTexture_Lcom_amap_api_maps_model_BitmapDescriptor_;
        }

        /// <summary>
        /// Wraps the raw descriptor reference as a managed BitmapDescriptor before calling the
        /// setter. DoNotTransfer is used because the reference belongs to the calling Java frame.
        /// </summary>
        static void n_SetFootPrintTexture_Lcom_amap_api_maps_model_BitmapDescriptor_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            var __this = GetThis(jnienv, native__this);
            var p0 = Java.Lang.Object.GetObject<BitmapDescriptor>(native_p0, JniHandleOwnership.DoNotTransfer);
            __this.FootPrintTexture = p0;
        }

        /// <summary>
        /// Object-valued property. Reads wrap the reference returned by getFootPrintTexture, and
        /// writes send the descriptor's Handle, or a Java null when the value is null.
        /// </summary>
        public virtual unsafe BitmapDescriptor FootPrintTexture
        {
            [Register("getFootPrintTexture", "()Lcom/amap/api/maps/model/BitmapDescriptor;", "GetGetFootPrintTextureHandler")]
            get
            {
                const string __id = "getFootPrintTexture.()Lcom/amap/api/maps/model/BitmapDescriptor;";
                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod(__id, this, null);
                return Java.Lang.Object.GetObject<BitmapDescriptor>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
            [Register("setFootPrintTexture", "(Lcom/amap/api/maps/model/BitmapDescriptor;)V", "GetSetFootPrintTexture_Lcom_amap_api_maps_model_BitmapDescriptor_Handler")]
            set
            {
                const string __id = "setFootPrintTexture.(Lcom/amap/api/maps/model/BitmapDescriptor;)V";
                try
                {
                    JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                    // A null value becomes IntPtr.Zero, which Java receives as null. This means
                    // this wrapper accepts null without throwing before the call.
                    __args[0] = new JniArgumentValue(value == null ? IntPtr.Zero : value.Handle);
                    _members.InstanceMethods.InvokeVirtualVoidMethod(__id, this, __args);
                }
                finally
                {
                    // KeepAlive keeps the managed descriptor reachable until the Java call has
                    // returned. Without it, the collector could finalize the descriptor and
                    // release its Handle while Java is still using the raw pointer read above.
                    GC.KeepAlive(value);
                }
            }
        }

        // Geodesic
        static Delegate GetIsGeodesicHandler()
        {
            // Connector for isGeodesic, with the same boolean-return delegate shape used by
            // DottedLine.
            if (cb_isGeodesic == null)
                cb_isGeodesic = JNINativeWrapper.CreateDelegate(new _JniMarshal_PP_Z(n_IsGeodesic));
            return cb_isGeodesic;
        }

        static bool n_IsGeodesic(IntPtr jnienv, IntPtr native__this)
        {
            // Forwards Java's isGeodesic query to the virtual managed property.
            return GetThis(jnienv, native__this).Geodesic;
        }

        static Delegate GetSetGeodesic_ZHandler()
        {
            if (cb_setGeodesic_Z == null)
                cb_setGeodesic_Z = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPZ_V(n_SetGeodesic_Z));
            return cb_setGeodesic_Z;
        }

        static void n_SetGeodesic_Z(IntPtr jnienv, IntPtr native__this, bool p0)
        {
            GetThis(jnienv, native__this).Geodesic = p0;
        }

        /// <summary>
        /// Boolean passed straight through to isGeodesic and setGeodesic. No managed copy is kept,
        /// so two wrappers of the same Java object read the same Java value.
        /// </summary>
        public virtual unsafe bool Geodesic
        {
            [Register("isGeodesic", "()Z", "GetIsGeodesicHandler")]
            get
            {
                const string __id = "isGeodesic.()Z";
                return _members.InstanceMethods.InvokeVirtualBooleanMethod(__id, this, null);
            }
            [Register("setGeodesic", "(Z)V", "GetSetGeodesic_ZHandler")]
            set
            {
                // (Z)V again: the bool goes into the single argument slot as a JNI boolean.
                const string __id = "setGeodesic.(Z)V";
                JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                __args[0] = new JniArgumentValue(value);
                _members.InstanceMethods.InvokeVirtualVoidMethod(__id, this, __args);
            }
        }

        // Id
        static Delegate GetGetIdHandler()
        {
            // Connector for getId. The result is a java.lang.String, which travels as an object
            // reference, hence the _L suffix.
            if (cb_getId == null)
                cb_getId = JNINativeWrapper.CreateDelegate(new _JniMarshal_PP_L(n_GetId));
            return cb_getId;
        }

        static IntPtr n_GetId(IntPtr jnienv, IntPtr native__this)
        {
            // JNIEnv.NewString makes a new Java string local reference from the managed Id, which
            // is the form Java expects as the return value.
            return JNIEnv.NewString(GetThis(jnienv, native__this).Id);
        }

        /// <summary>
        /// Read-only identifier string obtained from getId on each access.
        /// </summary>
        public virtual unsafe string Id
        {
            [Register("getId", "()Ljava/lang/String;", "GetGetIdHandler")]
            get
            {
                const string __id = "getId.()Ljava/lang/String;";
                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod(__id, this, null);
                // GetString converts the returned Java string into a .NET string and, with
                // TransferLocalRef, takes over the local reference so it gets released.
                return JNIEnv.GetString(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        // IsShowPolylineRangeEnable
        static Delegate GetIsShowPolylineRangeEnableHandler()
        {
            // The managed property keeps the Java name with its Is prefix, unlike DottedLine or
            // Geodesic, so the connector and property names both start with Is.
            if (cb_isShowPolylineRangeEnable == null)
                cb_isShowPolylineRangeEnable = JNINativeWrapper.CreateDelegate(new _JniMarshal_PP_Z(n_IsShowPolylineRangeEnable));
            return cb_isShowPolylineRangeEnable;
        }

        static bool n_IsShowPolylineRangeEnable(IntPtr jnienv, IntPtr native__this)
        {
            return GetThis(jnienv, native__this).IsShowPolylineRangeEnable;
        }

        /// <summary>
        /// Read-only boolean. This class binds no setter for it; ShowPolylineRangeEnabled(bool)
        /// near the end calls a different Java method name.
        /// </summary>
        public virtual unsafe bool IsShowPolylineRangeEnable
        {
            [Register("isShowPolylineRangeEnable", "()Z", "GetIsShowPolylineRangeEnableHandler")]
            get
            {
                const string __id = "isShowPolylineRangeEnable.()Z";
                return _members.InstanceMethods.InvokeVirtualBooleanMethod(__id, this, null);
            }
        }

        // Options
        static Delegate GetGetOptionsHandler()
        {
            // Connector for getOptions; the PolylineOptions result comes back as an object
            // reference.
            if (cb_getOptions == null)
                cb_getOptions = JNINativeWrapper.CreateDelegate(new _JniMarshal_PP_L(n_GetOptions));
            return cb_getOptions;
        }

        static IntPtr n_GetOptions(IntPtr jnienv, IntPtr native__this)
        {
            // Returns the options object from the virtual getter as a new local reference for
            // Java.
            return JNIEnv.ToLocalJniHandle(GetThis(jnienv, native__this).Options);
        }

        static Delegate GetSetOptions_Lcom_amap_api_maps_model_PolylineOptions_Handler()
        {
            if (cb_setOptions_Lcom_amap_api_maps_model_PolylineOptions_ == null)
                cb_setOptions_Lcom_amap_api_maps_model_PolylineOptions_ = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPL_V(n_SetOptions_Lcom_amap_api_maps_model_PolylineOptions_));
            return cb_setOptions_Lcom_amap_api_maps_model_PolylineOptions_;
        }

        /// <summary>
        /// Wraps the incoming PolylineOptions reference without taking ownership, then hands it to
        /// the virtual setter so an override can handle it.
        /// </summary>
        static void n_SetOptions_Lcom_amap_api_maps_model_PolylineOptions_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            var __this = GetThis(jnienv, native__this);
            var p0 = Java.Lang.Object.GetObject<PolylineOptions>(native_p0, JniHandleOwnership.DoNotTransfer);
            __this.Options = p0;
        }

        /// <summary>
        /// Whole-options property. Reads wrap whatever PolylineOptions getOptions yields, and
        /// writes pass the options object's handle, or Java null when the value is null.
        /// </summary>
        public virtual unsafe PolylineOptions Options
        {
            [Register("getOptions", "()Lcom/amap/api/maps/model/PolylineOptions;", "GetGetOptionsHandler")]
            get
            {
                const string __id = "getOptions.()Lcom/amap/api/maps/model/PolylineOptions;";
                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod(__id, this, null);
                return Java.Lang.Object.GetObject<PolylineOptions>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
            [Register("setOptions", "(Lcom/amap/api/maps/model/PolylineOptions;)V", "GetSetOptions_Lcom_amap_api_maps_model_PolylineOptions_Handler")]
            set
            {
                const string __id = "setOptions.(Lcom/amap/api/maps/model/PolylineOptions;)V";
                try
                {
                    JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                    // Only the raw Handle goes into the argument slot, and the managed object is
                    // kept reachable by the finally block below.
                    __args[0] = new JniArgumentValue(value == null ? IntPtr.Zero : value.Handle);
                    _members.InstanceMethods.InvokeVirtualVoidMethod(__id, this, __args);
                }
                finally
                {
                    // This applies the same KeepAlive rule as FootPrintTexture: the value must
                    // stay reachable until the call that used its raw Handle has finished.
                    GC.KeepAlive(value);
                }
            }
        }

        // Points
        static Delegate GetGetPointsHandler()
        {
            // Connector for getPoints, returning a java.util.List reference.
            if (cb_getPoints == null)
                cb_getPoints = JNINativeWrapper.CreateDelegate(new _JniMarshal_PP_L(n_GetPoints));
            return cb_getPoints;
        }

        static IntPtr n_GetPoints(IntPtr jnienv, IntPtr native__this)
        {
            // JavaList<LatLng>.ToLocalJniHandle turns the managed IList produced by the virtual
            // getter into a Java list reference that Java receives as the return value.
            return JavaList<LatLng>.ToLocalJniHandle(GetThis(jnienv, native__this).Points);
        }

        static Delegate GetSetPoints_Ljava_util_List_Handler()
        {
            if (cb_setPoints_Ljava_util_List_ == null)
                cb_setPoints_Ljava_util_List_ = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPL_V(n_SetPoints_Ljava_util_List_));
            return cb_setPoints_Ljava_util_List_;
        }

        static void n_SetPoints_Ljava_util_List_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            var __this = GetThis(jnienv, native__this);
            // FromJniHandle with DoNotTransfer wraps the Java list as an IList<LatLng> without
            // taking ownership of the caller's reference.
            var p0 = JavaList<LatLng>.FromJniHandle(native_p0, JniHandleOwnership.DoNotTransfer);
            __this.Points = p0;
        }

        /// <summary>
        /// The line's vertices as LatLng values. Reading wraps the Java list returned by getPoints,
        /// and assigning converts the managed list into a Java list passed to setPoints. Assigning
        /// is the only path in this property that calls setPoints.
        /// </summary>
        public virtual unsafe IList<LatLng> Points
        {
            [Register("getPoints", "()Ljava/util/List;", "GetGetPointsHandler")]
            get
            {
                const string __id = "getPoints.()Ljava/util/List;";
                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod(__id, this, null);
                // TransferLocalRef lets the returned JavaList take ownership of the local
                // reference from getPoints.
                return JavaList<LatLng>.FromJniHandle(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
            [Register("setPoints", "(Ljava/util/List;)V", "GetSetPoints_Ljava_util_List_Handler")]
            set
            {
                const string __id = "setPoints.(Ljava/util/List;)V";
                // The Java list reference is created before the try, so the finally below can
                // delete it whether setPoints returns normally or throws.
                IntPtr native_value = JavaList<LatLng>.ToLocalJniHandle(value);
                try
                {
                    JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                    __args[0] = new JniArgumentValue(native_value);
                    _members.InstanceMethods.InvokeVirtualVoidMethod(__id, this, __args);
                }
                finally
                {
                    // Deletes the local reference created above. Without this, each assignment
                    // would leave a local reference behind until the enclosing native frame ends,
                    // and many assignments in one frame could fill the local reference table.
                    JNIEnv.DeleteLocalRef(native_value);
                    // Keeps the managed list reachable until setPoints has finished with the
                    // handle derived from it.
                    GC.KeepAlive(value);
                }
            }
        }

        // PolylineShownRangeBegin
        static Delegate GetGetPolylineShownRangeBeginHandler()
        {
            // Connector for getPolylineShownRangeBegin, a float-returning getter.
            if (cb_getPolylineShownRangeBegin == null)
                cb_getPolylineShownRangeBegin = JNINativeWrapper.CreateDelegate(new _JniMarshal_PP_F(n_GetPolylineShownRangeBegin));
            return cb_getPolylineShownRangeBegin;
        }

        static float n_GetPolylineShownRangeBegin(IntPtr jnienv, IntPtr native__this)
        {
            return GetThis(jnienv, native__this).PolylineShownRangeBegin;
        }

        /// <summary>
        /// Read-only float from getPolylineShownRangeBegin; this class binds no setter for it.
        /// </summary>
        public virtual unsafe float PolylineShownRangeBegin
        {
            [Register("getPolylineShownRangeBegin", "()F", "GetGetPolylineShownRangeBeginHandler")]
            get
            {
                const string __id = "getPolylineShownRangeBegin.()F";
                return _members.InstanceMethods.InvokeVirtualSingleMethod(__id, this, null);
            }
        }

        // PolylineShownRangeEnd
        static Delegate GetGetPolylineShownRangeEndHandler()
        {
            // Connector for getPolylineShownRangeEnd, with the same float delegate shape as the
            // Begin connector.
            if (cb_getPolylineShownRangeEnd == null)
                cb_getPolylineShownRangeEnd = JNINativeWrapper.CreateDelegate(new _JniMarshal_PP_F(n_GetPolylineShownRangeEnd));
            return cb_getPolylineShownRangeEnd;
        }

        static float n_GetPolylineShownRangeEnd(IntPtr jnienv, IntPtr native__this)
        {
            return GetThis(jnienv, native__this).PolylineShownRangeEnd;
        }

        /// <summary>
        /// Read-only float from getPolylineShownRangeEnd. It is fetched in a separate Java call
        /// from PolylineShownRangeBegin, so reading both values takes two round trips.
        /// </summary>
        public virtual unsafe float PolylineShownRangeEnd
        {
            [Register("getPolylineShownRangeEnd", "()F", "GetGetPolylineShownRangeEndHandler")]
            get
            {
                const string __id = "getPolylineShownRangeEnd.()F";
                return _members.InstanceMethods.InvokeVirtualSingleMethod(__id, this, null);
            }
        }

        // ShownRatio
        static Delegate GetGetShownRatioHandler()
        {
            // Connector for getShownRatio, returning a float.
            if (cb_getShownRatio == null)
                cb_getShownRatio = JNINativeWrapper.CreateDelegate(new _JniMarshal_PP_F(n_GetShownRatio));
            return cb_getShownRatio;
        }

        static float n_GetShownRatio(IntPtr jnienv, IntPtr native__this)
        {
            return GetThis(jnienv, native__this).ShownRatio;
        }

        static Delegate GetSetShownRatio_FHandler()
        {
            if (cb_setShownRatio_F == null)
                cb_setShownRatio_F = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPF_V(n_SetShownRatio_F));
            return cb_setShownRatio_F;
        }

        /// <summary>
        /// Routes Java's setShownRatio argument to the virtual setter unchanged.
        /// </summary>
        static void n_SetShownRatio_F(IntPtr jnienv, IntPtr native__this, float p0)
        {
            GetThis(jnienv, native__this).ShownRatio = p0;
        }

        /// <summary>
        /// Float passed through in both directions without managed validation, so any range
        /// checking happens on the Java side or not at all.
        /// </summary>
        public virtual unsafe float ShownRatio
        {
            [Register("getShownRatio", "()F", "GetGetShownRatioHandler")]
            get
            {
                const string __id = "getShownRatio.()F";
                return _members.InstanceMethods.InvokeVirtualSingleMethod(__id, this, null);
            }
            [Register("setShownRatio", "(F)V", "GetSetShownRatio_FHandler")]
            set
            {
                // (F)V: a single float argument and no result.
                const string __id = "setShownRatio.(F)V";
                JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                __args[0] = new JniArgumentValue(value);
                _members.InstanceMethods.InvokeVirtualVoidMethod(__id, this, __args);
            }
        }

        // Visible
        static Delegate GetIsVisibleHandler()
        {
            // Connector for isVisible, with the same boolean-return shape as isDottedLine and
            // isGeodesic.
            if (cb_isVisible == null)
                cb_isVisible = JNINativeWrapper.CreateDelegate(new _JniMarshal_PP_Z(n_IsVisible));
            return cb_isVisible;
        }

        static bool n_IsVisible(IntPtr jnienv, IntPtr native__this)
        {
            // Reads the virtual Visible property so a subclass can decide the answer Java
            // receives.
            return GetThis(jnienv, native__this).Visible;
        }

        static Delegate GetSetVisible_ZHandler()
        {
            if (cb_setVisible_Z == null)
                cb_setVisible_Z = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPZ_V(n_SetVisible_Z));
            return cb_setVisible_Z;
        }

        static void n_SetVisible_Z(IntPtr jnienv, IntPtr native__this, bool p0)
        {
            GetThis(jnienv, native__this).Visible = p0;
        }

        /// <summary>
        /// Visibility flag. Every read calls isVisible and every write calls setVisible, with no
        /// managed caching between calls.
        /// </summary>
        public virtual unsafe bool Visible
        {
            [Register("isVisible", "()Z", "GetIsVisibleHandler")]
            get
            {
                const string __id = "isVisible.()Z";
                return _members.InstanceMethods.InvokeVirtualBooleanMethod(__id, this, null);
            }
            [Register("setVisible", "(Z)V", "GetSetVisible_ZHandler")]
            set
            {
                const string __id = "setVisible.(Z)V";
                JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                __args[0] = new JniArgumentValue(value);
                _members.InstanceMethods.InvokeVirtualVoidMethod(__id, this, __args);
            }
        }

        // Width
        static Delegate GetGetWidthHandler()
        {
            // Connector for getWidth, returning a float.
            if (cb_getWidth == null)
                cb_getWidth = JNINativeWrapper.CreateDelegate(new _JniMarshal_PP_F(n_GetWidth));
            return cb_getWidth;
        }

        static float n_GetWidth(IntPtr jnienv, IntPtr native__this)
        {
            return GetThis(jnienv, native__this).Width;
        }

        static Delegate GetSetWidth_FHandler()
        {
            if (cb_setWidth_F == null)
                cb_setWidth_F = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPF_V(n_SetWidth_F));
            return cb_setWidth_F;
        }

        static void n_SetWidth_F(IntPtr jnienv, IntPtr native__this, float p0)
        {
            // Passes Java's width argument to the virtual Width setter.
            GetThis(jnienv, native__this).Width = p0;
        }

        /// <summary>
        /// Line width as a float. As with the other float setters, the value goes into a
        /// JniArgumentValue without checks, so zero or negative widths reach setWidth as given.
        /// </summary>
        public virtual unsafe float Width
        {
            [Register("getWidth", "()F", "GetGetWidthHandler")]
            get
            {
                const string __id = "getWidth.()F";
                return _members.InstanceMethods.InvokeVirtualSingleMethod(__id, this, null);
            }
            [Register("setWidth", "(F)V", "GetSetWidth_FHandler")]
            set
            {
                const string __id = "setWidth.(F)V";
                JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                __args[0] = new JniArgumentValue(value);
                _members.InstanceMethods.InvokeVirtualVoidMethod(__id, this, __args);
            }
        }

        // ZIndex
        static Delegate GetGetZIndexHandler()
        {
            // ZIndex is a float, not an int, matching the F in its ()F and (F)V descriptors.
            if (cb_getZIndex == null)
                cb_getZIndex = JNINativeWrapper.CreateDelegate(new _JniMarshal_PP_F(n_GetZIndex));
            return cb_getZIndex;
        }

        static float n_GetZIndex(IntPtr jnienv, IntPtr native__this)
        {
            return GetThis(jnienv, native__this).ZIndex;
        }

        static Delegate GetSetZIndex_FHandler()
        {
            if (cb_setZIndex_F == null)
                cb_setZIndex_F = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPF_V(n_SetZIndex_F));
            return cb_setZIndex_F;
        }

        static void n_SetZIndex_F(IntPtr jnienv, IntPtr native__this, float p0)
        {
            // Forwards Java's setZIndex argument to the virtual setter.
            GetThis(jnienv, native__this).ZIndex = p0;
        }

        /// <summary>
        /// Drawing-order value held as a float, so fractional values such as 1.5f pass through to
        /// setZIndex intact.
        /// </summary>
        public virtual unsafe float ZIndex
        {
            [Register("getZIndex", "()F", "GetGetZIndexHandler")]
            get
            {
                const string __id = "getZIndex.()F";
                return _members.InstanceMethods.InvokeVirtualSingleMethod(__id, this, null);
            }
            [Register("setZIndex", "(F)V", "GetSetZIndex_FHandler")]
            set
            {
                const string __id = "setZIndex.(F)V";
                JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                __args[0] = new JniArgumentValue(value);
                _members.InstanceMethods.InvokeVirtualVoidMethod(__id, this, __args);
            }
        }

        // GetNearestLatLng
        static Delegate GetGetNearestLatLng_Lcom_amap_api_maps_model_LatLng_Handler()
        {
            // _JniMarshal_PPL_L describes one object argument in and one object reference out.
            if (cb_getNearestLatLng_Lcom_amap_api_maps_model_LatLng_ == null)
                cb_getNearestLatLng_Lcom_amap_api_maps_model_LatLng_ = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPL_L(n_GetNearestLatLng_Lcom_amap_api_maps_model_LatLng_));
            return cb_getNearestLatLng_Lcom_amap_api_maps_model_LatLng_;
        }

        /// <summary>
        /// Wraps the query point from Java, calls the virtual GetNearestLatLng so an override can
        /// answer, and returns the result as a new local reference.
        /// </summary>
        static IntPtr n_GetNearestLatLng_Lcom_amap_api_maps_model_LatLng_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            var __this = GetThis(jnienv, native__this);
            var p0 = Java.Lang.Object.GetObject<LatLng>(native_p0, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.ToLocalJniHandle(__this.GetNearestLatLng(p0));
        }

        /// <summary>
        /// Passes p0, or Java null when p0 is null, to getNearestLatLng and wraps the LatLng it
        /// returns. The answer comes from the Java object, not from a managed copy of Points.
        /// </summary>
        [Register("getNearestLatLng", "(Lcom/amap/api/maps/model/LatLng;)Lcom/amap/api/maps/model/LatLng;", "GetGetNearestLatLng_Lcom_amap_api_maps_model_LatLng_Handler")]
        public virtual unsafe LatLng GetNearestLatLng(LatLng p0)
        {
            const string __id = "getNearestLatLng.(Lcom/amap/api/maps/model/LatLng;)Lcom/amap/api/maps/model/LatLng;";
            try
            {
                JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                __args[0] = new JniArgumentValue(p0 == null ? IntPtr.Zero : p0.Handle);
                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod(__id, this, __args);
                // The returned local reference is handed over to the new LatLng wrapper through
                // TransferLocalRef.
                return Java.Lang.Object.GetObject<LatLng>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
            finally
            {
                // p0 stays reachable until getNearestLatLng has returned, because only its raw
                // Handle was placed in the argument slot.
                GC.KeepAlive(p0);
            }
        }

        // Remove
        static Delegate GetRemoveHandler()
        {
            // _JniMarshal_PP_V takes nothing beyond the environment and target, and returns
            // nothing.
            if (cb_remove == null)
                cb_remove = JNINativeWrapper.CreateDelegate(new _JniMarshal_PP_V(n_Remove));
            return cb_remove;
        }

        /// <summary>
        /// Forwards a Java-side remove() call to the virtual Remove so a managed override runs.
        /// </summary>
        static void n_Remove(IntPtr jnienv, IntPtr native__this)
        {
            GetThis(jnienv, native__this).Remove();
        }

        /// <summary>
        /// Calls remove() on the Java object. This method does not dispose the managed wrapper or
        /// clear any managed state.
        /// </summary>
        [Register("remove", "()V", "GetRemoveHandler")]
        public virtual unsafe void Remove()
        {
            const string __id = "remove.()V";
            _members.InstanceMethods.InvokeVirtualVoidMethod(__id, this, null);
        }

        // SetAboveMaskLayer
        static Delegate GetSetAboveMaskLayer_ZHandler()
        {
            // Connector for setAboveMaskLayer, which takes one boolean.
            if (cb_setAboveMaskLayer_Z == null)
                cb_setAboveMaskLayer_Z = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPZ_V(n_SetAboveMaskLayer_Z));
            return cb_setAboveMaskLayer_Z;
        }

        static void n_SetAboveMaskLayer_Z(IntPtr jnienv, IntPtr native__this, bool p0)
        {
            GetThis(jnienv, native__this).SetAboveMaskLayer(p0);
        }

        /// <summary>
        /// Sends one boolean to setAboveMaskLayer. This class binds no matching getter, so the
        /// setting cannot be read back through this wrapper.
        /// </summary>
        [Register("setAboveMaskLayer", "(Z)V", "GetSetAboveMaskLayer_ZHandler")]
        public virtual unsafe void SetAboveMaskLayer(bool p0)
        {
            const string __id = "setAboveMaskLayer.(Z)V";
            JniArgumentValue* __args = stackalloc JniArgumentValue[1];
            __args[0] = new JniArgumentValue(p0);
            _members.InstanceMethods.InvokeVirtualVoidMethod(__id, this, __args);
        }

        // SetCustemTextureIndex
        [Obsolete]
        static Delegate GetSetCustemTextureIndex_Ljava_util_List_Handler()
        {
            // The connector carries Obsolete because it refers to the Obsolete n_ method, and
            // marking the caller this way keeps the compiler from warning about that reference.
            if (cb_setCustemTextureIndex_Ljava_util_List_ == null)
                cb_setCustemTextureIndex_Ljava_util_List_ = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPL_V(n_SetCustemTextureIndex_Ljava_util_List_));
            return cb_setCustemTextureIndex_Ljava_util_List_;
        }

        [Obsolete]
        static void n_SetCustemTextureIndex_Ljava_util_List_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            var __this = GetThis(jnienv, native__this);
            var p0 = JavaList<Integer>.FromJniHandle(native_p0, JniHandleOwnership.DoNotTransfer);
            __this.SetCustemTextureIndex(p0);
        }

        /// <summary>
        /// Deprecated method that calls the Java method spelled setCustemTextureIndex. That is a
        /// different Java method from setCustomTextureIndex below, although both take a list of
        /// Java Integer objects.
        /// </summary>
        [Obsolete("deprecated")]
        [Register("setCustemTextureIndex", "(Ljava/util/List;)V", "GetSetCustemTextureIndex_Ljava_util_List_Handler")]
        public virtual unsafe void SetCustemTextureIndex(IList<Integer> p0)
        {
            const string __id = "setCustemTextureIndex.(Ljava/util/List;)V";
            // Builds a temporary Java list reference from p0, which the finally block releases.
            IntPtr native_p0 = JavaList<Integer>.ToLocalJniHandle(p0);
            try
            {
                JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                __args[0] = new JniArgumentValue(native_p0);
                _members.InstanceMethods.InvokeVirtualVoidMethod(__id, this, __args);
            }
            finally
            {
                // The temporary Java list is deleted whether or not the Java call threw.
                JNIEnv.DeleteLocalRef(native_p0);
                GC.KeepAlive(p0);
            }
        }

        // SetCustomTexture
        static Delegate GetSetCustomTexture_Lcom_amap_api_maps_model_BitmapDescriptor_Handler()
        {
            // Connector for setCustomTexture, which takes one BitmapDescriptor reference.
            if (cb_setCustomTexture_Lcom_amap_api_maps_model_BitmapDescriptor_ == null)
                cb_setCustomTexture_Lcom_amap_api_maps_model_BitmapDescriptor_ = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPL_V(n_SetCustomTexture_Lcom_amap_api_maps_model_BitmapDescriptor_));
            return cb_setCustomTexture_Lcom_amap_api_maps_model_BitmapDescriptor_;
        }

        static void n_SetCustomTexture_Lcom_amap_api_maps_model_BitmapDescriptor_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            var __this = GetThis(jnienv, native__this);
            var p0 = Java.Lang.Object.GetObject<BitmapDescriptor>(native_p0, JniHandleOwnership.DoNotTransfer);
            // Hands the wrapped descriptor to the virtual SetCustomTexture.
            __this.SetCustomTexture(p0);
        }

        /// <summary>
        /// Sends one BitmapDescriptor, or Java null, to setCustomTexture. This class binds no
        /// getter for it.
        /// </summary>
        [Register("setCustomTexture", "(Lcom/amap/api/maps/model/BitmapDescriptor;)V", "GetSetCustomTexture_Lcom_amap_api_maps_model_BitmapDescriptor_Handler")]
        public virtual unsafe void SetCustomTexture(BitmapDescriptor p0)
        {
            const string __id = "setCustomTexture.(Lcom/amap/api/maps/model/BitmapDescriptor;)V";
            try
            {
                JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                __args[0] = new JniArgumentValue(p0 == null ? IntPtr.Zero : p0.Handle);
                _members.InstanceMethods.InvokeVirtualVoidMethod(__id, this, __args);
            }
            finally
            {
                GC.KeepAlive(p0);
            }
        }

        // SetCustomTextureIndex
        static Delegate GetSetCustomTextureIndex_Ljava_util_List_Handler()
        {
            // Connector for the non-deprecated setCustomTextureIndex, with the same delegate shape
            // as its obsolete sibling.
            if (cb_setCustomTextureIndex_Ljava_util_List_ == null)
                cb_setCustomTextureIndex_Ljava_util_List_ = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPL_V(n_SetCustomTextureIndex_Ljava_util_List_));
            return cb_setCustomTextureIndex_Ljava_util_List_;
        }

        static void n_SetCustomTextureIndex_Ljava_util_List_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            var __this = GetThis(jnienv, native__this);
            var p0 = JavaList<Integer>.FromJniHandle(native_p0, JniHandleOwnership.DoNotTransfer);
            // Calls the virtual SetCustomTextureIndex with the wrapped Integer list.
            __this.SetCustomTextureIndex(p0);
        }

        /// <summary>
        /// List elements are java.lang.Integer objects, not .NET ints, so callers must supply Java
        /// Integer instances when building the list.
        /// </summary>
        [Register("setCustomTextureIndex", "(Ljava/util/List;)V", "GetSetCustomTextureIndex_Ljava_util_List_Handler")]
        public virtual unsafe void SetCustomTextureIndex(IList<Integer> p0)
        {
            const string __id = "setCustomTextureIndex.(Ljava/util/List;)V";
            // ToLocalJniHandle produces a Java-side list reference for p0, which must be freed by
            // DeleteLocalRef in the finally.
            IntPtr native_p0 = JavaList<Integer>.ToLocalJniHandle(p0);
            try
            {
                JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                __args[0] = new JniArgumentValue(native_p0);
                _members.InstanceMethods.InvokeVirtualVoidMethod(__id, this, __args);
            }
            finally
            {
                JNIEnv.DeleteLocalRef(native_p0);
                GC.KeepAlive(p0);
            }
        }

        // SetCustomTextureList
        static Delegate GetSetCustomTextureList_Ljava_util_List_Handler()
        {
            // Connector for setCustomTextureList, which takes a java.util.List.
            if (cb_setCustomTextureList_Ljava_util_List_ == null)
                cb_setCustomTextureList_Ljava_util_List_ = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPL_V(n_SetCustomTextureList_Ljava_util_List_));
            return cb_setCustomTextureList_Ljava_util_List_;
        }

        static void n_SetCustomTextureList_Ljava_util_List_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            var __this = GetThis(jnienv, native__this);
            var p0 = JavaList<BitmapDescriptor>.FromJniHandle(native_p0, JniHandleOwnership.DoNotTransfer);
            // Calls the virtual SetCustomTextureList with the Java list wrapped as
            // IList<BitmapDescriptor>.
            __this.SetCustomTextureList(p0);
        }

        /// <summary>
        /// Sends a list of BitmapDescriptor objects to setCustomTextureList. The JNI descriptor
        /// only says java.util.List, so JNI does not check element types; the
        /// IList&lt;BitmapDescriptor&gt; parameter is what limits the list to descriptors.
        /// </summary>
        [Register("setCustomTextureList", "(Ljava/util/List;)V", "GetSetCustomTextureList_Ljava_util_List_Handler")]
        public virtual unsafe void SetCustomTextureList(IList<BitmapDescriptor> p0)
        {
            const string __id = "setCustomTextureList.(Ljava/util/List;)V";
            IntPtr native_p0 = JavaList<BitmapDescriptor>.ToLocalJniHandle(p0);
            try
            {
                JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                __args[0] = new JniArgumentValue(native_p0);
                _members.InstanceMethods.InvokeVirtualVoidMethod(__id, this, __args);
            }
            finally
            {
                // Releases the temporary Java list after the call, matching the pattern used by
                // Points and the two index setters.
                JNIEnv.DeleteLocalRef(native_p0);
                GC.KeepAlive(p0);
            }
        }

        // SetEraseColor
        static Delegate GetSetEraseColor_ZIHandler()
        {
            // PPZI_V takes a boolean and then an int, in the same order as the (ZI)V descriptor.
            if (cb_setEraseColor_ZI == null)
                cb_setEraseColor_ZI = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPZI_V(n_SetEraseColor_ZI));
            return cb_setEraseColor_ZI;
        }

        static void n_SetEraseColor_ZI(IntPtr jnienv, IntPtr native__this, bool p0, int p1)
        {
            // Passes both Java arguments, in order, to the virtual SetEraseColor.
            GetThis(jnienv, native__this).SetEraseColor(p0, p1);
        }

        /// <summary>
        /// Both values travel in one call: slot 0 holds the bool p0 and slot 1 the int p1. For
        /// example, SetEraseColor(true, 5) fills slot 0 with true and slot 1 with 5. The slot order
        /// must match (ZI)V.
        /// </summary>
        [Register("setEraseColor", "(ZI)V", "GetSetEraseColor_ZIHandler")]
        public virtual unsafe void SetEraseColor(bool p0, int p1)
        {
            const string __id = "setEraseColor.(ZI)V";
            JniArgumentValue* __args = stackalloc JniArgumentValue[2];
            __args[0] = new JniArgumentValue(p0);
            __args[1] = new JniArgumentValue(p1);
            _members.InstanceMethods.InvokeVirtualVoidMethod(__id, this, __args);
        }

        // SetEraseTexture
        static Delegate GetSetEraseTexture_ZLcom_amap_api_maps_model_BitmapDescriptor_Handler()
        {
            // Connector for setEraseTexture, whose delegate takes a boolean followed by an object
            // reference.
            if (cb_setEraseTexture_ZLcom_amap_api_maps_model_BitmapDescriptor_ == null)
                cb_setEraseTexture_ZLcom_amap_api_maps_model_BitmapDescriptor_ = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPZL_V(n_SetEraseTexture_ZLcom_amap_api_maps_model_BitmapDescriptor_));
            return cb_setEraseTexture_ZLcom_amap_api_maps_model_BitmapDescriptor_;
        }

        static void n_SetEraseTexture_ZLcom_amap_api_maps_model_BitmapDescriptor_(IntPtr jnienv, IntPtr native__this, bool p0, IntPtr native_p1)
        {
            var __this = GetThis(jnienv, native__this);
            // Only the second parameter needs wrapping into a BitmapDescriptor, because the
            // boolean arrives as a plain value.
            var p1 = Java.Lang.Object.GetObject<BitmapDescriptor>(native_p1, JniHandleOwnership.DoNotTransfer);
            __this.SetEraseTexture(p0, p1);
        }

        /// <summary>
        /// Mixed arguments: the bool goes into slot 0 by value and the descriptor's handle, or Java
        /// null, into slot 1. Only p1 needs GC.KeepAlive because p0 holds no handle.
        /// </summary>
        [Register("setEraseTexture", "(ZLcom/amap/api/maps/model/BitmapDescriptor;)V", "GetSetEraseTexture_ZLcom_amap_api_maps_model_BitmapDescriptor_Handler")]
        public virtual unsafe void SetEraseTexture(bool p0, BitmapDescriptor p1)
        {
            const string __id = "setEraseTexture.(ZLcom/amap/api/maps/model/BitmapDescriptor;)V";
            try
            {
                JniArgumentValue* __args = stackalloc JniArgumentValue[2];
                __args[0] = new JniArgumentValue(p0);
                __args[1] = new JniArgumentValue(p1 == null ? IntPtr.Zero : p1.Handle);
                _members.InstanceMethods.InvokeVirtualVoidMethod(__id, this, __args);
            }
            finally
            {
                GC.KeepAlive(p1);
            }
        }

        // SetPolylineShowRange
        static Delegate GetSetPolylineShowRange_FFHandler()
        {
            // Connector for setPolylineShowRange, taking two floats.
            if (cb_setPolylineShowRange_FF == null)
                cb_setPolylineShowRange_FF = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPFF_V(n_SetPolylineShowRange_FF));
            return cb_setPolylineShowRange_FF;
        }

        static void n_SetPolylineShowRange_FF(IntPtr jnienv, IntPtr native__this, float p0, float p1)
        {
            // Forwards both floats in order to the virtual SetPolylineShowRange.
            GetThis(jnienv, native__this).SetPolylineShowRange(p0, p1);
        }

        /// <summary>
        /// Sends two floats to setPolylineShowRange in the order p0, p1. For example, (0.2f, 0.8f)
        /// puts 0.2 in slot 0 and 0.8 in slot 1. Managed code does not compare the two values, so a
        /// first value larger than the second is still sent.
        /// </summary>
        [Register("setPolylineShowRange", "(FF)V", "GetSetPolylineShowRange_FFHandler")]
        public virtual unsafe void SetPolylineShowRange(float p0, float p1)
        {
            const string __id = "setPolylineShowRange.(FF)V";
            JniArgumentValue* __args = stackalloc JniArgumentValue[2];
            __args[0] = new JniArgumentValue(p0);
            __args[1] = new JniArgumentValue(p1);
            _members.InstanceMethods.InvokeVirtualVoidMethod(__id, this, __args);
        }

        // SetShownRange
        static Delegate GetSetShownRange_FFHandler()
        {
            // Connector for setShownRange, with the same two-float shape as setPolylineShowRange.
            if (cb_setShownRange_FF == null)
                cb_setShownRange_FF = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPFF_V(n_SetShownRange_FF));
            return cb_setShownRange_FF;
        }

        static void n_SetShownRange_FF(IntPtr jnienv, IntPtr native__this, float p0, float p1)
        {
            GetThis(jnienv, native__this).SetShownRange(p0, p1);
        }

        /// <summary>
        /// Same (FF)V shape as SetPolylineShowRange, but it calls a distinct Java method,
        /// setShownRange. The two are bound separately and share no managed state.
        /// </summary>
        [Register("setShownRange", "(FF)V", "GetSetShownRange_FFHandler")]
        public virtual unsafe void SetShownRange(float p0, float p1)
        {
            const string __id = "setShownRange.(FF)V";
            JniArgumentValue* __args = stackalloc JniArgumentValue[2];
            __args[0] = new JniArgumentValue(p0);
            __args[1] = new JniArgumentValue(p1);
            _members.InstanceMethods.InvokeVirtualVoidMethod(__id, this, __args);
        }

        // SetTransparency
        static Delegate GetSetTransparency_FHandler()
        {
            // Connector for setTransparency, taking one float.
            if (cb_setTransparency_F == null)
                cb_setTransparency_F = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPF_V(n_SetTransparency_F));
            return cb_setTransparency_F;
        }

        static void n_SetTransparency_F(IntPtr jnienv, IntPtr native__this, float p0)
        {
            GetThis(jnienv, native__this).SetTransparency(p0);
        }

        /// <summary>
        /// Write-only: sends one float to setTransparency without clamping, and this class binds no
        /// getter for it.
        /// </summary>
        [Register("setTransparency", "(F)V", "GetSetTransparency_FHandler")]
        public virtual unsafe void SetTransparency(float p0)
        {
            const string __id = "setTransparency.(F)V";
            JniArgumentValue* __args = stackalloc JniArgumentValue[1];
            __args[0] = new JniArgumentValue(p0);
            _members.InstanceMethods.InvokeVirtualVoidMethod(__id, this, __args);
        }

        // ShowPolylineRangeEnabled
        static Delegate GetShowPolylineRangeEnabled_ZHandler()
        {
            // Connector for showPolylineRangeEnabled, taking one boolean.
            if (cb_showPolylineRangeEnabled_Z == null)
                cb_showPolylineRangeEnabled_Z = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPZ_V(n_ShowPolylineRangeEnabled_Z));
            return cb_showPolylineRangeEnabled_Z;
        }

        static void n_ShowPolylineRangeEnabled_Z(IntPtr jnienv, IntPtr native__this, bool p0)
        {
            GetThis(jnienv, native__this).ShowPolylineRangeEnabled(p0);
        }

        /// <summary>
        /// Sends one boolean to showPolylineRangeEnabled. Its Java name differs from the read-only
        /// isShowPolylineRangeEnable, so the two are separate bindings with separate connectors and
        /// cached delegates.
        /// </summary>
        [Register("showPolylineRangeEnabled", "(Z)V", "GetShowPolylineRangeEnabled_ZHandler")]
        public virtual unsafe void ShowPolylineRangeEnabled(bool p0)
        {
            const string __id = "showPolylineRangeEnabled.(Z)V";
            JniArgumentValue* __args = stackalloc JniArgumentValue[1];
            __args[0] = new JniArgumentValue(p0);
            _members.InstanceMethods.InvokeVirtualVoidMethod(__id, this, __args);
        }
    }
}
