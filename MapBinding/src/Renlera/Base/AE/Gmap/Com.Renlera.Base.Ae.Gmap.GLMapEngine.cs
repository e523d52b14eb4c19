/*
 * Connects a managed GLMapEngine object to its Java counterpart in both directions. Each public
 * virtual method packs its arguments into JNI values and calls the Java method of the same name,
 * found by name and signature, on the Java object behind this instance. Each static n_ method is
 * the way back: Java calls it, it finds the managed object, converts the arguments, calls the
 * virtual method (so a managed override runs), and copies array changes back to Java. The static
 * Get…Handler methods create and cache the delegates that wrap these n_ methods. Arrays are copied
 * into new Java arrays before a call and copied back after it, and strings are passed as new Java
 * strings that are released afterwards.
 */
using System;
using System.Text;
using Android.Runtime;
using Android.App;
using Android.Content;
using Android.OS;
using Java.Interop;

namespace Com.Renlera.Base.AE.Gmap {
	public partial class GLMapEngine : global::Java.Lang.Object, global::Com.Renlera.Amap.Api.Mapcore.IGLMapEngine, global::Com.Renlera.Base.Amap.Mapcore.IAMapEngineCallback, global::Com.Renlera.Base.Amap.Mapcore.Maploader.NetworkState.INetworkChangeListener {
		// Metadata.xml XPath method reference: path="/api/package[@name='com.renlera.base.ae.gmap']/class[@name='GLMapEngine']/method[@name='requireCharsWidths' and count(parameter)=4 and parameter[1][@type='int'] and parameter[2][@type='int[]'] and parameter[3][@type='int'] and parameter[4][@type='int']]"
		[Register ("requireCharsWidths", "(I[III)[B", "GetRequireCharsWidths_IarrayIIIHandler")]
		public unsafe virtual byte[] RequireCharsWidths (int p0, int[] p1, int p2, int p3)
		{
			// The id is the Java method name followed by its JNI signature: "(I[III)[B" means int,
			// int[], int, int returning byte[]. The call is looked up by this exact string and
			// dispatched virtually, so a Java subclass override is reached.
			const string __id = "requireCharsWidths.(I[III)[B";
			// JNIEnv.NewArray copies the managed int[] into a new Java array held by a local
			// reference. The Java method sees and writes this copy, not p1 itself.
			IntPtr native_p1 = JNIEnv.NewArray (p1);
			try {
				// Holds one slot per Java parameter, filled in the order the signature lists them.
				// A wrong order or count would pass values into the wrong Java parameters.
				JniArgumentValue* __args = stackalloc JniArgumentValue [4];
				__args [0] = new JniArgumentValue (p0);
				__args [1] = new JniArgumentValue (native_p1);
				__args [2] = new JniArgumentValue (p2);
				__args [3] = new JniArgumentValue (p3);
				// The result comes back as a JNI object reference to the Java byte array, not yet
				// as managed data.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// TransferLocalRef gives the returned local reference to GetArray, which copies
				// the Java bytes into a new managed byte[] and releases the reference.
				return (byte[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (byte));
			} finally {
				// Runs even if the Java call throws. Any element the Java side wrote into its copy
				// is copied back into p1, so the caller sees the change. Then the local reference
				// is deleted. When p1 is null, nothing is copied or deleted.
				if (p1 != null) {
					JNIEnv.CopyArray (native_p1, p1);
					JNIEnv.DeleteLocalRef (native_p1);
				}
				// Keeps the managed array reachable until the copy back is done.
				GC.KeepAlive (p1);
			}
		}
	
#pragma warning disable 0169
		/// <summary>
		/// Creates the delegate over n_RequireMapData_IarrayB on first use and caches it in a
		/// static field, so later calls return the same instance. The getter's name is the third
		/// argument of the Register attribute on RequireMapData, which is how Java's requireMapData
		/// reaches managed code.
		/// </summary>
		static Delegate GetRequireMapData_IarrayBHandler ()
		{
			// The check is not locked, so two threads arriving at once may each build a delegate,
			// and the field keeps whichever was stored last.
			if (cb_requireMapData_IarrayB == null)
				cb_requireMapData_IarrayB = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPIL_V) n_RequireMapData_IarrayB);
			return cb_requireMapData_IarrayB;
		}

