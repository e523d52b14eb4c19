/*
 * Binds the Java class com/renvedex/scancodelib/scan/CameraRenderer in both directions. Calling a
 * public virtual method from C# invokes the Java method of the same name through _members. When
 * Java calls one of those methods on an object of a managed subclass, the handler getter named in
 * the Register attribute supplies a cached delegate to a static n_ method. That method finds the
 * managed peer and calls the virtual method, so the C# override runs. The Java object is created
 * from a long, which NativeHandle reads and writes through getNativeHandle and setNativeHandle,
 * and FoundCodes carries a list of Position items.
 */
#pragma warning disable 1591

using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;

namespace Com.Renvedex.Scancodelib.Scan {
	[global::Android.Runtime.Register ("com/renvedex/scancodelib/scan/CameraRenderer", DoNotGenerateAcw=true)]
	public class CameraRenderer : global::Java.Lang.Object {
		/// <summary>
		/// Java class and method-ID cache for this type; instance calls find their target by
		/// "name.signature".
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/renvedex/scancodelib/scan/CameraRenderer", typeof (global::Com.Renvedex.Scancodelib.Scan.CameraRenderer));
		internal static new global::System.IntPtr class_ref {
			get {
				return CameraRenderer._members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("CodeQuality", "CA1030:UseEventsWhereAppropriate", Justification = "Java API contains Get methods that EventHandlers can't use")]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// ThresholdClass and ThresholdType mark where this binding stops. On a plain
		/// CameraRenderer peer the Java methods are called virtually. On a managed subclass they
		/// are called non-virtually on this Java class, so an override that calls base.Method()
		/// reaches the Java implementation instead of looping back through Java into itself.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override global::System.IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("CodeQuality", "CA1030:UseEventsWhereAppropriate", Justification = "Java API contains Get methods that EventHandlers can't use")]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java object, for instance when a Java call reaches an n_ method for an
		/// object that has no managed peer yet. transfer decides whether this peer takes over the
		/// reference.
		/// </summary>
		protected CameraRenderer (global::System.IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}

		[global::Android.Runtime.Register (".ctor", "(J)V", "")]
		public unsafe CameraRenderer (long nativeHandle) : base (global::System.IntPtr.Zero, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)
		{
			// Skip creation when a Java instance is already attached to this peer.
			if (Handle != global::System.IntPtr.Zero)
				return;

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (nativeHandle);
				// The argument buffer goes to both StartCreateInstance and FinishCreateInstance,
				// matching the (J)V constructor. SetHandle between them binds this peer to the new
				// object and takes over the local reference.
				global::Java.Interop.JniObjectReference __r = _members.InstanceMethods.StartCreateInstance ("(J)V", this.GetType (), __args);
				SetHandle (__r.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(J)V", this, __args);
			} finally {
			}
		}

		/// <summary>
		/// Cached callback delegate; keeping it in a static field keeps it reachable for as long as
		/// Java may call through it.
		/// </summary>
		static Delegate cb_getNativeHandle;
#pragma warning disable 0169
		/// <summary>
		/// Named in the Register attribute of the NativeHandle getter, so the runtime calls it when
		/// wiring Java getNativeHandle to managed code. The delegate is created on the first
		/// request and reused afterwards. JNINativeWrapper.CreateDelegate wraps n_GetNativeHandle
		/// so a managed exception is passed to Java instead of unwinding through native frames.
		/// </summary>
		static Delegate GetGetNativeHandleHandler ()
		{
			if (cb_getNativeHandle == null)
				cb_getNativeHandle = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_J) n_GetNativeHandle);
			return cb_getNativeHandle;
		}

		/// <summary>
		/// DoNotTransfer leaves the incoming reference with the JNI call that owns it. Reading the
		/// virtual property lets a subclass override supply the value returned to Java.
		/// </summary>
		static long n_GetNativeHandle (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Renvedex.Scancodelib.Scan.CameraRenderer __this = global::Java.Lang.Object.GetObject<global::Com.Renvedex.Scancodelib.Scan.CameraRenderer> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			return __this.NativeHandle;
		}
#pragma warning restore 0169

