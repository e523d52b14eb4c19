/*
 * Wraps a Java object that implements the ParameterIsClass annotation interface, so managed code
 * can read its Boolean required element and call the standard Object methods over JNI. Java can
 * also reach managed implementations through static delegates built on demand. The constructor
 * rejects handles of the wrong Java type, then holds a global reference to the object's runtime
 * class. Outgoing calls resolve their method IDs against that class once and cache them on the
 * instance. Incoming n_ callbacks find the managed peer from a borrowed reference and convert the
 * managed result for Java. Dispose drops the class reference before the base object releases the
 * instance.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Renlera.Base.Amap.Mapcore.Annotations {
	/// <summary>
	/// Ties the class to the existing Java annotation type name; DoNotGenerateAcw=true suppresses a
	/// generated Java callable wrapper.
	/// </summary>
	[global::Android.Runtime.Register ("com/renlera/base/amap/mapcore/annotations/ParameterIsClass", DoNotGenerateAcw=true)]
	internal class IParameterIsClassInvoker : global::Java.Lang.Object, global::Com.Renlera.Base.Amap.Mapcore.Annotations.IParameterIsClass {

		/// <summary>
		/// Global reference to the runtime class of the wrapped object. Every GetMethodID call uses
		/// it, and Dispose deletes it.
		/// </summary>
		IntPtr class_ref;

		/// <summary>
		/// Handle of the Java interface class from _members, against which Validate checks handles.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("CodeBase", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "Conditional registration")]
		static IntPtr java_class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Reports this instance's runtime class from class_ref to the base Java.Lang.Object.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Looks up or creates the managed peer for a handle; transfer tells whether the caller's
		/// reference is handed over.
		/// </summary>
		public static global::Com.Renlera.Base.Amap.Mapcore.Annotations.IParameterIsClass GetObject (IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.Amap.Mapcore.Annotations.IParameterIsClass> (handle, transfer);
		}

		/// <summary>
		/// Called inside the base constructor's argument list, so an object of a foreign Java type
		/// raises InvalidCastException, naming the actual class, before the wrapper stores
		/// anything.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!global::Android.Runtime.JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new global::System.InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						global::Android.Runtime.JNIEnv.GetClassNameFromInstance (handle), "com.renlera.base.amap.mapcore.annotations.ParameterIsClass"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			// Deletes the class reference at most once; zeroing the field makes a second Dispose a
			// no-op here before the base releases the instance.
			if (this.class_ref != IntPtr.Zero)
				global::Android.Runtime.JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public IParameterIsClassInvoker (IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// The local class reference from GetObjectClass is valid only in the current JNI
			// frame. It is promoted to a global one for the wrapper's lifetime, and the local one
			// is freed immediately.
			IntPtr local_ref = global::Android.Runtime.JNIEnv.GetObjectClass (Handle);
			this.class_ref = global::Android.Runtime.JNIEnv.NewGlobalRef (local_ref);
			global::Android.Runtime.JNIEnv.DeleteLocalRef (local_ref);
		}

		/// <summary>
		/// Lazily built delegate for n_Required, shared by all instances.
		/// </summary>
		static global::System.Delegate cb_required;
		IntPtr id_required;
#pragma warning disable 0169
		/// <summary>
		/// Creates the delegate on first request through JNINativeWrapper.CreateDelegate for calls
		/// coming from Java; later requests return the same delegate.
		/// </summary>
		static Delegate GetRequiredHandler ()
		{
			if (cb_required == null)
				cb_required = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((global::System.Func<global::System.IntPtr, global::System.IntPtr, bool>) n_Required);
			return cb_required;
		}

		static bool n_Required (IntPtr jnienv, IntPtr native__this)
		{
			// The receiver reference stays owned by Java (DoNotTransfer). The managed bool is
			// returned unchanged as the JNI boolean.
			global::Com.Renlera.Base.Amap.Mapcore.Annotations.IParameterIsClass __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.Amap.Mapcore.Annotations.IParameterIsClass> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			return __this.Required ();
		}
#pragma warning restore 0169

		public unsafe bool Required ()
		{
			// Resolves the "required" method ID with signature "()Z" on the first call and caches
			// it; IntPtr.Zero means unresolved.
			if (id_required == IntPtr.Zero)
				id_required = JNIEnv.GetMethodID (class_ref, "required", "()Z");
			// Calls the no-argument Java method and returns its boolean directly.
			return JNIEnv.CallBooleanMethod (Handle, id_required);
		}

		static global::System.Delegate cb_annotationType;
		IntPtr id_annotationType;
#pragma warning disable 0169
		static Delegate GetAnnotationTypeHandler ()
		{
			if (cb_annotationType == null)
				cb_annotationType = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((global::System.Func<global::System.IntPtr, global::System.IntPtr, global::System.IntPtr>) n_AnnotationType);
			return cb_annotationType;
		}

		static IntPtr n_AnnotationType (IntPtr jnienv, IntPtr native__this)
		{
			// Converts the managed result to a new local JNI reference for Java.
			global::Com.Renlera.Base.Amap.Mapcore.Annotations.IParameterIsClass __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.Amap.Mapcore.Annotations.IParameterIsClass> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__this.AnnotationType ());
		}
#pragma warning restore 0169

		public unsafe global::Java.Lang.Class? AnnotationType ()
		{
			// The method ID is cached per instance after the first GetMethodID.
			if (id_annotationType == IntPtr.Zero)
				id_annotationType = JNIEnv.GetMethodID (class_ref, "annotationType", "()Ljava/lang/Class;");
			// The local reference returned by the call passes to the new Class wrapper
			// (TransferLocalRef).
			return global::Java.Lang.Object.GetObject<global::Java.Lang.Class> (JNIEnv.CallObjectMethod (Handle, id_annotationType), JniHandleOwnership.TransferLocalRef);
		}

		static global::System.Delegate cb_equals_Ljava_lang_Object_;
		IntPtr id_equals_Ljava_lang_Object_;
#pragma warning disable 0169
		static Delegate GetEquals_Ljava_lang_Object_Handler ()
		{
			if (cb_equals_Ljava_lang_Object_ == null)
				cb_equals_Ljava_lang_Object_ = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((global::System.Func<global::System.IntPtr, global::System.IntPtr, global::System.IntPtr, bool>) n_Equals_Ljava_lang_Object_);
			return cb_equals_Ljava_lang_Object_;
		}

		static bool n_Equals_Ljava_lang_Object_ (IntPtr jnienv, IntPtr native__this, IntPtr native_obj)
		{
			// Both the receiver and the argument are borrowed references; the argument is wrapped
			// as a plain Java.Lang.Object.
			global::Com.Renlera.Base.Amap.Mapcore.Annotations.IParameterIsClass __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.Amap.Mapcore.Annotations.IParameterIsClass> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			global::Java.Lang.Object obj = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_obj, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			var __ret = __this.Equals (obj);
			return __ret;
		}
#pragma warning restore 0169

		public unsafe bool Equals (global::Java.Lang.Object? obj)
		{
			if (id_equals_Ljava_lang_Object_ == IntPtr.Zero)
				id_equals_Ljava_lang_Object_ = JNIEnv.GetMethodID (class_ref, "equals", "(Ljava/lang/Object;)Z");
			// A single JValue on the stack carries obj as the only argument to equals.
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (obj);
			var __rm = JNIEnv.CallBooleanMethod (Handle, id_equals_Ljava_lang_Object_, __args);
			return __rm;
		}

		static global::System.Delegate cb_hashCode;
		IntPtr id_hashCode;
#pragma warning disable 0169
		static Delegate GetGetHashCodeHandler ()
		{
			if (cb_hashCode == null)
				cb_hashCode = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((global::System.Func<global::System.IntPtr, global::System.IntPtr, int>) n_GetHashCode);
			return cb_hashCode;
		}

		static int n_GetHashCode (IntPtr jnienv, IntPtr native__this)
		{
			// Hands the managed hash code back as the Java int.
			global::Com.Renlera.Base.Amap.Mapcore.Annotations.IParameterIsClass __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.Amap.Mapcore.Annotations.IParameterIsClass> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			return __this.GetHashCode ();
		}
#pragma warning restore 0169

		public unsafe int GetHashCode ()
		{
			if (id_hashCode == IntPtr.Zero)
				id_hashCode = JNIEnv.GetMethodID (class_ref, "hashCode", "()I");
			// Calls hashCode through the lazily cached ID.
			return JNIEnv.CallIntMethod (Handle, id_hashCode);
		}

		static global::System.Delegate cb_toString;
		IntPtr id_toString;
#pragma warning disable 0169
		static Delegate GetToStringHandler ()
		{
			if (cb_toString == null)
				cb_toString = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((global::System.Func<global::System.IntPtr, global::System.IntPtr, global::System.IntPtr>) n_ToString);
			return cb_toString;
		}

		static IntPtr n_ToString (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Renlera.Base.Amap.Mapcore.Annotations.IParameterIsClass __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.Amap.Mapcore.Annotations.IParameterIsClass> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			// Copies the managed text into a new Java string for the JNI return.
			return JNIEnv.NewString (__this.ToString ());
		}
#pragma warning restore 0169

		public unsafe string ToString ()
		{
			if (id_toString == IntPtr.Zero)
				id_toString = JNIEnv.GetMethodID (class_ref, "toString", "()Ljava/lang/String;");
			// GetString converts the result and frees its local reference; the value is treated as
			// non-null.
			return JNIEnv.GetString (JNIEnv.CallObjectMethod (Handle, id_toString), JniHandleOwnership.TransferLocalRef)!;
		}

		/// <summary>
		/// Static peer-member table keyed by the JNI type name and shared by the static and
		/// instance members above.
		/// </summary>
		static readonly JniPeerMembers _members =  new XAPeerMembers ("com/renlera/base/amap/mapcore/annotations/ParameterIsClass", typeof (IParameterIsClassInvoker));
	}
}