		/// <summary>
		/// Called from Java with the JNI environment, the Java object and the raw arguments. The
		/// _JniMarshal_PPIL_V type matches this shape: two pointers, an int and an object handle,
		/// returning void.
		/// </summary>
		static void n_RequireMapData_IarrayB (IntPtr jnienv, IntPtr native__this, int p0, IntPtr native_p1)
		{
			// Looks up the managed object for the Java this. DoNotTransfer leaves the JNI
			// reference owned by the Java caller instead of taking it over.
			global::Com.Renlera.Base.AE.Gmap.GLMapEngine __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.AE.Gmap.GLMapEngine> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Copies the Java byte array into a new managed array that the managed method can read
			// and change.
			byte[]? p1 = (byte[]?) JNIEnv.GetArray (native_p1, JniHandleOwnership.DoNotTransfer, typeof (byte));
			// A virtual call, so a managed subclass override runs here. Without an override, the
			// base method calls back into Java.
			__this.RequireMapData (p0, p1);
			// Writes the managed array's contents back into the Java array, so the Java caller
			// sees any bytes the managed method changed. This is skipped when the array is null.
			if (p1 != null)
				JNIEnv.CopyArray (p1, native_p1);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renlera.base.ae.gmap']/class[@name='GLMapEngine']/method[@name='requireMapData' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='byte[]']]"
		[Register ("requireMapData", "(I[B)V", "GetRequireMapData_IarrayBHandler")]
		public unsafe virtual void RequireMapData (int p0, byte[]? p1)
		{
			// Signature "(I[B)V" means an int and a byte[], returning void.
			const string __id = "requireMapData.(I[B)V";
			// Same round trip as above: a Java copy of p1 is made for the call and copied back
			// into p1 afterwards.
			IntPtr native_p1 = JNIEnv.NewArray (p1);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (p0);
				__args [1] = new JniArgumentValue (native_p1);
				// A void virtual call, so there is no result reference to convert or release.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				if (p1 != null) {
					// Bytes the Java side wrote into its array are copied back into p1 before the
					// local reference is dropped.
					JNIEnv.CopyArray (native_p1, p1);
					JNIEnv.DeleteLocalRef (native_p1);
				}
				// Keeps p1 reachable for the whole call and copy back.
				GC.KeepAlive (p1);
			}
		}
	
#pragma warning disable 0169
		static Delegate GetRequireMapDataAsyn_IarrayBHandler ()
		{
			// The delegate is created only when the cache field is still null.
			if (cb_requireMapDataAsyn_IarrayB == null)
				cb_requireMapDataAsyn_IarrayB = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPIL_I) n_RequireMapDataAsyn_IarrayB);
			return cb_requireMapDataAsyn_IarrayB;
		}

		/// <summary>
		/// The Java-to-managed side of requireMapDataAsyn. It returns the managed method's int
		/// result directly to the Java caller.
		/// </summary>
		static int n_RequireMapDataAsyn_IarrayB (IntPtr jnienv, IntPtr native__this, int p0, IntPtr native_p1)
		{
			// DoNotTransfer: the Java caller keeps ownership of the this reference.
			global::Com.Renlera.Base.AE.Gmap.GLMapEngine __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.AE.Gmap.GLMapEngine> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The managed copy of the Java byte array, or null when Java passed none.
			byte[]? p1 = (byte[]?) JNIEnv.GetArray (native_p1, JniHandleOwnership.DoNotTransfer, typeof (byte));
			// The result is held in a local here because the array copy back has to happen before
			// the method returns.
			int __ret = __this.RequireMapDataAsyn (p0, p1);
			if (p1 != null)
				JNIEnv.CopyArray (p1, native_p1);
			// Java receives the int only after its array already holds the managed changes.
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renlera.base.ae.gmap']/class[@name='GLMapEngine']/method[@name='requireMapDataAsyn' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='byte[]']]"
		[Register ("requireMapDataAsyn", "(I[B)I", "GetRequireMapDataAsyn_IarrayBHandler")]
		public unsafe virtual int RequireMapDataAsyn (int p0, byte[]? p1)
		{
			// Signature "(I[B)I" means an int and a byte[], returning int.
			const string __id = "requireMapDataAsyn.(I[B)I";
			// This Java copy of p1 exists only for the length of the call.
			IntPtr native_p1 = JNIEnv.NewArray (p1);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (p0);
				__args [1] = new JniArgumentValue (native_p1);
				// An int result is a plain value, so unlike the byte[] results it needs no
				// reference cleanup.
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, __args);
				return __rm;
			} finally {
				if (p1 != null) {
					// The array is copied back even when the call returned normally, because the
					// finally block always runs.
					JNIEnv.CopyArray (native_p1, p1);
					JNIEnv.DeleteLocalRef (native_p1);
				}
				GC.KeepAlive (p1);
			}
		}
	
