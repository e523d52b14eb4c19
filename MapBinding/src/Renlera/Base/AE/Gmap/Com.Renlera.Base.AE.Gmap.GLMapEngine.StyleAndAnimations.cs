/*
 * Connects the managed GLMapEngine to its Java peer for sky and traffic styling, style-change
 * fading, vector overlays, render-complete checks, slide and pivot-zoom-rotate animations, and
 * arrow overlays. Each outgoing wrapper turns its arguments into JNI values, calls the Java method
 * by name and JNI signature through the shared _members table, and then releases or copies back
 * what it allocated. Each Get…Handler / n_… pair carries the opposite direction: when Java calls
 * one of these methods on an object backed by a managed subclass, the call lands on the C# virtual
 * method. The map listener events and the InitParam field accessors use the same JNI plumbing.
 */
using System;
using System.Text;
using Android.Runtime;
using Java.Interop;

namespace Com.Renlera.Base.AE.Gmap {
	public partial class GLMapEngine : global::Java.Lang.Object, global::Com.Renlera.Amap.Api.Mapcore.IGLMapEngine, global::Com.Renlera.Base.Amap.Mapcore.IAMapEngineCallback, global::Com.Renlera.Base.Amap.Mapcore.Maploader.NetworkState.INetworkChangeListener {
		/// <summary>
		/// Holds the Java class name and the managed type, and looks up the JNI method and field
		/// IDs used by every call in this class. InvokeVirtualVoidMethod uses the managed type to
		/// choose dispatch: for a managed subclass it calls the Java base implementation
		/// nonvirtually, so a C# override that calls base does not loop back into itself.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/renlera/base/ae/gmap/GLMapEngine", typeof (GLMapEngine));

		/// <summary>
		/// The Register attribute ties this method to the Java name, the JNI signature "(I[B)V" (an
		/// int and a byte array, returning void) and the connector method that builds the
		/// Java-to-managed callback.
		/// </summary>
		[global::Android.Runtime.Register ("setSkyTexture", "(I[B)V", "GetSetSkyTexture_IarrayBHandler")]
		public unsafe virtual void SetSkyTexture (int p0, byte[] p1)
		{
			// The byte array is copied into a new Java array. Java receives this copy and never
			// sees the managed array itself.
			IntPtr native_p1 = global::Android.Runtime.JNIEnv.NewArray (p1);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (p0);
				__args [1] = new JniArgumentValue (native_p1);
				// This call is synchronous. When it returns, the Java side has finished with
				// native_p1, so the finally block can read the array and free it.
				_members.InstanceMethods.InvokeVirtualVoidMethod ("setSkyTexture.(I[B)V", this, __args);
			} finally {
				// Java may have written into the array. Copying it back makes those writes visible
				// in p1. The local reference is then deleted so it does not pile up in the JNI
				// local reference table on a busy render path.
				if (p1 != null) {
					global::Android.Runtime.JNIEnv.CopyArray (native_p1, p1);
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p1);
				}
				// Keeps the managed array reachable until the native call and the copy-back have
				// both finished.
				GC.KeepAlive (p1);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Builds the delegate that Java uses to reach n_SetSrvViewStateBoolValue_IIZ. It creates
		/// it on the first request and caches it in cb_setSrvViewStateBoolValue_IIZ, so every later
		/// registration reuses the same delegate instance.
		/// </summary>
		static Delegate GetSetSrvViewStateBoolValue_IIZHandler ()
		{
			if (cb_setSrvViewStateBoolValue_IIZ == null)
				cb_setSrvViewStateBoolValue_IIZ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPIIZ_V) n_SetSrvViewStateBoolValue_IIZ);
			return cb_setSrvViewStateBoolValue_IIZ;
		}

		/// <summary>
		/// Java calls this entry point when a managed subclass overrides setSrvViewStateBoolValue.
		/// It turns the raw handles back into managed values and dispatches to the virtual method.
		/// </summary>
		static void n_SetSrvViewStateBoolValue_IIZ (IntPtr jnienv, IntPtr native__this, int p0, int p1, bool p2)
		{
			// DoNotTransfer is used because the JNI caller still owns the this handle. The wrapper
			// looks up or creates the managed peer and does not take the reference.
			GLMapEngine __this = global::Java.Lang.Object.GetObject<GLMapEngine> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			__this.SetSrvViewStateBoolValue (p0, p1, p2);
		}
