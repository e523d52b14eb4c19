/*
 * Wraps a Java object built from an Android Bitmap and two int preview sizes. .NET code can read
 * its Height, Width, PreviewHeight and PreviewWidth, copy out a byte array, and call its release
 * method. Each managed member forwards to the Java method named in its id string, using the shared
 * _members table and this instance's Handle. The Java object therefore holds all the state. Each
 * virtual member also has a cached static delegate and an n_ callback, and these carry Java's
 * calls on a managed subclass into the .NET override.
 */
using System;
using System.Runtime.CompilerServices;
using Android.Runtime;
using Java.Interop;

namespace Com.Renvedex.Scancodelib.Scan {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.renvedex.scancodelib.scan']/class[@name='BmpWrapper']"
	[global::Android.Runtime.Register ("com/renvedex/scancodelib/scan/BmpWrapper", DoNotGenerateAcw=true)]
	public class BmpWrapper : global::Java.Lang.Object {
		/// <summary>
		/// Ties this class to the Java class name given here. Every instance and every member looks
		/// up its Java methods through this one table, using "name.signature" strings.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/renvedex/scancodelib/scan/BmpWrapper", typeof (BmpWrapper));

		internal static IntPtr class_ref {
			get {
				// Gives the handle of the Java class itself, not of an instance, for other code in
				// this assembly that needs the class reference.
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			// Overridden so that the Java.Lang.Object base uses this class's member table rather
			// than its own.
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			// ThresholdClass and ThresholdType tell the base class which Java class and managed
			// type this binding level stands for, so it can tell this class apart from a managed
			// subclass.
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// The runtime uses this to wrap a Java object that already exists, such as the one found
		/// in the n_ callbacks. The transfer value says whether the wrapper takes over the passed
		/// reference.
		/// </summary>
		protected BmpWrapper (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.renvedex.scancodelib.scan']/class[@name='BmpWrapper']/constructor[@name='BmpWrapper' and count(parameter)=3 and parameter[1][@type='android.graphics.Bitmap'] and parameter[2][@type='int'] and parameter[3][@type='int']]"
		[Register (".ctor", "(Landroid/graphics/Bitmap;II)V", "")]
		public unsafe BmpWrapper (global::Android.Graphics.Bitmap? bitmap, int previewWidth, int previewHeight) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero Handle here means a Java object is already linked to this wrapper, so
			// creating a second one is skipped.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// The arguments live on the stack for the length of the call, and their order must
				// match the (Landroid/graphics/Bitmap;II)V signature.
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				// A null bitmap reaches the Java constructor as a null reference.
				__args [0] = new JniArgumentValue (bitmap == null ? IntPtr.Zero : ((global::Java.Lang.Object) bitmap).Handle);
				__args [1] = new JniArgumentValue (previewWidth);
				__args [2] = new JniArgumentValue (previewHeight);
				// Creation is split in two around SetHandle, which ties the returned local
				// reference to this wrapper and takes ownership of it. The same signature string
				// and arguments must go to both calls.
				JniObjectReference __result = _members.InstanceMethods.StartCreateInstance ("(Landroid/graphics/Bitmap;II)V", this.GetType (), __args);
				SetHandle (__result.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Landroid/graphics/Bitmap;II)V", this, __args);
			} finally {
				// Keeps the managed bitmap, and so its Java handle, alive until the Java
				// constructor has returned.
				GC.KeepAlive (bitmap);
			}
		}

		/// <summary>
		/// Caches the delegate for n_GetHeight, made on first request. Height's Register attribute
		/// names GetGetHeightHandler, so a managed subclass that overrides Height and is visible to
		/// Java gets its getHeight calls through here.
		/// </summary>
		static Delegate cb_getHeight;
#pragma warning disable 0169
		static Delegate GetGetHeightHandler ()
		{
			if (cb_getHeight == null)
				cb_getHeight = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetHeight);
			return cb_getHeight;
		}

		static int n_GetHeight (IntPtr jnienv, IntPtr native__this)
		{
			// Java owns the this reference for the call, so DoNotTransfer is used. Reading Height
			// on the wrapper then reaches any managed override.
			global::Com.Renvedex.Scancodelib.Scan.BmpWrapper __this = global::Java.Lang.Object.GetObject<global::Com.Renvedex.Scancodelib.Scan.BmpWrapper> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.Height;
		}
#pragma warning restore 0169

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Portability", "XA1012:Type or members cannot be protected since the type is sealed.", Justification = "This is a generated binding.")]
		public virtual unsafe int Height {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.renvedex.scancodelib.scan']/class[@name='BmpWrapper']/method[@name='getHeight' and count(parameter)=0]"
			[Register ("getHeight", "()I", "GetGetHeightHandler")]
			get {
				try {
					// Calls Java getHeight fresh on every read; nothing is cached on the managed
					// side.
					int __result = _members.InstanceMethods.InvokeVirtualInt32Method ("getHeight.()I", this, null);
					return __result;
				} finally {
				}
			}
		}

		/// <summary>
		/// Follows the same callback pattern as Height, for getPreviewHeight.
		/// </summary>
		static Delegate cb_getPreviewHeight;
#pragma warning disable 0169
		static Delegate GetGetPreviewHeightHandler ()
		{
			if (cb_getPreviewHeight == null)
				cb_getPreviewHeight = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetPreviewHeight);
			return cb_getPreviewHeight;
		}