#pragma warning disable 0169
		/// <summary>
		/// Caches the delegate for requireMapRender, whose three int parameters give the marshal
		/// type _JniMarshal_PPIII_V.
		/// </summary>
		static Delegate GetRequireMapRender_IIIHandler ()
		{
			if (cb_requireMapRender_III == null)
				cb_requireMapRender_III = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPIII_V) n_RequireMapRender_III);
			return cb_requireMapRender_III;
		}

		/// <summary>
		/// Every argument is a primitive int, so nothing needs converting or copying back.
		/// </summary>
		static void n_RequireMapRender_III (IntPtr jnienv, IntPtr native__this, int p0, int p1, int p2)
		{
			global::Com.Renlera.Base.AE.Gmap.GLMapEngine __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.AE.Gmap.GLMapEngine> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Calls the virtual method, so a managed override receives the three values as they
			// are.
			__this.RequireMapRender (p0, p1, p2);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renlera.base.ae.gmap']/class[@name='GLMapEngine']/method[@name='requireMapRender' and count(parameter)=3 and parameter[1][@type='int'] and parameter[2][@type='int'] and parameter[3][@type='int']]"
		[Register ("requireMapRender", "(III)V", "GetRequireMapRender_IIIHandler")]
		public unsafe virtual void RequireMapRender (int p0, int p1, int p2)
		{
			// Signature "(III)V" means three ints, returning void.
			const string __id = "requireMapRender.(III)V";
			// The finally block is empty because primitive arguments create no JNI references to
			// release.
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (p0);
				__args [1] = new JniArgumentValue (p1);
				__args [2] = new JniArgumentValue (p2);
				// The ints are passed by value in the three argument slots.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}
	
#pragma warning disable 0169
		/// <summary>
		/// Caches the delegate for requireMapResource. The _JniMarshal_PPIL_L type takes an int and
		/// an object handle and returns an object handle.
		/// </summary>
		static Delegate GetRequireMapResource_ILjava_lang_String_Handler ()
		{
			if (cb_requireMapResource_ILjava_lang_String_ == null)
				cb_requireMapResource_ILjava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPIL_L) n_RequireMapResource_ILjava_lang_String_);
			return cb_requireMapResource_ILjava_lang_String_;
		}

		/// <summary>
		/// Returns an IntPtr because Java expects a byte[] object back.
		/// </summary>
		static IntPtr n_RequireMapResource_ILjava_lang_String_ (IntPtr jnienv, IntPtr native__this, int p0, IntPtr native_p1)
		{
			global::Com.Renlera.Base.AE.Gmap.GLMapEngine __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.AE.Gmap.GLMapEngine> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Converts the Java string to a managed string. DoNotTransfer leaves the string
			// reference with the Java caller.
			string? p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
			// The managed byte[] result is copied into a new Java array, and its local reference
			// becomes the return value handed to Java.
			IntPtr __ret = JNIEnv.NewArray (__this.RequireMapResource (p0, p1));
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renlera.base.ae.gmap']/class[@name='GLMapEngine']/method[@name='requireMapResource' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='java.lang.String']]"
		[Register ("requireMapResource", "(ILjava/lang/String;)[B", "GetRequireMapResource_ILjava_lang_String_Handler")]
		public unsafe virtual byte[] RequireMapResource (int p0, string? p1)
		{
			// Signature "(ILjava/lang/String;)[B" means an int and a String, returning byte[].
			const string __id = "requireMapResource.(ILjava/lang/String;)[B";
			// Creates a Java string from p1 for the call. Strings cannot be changed, so nothing is
			// copied back afterwards.
			IntPtr native_p1 = JNIEnv.NewString (p1);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (p0);
				__args [1] = new JniArgumentValue (native_p1);
				// The returned reference points to a Java byte array.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// GetArray takes over the returned local reference, copies the bytes into a
				// managed array and releases the reference.
				return (byte[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (byte));
			} finally {
				// The temporary Java string is released whether or not the call threw.
				JNIEnv.DeleteLocalRef (native_p1);
			}
		}
	
#pragma warning disable 0169
		/// <summary>
		/// Caches the delegate for setAllContentEnable. The marshal type _JniMarshal_PPIZ_V takes
		/// an int and a boolean.
		/// </summary>
		static Delegate GetSetAllContentEnable_IZHandler ()
		{
			if (cb_setAllContentEnable_IZ == null)
				cb_setAllContentEnable_IZ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPIZ_V) n_SetAllContentEnable_IZ);
			return cb_setAllContentEnable_IZ;
		}

		/// <summary>
		/// The JNI boolean arrives already converted to bool, so it is passed on unchanged.
		/// </summary>
		static void n_SetAllContentEnable_IZ (IntPtr jnienv, IntPtr native__this, int p0, bool p1)
		{
			global::Com.Renlera.Base.AE.Gmap.GLMapEngine __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.AE.Gmap.GLMapEngine> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// A managed override of SetAllContentEnable, if there is one, runs here.
			__this.SetAllContentEnable (p0, p1);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renlera.base.ae.gmap']/class[@name='GLMapEngine']/method[@name='setAllContentEnable' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='boolean']]"
		[Register ("setAllContentEnable", "(IZ)V", "GetSetAllContentEnable_IZHandler")]
		public unsafe virtual void SetAllContentEnable (int p0, bool p1)
		{
			// Signature "(IZ)V" means an int and a boolean, returning void. Z is the JNI code for
			// boolean.
			const string __id = "setAllContentEnable.(IZ)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (p0);
				// JniArgumentValue stores the bool in the form a JNI boolean parameter expects.
				__args [1] = new JniArgumentValue (p1);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}
	
#pragma warning disable 0169
		/// <summary>
		/// Caches the delegate for setBackgroundTexture, which has the same int-plus-array shape as
		/// requireMapData.
		/// </summary>
		static Delegate GetSetBackgroundTexture_IarrayBHandler ()
		{
			if (cb_setBackgroundTexture_IarrayB == null)
				cb_setBackgroundTexture_IarrayB = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPIL_V) n_SetBackgroundTexture_IarrayB);
			return cb_setBackgroundTexture_IarrayB;
		}

		/// <summary>
		/// Same array round trip as n_RequireMapData_IarrayB: copy in, call the virtual method,
		/// copy changes back to Java.
		/// </summary>
		static void n_SetBackgroundTexture_IarrayB (IntPtr jnienv, IntPtr native__this, int p0, IntPtr native_p1)
		{
			global::Com.Renlera.Base.AE.Gmap.GLMapEngine __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.AE.Gmap.GLMapEngine> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// A managed copy, so the Java array sees changes only after the explicit copy back
			// below.
			byte[]? p1 = (byte[]?) JNIEnv.GetArray (native_p1, JniHandleOwnership.DoNotTransfer, typeof (byte));
			__this.SetBackgroundTexture (p0, p1);
			// Skipped when Java passed a null array.
			if (p1 != null)
				JNIEnv.CopyArray (p1, native_p1);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renlera.base.ae.gmap']/class[@name='GLMapEngine']/method[@name='setBackgroundTexture' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='byte[]']]"
		[Register ("setBackgroundTexture", "(I[B)V", "GetSetBackgroundTexture_IarrayBHandler")]
		public unsafe virtual void SetBackgroundTexture (int p0, byte[]? p1)
		{
			// Signature "(I[B)V" means an int and a byte[].
			const string __id = "setBackgroundTexture.(I[B)V";
			// A Java copy of the texture bytes, valid for the duration of the call.
			IntPtr native_p1 = JNIEnv.NewArray (p1);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (p0);
				__args [1] = new JniArgumentValue (native_p1);
				// A void virtual call on the Java object behind this instance.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Copies any Java-side writes back into p1, then frees the local reference.
				if (p1 != null) {
					JNIEnv.CopyArray (native_p1, p1);
					JNIEnv.DeleteLocalRef (native_p1);
				}
				GC.KeepAlive (p1);
			}
		}
	