#pragma warning restore 0169

		/// <summary>
		/// The 3 parameters map to the signature "(IIZ)V": two ints and a boolean. The boolean goes
		/// into a JniArgumentValue as a JNI jboolean.
		/// </summary>
		[global::Android.Runtime.Register ("setSrvViewStateBoolValue", "(IIZ)V", "GetSetSrvViewStateBoolValue_IIZHandler")]
		public unsafe virtual void SetSrvViewStateBoolValue (int p0, int p1, bool p2)
		{
			try {
				// The slot order must match the signature exactly. If two ints were swapped here,
				// Java would get the wrong values with no error.
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (p0);
				__args [1] = new JniArgumentValue (p1);
				__args [2] = new JniArgumentValue (p2);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("setSrvViewStateBoolValue.(IIZ)V", this, __args);
			} finally {
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Lazily creates and caches the Java-to-managed delegate for setStyleChangeGradualEnable,
		/// following the same pattern as the other handlers in this class.
		/// </summary>
		static Delegate GetSetStyleChangeGradualEnable_IZHandler ()
		{
			if (cb_setStyleChangeGradualEnable_IZ == null)
				cb_setStyleChangeGradualEnable_IZ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPIZ_V) n_SetStyleChangeGradualEnable_IZ);
			return cb_setStyleChangeGradualEnable_IZ;
		}

		/// <summary>
		/// Called from Java with an int and a boolean. It forwards them unchanged to the managed
		/// override.
		/// </summary>
		static void n_SetStyleChangeGradualEnable_IZ (IntPtr jnienv, IntPtr native__this, int p0, bool p1)
		{
			GLMapEngine __this = global::Java.Lang.Object.GetObject<GLMapEngine> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			__this.SetStyleChangeGradualEnable (p0, p1);
		}
#pragma warning restore 0169

		/// <summary>
		/// Forwards an int and a boolean to the Java setStyleChangeGradualEnable. Only value types
		/// are passed, so nothing needs freeing afterward.
		/// </summary>
		[global::Android.Runtime.Register ("setStyleChangeGradualEnable", "(IZ)V", "GetSetStyleChangeGradualEnable_IZHandler")]
		public unsafe virtual void SetStyleChangeGradualEnable (int p0, bool p1)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (p0);
				__args [1] = new JniArgumentValue (p1);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("setStyleChangeGradualEnable.(IZ)V", this, __args);
			} finally {
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Creates the callback delegate for setTrafficEnable the first time it is requested and
		/// returns the cached instance after that.
		/// </summary>
		static Delegate GetSetTrafficEnable_IZHandler ()
		{
			if (cb_setTrafficEnable_IZ == null)
				cb_setTrafficEnable_IZ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPIZ_V) n_SetTrafficEnable_IZ);
			return cb_setTrafficEnable_IZ;
		}

		/// <summary>
		/// Forwards a Java call of setTrafficEnable to the managed virtual method, so a C# subclass
		/// can intercept it.
		/// </summary>
		static void n_SetTrafficEnable_IZ (IntPtr jnienv, IntPtr native__this, int p0, bool p1)
		{
			GLMapEngine __this = global::Java.Lang.Object.GetObject<GLMapEngine> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			__this.SetTrafficEnable (p0, p1);
		}