		static Delegate cb_setNativeHandle_J;
#pragma warning disable 0169
		static Delegate GetSetNativeHandle_JHandler ()
		{
			if (cb_setNativeHandle_J == null)
				cb_setNativeHandle_J = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPJ_V) n_SetNativeHandle_J);
			return cb_setNativeHandle_J;
		}

		/// <summary>
		/// Java setNativeHandle lands here, and the value goes through the virtual setter, so an
		/// override sees it.
		/// </summary>
		static void n_SetNativeHandle_J (IntPtr jnienv, IntPtr native__this, long nativeHandle)
		{
			global::Com.Renvedex.Scancodelib.Scan.CameraRenderer __this = global::Java.Lang.Object.GetObject<global::Com.Renvedex.Scancodelib.Scan.CameraRenderer> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			__this.NativeHandle = nativeHandle;
		}
#pragma warning restore 0169

		/// <summary>
		/// Forwards to Java getNativeHandle and setNativeHandle. Several of GLLib's static methods
		/// share names with this class's methods and take a long as their last argument, the same
		/// type as this property.
		/// </summary>
		public virtual unsafe long NativeHandle {
			[global::Android.Runtime.Register ("getNativeHandle", "()J", "GetGetNativeHandleHandler")]
			get {
				const string __id = "getNativeHandle.()J";
				try {
					// The call is virtual on a plain peer; see ThresholdClass for when it is made
					// non-virtually instead.
					var __rm = _members.InstanceMethods.InvokeVirtualInt64Method (__id, this, null);
					return __rm;
				} finally {
				}
			}

			[global::Android.Runtime.Register ("setNativeHandle", "(J)V", "GetSetNativeHandle_JHandler")]
			set {
				const string __id = "setNativeHandle.(J)V";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (value);
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
				}
			}
		}

		/// <summary>
		/// The same cached-delegate pattern repeats for each virtual method below: one static
		/// field, one lazy getter named in the Register attribute, and one n_ method that forwards
		/// a Java call to the managed method or its override.
		/// </summary>
		static Delegate cb_aspectRatio_F;
#pragma warning disable 0169
		static Delegate GetAspectRatio_FHandler ()
		{
			if (cb_aspectRatio_F == null)
				cb_aspectRatio_F = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPF_V) n_AspectRatio_F);
			return cb_aspectRatio_F;
		}

		/// <summary>
		/// aspectRatio arrives as a plain JNI float, so it is passed on without conversion.
		/// </summary>
		static void n_AspectRatio_F (IntPtr jnienv, IntPtr native__this, float aspectRatio)
		{
			global::Com.Renvedex.Scancodelib.Scan.CameraRenderer __this = global::Java.Lang.Object.GetObject<global::Com.Renvedex.Scancodelib.Scan.CameraRenderer> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			__this.AspectRatio (aspectRatio);
		}
#pragma warning restore 0169

		[global::Android.Runtime.Register ("aspectRatio", "(F)V", "GetAspectRatio_FHandler")]
		public virtual unsafe void AspectRatio (float aspectRatio)
		{
			const string __id = "aspectRatio.(F)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (aspectRatio);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}

		static Delegate cb_cameraPreviewRotaiton_FI;
#pragma warning disable 0169
		static Delegate GetCameraPreviewRotaiton_FIHandler ()
		{
			if (cb_cameraPreviewRotaiton_FI == null)
				cb_cameraPreviewRotaiton_FI = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPFI_V) n_CameraPreviewRotaiton_FI);
			return cb_cameraPreviewRotaiton_FI;
		}

		/// <summary>
		/// Both primitive arguments pass unchanged from JNI to the virtual method, in the (FI)
		/// order of the signature.
		/// </summary>
		static void n_CameraPreviewRotaiton_FI (IntPtr jnienv, IntPtr native__this, float rotation, int lensSign)
		{
			global::Com.Renvedex.Scancodelib.Scan.CameraRenderer __this = global::Java.Lang.Object.GetObject<global::Com.Renvedex.Scancodelib.Scan.CameraRenderer> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			__this.CameraPreviewRotaiton (rotation, lensSign);
		}