		static int n_GetPreviewHeight (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Renvedex.Scancodelib.Scan.BmpWrapper __this = global::Java.Lang.Object.GetObject<global::Com.Renvedex.Scancodelib.Scan.BmpWrapper> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.PreviewHeight;
		}
#pragma warning restore 0169

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Portability", "XA1012:Type or members cannot be protected since the type is sealed.", Justification = "This is a generated binding.")]
		public virtual unsafe int PreviewHeight {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.renvedex.scancodelib.scan']/class[@name='BmpWrapper']/method[@name='getPreviewHeight' and count(parameter)=0]"
			[Register ("getPreviewHeight", "()I", "GetGetPreviewHeightHandler")]
			get {
				try {
					int __result = _members.InstanceMethods.InvokeVirtualInt32Method ("getPreviewHeight.()I", this, null);
					return __result;
				} finally {
				}
			}
		}

		/// <summary>
		/// Follows the same callback pattern as Height, for getPreviewWidth.
		/// </summary>
		static Delegate cb_getPreviewWidth;
#pragma warning disable 0169
		static Delegate GetGetPreviewWidthHandler ()
		{
			if (cb_getPreviewWidth == null)
				cb_getPreviewWidth = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetPreviewWidth);
			return cb_getPreviewWidth;
		}

		static int n_GetPreviewWidth (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Renvedex.Scancodelib.Scan.BmpWrapper __this = global::Java.Lang.Object.GetObject<global::Com.Renvedex.Scancodelib.Scan.BmpWrapper> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.PreviewWidth;
		}
#pragma warning restore 0169

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Portability", "XA1012:Type or members cannot be protected since the type is sealed.", Justification = "This is a generated binding.")]
		public virtual unsafe int PreviewWidth {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.renvedex.scancodelib.scan']/class[@name='BmpWrapper']/method[@name='getPreviewWidth' and count(parameter)=0]"
			[Register ("getPreviewWidth", "()I", "GetGetPreviewWidthHandler")]
			get {
				try {
					// Forwards the call without arguments and returns Java's int unchanged.
					int __result = _members.InstanceMethods.InvokeVirtualInt32Method ("getPreviewWidth.()I", this, null);
					return __result;
				} finally {
				}
			}
		}

		/// <summary>
		/// Follows the same callback pattern as Height, for getWidth.
		/// </summary>
		static Delegate cb_getWidth;
#pragma warning disable 0169
		static Delegate GetGetWidthHandler ()
		{
			if (cb_getWidth == null)
				cb_getWidth = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetWidth);
			return cb_getWidth;
		}

		static int n_GetWidth (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Renvedex.Scancodelib.Scan.BmpWrapper __this = global::Java.Lang.Object.GetObject<global::Com.Renvedex.Scancodelib.Scan.BmpWrapper> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.Width;
		}
#pragma warning restore 0169

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Portability", "XA1012:Type or members cannot be protected since the type is sealed.", Justification = "This is a generated binding.")]
		public virtual unsafe int Width {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.renvedex.scancodelib.scan']/class[@name='BmpWrapper']/method[@name='getWidth' and count(parameter)=0]"
			[Register ("getWidth", "()I", "GetGetWidthHandler")]
			get {
				try {
					int __result = _members.InstanceMethods.InvokeVirtualInt32Method ("getWidth.()I", this, null);
					return __result;
				} finally {
				}
			}
		}

		/// <summary>
		/// Caches the delegate for n_GetByteArray, created once and then reused.
		/// </summary>
		static Delegate cb_getByteArray;
#pragma warning disable 0169
		static Delegate GetGetByteArrayHandler ()
		{
			if (cb_getByteArray == null)
				cb_getByteArray = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetByteArray);
			return cb_getByteArray;
		}

		static IntPtr n_GetByteArray (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Renvedex.Scancodelib.Scan.BmpWrapper __this = global::Java.Lang.Object.GetObject<global::Com.Renvedex.Scancodelib.Scan.BmpWrapper> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Copies the managed array that an override returns into a new Java byte array, whose
			// local reference goes back to the Java caller.
			return JNIEnv.NewArray (__this.GetByteArray ());
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renvedex.scancodelib.scan']/class[@name='BmpWrapper']/method[@name='getByteArray' and count(parameter)=0]"
		[Register ("getByteArray", "()[B", "GetGetByteArrayHandler")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Portability", "XA1012:Type or members cannot be protected since the type is sealed.", Justification = "This is a generated binding.")]
		public virtual unsafe byte[] GetByteArray ()
		{
			const string __id = "getByteArray.()[B";
			try {
				// Java returns a byte[] reference. GetArray copies it into a new managed array
				// and, with TransferLocalRef, frees that reference, so each call gives a separate
				// copy and changes to it don't reach Java.
				JniObjectReference __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				return (byte[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (byte));
			} finally {
			}
		}

		/// <summary>
		/// Caches the delegate for n_Release, so that a managed override of Release receives Java's
		/// release calls.
		/// </summary>
		static Delegate cb_release;
#pragma warning disable 0169
		static Delegate GetReleaseHandler ()
		{
			if (cb_release == null)
				cb_release = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_Release);
			return cb_release;
		}

		static void n_Release (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Renvedex.Scancodelib.Scan.BmpWrapper __this = global::Java.Lang.Object.GetObject<global::Com.Renvedex.Scancodelib.Scan.BmpWrapper> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.Release ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renvedex.scancodelib.scan']/class[@name='BmpWrapper']/method[@name='release' and count(parameter)=0]"
		[Register ("release", "()V", "GetReleaseHandler")]
		public virtual unsafe void Release ()
		{
			const string __id = "release.()V";
			try {
				// Calls Java release with no arguments. Nothing is returned or checked on the
				// managed side.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

	}
}