#pragma warning restore 0169

		/// <summary>
		/// Sends an int and a boolean to Java setTrafficEnable, using signature "(IZ)V".
		/// </summary>
		[global::Android.Runtime.Register ("setTrafficEnable", "(IZ)V", "GetSetTrafficEnable_IZHandler")]
		public unsafe virtual void SetTrafficEnable (int p0, bool p1)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (p0);
				__args [1] = new JniArgumentValue (p1);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("setTrafficEnable.(IZ)V", this, __args);
			} finally {
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Returns the cached delegate for the byte-array callback and creates it on first use. A
		/// byte array arrives over JNI as a handle, so the marshal delegate takes an IntPtr rather
		/// than a byte[].
		/// </summary>
		static Delegate GetSetTrafficStyleWithTextureData_IarrayBHandler ()
		{
			if (cb_setTrafficStyleWithTextureData_IarrayB == null)
				cb_setTrafficStyleWithTextureData_IarrayB = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPIL_V) n_SetTrafficStyleWithTextureData_IarrayB);
			return cb_setTrafficStyleWithTextureData_IarrayB;
		}

		/// <summary>
		/// Java-to-managed path for setTrafficStyleWithTextureData. The incoming Java byte array is
		/// copied into a managed array before the override runs.
		/// </summary>
		static void n_SetTrafficStyleWithTextureData_IarrayB (IntPtr jnienv, IntPtr native__this, int p0, IntPtr native_p1)
		{
			GLMapEngine __this = global::Java.Lang.Object.GetObject<GLMapEngine> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			// GetArray makes a managed copy of the Java array. Java cannot see the override's
			// changes to p1 until they are copied back below.
			byte[] p1 = (byte[]) global::Android.Runtime.JNIEnv.GetArray (native_p1, Android.Runtime.JniHandleOwnership.DoNotTransfer, typeof (byte));
			__this.SetTrafficStyleWithTextureData (p0, p1);
			// Copies any changes the override made back into the Java array, so the Java caller
			// sees them. A null array from Java skips the copy.
			if (p1 != null)
				global::Android.Runtime.JNIEnv.CopyArray (p1, native_p1);
		}