#pragma warning disable 0169
		/// <summary>
		/// Caches the delegate for setBuildingEnable.
		/// </summary>
		static Delegate GetSetBuildingEnable_IZHandler ()
		{
			if (cb_setBuildingEnable_IZ == null)
				cb_setBuildingEnable_IZ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPIZ_V) n_SetBuildingEnable_IZ);
			return cb_setBuildingEnable_IZ;
		}

		/// <summary>
		/// Only primitives arrive here, so the values pass straight to the virtual method.
		/// </summary>
		static void n_SetBuildingEnable_IZ (IntPtr jnienv, IntPtr native__this, int p0, bool p1)
		{
			global::Com.Renlera.Base.AE.Gmap.GLMapEngine __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.AE.Gmap.GLMapEngine> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.SetBuildingEnable (p0, p1);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renlera.base.ae.gmap']/class[@name='GLMapEngine']/method[@name='setBuildingEnable' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='boolean']]"
		[Register ("setBuildingEnable", "(IZ)V", "GetSetBuildingEnable_IZHandler")]
		public unsafe virtual void SetBuildingEnable (int p0, bool p1)
		{
			// Signature "(IZ)V", the same shape as setAllContentEnable.
			const string __id = "setBuildingEnable.(IZ)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (p0);
				__args [1] = new JniArgumentValue (p1);
				// The empty finally below reflects that primitive arguments leave nothing to
				// release.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}
	
#pragma warning disable 0169
		/// <summary>
		/// Caches the delegate for setBuildingTextureEnable.
		/// </summary>
		static Delegate GetSetBuildingTextureEnable_IZHandler ()
		{
			if (cb_setBuildingTextureEnable_IZ == null)
				cb_setBuildingTextureEnable_IZ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPIZ_V) n_SetBuildingTextureEnable_IZ);
			return cb_setBuildingTextureEnable_IZ;
		}

		/// <summary>
		/// Forwards the int and bool to the virtual method unchanged.
		/// </summary>
		static void n_SetBuildingTextureEnable_IZ (IntPtr jnienv, IntPtr native__this, int p0, bool p1)
		{
			global::Com.Renlera.Base.AE.Gmap.GLMapEngine __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.AE.Gmap.GLMapEngine> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.SetBuildingTextureEnable (p0, p1);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renlera.base.ae.gmap']/class[@name='GLMapEngine']/method[@name='setBuildingTextureEnable' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='boolean']]"
		[Register ("setBuildingTextureEnable", "(IZ)V", "GetSetBuildingTextureEnable_IZHandler")]
		public unsafe virtual void SetBuildingTextureEnable (int p0, bool p1)
		{
			// Signature "(IZ)V".
			const string __id = "setBuildingTextureEnable.(IZ)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (p0);
				__args [1] = new JniArgumentValue (p1);
				// A void virtual call with two primitive arguments.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}
	
#pragma warning disable 0169
		/// <summary>
		/// Caches the delegate for setCustomStyleData. The marshal type _JniMarshal_PPILL_V takes
		/// an int followed by two object handles.
		/// </summary>
		static Delegate GetSetCustomStyleData_IarrayBarrayBHandler ()
		{
			if (cb_setCustomStyleData_IarrayBarrayB == null)
				cb_setCustomStyleData_IarrayBarrayB = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPILL_V) n_SetCustomStyleData_IarrayBarrayB);
			return cb_setCustomStyleData_IarrayBarrayB;
		}

		/// <summary>
		/// Receives two Java byte arrays, and each gets its own managed copy and copy back.
		/// </summary>
		static void n_SetCustomStyleData_IarrayBarrayB (IntPtr jnienv, IntPtr native__this, int p0, IntPtr native_p1, IntPtr native_p2)
		{
			global::Com.Renlera.Base.AE.Gmap.GLMapEngine __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.AE.Gmap.GLMapEngine> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Either array may be null independently of the other.
			byte[]? p1 = (byte[]?) JNIEnv.GetArray (native_p1, JniHandleOwnership.DoNotTransfer, typeof (byte));
			byte[]? p2 = (byte[]?) JNIEnv.GetArray (native_p2, JniHandleOwnership.DoNotTransfer, typeof (byte));
			// A managed override sees both copies and may change either one.
			__this.SetCustomStyleData (p0, p1, p2);
			// Each array is copied back only if it is not null, so a null first array does not
			// stop the second from being updated.
			if (p1 != null)
				JNIEnv.CopyArray (p1, native_p1);
			if (p2 != null)
				JNIEnv.CopyArray (p2, native_p2);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renlera.base.ae.gmap']/class[@name='GLMapEngine']/method[@name='setCustomStyleData' and count(parameter)=3 and parameter[1][@type='int'] and parameter[2][@type='byte[]'] and parameter[3][@type='byte[]']]"
		[Register ("setCustomStyleData", "(I[B[B)V", "GetSetCustomStyleData_IarrayBarrayBHandler")]
		public unsafe virtual void SetCustomStyleData (int p0, byte[]? p1, byte[]? p2)
		{
			// Signature "(I[B[B)V" means an int and two byte[] parameters.
			const string __id = "setCustomStyleData.(I[B[B)V";
			// Both Java copies are created before the try block, one for each managed array.
			IntPtr native_p1 = JNIEnv.NewArray (p1);
			IntPtr native_p2 = JNIEnv.NewArray (p2);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (p0);
				// The two array references go in slots 1 and 2, matching their order in the
				// signature.
				__args [1] = new JniArgumentValue (native_p1);
				__args [2] = new JniArgumentValue (native_p2);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Each array is copied back and released separately. A null p1 skips only its own
				// block.
				if (p1 != null) {
					JNIEnv.CopyArray (native_p1, p1);
					JNIEnv.DeleteLocalRef (native_p1);
				}
				// The same copy back and release for the second array.
				if (p2 != null) {
					JNIEnv.CopyArray (native_p2, p2);
					JNIEnv.DeleteLocalRef (native_p2);
				}
				// Both arrays stay reachable until their copies back are finished.
				GC.KeepAlive (p1);
				GC.KeepAlive (p2);
			}
		}
	
