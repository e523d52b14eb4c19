/*
 * Wraps a Java object that implements the CalledByNativeCode annotation interface, so managed code
 * can read its string value and call the usual Object methods through JNI. Java can also reach
 * managed implementations through static delegates built on demand. Construction first validates
 * the handle against the Java interface, then stores a global reference to the object's runtime
 * class. Every outgoing call looks up its method ID against that class once and caches it on the
 * instance. Incoming n_ callbacks find the managed peer with a borrowed reference, run the managed
 * member and convert its result to a JNI value. Dispose frees the class reference and then defers
 * to the base object.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Renlera.Base.Amap.Mapcore.Annotations {
	/// <summary>
	/// Maps the class to the existing Java annotation type; no Java callable wrapper is produced
	/// for it (DoNotGenerateAcw=true).
	/// </summary>
	[global::Android.Runtime.Register ("com/renlera/base/amap/mapcore/annotations/CalledByNativeCode", DoNotGenerateAcw=true)]
	internal class ICalledByNativeCodeInvoker : global::Java.Lang.Object, global::Com.Renlera.Base.Amap.Mapcore.Annotations.ICalledByNativeCode {

		/// <summary>
		/// Global reference to the wrapped instance's runtime class. It exists from the end of
		/// construction until Dispose zeroes it, and every method ID lookup uses it.
		/// </summary>
		IntPtr class_ref;

		/// <summary>
		/// Reads the Java interface class handle from _members, for the instance check in Validate.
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
		/// Supplies the instance's own runtime class from class_ref to the base Java.Lang.Object.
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
		/// Gets or creates the managed peer for a JNI handle; transfer decides whether the wrapper
		/// takes over the caller's reference.
		/// </summary>
		public static global::Com.Renlera.Base.Amap.Mapcore.Annotations.ICalledByNativeCode GetObject (IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.Amap.Mapcore.Annotations.ICalledByNativeCode> (handle, transfer);
		}

		/// <summary>
		/// Evaluated before the base constructor runs, so a handle to an object of another Java
		/// type fails with InvalidCastException, naming its real class, before any reference is
		/// stored.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!global::Android.Runtime.JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new global::System.InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						global::Android.Runtime.JNIEnv.GetClassNameFromInstance (handle), "com.renlera.base.amap.mapcore.annotations.CalledByNativeCode"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			// The guard and the zeroing together make the global reference be deleted at most
			// once, even if Dispose is called again; the instance handle is released by the base
			// call afterwards.
			if (this.class_ref != IntPtr.Zero)
				global::Android.Runtime.JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public ICalledByNativeCodeInvoker (IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// The class comes back as a local reference that is tied to the current JNI frame.
			// Promoting it to a global reference keeps it usable in later calls, and the local
			// copy is deleted right away.
			IntPtr local_ref = global::Android.Runtime.JNIEnv.GetObjectClass (Handle);
			this.class_ref = global::Android.Runtime.JNIEnv.NewGlobalRef (local_ref);
			global::Android.Runtime.JNIEnv.DeleteLocalRef (local_ref);
		}

		/// <summary>
		/// Delegate shared by all instances, created lazily by GetValueHandler.
		/// </summary>
		static global::System.Delegate cb_value;
		IntPtr id_value;
#pragma warning disable 0169
		/// <summary>
		/// Builds the delegate around n_Value on first request with
		/// JNINativeWrapper.CreateDelegate, so that it can be called from Java, and reuses it
		/// afterwards.
		/// </summary>
		static Delegate GetValueHandler ()
		{
			if (cb_value == null)
				cb_value = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((global::System.Func<global::System.IntPtr, global::System.IntPtr, global::System.IntPtr>) n_Value);
			return cb_value;
		}

		static IntPtr n_Value (IntPtr jnienv, IntPtr native__this)
		{
			// native__this is borrowed from Java (DoNotTransfer). The managed string is copied
			// into a new Java string for the return value.
			global::Com.Renlera.Base.Amap.Mapcore.Annotations.ICalledByNativeCode __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.Amap.Mapcore.Annotations.ICalledByNativeCode> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.NewString (__this.Value ());
		}
#pragma warning restore 0169

		public unsafe string? Value ()
		{
			// Resolves the "value" method ID against the runtime class on the first call only;
			// IntPtr.Zero marks it as unresolved.
			if (id_value == IntPtr.Zero)
				id_value = JNIEnv.GetMethodID (class_ref, "value", "()Ljava/lang/String;");
			// Result is declared nullable, so a null Java string comes back as null;
			// TransferLocalRef lets GetString free the local reference.
			return JNIEnv.GetString (JNIEnv.CallObjectMethod (Handle, id_value), JniHandleOwnership.TransferLocalRef);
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
			// Returns the managed annotation type to Java as a fresh local reference made by
			// ToLocalJniHandle.
			global::Com.Renlera.Base.Amap.Mapcore.Annotations.ICalledByNativeCode __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.Amap.Mapcore.Annotations.ICalledByNativeCode> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__this.AnnotationType ());
		}
#pragma warning restore 0169

		public unsafe global::Java.Lang.Class? AnnotationType ()
		{
			// The method ID is cached on the instance after the first lookup, so later calls skip
			// GetMethodID.
			if (id_annotationType == IntPtr.Zero)
				id_annotationType = JNIEnv.GetMethodID (class_ref, "annotationType", "()Ljava/lang/Class;");
			// The new Class wrapper takes ownership of the returned local reference.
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
			// Neither the receiver nor the argument reference is taken over; the argument is
			// viewed as a Java.Lang.Object for the managed Equals.
			global::Com.Renlera.Base.Amap.Mapcore.Annotations.ICalledByNativeCode __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.Amap.Mapcore.Annotations.ICalledByNativeCode> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			global::Java.Lang.Object obj = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_obj, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			var __ret = __this.Equals (obj);
			return __ret;
		}
#pragma warning restore 0169

		public unsafe bool Equals (global::Java.Lang.Object? obj)
		{
			if (id_equals_Ljava_lang_Object_ == IntPtr.Zero)
				id_equals_Ljava_lang_Object_ = JNIEnv.GetMethodID (class_ref, "equals", "(Ljava/lang/Object;)Z");
			// One stack-allocated argument slot holds obj for the single-parameter equals
			// signature.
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
			// Passes the managed hash code straight back as the Java int.
			global::Com.Renlera.Base.Amap.Mapcore.Annotations.ICalledByNativeCode __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.Amap.Mapcore.Annotations.ICalledByNativeCode> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			return __this.GetHashCode ();
		}
#pragma warning restore 0169

		public unsafe int GetHashCode ()
		{
			if (id_hashCode == IntPtr.Zero)
				id_hashCode = JNIEnv.GetMethodID (class_ref, "hashCode", "()I");
			// Invokes hashCode with the lazily resolved ID.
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
			global::Com.Renlera.Base.Amap.Mapcore.Annotations.ICalledByNativeCode __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.Amap.Mapcore.Annotations.ICalledByNativeCode> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			// The managed text is turned into a new Java string before it crosses JNI.
			return JNIEnv.NewString (__this.ToString ());
		}
#pragma warning restore 0169

		public unsafe string ToString ()
		{
			if (id_toString == IntPtr.Zero)
				id_toString = JNIEnv.GetMethodID (class_ref, "toString", "()Ljava/lang/String;");
			// GetString converts the result and releases its local reference; the value is
			// asserted non-null.
			return JNIEnv.GetString (JNIEnv.CallObjectMethod (Handle, id_toString), JniHandleOwnership.TransferLocalRef)!;
		}

		/// <summary>
		/// Static peer-member table for this JNI type, read by java_class_ref, JniPeerMembers and
		/// ThresholdType.
		/// </summary>
		static readonly JniPeerMembers _members =  new XAPeerMembers ("com/renlera/base/amap/mapcore/annotations/CalledByNativeCode", typeof (ICalledByNativeCodeInvoker));
	}
}