#pragma warning restore 0169

		/// <summary>
		/// Managed-to-Java path for the same method. It has the same array lifecycle as
		/// SetSkyTexture: create a Java copy, call, copy back, delete the local reference.
		/// </summary>
		[global::Android.Runtime.Register ("setTrafficStyleWithTextureData", "(I[B)V", "GetSetTrafficStyleWithTextureData_IarrayBHandler")]
		public unsafe virtual void SetTrafficStyleWithTextureData (int p0, byte[] p1)
		{
			// Allocates a new Java byte array on every call. For large texture data this means a
			// full copy in each direction.
			IntPtr native_p1 = global::Android.Runtime.JNIEnv.NewArray (p1);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (p0);
				__args [1] = new JniArgumentValue (native_p1);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("setTrafficStyleWithTextureData.(I[B)V", this, __args);
			} finally {
				// Reads back anything Java wrote into the texture buffer before the Java array is
				// released.
				if (p1 != null) {
					global::Android.Runtime.JNIEnv.CopyArray (native_p1, p1);
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p1);
				}
				// Keeps p1 from being collected before the copy-back that writes into it has
				// finished.
				GC.KeepAlive (p1);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Supplies the cached delegate that routes Java calls of setVectorOverlayPath into managed
		/// code, creating it once.
		/// </summary>
		static Delegate GetSetVectorOverlayPath_Ljava_lang_String_Handler ()
		{
			if (cb_setVectorOverlayPath_Ljava_lang_String_ == null)
				cb_setVectorOverlayPath_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetVectorOverlayPath_Ljava_lang_String_);
			return cb_setVectorOverlayPath_Ljava_lang_String_;
		}

		/// <summary>
		/// Converts the Java string handle to a managed string and passes it to the override.
		/// </summary>
		static void n_SetVectorOverlayPath_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			GLMapEngine __this = global::Java.Lang.Object.GetObject<GLMapEngine> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			// GetString with DoNotTransfer reads the string without deleting the caller's
			// reference. A null Java string comes back as a null p0.
			string? p0 = global::Android.Runtime.JNIEnv.GetString (native_p0, Android.Runtime.JniHandleOwnership.DoNotTransfer);
			__this.SetVectorOverlayPath (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Sends a single string to Java under signature "(Ljava/lang/String;)V".
		/// </summary>
		[global::Android.Runtime.Register ("setVectorOverlayPath", "(Ljava/lang/String;)V", "GetSetVectorOverlayPath_Ljava_lang_String_Handler")]
		public unsafe virtual void SetVectorOverlayPath (string? p0)
		{
			// NewString creates a JNI local reference holding a Java copy of p0.
			IntPtr native_p0 = global::Android.Runtime.JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("setVectorOverlayPath.(Ljava/lang/String;)V", this, __args);
			} finally {
				// The local reference is deleted even if the Java call throws. Strings are
				// immutable, so unlike arrays there is nothing to copy back.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Caches the delegate for the no-argument callback startCheckEngineRenderComplete.
		/// </summary>
		static Delegate GetStartCheckEngineRenderCompleteHandler ()
		{
			if (cb_startCheckEngineRenderComplete == null)
				cb_startCheckEngineRenderComplete = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_StartCheckEngineRenderComplete);
			return cb_startCheckEngineRenderComplete;
		}

		/// <summary>
		/// Takes only the environment and this handles, because the Java method has no parameters.
		/// </summary>
		static void n_StartCheckEngineRenderComplete (IntPtr jnienv, IntPtr native__this)
		{
			GLMapEngine __this = global::Java.Lang.Object.GetObject<GLMapEngine> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			__this.StartCheckEngineRenderComplete ();
		}
#pragma warning restore 0169

		/// <summary>
		/// Calls the Java startCheckEngineRenderComplete with signature "()V".
		/// </summary>
		[global::Android.Runtime.Register ("startCheckEngineRenderComplete", "()V", "GetStartCheckEngineRenderCompleteHandler")]
		public unsafe virtual void StartCheckEngineRenderComplete ()
		{
			try {
				// Passes null as the argument pointer because there are no arguments to pack.
				_members.InstanceMethods.InvokeVirtualVoidMethod ("startCheckEngineRenderComplete.()V", this, null);
			} finally {
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Lazily creates the delegate for startMapSlidAnim. Its marshal type takes an int, an
		/// object handle and two floats.
		/// </summary>
		static Delegate GetStartMapSlidAnim_ILandroid_graphics_Point_FFHandler ()
		{
			if (cb_startMapSlidAnim_ILandroid_graphics_Point_FF == null)
				cb_startMapSlidAnim_ILandroid_graphics_Point_FF = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPILFF_V) n_StartMapSlidAnim_ILandroid_graphics_Point_FF);
			return cb_startMapSlidAnim_ILandroid_graphics_Point_FF;
		}

		/// <summary>
		/// Java-to-managed path for the slide animation. The Point handle is wrapped as an
		/// Android.Graphics.Point before dispatch.
		/// </summary>
		static void n_StartMapSlidAnim_ILandroid_graphics_Point_FF (IntPtr jnienv, IntPtr native__this, int p0, IntPtr native_p1, float p2, float p3)
		{
			GLMapEngine __this = global::Java.Lang.Object.GetObject<GLMapEngine> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			// GetObject returns the existing managed wrapper for this Java Point, or creates one.
			// The Java object is shared, not copied, so changes through p1 affect the caller's
			// Point.
			global::Android.Graphics.Point p1 = global::Java.Lang.Object.GetObject<global::Android.Graphics.Point> (native_p1, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			__this.StartMapSlidAnim (p0, p1, p2, p3);
		}
#pragma warning restore 0169

		/// <summary>
		/// Starts a slide animation on the Java side, passing an int, a Point and two floats per
		/// signature "(ILandroid/graphics/Point;FF)V".
		/// </summary>
		[global::Android.Runtime.Register ("startMapSlidAnim", "(ILandroid/graphics/Point;FF)V", "GetStartMapSlidAnim_ILandroid_graphics_Point_FFHandler")]
		public unsafe virtual void StartMapSlidAnim (int p0, global::Android.Graphics.Point? p1, float p2, float p3)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [4];
				__args [0] = new JniArgumentValue (p0);
				// A null Point is passed as a null JNI reference. Otherwise the Java object behind
				// the wrapper is passed by its handle, with no copy.
				__args [1] = new JniArgumentValue ((p1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
				__args [2] = new JniArgumentValue (p2);
				__args [3] = new JniArgumentValue (p3);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("startMapSlidAnim.(ILandroid/graphics/Point;FF)V", this, __args);
			} finally {
				// Only the handle crossed into Java. Keeping the wrapper alive stops it from being
				// finalized, which would release that handle while Java is still using it.
				GC.KeepAlive (p1);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Returns the cached delegate for startPivotZoomRotateAnim and creates it on the first
		/// request.
		/// </summary>
		static Delegate GetStartPivotZoomRotateAnim_ILandroid_graphics_Point_FIIHandler ()
		{
			if (cb_startPivotZoomRotateAnim_ILandroid_graphics_Point_FII == null)
				cb_startPivotZoomRotateAnim_ILandroid_graphics_Point_FII = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPILFII_V) n_StartPivotZoomRotateAnim_ILandroid_graphics_Point_FII);
			return cb_startPivotZoomRotateAnim_ILandroid_graphics_Point_FII;
		}

		/// <summary>
		/// Rebuilds the int, Point, float, int, int arguments from JNI and passes them to the
		/// managed override.
		/// </summary>
		static void n_StartPivotZoomRotateAnim_ILandroid_graphics_Point_FII (IntPtr jnienv, IntPtr native__this, int p0, IntPtr native_p1, float p2, int p3, int p4)
		{
			GLMapEngine __this = global::Java.Lang.Object.GetObject<GLMapEngine> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			global::Android.Graphics.Point p1 = global::Java.Lang.Object.GetObject<global::Android.Graphics.Point> (native_p1, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			__this.StartPivotZoomRotateAnim (p0, p1, p2, p3, p4);
		}
#pragma warning restore 0169

		/// <summary>
		/// Starts the pivot zoom/rotate animation in Java with 5 arguments under signature
		/// "(ILandroid/graphics/Point;FII)V".
		/// </summary>
		[global::Android.Runtime.Register ("startPivotZoomRotateAnim", "(ILandroid/graphics/Point;FII)V", "GetStartPivotZoomRotateAnim_ILandroid_graphics_Point_FIIHandler")]
		public unsafe virtual void StartPivotZoomRotateAnim (int p0, global::Android.Graphics.Point? p1, float p2, int p3, int p4)
		{
			try {
				// Needs 5 slots: I, the Point handle, F, I, I, in that order.
				JniArgumentValue* __args = stackalloc JniArgumentValue [5];
				__args [0] = new JniArgumentValue (p0);
				__args [1] = new JniArgumentValue ((p1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
				__args [2] = new JniArgumentValue (p2);
				__args [3] = new JniArgumentValue (p3);
				__args [4] = new JniArgumentValue (p4);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("startPivotZoomRotateAnim.(ILandroid/graphics/Point;FII)V", this, __args);
			} finally {
				// Keeps the Point wrapper alive until Java has returned, for the same handle
				// reason as StartMapSlidAnim.
				GC.KeepAlive (p1);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Creates and caches the delegate for the 12-parameter updateNativeArrowOverlay callback.
		/// </summary>
		static Delegate GetUpdateNativeArrowOverlay_ILjava_lang_String_arrayIarrayIIIIFIIIZHandler ()
		{
			if (cb_updateNativeArrowOverlay_ILjava_lang_String_arrayIarrayIIIIFIIIZ == null)
				cb_updateNativeArrowOverlay_ILjava_lang_String_arrayIarrayIIIIFIIIZ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPILLLIIIFIIIZ_V) n_UpdateNativeArrowOverlay_ILjava_lang_String_arrayIarrayIIIIFIIIZ);
			return cb_updateNativeArrowOverlay_ILjava_lang_String_arrayIarrayIIIIFIIIZ;
		}

		/// <summary>
		/// The string and both int arrays arrive as handles. The 9 remaining values arrive as plain
		/// ints, a float and a boolean.
		/// </summary>
		static void n_UpdateNativeArrowOverlay_ILjava_lang_String_arrayIarrayIIIIFIIIZ (IntPtr jnienv, IntPtr native__this, int p0, IntPtr native_p1, IntPtr native_p2, IntPtr native_p3, int p4, int p5, int p6, float p7, int p8, int p9, int p10, bool p11)
		{
			GLMapEngine __this = global::Java.Lang.Object.GetObject<GLMapEngine> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			string? p1 = global::Android.Runtime.JNIEnv.GetString (native_p1, Android.Runtime.JniHandleOwnership.DoNotTransfer);
			// Both int arrays are copied into managed arrays. A null Java array gives null here,
			// and its copy-back below is skipped.
			int[]? p2 = (int[]?) global::Android.Runtime.JNIEnv.GetArray (native_p2, Android.Runtime.JniHandleOwnership.DoNotTransfer, typeof (int));
			int[]? p3 = (int[]?) global::Android.Runtime.JNIEnv.GetArray (native_p3, Android.Runtime.JniHandleOwnership.DoNotTransfer, typeof (int));
			__this.UpdateNativeArrowOverlay (p0, p1, p2, p3, p4, p5, p6, p7, p8, p9, p10, p11);
			// Each array is copied back on its own, so the override's edits to either one reach
			// the Java arrays.
			if (p2 != null)
				global::Android.Runtime.JNIEnv.CopyArray (p2, native_p2);
			if (p3 != null)
				global::Android.Runtime.JNIEnv.CopyArray (p3, native_p3);
		}
#pragma warning restore 0169

		/// <summary>
		/// The signature "(ILjava/lang/String;[I[IIIIFIIIZ)V" lists 12 parameters: I, String, [I,
		/// [I, I, I, I, F, I, I, I, Z. These match __args[0] through __args[11] below.
		/// </summary>
		[global::Android.Runtime.Register ("updateNativeArrowOverlay", "(ILjava/lang/String;[I[IIIIFIIIZ)V", "GetUpdateNativeArrowOverlay_ILjava_lang_String_arrayIarrayIIIIFIIIZHandler")]
		public unsafe virtual void UpdateNativeArrowOverlay (int p0, string? p1, int[]? p2, int[]? p3, int p4, int p5, int p6, float p7, int p8, int p9, int p10, bool p11)
		{
			// Allocates three JNI references: one string and two arrays. All three are released in
			// the finally block.
			IntPtr native_p1 = global::Android.Runtime.JNIEnv.NewString (p1);
			IntPtr native_p2 = global::Android.Runtime.JNIEnv.NewArray (p2);
			IntPtr native_p3 = global::Android.Runtime.JNIEnv.NewArray (p3);
			try {
				// The 12 slots must follow the signature order. For example, the float p7 goes
				// into slot 7 and the boolean p11 into slot 11.
				JniArgumentValue* __args = stackalloc JniArgumentValue [12];
				__args [0] = new JniArgumentValue (p0);
				__args [1] = new JniArgumentValue (native_p1);
				__args [2] = new JniArgumentValue (native_p2);
				__args [3] = new JniArgumentValue (native_p3);
				__args [4] = new JniArgumentValue (p4);
				__args [5] = new JniArgumentValue (p5);
				__args [6] = new JniArgumentValue (p6);
				__args [7] = new JniArgumentValue (p7);
				__args [8] = new JniArgumentValue (p8);
				__args [9] = new JniArgumentValue (p9);
				__args [10] = new JniArgumentValue (p10);
				__args [11] = new JniArgumentValue (p11);
				// Java receives its own copies of both int arrays. Its writes become visible in p2
				// and p3 only through the copy-backs that follow.
				_members.InstanceMethods.InvokeVirtualVoidMethod ("updateNativeArrowOverlay.(ILjava/lang/String;[I[IIIIFIIIZ)V", this, __args);
			} finally {
				// The string reference is freed unconditionally. The array references are freed
				// only inside their null checks.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p1);
				if (p2 != null) {
					global::Android.Runtime.JNIEnv.CopyArray (native_p2, p2);
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p2);
				}
				if (p3 != null) {
					global::Android.Runtime.JNIEnv.CopyArray (native_p3, p3);
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p3);
				}
				// Both managed arrays stay reachable until after the copy-backs have written into
				// them.
				GC.KeepAlive (p2);
				GC.KeepAlive (p3);
			}
		}

		/// <summary>
		/// Factory that EventHelper calls when the first handler is added to any map listener
		/// event. It creates one implementor bound to this engine.
		/// </summary>
		global::Com.Renlera.Base.Amap.Mapcore.Interfaces.IAMapListenerImplementor __CreateIAMapListenerImplementor ()
		{
			return new global::Com.Renlera.Base.Amap.Mapcore.Interfaces.IAMapListenerImplementor (this);
		}

		/// <summary>
		/// Every map listener event shares one implementor, stored weakly in
		/// weak_implementor_SetMapListener, and one SetMapListener registration on the Java side.
		/// </summary>
		public event EventHandler AfterAnimation {
			add {
				// On the first subscription, the implementor is created and passed to
				// SetMapListener. After that, the handler is simply attached to the existing
				// implementor.
				global::Java.Interop.EventHelper.AddEventHandler<global::Com.Renlera.Base.Amap.Mapcore.Interfaces.IAMapListener, global::Com.Renlera.Base.Amap.Mapcore.Interfaces.IAMapListenerImplementor>(ref weak_implementor_SetMapListener, __CreateIAMapListenerImplementor, SetMapListener, __h => __h.AfterAnimationHandler += value);
			}
			remove {
				// Detaches the handler. Once __IsEmpty reports that the implementor has no
				// handlers left, the listener registration is cleared.
				global::Java.Interop.EventHelper.RemoveEventHandler<global::Com.Renlera.Base.Amap.Mapcore.Interfaces.IAMapListener, global::Com.Renlera.Base.Amap.Mapcore.Interfaces.IAMapListenerImplementor>(ref weak_implementor_SetMapListener, global::Com.Renlera.Base.Amap.Mapcore.Interfaces.IAMapListenerImplementor.__IsEmpty, SetMapListener, __h => __h.AfterAnimationHandler -= value);
			}
		}

		/// <summary>
		/// Subscribing here reuses the same shared implementor as AfterAnimation. Only the
		/// AfterDrawFrameHandler slot changes.
		/// </summary>
		public event EventHandler<global::Com.Renlera.Base.Amap.Mapcore.Interfaces.AfterDrawFrameEventArgs> AfterDrawFrame {
			add {
				global::Java.Interop.EventHelper.AddEventHandler<global::Com.Renlera.Base.Amap.Mapcore.Interfaces.IAMapListener, global::Com.Renlera.Base.Amap.Mapcore.Interfaces.IAMapListenerImplementor>(ref weak_implementor_SetMapListener, __CreateIAMapListenerImplementor, SetMapListener, __h => __h.AfterDrawFrameHandler += value);
			}
			remove {
				global::Java.Interop.EventHelper.RemoveEventHandler<global::Com.Renlera.Base.Amap.Mapcore.Interfaces.IAMapListener, global::Com.Renlera.Base.Amap.Mapcore.Interfaces.IAMapListenerImplementor>(ref weak_implementor_SetMapListener, global::Com.Renlera.Base.Amap.Mapcore.Interfaces.IAMapListenerImplementor.__IsEmpty, SetMapListener, __h => __h.AfterDrawFrameHandler -= value);
			}
		}

		/// <summary>
		/// Routes the label-drawn callback from the shared listener to managed handlers through
		/// AfterDrawLabelHandler.
		/// </summary>
		public event EventHandler<global::Com.Renlera.Base.Amap.Mapcore.Interfaces.AfterDrawLabelEventArgs> AfterDrawLabel {
			add {
				global::Java.Interop.EventHelper.AddEventHandler<global::Com.Renlera.Base.Amap.Mapcore.Interfaces.IAMapListener, global::Com.Renlera.Base.Amap.Mapcore.Interfaces.IAMapListenerImplementor>(ref weak_implementor_SetMapListener, __CreateIAMapListenerImplementor, SetMapListener, __h => __h.AfterDrawLabelHandler += value);
			}
			remove {
				global::Java.Interop.EventHelper.RemoveEventHandler<global::Com.Renlera.Base.Amap.Mapcore.Interfaces.IAMapListener, global::Com.Renlera.Base.Amap.Mapcore.Interfaces.IAMapListenerImplementor>(ref weak_implementor_SetMapListener, global::Com.Renlera.Base.Amap.Mapcore.Interfaces.IAMapListenerImplementor.__IsEmpty, SetMapListener, __h => __h.AfterDrawLabelHandler -= value);
			}
		}

		/// <summary>
		/// Attaches to AfterRendererOverHandler on the shared implementor. Removal follows the same
		/// empty-check rule as the other events.
		/// </summary>
		public event EventHandler<global::Com.Renlera.Base.Amap.Mapcore.Interfaces.AfterRendererOverEventArgs> AfterRendererOver {
			add {
				global::Java.Interop.EventHelper.AddEventHandler<global::Com.Renlera.Base.Amap.Mapcore.Interfaces.IAMapListener, global::Com.Renlera.Base.Amap.Mapcore.Interfaces.IAMapListenerImplementor>(ref weak_implementor_SetMapListener, __CreateIAMapListenerImplementor, SetMapListener, __h => __h.AfterRendererOverHandler += value);
			}
			remove {
				global::Java.Interop.EventHelper.RemoveEventHandler<global::Com.Renlera.Base.Amap.Mapcore.Interfaces.IAMapListener, global::Com.Renlera.Base.Amap.Mapcore.Interfaces.IAMapListenerImplementor>(ref weak_implementor_SetMapListener, global::Com.Renlera.Base.Amap.Mapcore.Interfaces.IAMapListenerImplementor.__IsEmpty, SetMapListener, __h => __h.AfterRendererOverHandler -= value);
			}
		}

		/// <summary>
		/// Attaches to BeforeDrawLabelHandler on the shared implementor. This is the last of the
		/// events that share the single SetMapListener registration.
		/// </summary>
		public event EventHandler<global::Com.Renlera.Base.Amap.Mapcore.Interfaces.BeforeDrawLabelEventArgs> BeforeDrawLabel {
			add {
				global::Java.Interop.EventHelper.AddEventHandler<global::Com.Renlera.Base.Amap.Mapcore.Interfaces.IAMapListener, global::Com.Renlera.Base.Amap.Mapcore.Interfaces.IAMapListenerImplementor>(ref weak_implementor_SetMapListener, __CreateIAMapListenerImplementor, SetMapListener, __h => __h.BeforeDrawLabelHandler += value);
			}
			remove {
				global::Java.Interop.EventHelper.RemoveEventHandler<global::Com.Renlera.Base.Amap.Mapcore.Interfaces.IAMapListener, global::Com.Renlera.Base.Amap.Mapcore.Interfaces.IAMapListenerImplementor>(ref weak_implementor_SetMapListener, global::Com.Renlera.Base.Amap.Mapcore.Interfaces.IAMapListenerImplementor.__IsEmpty, SetMapListener, __h => __h.BeforeDrawLabelHandler -= value);
			}
		}

		[global::Android.Runtime.Register ("com/renlera/base/ae/gmap/GLMapEngine$InitParam", DoNotGenerateAcw=true)]
		public partial class InitParam : global::Java.Lang.Object {

			/// <summary>
			/// Reads and writes the Java instance field mConfigContent directly through JNI. No
			/// managed copy of the value is kept.
			/// </summary>
			[global::Android.Runtime.Register ("mConfigContent")]
			public string? MConfigContent {
				get {
					// GetObjectValue returns a new local reference. TransferLocalRef lets
					// GetString delete that reference after reading it, so repeated reads do not
					// leak.
					return global::Android.Runtime.JNIEnv.GetString (_members.InstanceFields.GetObjectValue ("mConfigContent.Ljava/lang/String;", this).Handle, JniHandleOwnership.TransferLocalRef);
				}
				set {
					// The string is converted to a Java string so the field can hold a Java object
					// reference.
					IntPtr native_value = global::Android.Runtime.JNIEnv.NewString (value);
					try {
						_members.InstanceFields.SetValue ("mConfigContent.Ljava/lang/String;", this, new JniObjectReference (native_value));
					} finally {
						// The Java field keeps its own reference to the string, so the temporary
						// local reference can be deleted once the store is done.
						global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
					}
				}
			}

			/// <summary>
			/// Accessor for mConfigPath. It uses the same get and set pattern as MConfigContent:
			/// read with TransferLocalRef, write through a temporary local reference.
			/// </summary>
			[global::Android.Runtime.Register ("mConfigPath")]
			public string? MConfigPath {
				get {
					return global::Android.Runtime.JNIEnv.GetString (_members.InstanceFields.GetObjectValue ("mConfigPath.Ljava/lang/String;", this).Handle, JniHandleOwnership.TransferLocalRef);
				}
				set {
					IntPtr native_value = global::Android.Runtime.JNIEnv.NewString (value);
					try {
						_members.InstanceFields.SetValue ("mConfigPath.Ljava/lang/String;", this, new JniObjectReference (native_value));
					} finally {
						global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
					}
				}
			}


			/// <summary>
			/// Accessor for mIntersectionResPath, with the same JNI field access and reference
			/// cleanup as the other InitParam properties.
			/// </summary>
			[global::Android.Runtime.Register ("mIntersectionResPath")]
			public string? MIntersectionResPath {
				get {
					return global::Android.Runtime.JNIEnv.GetString (_members.InstanceFields.GetObjectValue ("mIntersectionResPath.Ljava/lang/String;", this).Handle, JniHandleOwnership.TransferLocalRef);
				}
				set {
					IntPtr native_value = global::Android.Runtime.JNIEnv.NewString (value);
					try {
						_members.InstanceFields.SetValue ("mIntersectionResPath.Ljava/lang/String;", this, new JniObjectReference (native_value));
					} finally {
						global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
					}
				}
			}
		}
	}
}