#pragma warning disable 0169
		/// <summary>
		/// Caches the delegate for setCustomStyleTexture.
		/// </summary>
		static Delegate GetSetCustomStyleTexture_IarrayBHandler ()
		{
			if (cb_setCustomStyleTexture_IarrayB == null)
				cb_setCustomStyleTexture_IarrayB = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPIL_V) n_SetCustomStyleTexture_IarrayB);
			return cb_setCustomStyleTexture_IarrayB;
		}

		/// <summary>
		/// Same single-array round trip as the other texture callbacks.
		/// </summary>
		static void n_SetCustomStyleTexture_IarrayB (IntPtr jnienv, IntPtr native__this, int p0, IntPtr native_p1)
		{
			global::Com.Renlera.Base.AE.Gmap.GLMapEngine __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.AE.Gmap.GLMapEngine> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Makes a managed copy of the incoming Java byte array.
			byte[]? p1 = (byte[]?) JNIEnv.GetArray (native_p1, JniHandleOwnership.DoNotTransfer, typeof (byte));
			__this.SetCustomStyleTexture (p0, p1);
			// Copies managed changes back to the Java array, unless it is null.
			if (p1 != null)
				JNIEnv.CopyArray (p1, native_p1);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renlera.base.ae.gmap']/class[@name='GLMapEngine']/method[@name='setCustomStyleTexture' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='byte[]']]"
		[Register ("setCustomStyleTexture", "(I[B)V", "GetSetCustomStyleTexture_IarrayBHandler")]
		public unsafe virtual void SetCustomStyleTexture (int p0, byte[]? p1)
		{
			// Signature "(I[B)V".
			const string __id = "setCustomStyleTexture.(I[B)V";
			// Creates the Java copy of p1 for the call.
			IntPtr native_p1 = JNIEnv.NewArray (p1);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (p0);
				__args [1] = new JniArgumentValue (native_p1);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Copies back and frees the local reference. Nothing happens here for a null p1.
				if (p1 != null) {
					JNIEnv.CopyArray (native_p1, p1);
					JNIEnv.DeleteLocalRef (native_p1);
				}
				GC.KeepAlive (p1);
			}
		}
	