#pragma warning restore 0169

		[global::Android.Runtime.Register ("cameraPreviewRotaiton", "(FI)V", "GetCameraPreviewRotaiton_FIHandler")]
		public virtual unsafe void CameraPreviewRotaiton (float rotation, int lensSign)
		{
			const string __id = "cameraPreviewRotaiton.(FI)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (rotation);
				__args [1] = new JniArgumentValue (lensSign);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}

		static Delegate cb_checkTappIsInRect_FF;
#pragma warning disable 0169
		static Delegate GetCheckTappIsInRect_FFHandler ()
		{
			if (cb_checkTappIsInRect_FF == null)
				cb_checkTappIsInRect_FF = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPFF_I) n_CheckTappIsInRect_FF);
			return cb_checkTappIsInRect_FF;
		}

		/// <summary>
		/// The int returned by CheckTappIsInRect, or by a subclass override, becomes the result the
		/// Java caller sees.
		/// </summary>
		static int n_CheckTappIsInRect_FF (IntPtr jnienv, IntPtr native__this, float x, float y)
		{
			global::Com.Renvedex.Scancodelib.Scan.CameraRenderer __this = global::Java.Lang.Object.GetObject<global::Com.Renvedex.Scancodelib.Scan.CameraRenderer> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			return __this.CheckTappIsInRect (x, y);
		}
#pragma warning restore 0169

		/// <summary>
		/// Unlike GLLib.CheckTappIsInRect, which takes an int array and returns nothing, this
		/// method takes only x and y and returns an int.
		/// </summary>
		[global::Android.Runtime.Register ("checkTappIsInRect", "(FF)I", "GetCheckTappIsInRect_FFHandler")]
		public virtual unsafe int CheckTappIsInRect (float x, float y)
		{
			const string __id = "checkTappIsInRect.(FF)I";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (x);
				__args [1] = new JniArgumentValue (y);
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, __args);
				return __rm;
			} finally {
			}
		}

		static Delegate cb_drawCameraFrame;
#pragma warning disable 0169
		static Delegate GetDrawCameraFrameHandler ()
		{
			if (cb_drawCameraFrame == null)
				cb_drawCameraFrame = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_DrawCameraFrame);
			return cb_drawCameraFrame;
		}

		/// <summary>
		/// No arguments besides the object itself, so only the peer lookup happens before the call.
		/// </summary>
		static void n_DrawCameraFrame (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Renvedex.Scancodelib.Scan.CameraRenderer __this = global::Java.Lang.Object.GetObject<global::Com.Renvedex.Scancodelib.Scan.CameraRenderer> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			__this.DrawCameraFrame ();
		}
#pragma warning restore 0169

		[global::Android.Runtime.Register ("drawCameraFrame", "()V", "GetDrawCameraFrameHandler")]
		public virtual unsafe void DrawCameraFrame ()
		{
			const string __id = "drawCameraFrame.()V";
			try {
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

		static Delegate cb_foundCodes_Ljava_util_List_;
#pragma warning disable 0169
		static Delegate GetFoundCodes_Ljava_util_List_Handler ()
		{
			if (cb_foundCodes_Ljava_util_List_ == null)
				cb_foundCodes_Ljava_util_List_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_FoundCodes_Ljava_util_List_);
			return cb_foundCodes_Ljava_util_List_;
		}

		/// <summary>
		/// FromJniHandle with DoNotTransfer wraps the incoming java.util.List as an IList of
		/// Position without taking over its reference, which stays with the JNI call. The override
		/// receives that wrapper.
		/// </summary>
		static void n_FoundCodes_Ljava_util_List_ (IntPtr jnienv, IntPtr native__this, IntPtr native_codes)
		{
			global::Com.Renvedex.Scancodelib.Scan.CameraRenderer __this = global::Java.Lang.Object.GetObject<global::Com.Renvedex.Scancodelib.Scan.CameraRenderer> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			global::System.Collections.Generic.IList<global::Com.Renvedex.Scancodelib.GL.Position> codes = global::Android.Runtime.JavaList<global::Com.Renvedex.Scancodelib.GL.Position>.FromJniHandle (native_codes, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			__this.FoundCodes (codes);
		}
#pragma warning restore 0169

		[global::Android.Runtime.Register ("foundCodes", "(Ljava/util/List;)V", "GetFoundCodes_Ljava_util_List_Handler")]
		public virtual unsafe void FoundCodes (global::System.Collections.Generic.IList<global::Com.Renvedex.Scancodelib.GL.Position> codes)
		{
			const string __id = "foundCodes.(Ljava/util/List;)V";
			// Local reference to a Java list for codes. It is deleted in finally even if the Java
			// call throws, and codes is kept reachable until then.
			IntPtr native_codes = global::Android.Runtime.JavaList<global::Com.Renvedex.Scancodelib.GL.Position>.ToLocalJniHandle (codes);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_codes);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_codes);
				global::System.GC.KeepAlive (codes);
			}
		}

		static Delegate cb_newTexture;
