/*
 * Exposes the Java LatLngCreator, a Parcelable creator, to .NET as a managed peer that can read a
 * LatLng back out of a Parcel and allocate LatLng arrays. Outbound calls pack their arguments into
 * stack-allocated JNI values and dispatch through the static _members binding by method name and
 * signature. Inbound calls from Java go through the static n_ methods, whose delegates are built
 * lazily on the first request for the handler named in each Register attribute. Each instance
 * method needs the Java handle that a constructor attaches.
 */
using Android.OS;
using Android.Runtime;
using Java.Lang;
using Java.Interop;
using System;
namespace Com.Amap.Api.Maps.Model
{
    // Metadata.xml XPath interface reference: path="/api/package[@name='com.amap.api.maps.model']/class[@name='LatLngCreator']"
    [global::Android.Runtime.Register("com/amap/api/maps/model/LatLngCreator", DoNotGenerateAcw=true)]
    public partial class LatLngCreator : global::Java.Lang.Object, global::Android.OS.IParcelableCreator
    {
        /// <summary>
        /// Being const, this 0 is compiled into each caller; Register only records the Java field
        /// name CONTENT_DESCRIPTION.
        /// </summary>
        [global::Android.Runtime.Register ("CONTENT_DESCRIPTION")]
        public const int ContentDescription = 0;

        [global::Android.Runtime.Register(".ctor", "()V", "")]
        public unsafe LatLngCreator() : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // Returns early when a Java object is already attached, so one peer never ends up
            // owning two Java instances.
            if (Handle != IntPtr.Zero)
                return;
            try {
                JniObjectReference o;
                // Using GetType() instead of the fixed class means a managed subclass gets its own
                // Java counterpart; SetHandle must own the reference before FinishCreateInstance
                // calls the Java constructor on this.
                o = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
                SetHandle (o.Handle, JniHandleOwnership.TransferLocalRef);
                _members.InstanceMethods.FinishCreateInstance ("()V", this, null);
            } finally {
            }
        }

        /// <summary>
        /// Cached delegate for Java's createFromParcel callback; stays null until its handler is
        /// first asked for.
        /// </summary>
        static Delegate? cb_createFromParcel_Landroid_os_Parcel_;
#pragma warning disable 0169
        static Delegate GetCreateFromParcel_Landroid_os_Parcel_Handler ()
        {
            if (cb_createFromParcel_Landroid_os_Parcel_ == null)
                cb_createFromParcel_Landroid_os_Parcel_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_CreateFromParcel_Landroid_os_Parcel_);
            return cb_createFromParcel_Landroid_os_Parcel_;
        }

        /// <summary>
        /// DoNotTransfer leaves both incoming references owned by Java; calling the virtual method
        /// lets subclasses take over, and ToLocalJniHandle gives Java a local reference to the
        /// result.
        /// </summary>
        static IntPtr n_CreateFromParcel_Landroid_os_Parcel_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            var __this = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.Model.LatLngCreator> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            global::Android.OS.Parcel? p0 = global::Java.Lang.Object.GetObject<global::Android.OS.Parcel> (native_p0, JniHandleOwnership.DoNotTransfer);
            IntPtr __ret = Android.Runtime.JNIEnv.ToLocalJniHandle (__this.CreateFromParcel (p0));
            return __ret;
        }
#pragma warning restore 0169

        static Delegate? cb_newArray_I;
#pragma warning disable 0169
        static Delegate GetNewArray_IHandler ()
        {
            if (cb_newArray_I == null)
                cb_newArray_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_L) n_NewArray_I);
            return cb_newArray_I;
        }

        /// <summary>
        /// For newArray, the managed result of NewArray is turned back into a Java array reference
        /// before returning to Java.
        /// </summary>
        static IntPtr n_NewArray_I (IntPtr jnienv, IntPtr native__this, int p0)
        {
            var __this = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.Model.LatLngCreator> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            return JNIEnv.NewArray (__this.NewArray (p0));
        }
#pragma warning restore 0169

        // Metadata.xml XPath method reference: path="/api/package[@name='com.amap.api.maps.model']/class[@name='LatLngCreator']/method[@name='createFromParcel' and count(parameter)=1 and parameter[1][@type='android.os.Parcel']]"
        [global::Android.Runtime.Register ("createFromParcel", "(Landroid/os/Parcel;)Lcom/amap/api/maps/model/LatLng;", "GetCreateFromParcel_Landroid_os_Parcel_Handler")]
        public virtual unsafe global::Java.Lang.Object? CreateFromParcel (global::Android.OS.Parcel? p0)
        {
            try {
                var __args = stackalloc JniArgumentValue [1];
                // Null maps to a zero handle, so a missing parcel reaches Java rather than
                // throwing here.
                __args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("createFromParcel.(Landroid/os/Parcel;)Lcom/amap/api/maps/model/LatLng;", this, __args);
                // The new LatLng peer owns the returned local reference; the ! suppresses a
                // nullable warning without checking the result.
                return global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.Model.LatLng> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
            } finally {
                // Java received only the handle, so p0 is kept reachable until the call returns,
                // preventing its handle from being released mid-call.
                GC.KeepAlive (p0);
            }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.amap.api.maps.model']/class[@name='LatLngCreator']/method[@name='newArray' and count(parameter)=1 and parameter[1][@type='int']]"
        [global::Android.Runtime.Register ("newArray", "(I)[Lcom/amap/api/maps/model/LatLng;", "GetNewArray_IHandler")]
        public virtual unsafe global::Java.Lang.Object?[]? NewArray (int p0)
        {
            try {
                var __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (p0);
                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("newArray.(I)[Lcom/amap/api/maps/model/LatLng;", this, __args);
                // The Java array is read into a managed array whose elements are LatLng peers, and
                // its local reference is released by that conversion.
                global::Java.Lang.Object?[]? __retval = (global::Java.Lang.Object?[]?) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Amap.Api.Maps.Model.LatLng));
                return __retval;
            } finally {
            }
        }

        /// <summary>
        /// One binding for the class, used by every instance and by class_ref to reach the Java
        /// class and its methods.
        /// </summary>
        static readonly JniPeerMembers _members =  new XAPeerMembers ("com/amap/api/maps/model/LatLngCreator", typeof (LatLngCreator));

        /// <summary>
        /// Builds a peer for a Java reference that already exists; transfer decides whether this
        /// peer takes ownership of it.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode",
            Justification = "avoid a compiler warning for the XA1001 workaround in the ctor")]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2067:UnrecognizedReflectionPattern",
            Justification = "We're passing `type` to Object.GetObject<TObject>(), which has " +
                            "`[DynamicallyAccessedMembers (DynamicallyAccessedMemberTypes.PublicConstructors)] TObject` " +
                            "as a type parameter, but since we're using reflection, it cannot safely " +
                            "perform analysis against `type` and `TObject`")]
        [global::Android.Runtime.Preserve (Conditional = true)]
        protected LatLngCreator(IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }

        [global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
        public override JniPeerMembers JniPeerMembers {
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
        /// Handle of the Java class itself, for code in this assembly that calls it through JNI.
        /// </summary>
        internal static IntPtr class_ref {
            get {
                return _members.JniPeerType.PeerReference.Handle;
            }
        }
    }
}