#pragma warning disable 0169
		/// <summary>
		/// Caches the delegate for setCustomThirdLayerStyle. A String, like an array, arrives as an
		/// object handle, so the marshal type is the same _JniMarshal_PPIL_V used by the array
		/// methods.
		/// </summary>
		static Delegate GetSetCustomThirdLayerStyle_ILjava_lang_String_Handler ()
		{
			if (cb_setCustomThirdLayerStyle_ILjava_lang_String_ == null)
				cb_setCustomThirdLayerStyle_ILjava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPIL_V) n_SetCustomThirdLayerStyle_ILjava_lang_String_);
			return cb_setCustomThirdLayerStyle_ILjava_lang_String_;
		}

		/// <summary>
		/// Converts the Java string and calls the virtual method. Strings are never copied back.
		/// </summary>
		static void n_SetCustomThirdLayerStyle_ILjava_lang_String_ (IntPtr jnienv, IntPtr native__this, int p0, IntPtr native_p1)
		{
			global::Com.Renlera.Base.AE.Gmap.GLMapEngine __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.AE.Gmap.GLMapEngine> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Turns the Java string into a managed string without taking over its reference.
			string? p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.SetCustomThirdLayerStyle (p0, p1);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renlera.base.ae.gmap']/class[@name='GLMapEngine']/method[@name='setCustomThirdLayerStyle' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='java.lang.String']]"
		[Register ("setCustomThirdLayerStyle", "(ILjava/lang/String;)V", "GetSetCustomThirdLayerStyle_ILjava_lang_String_Handler")]
		public unsafe virtual void SetCustomThirdLayerStyle (int p0, string? p1)
		{
			// Signature "(ILjava/lang/String;)V" means an int and a String.
			const string __id = "setCustomThirdLayerStyle.(ILjava/lang/String;)V";
			// A temporary Java string for the call, released in the finally block.
			IntPtr native_p1 = JNIEnv.NewString (p1);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (p0);
				__args [1] = new JniArgumentValue (native_p1);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Deletes the local string reference so it does not pile up in the current JNI
				// frame.
				JNIEnv.DeleteLocalRef (native_p1);
			}
		}
	