#pragma warning disable 0169
		static Delegate GetNewTextureHandler ()
		{
			if (cb_newTexture == null)
				cb_newTexture = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_NewTexture);
			return cb_newTexture;
		}

		/// <summary>
		/// The virtual NewTexture result, or an override's, is returned to Java as the int from
		/// newTexture.
		/// </summary>
		static int n_NewTexture (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Renvedex.Scancodelib.Scan.CameraRenderer __this = global::Java.Lang.Object.GetObject<global::Com.Renvedex.Scancodelib.Scan.CameraRenderer> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			return __this.NewTexture ();
		}
#pragma warning restore 0169

		[global::Android.Runtime.Register ("newTexture", "()I", "GetNewTextureHandler")]
		public virtual unsafe int NewTexture ()
		{
			const string __id = "newTexture.()I";
			try {
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
				return __rm;
			} finally {
			}
		}

		static Delegate cb_release;
#pragma warning disable 0169
		static Delegate GetReleaseHandler ()
		{
			if (cb_release == null)
				cb_release = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_Release);
			return cb_release;
		}

		/// <summary>
		/// Java release calls land here and reach any managed override of Release.
		/// </summary>
		static void n_Release (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Renvedex.Scancodelib.Scan.CameraRenderer __this = global::Java.Lang.Object.GetObject<global::Com.Renvedex.Scancodelib.Scan.CameraRenderer> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			__this.Release ();
		}
#pragma warning restore 0169

		[global::Android.Runtime.Register ("release", "()V", "GetReleaseHandler")]
		public virtual unsafe void Release ()
		{
			const string __id = "release.()V";
			try {
				// Runs Java release on this object; a null buffer suits the ()V signature.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

		static Delegate cb_viewPort_II;
#pragma warning disable 0169
		static Delegate GetViewPort_IIHandler ()
		{
			if (cb_viewPort_II == null)
				cb_viewPort_II = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPII_V) n_ViewPort_II);
			return cb_viewPort_II;
		}

		/// <summary>
		/// width and height arrive from Java as ints and are forwarded unchanged.
		/// </summary>
		static void n_ViewPort_II (IntPtr jnienv, IntPtr native__this, int width, int height)
		{
			global::Com.Renvedex.Scancodelib.Scan.CameraRenderer __this = global::Java.Lang.Object.GetObject<global::Com.Renvedex.Scancodelib.Scan.CameraRenderer> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			__this.ViewPort (width, height);
		}
#pragma warning restore 0169

		/// <summary>
		/// Buffer order follows (II): width, then height.
		/// </summary>
		[global::Android.Runtime.Register ("viewPort", "(II)V", "GetViewPort_IIHandler")]
		public virtual unsafe void ViewPort (int width, int height)
		{
			const string __id = "viewPort.(II)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (width);
				__args [1] = new JniArgumentValue (height);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}
	}
}
#pragma warning restore 0649, 0414, 0169, 1591
