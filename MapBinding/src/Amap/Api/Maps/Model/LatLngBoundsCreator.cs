/*
 * Wraps the Java LatLngBoundsCreator, a Parcelable creator, as a managed peer so .NET code can
 * rebuild LatLngBounds objects from a Parcel and allocate typed arrays. Calls from .NET go through
 * the static _members binding, which invokes the Java methods by name and JNI signature and turns
 * returned references into managed peers. Calls from Java arrive through the static n_ methods,
 * whose delegates are found by the handler names in the Register attributes and cached in static
 * fields.
 */
using Android.OS;
using Android.Runtime;
using Java.Lang;
using Java.Interop;
using System;
namespace Com.Amap.Api.Maps.Model
{
    // Metadata.xml XPath interface reference: path="/api/package[@name='com.amap.api.maps.model']/class[@name='LatLngBoundsCreator']"
    [global::Android.Runtime.Register("com/amap/api/maps/model/LatLngBoundsCreator", DoNotGenerateAcw=true)]
    public partial class LatLngBoundsCreator : global::Java.Lang.Object, global::Android.OS.IParcelableCreator
    {
        /// <summary>
        /// Register binds this to the Java field CONTENT_DESCRIPTION; as a C# const, 0 is copied
        /// into callers at build time and never read from Java.
        /// </summary>
        [global::Android.Runtime.Register ("CONTENT_DESCRIPTION")]
        public const int ContentDescription = 0;

        [global::Android.Runtime.Register(".ctor", "()V", "")]
        public unsafe LatLngBoundsCreator() : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // A nonzero Handle means a Java instance is already attached to this peer, so creating
            // another here would put two Java objects behind one wrapper.
            if (Handle != IntPtr.Zero)
                return;
            try {
                JniObjectReference o;
                // Passing GetType() lets a managed subclass have its own Java type created; the
                // local reference goes to SetHandle before FinishCreateInstance runs the ()V
                // constructor, which needs this peer's handle.
                o = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
                SetHandle (o.Handle, JniHandleOwnership.TransferLocalRef);
                _members.InstanceMethods.FinishCreateInstance ("()V", this, null);
            } finally {
            }
        }

        /// <summary>
        /// Marshalling delegate for createFromParcel calls coming from Java; null until the handler
        /// is first requested, then reused.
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
        /// Both handles are wrapped with DoNotTransfer so Java keeps its references, the virtual
        /// CreateFromParcel runs so a managed override wins, and the result becomes a new local
        /// reference for Java to own.
        /// </summary>
        static IntPtr n_CreateFromParcel_Landroid_os_Parcel_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            var __this = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.Model.LatLngBoundsCreator> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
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
        /// newArray follows the same route: JNIEnv.NewArray turns the managed array from NewArray
        /// back into a Java array reference.
        /// </summary>
        static IntPtr n_NewArray_I (IntPtr jnienv, IntPtr native__this, int p0)
        {
            var __this = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.Model.LatLngBoundsCreator> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            return JNIEnv.NewArray (__this.NewArray (p0));
        }
#pragma warning restore 0169

        // Metadata.xml XPath method reference: path="/api/package[@name='com.amap.api.maps.model']/class[@name='LatLngBoundsCreator']/method[@name='createFromParcel' and count(parameter)=1 and parameter[1][@type='android.os.Parcel']]"
        [global::Android.Runtime.Register ("createFromParcel", "(Landroid/os/Parcel;)Lcom/amap/api/maps/model/LatLngBounds;", "GetCreateFromParcel_Landroid_os_Parcel_Handler")]
        public virtual unsafe global::Java.Lang.Object? CreateFromParcel (global::Android.OS.Parcel? p0)
        {
            try {
                var __args = stackalloc JniArgumentValue [1];
                // A null parcel is sent as a zero handle instead of failing here.
                __args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("createFromParcel.(Landroid/os/Parcel;)Lcom/amap/api/maps/model/LatLngBounds;", this, __args);
                // TransferLocalRef hands the returned local reference to the new peer; the ! only
                // silences the nullable warning and does not prove Java returned an object.
                return global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.Model.LatLngBounds> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
            } finally {
                // Only p0's raw handle went into the call, so this keeps its wrapper from being
                // collected and the handle released before Java is done with it.
                GC.KeepAlive (p0);
            }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.amap.api.maps.model']/class[@name='LatLngBoundsCreator']/method[@name='newArray' and count(parameter)=1 and parameter[1][@type='int']]"
        [global::Android.Runtime.Register ("newArray", "(I)[Lcom/amap/api/maps/model/LatLngBounds;", "GetNewArray_IHandler")]
        public virtual unsafe global::Java.Lang.Object?[]? NewArray (int p0)
        {
            try {
                var __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (p0);
                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("newArray.(I)[Lcom/amap/api/maps/model/LatLngBounds;", this, __args);
                // Builds a managed array of LatLngBounds peers from the returned Java array and
                // takes over its local reference.
                global::Java.Lang.Object?[]? __retval = (global::Java.Lang.Object?[]?) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Amap.Api.Maps.Model.LatLngBounds));
                return __retval;
            } finally {
            }
        }

        /// <summary>
        /// Shared by every instance: resolves the Java class and the methods named by the signature
        /// strings above.
        /// </summary>
        static readonly JniPeerMembers _members =  new XAPeerMembers ("com/amap/api/maps/model/LatLngBoundsCreator", typeof (LatLngBoundsCreator));

        /// <summary>
        /// Wraps an existing Java object; transfer says whether this peer takes ownership of the
        /// reference, and Preserve keeps the constructor for runtime lookup.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode",
            Justification = "avoid a compiler warning for the XA1001 workaround in the ctor")]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2067:UnrecognizedReflectionPattern",
            Justification = "We're passing `type` to Object.GetObject<TObject>(), which has " +
                            "`[DynamicallyAccessedMembers (DynamicallyAccessedMemberTypes.PublicConstructors)] TObject` " +
                            "as a type parameter, but since we're using reflection, it cannot safely " +
                            "perform analysis against `type` and `TObject`")]
        [global::Android.Runtime.Preserve (Conditional = true)]
        protected LatLngBoundsCreator(IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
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
        /// Raw Java class handle for code in this assembly that makes JNI calls on the class
        /// directly.
        /// </summary>
        internal static IntPtr class_ref {
            get {
                return _members.JniPeerType.PeerReference.Handle;
            }
        }
    }
}