#pragma warning disable 0169
		/// <summary>
		/// Caches the delegate for setHighlightSubwayEnable.
		/// </summary>
		static Delegate GetSetHighlightSubwayEnable_IZHandler ()
		{
			if (cb_setHighlightSubwayEnable_IZ == null)
				cb_setHighlightSubwayEnable_IZ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPIZ_V) n_SetHighlightSubwayEnable_IZ);
			return cb_setHighlightSubwayEnable_IZ;
		}

		/// <summary>
		/// Only an int and a bool arrive, so there is nothing to convert.
		/// </summary>
		static void n_SetHighlightSubwayEnable_IZ (IntPtr jnienv, IntPtr native__this, int p0, bool p1)
		{
			global::Com.Renlera.Base.AE.Gmap.GLMapEngine __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.AE.Gmap.GLMapEngine> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.SetHighlightSubwayEnable (p0, p1);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renlera.base.ae.gmap']/class[@name='GLMapEngine']/method[@name='setHighlightSubwayEnable' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='boolean']]"
		[Register ("setHighlightSubwayEnable", "(IZ)V", "GetSetHighlightSubwayEnable_IZHandler")]
		public unsafe virtual void SetHighlightSubwayEnable (int p0, bool p1)
		{
			// Signature "(IZ)V".
			const string __id = "setHighlightSubwayEnable.(IZ)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (p0);
				__args [1] = new JniArgumentValue (p1);
				// The values reach Java through a virtual call, so a Java override is honored.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}
	
#pragma warning disable 0169
		/// <summary>
		/// Caches the delegate for setIndoorBuildingToBeActive. _JniMarshal_PPILIL_V matches the
		/// int, String, int, String order.
		/// </summary>
		static Delegate GetSetIndoorBuildingToBeActive_ILjava_lang_String_ILjava_lang_String_Handler ()
		{
			if (cb_setIndoorBuildingToBeActive_ILjava_lang_String_ILjava_lang_String_ == null)
				cb_setIndoorBuildingToBeActive_ILjava_lang_String_ILjava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPILIL_V) n_SetIndoorBuildingToBeActive_ILjava_lang_String_ILjava_lang_String_);
			return cb_setIndoorBuildingToBeActive_ILjava_lang_String_ILjava_lang_String_;
		}

		/// <summary>
		/// Two string handles alternate with two ints, and both strings are converted before the
		/// managed call.
		/// </summary>
		static void n_SetIndoorBuildingToBeActive_ILjava_lang_String_ILjava_lang_String_ (IntPtr jnienv, IntPtr native__this, int p0, IntPtr native_p1, int p2, IntPtr native_p3)
		{
			global::Com.Renlera.Base.AE.Gmap.GLMapEngine __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.AE.Gmap.GLMapEngine> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Each string is converted separately, and a null handle gives a null string in its
			// position.
			string? p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
			string? p3 = JNIEnv.GetString (native_p3, JniHandleOwnership.DoNotTransfer);
			// The arguments are passed in the same order the Java method declared them.
			__this.SetIndoorBuildingToBeActive (p0, p1, p2, p3);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renlera.base.ae.gmap']/class[@name='GLMapEngine']/method[@name='setIndoorBuildingToBeActive' and count(parameter)=4 and parameter[1][@type='int'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='int'] and parameter[4][@type='java.lang.String']]"
		[Register ("setIndoorBuildingToBeActive", "(ILjava/lang/String;ILjava/lang/String;)V", "GetSetIndoorBuildingToBeActive_ILjava_lang_String_ILjava_lang_String_Handler")]
		public unsafe virtual void SetIndoorBuildingToBeActive (int p0, string? p1, int p2, string? p3)
		{
			// Signature "(ILjava/lang/String;ILjava/lang/String;)V".
			const string __id = "setIndoorBuildingToBeActive.(ILjava/lang/String;ILjava/lang/String;)V";
			// Both Java strings are created before the call and both are released in finally.
			IntPtr native_p1 = JNIEnv.NewString (p1);
			IntPtr native_p3 = JNIEnv.NewString (p3);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [4];
				__args [0] = new JniArgumentValue (p0);
				__args [1] = new JniArgumentValue (native_p1);
				__args [2] = new JniArgumentValue (p2);
				// Slot 3 holds the second string, matching the signature's fourth parameter.
				__args [3] = new JniArgumentValue (native_p3);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Each temporary string reference is deleted, whether or not the call succeeded.
				JNIEnv.DeleteLocalRef (native_p1);
				JNIEnv.DeleteLocalRef (native_p3);
			}
		}
	
#pragma warning disable 0169
		/// <summary>
		/// Caches the delegate for setIndoorEnable.
		/// </summary>
		static Delegate GetSetIndoorEnable_IZHandler ()
		{
			if (cb_setIndoorEnable_IZ == null)
				cb_setIndoorEnable_IZ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPIZ_V) n_SetIndoorEnable_IZ);
			return cb_setIndoorEnable_IZ;
		}

		/// <summary>
		/// Forwards the primitive arguments straight to the virtual method.
		/// </summary>
		static void n_SetIndoorEnable_IZ (IntPtr jnienv, IntPtr native__this, int p0, bool p1)
		{
			global::Com.Renlera.Base.AE.Gmap.GLMapEngine __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.AE.Gmap.GLMapEngine> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.SetIndoorEnable (p0, p1);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renlera.base.ae.gmap']/class[@name='GLMapEngine']/method[@name='setIndoorEnable' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='boolean']]"
		[Register ("setIndoorEnable", "(IZ)V", "GetSetIndoorEnable_IZHandler")]
		public unsafe virtual void SetIndoorEnable (int p0, bool p1)
		{
			// Signature "(IZ)V".
			const string __id = "setIndoorEnable.(IZ)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (p0);
				__args [1] = new JniArgumentValue (p1);
				// A void virtual call with two primitive arguments.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}
	
#pragma warning disable 0169
		/// <summary>
		/// Caches the delegate for setInternaltexture. _JniMarshal_PPILI_V means int, array handle,
		/// int.
		/// </summary>
		static Delegate GetSetInternaltexture_IarrayBIHandler ()
		{
			if (cb_setInternaltexture_IarrayBI == null)
				cb_setInternaltexture_IarrayBI = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPILI_V) n_SetInternaltexture_IarrayBI);
			return cb_setInternaltexture_IarrayBI;
		}

		/// <summary>
		/// The array is copied in and back, while the trailing int is passed on unchanged.
		/// </summary>
		static void n_SetInternaltexture_IarrayBI (IntPtr jnienv, IntPtr native__this, int p0, IntPtr native_p1, int p2)
		{
			global::Com.Renlera.Base.AE.Gmap.GLMapEngine __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.AE.Gmap.GLMapEngine> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The managed copy of the texture bytes.
			byte[]? p1 = (byte[]?) JNIEnv.GetArray (native_p1, JniHandleOwnership.DoNotTransfer, typeof (byte));
			__this.SetInternaltexture (p0, p1, p2);
			// Makes changes from the managed override visible to the Java caller.
			if (p1 != null)
				JNIEnv.CopyArray (p1, native_p1);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renlera.base.ae.gmap']/class[@name='GLMapEngine']/method[@name='setInternaltexture' and count(parameter)=3 and parameter[1][@type='int'] and parameter[2][@type='byte[]'] and parameter[3][@type='int']]"
		[Register ("setInternaltexture", "(I[BI)V", "GetSetInternaltexture_IarrayBIHandler")]
		public unsafe virtual void SetInternaltexture (int p0, byte[]? p1, int p2)
		{
			// Signature "(I[BI)V" means an int, a byte[] and an int.
			const string __id = "setInternaltexture.(I[BI)V";
			// The Java copy of p1 sits in the middle argument slot.
			IntPtr native_p1 = JNIEnv.NewArray (p1);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (p0);
				__args [1] = new JniArgumentValue (native_p1);
				// The trailing int goes in slot 2, after the array reference.
				__args [2] = new JniArgumentValue (p2);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Copies back and frees the array reference once the call finishes.
				if (p1 != null) {
					JNIEnv.CopyArray (native_p1, p1);
					JNIEnv.DeleteLocalRef (native_p1);
				}
				GC.KeepAlive (p1);
			}
		}
	
#pragma warning disable 0169
		/// <summary>
		/// Caches the delegate for setLabelEnable.
		/// </summary>
		static Delegate GetSetLabelEnable_IZHandler ()
		{
			if (cb_setLabelEnable_IZ == null)
				cb_setLabelEnable_IZ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPIZ_V) n_SetLabelEnable_IZ);
			return cb_setLabelEnable_IZ;
		}

		/// <summary>
		/// Forwards the int and bool unchanged.
		/// </summary>
		static void n_SetLabelEnable_IZ (IntPtr jnienv, IntPtr native__this, int p0, bool p1)
		{
			global::Com.Renlera.Base.AE.Gmap.GLMapEngine __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.AE.Gmap.GLMapEngine> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.SetLabelEnable (p0, p1);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renlera.base.ae.gmap']/class[@name='GLMapEngine']/method[@name='setLabelEnable' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='boolean']]"
		[Register ("setLabelEnable", "(IZ)V", "GetSetLabelEnable_IZHandler")]
		public unsafe virtual void SetLabelEnable (int p0, bool p1)
		{
			// Signature "(IZ)V".
			const string __id = "setLabelEnable.(IZ)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (p0);
				__args [1] = new JniArgumentValue (p1);
				// A void virtual call, and there are no references to release.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}
	
#pragma warning disable 0169
		/// <summary>
		/// Caches the delegate for setMapListener. _JniMarshal_PPL_V takes a single object handle.
		/// </summary>
		static Delegate GetSetMapListener_Lcom_renlera_base_amap_mapcore_interfaces_IAMapListener_Handler ()
		{
			if (cb_setMapListener_Lcom_renlera_base_amap_mapcore_interfaces_IAMapListener_ == null)
				cb_setMapListener_Lcom_renlera_base_amap_mapcore_interfaces_IAMapListener_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetMapListener_Lcom_renlera_base_amap_mapcore_interfaces_IAMapListener_);
			return cb_setMapListener_Lcom_renlera_base_amap_mapcore_interfaces_IAMapListener_;
		}

		/// <summary>
		/// Receives the Java listener object and hands a managed view of it to SetMapListener.
		/// </summary>
		static void n_SetMapListener_Lcom_renlera_base_amap_mapcore_interfaces_IAMapListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Renlera.Base.AE.Gmap.GLMapEngine __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.AE.Gmap.GLMapEngine> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// GetObject finds or creates the managed object for the Java listener. DoNotTransfer
			// leaves the incoming reference with the caller.
			global::Com.Renlera.Base.Amap.Mapcore.Interfaces.IAMapListener? p0 = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.Amap.Mapcore.Interfaces.IAMapListener> (native_p0, JniHandleOwnership.DoNotTransfer)!;
			// Calls the virtual method, so a managed override receives the listener.
			__this.SetMapListener (p0);
		}
#pragma warning restore 0169

#pragma warning disable 1591
	}
#pragma warning restore 1591
}
