/*
 * Wraps a Java object created from an int width and height and exposes five int getters on it:
 * Area, Height, Long, Short and Width. Each property forwards to the matching Java getter through
 * the shared _members table, so every access reads the value from Java. Each getter also has a
 * cached static delegate and an n_ callback, both named in its Register attribute, which route
 * Java's calls on a managed subclass into the .NET override. CameraSizeKit's preset fields return
 * instances of this class, and its choosing methods take them as arguments.
 */
using System;
using System.Runtime.CompilerServices;
using Android.Runtime;
using Java.Interop;

namespace Com.Renvedex.Scancodelib.Toolkit {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.renvedex.scancodelib.toolkit']/class[@name='SmartSize']"
	[global::Android.Runtime.Register ("com/renvedex/scancodelib/toolkit/SmartSize", DoNotGenerateAcw=true)]
	public class SmartSize : global::Java.Lang.Object {
		/// <summary>
		/// Ties this class to its Java class name. The constructor and all five getters resolve
		/// their Java members through this single table.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/renvedex/scancodelib/toolkit/SmartSize", typeof (SmartSize));

		internal static IntPtr class_ref {
			get {
				// Gives the Java class handle, for code in this assembly that refers to SmartSize
				// as a class rather than an instance.
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			// Overridden so that the base class uses SmartSize's member table.
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			// Lets the base class tell SmartSize apart from a managed subclass of it.
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// The runtime uses this to wrap a Java SmartSize that already exists, for example one
		/// returned from a CameraSizeKit preset or from the n_ callbacks.
		/// </summary>
		protected SmartSize (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.renvedex.scancodelib.toolkit']/class[@name='SmartSize']/constructor[@name='SmartSize' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='int']]"
		[Register (".ctor", "(II)V", "")]
		public unsafe SmartSize (int width, int height) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A Handle that is already set means a Java object is linked, so no second one is
			// made.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// Width goes first and height second, in the order the (II)V signature expects.
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (width);
				__args [1] = new JniArgumentValue (height);
				JniObjectReference __result = _members.InstanceMethods.StartCreateInstance ("(II)V", this.GetType (), __args);
				// The wrapper takes ownership of the new object's local reference;
				// FinishCreateInstance must get the same signature and arguments.
				SetHandle (__result.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(II)V", this, __args);
			} finally {
			}
		}

		/// <summary>
		/// Caches the delegate for n_GetArea, created on first request and reused afterwards.
		/// </summary>
		static Delegate cb_getArea;
#pragma warning disable 0169
		static Delegate GetGetAreaHandler ()
		{
			if (cb_getArea == null)
				cb_getArea = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetArea);
			return cb_getArea;
		}

		static int n_GetArea (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Renvedex.Scancodelib.Toolkit.SmartSize __this = global::Java.Lang.Object.GetObject<global::Com.Renvedex.Scancodelib.Toolkit.SmartSize> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Reads Area through the managed wrapper, so a subclass override supplies the value
			// returned to Java.
			return __this.Area;
		}
#pragma warning restore 0169

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Portability", "XA1012:Type or members cannot be protected since the type is sealed.", Justification = "This is a generated binding.")]
		public virtual unsafe int Area {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.renvedex.scancodelib.toolkit']/class[@name='SmartSize']/method[@name='getArea' and count(parameter)=0]"
			[Register ("getArea", "()I", "GetGetAreaHandler")]
			get {
				try {
					// Area is whatever Java getArea returns; it is not computed here from Width
					// and Height.
					int __result = _members.InstanceMethods.InvokeVirtualInt32Method ("getArea.()I", this, null);
					return __result;
				} finally {
				}
			}
		}

		/// <summary>
		/// This cache is separate from BmpWrapper's field of the same name, because each class has
		/// its own statics.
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
			global::Com.Renvedex.Scancodelib.Toolkit.SmartSize __this = global::Java.Lang.Object.GetObject<global::Com.Renvedex.Scancodelib.Toolkit.SmartSize> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.Height;
		}
#pragma warning restore 0169

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Portability", "XA1012:Type or members cannot be protected since the type is sealed.", Justification = "This is a generated binding.")]
		public virtual unsafe int Height {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.renvedex.scancodelib.toolkit']/class[@name='SmartSize']/method[@name='getHeight' and count(parameter)=0]"
			[Register ("getHeight", "()I", "GetGetHeightHandler")]
			get {
				try {
					int __result = _members.InstanceMethods.InvokeVirtualInt32Method ("getHeight.()I", this, null);
					return __result;
				} finally {
				}
			}
		}

		/// <summary>
		/// Caches the delegate for n_GetLong, the Java-to-managed route for overrides of Long.
		/// </summary>
		static Delegate cb_getLong;
#pragma warning disable 0169
		static Delegate GetGetLongHandler ()
		{
			if (cb_getLong == null)
				cb_getLong = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetLong);
			return cb_getLong;
		}

		static int n_GetLong (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Renvedex.Scancodelib.Toolkit.SmartSize __this = global::Java.Lang.Object.GetObject<global::Com.Renvedex.Scancodelib.Toolkit.SmartSize> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.Long;
		}
#pragma warning restore 0169

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Portability", "XA1012:Type or members cannot be protected since the type is sealed.", Justification = "This is a generated binding.")]
		public virtual unsafe int Long {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.renvedex.scancodelib.toolkit']/class[@name='SmartSize']/method[@name='getLong' and count(parameter)=0]"
			[Register ("getLong", "()I", "GetGetLongHandler")]
			get {
				try {
					// Returns the int from Java getLong as is.
					int __result = _members.InstanceMethods.InvokeVirtualInt32Method ("getLong.()I", this, null);
					return __result;
				} finally {
				}
			}
		}

		/// <summary>
		/// Caches the delegate for n_GetShort, the Java-to-managed route for overrides of Short.
		/// </summary>
		static Delegate cb_getShort;
#pragma warning disable 0169
		static Delegate GetGetShortHandler ()
		{
			if (cb_getShort == null)
				cb_getShort = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetShort);
			return cb_getShort;
		}

		static int n_GetShort (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Renvedex.Scancodelib.Toolkit.SmartSize __this = global::Java.Lang.Object.GetObject<global::Com.Renvedex.Scancodelib.Toolkit.SmartSize> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.Short;
		}
#pragma warning restore 0169

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Portability", "XA1012:Type or members cannot be protected since the type is sealed.", Justification = "This is a generated binding.")]
		public virtual unsafe int Short {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.renvedex.scancodelib.toolkit']/class[@name='SmartSize']/method[@name='getShort' and count(parameter)=0]"
			[Register ("getShort", "()I", "GetGetShortHandler")]
			get {
				try {
					// Returns the int from Java getShort as is.
					int __result = _members.InstanceMethods.InvokeVirtualInt32Method ("getShort.()I", this, null);
					return __result;
				} finally {
				}
			}
		}

		/// <summary>
		/// Caches the delegate for n_GetWidth, the Java-to-managed route for overrides of Width.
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
			global::Com.Renvedex.Scancodelib.Toolkit.SmartSize __this = global::Java.Lang.Object.GetObject<global::Com.Renvedex.Scancodelib.Toolkit.SmartSize> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.Width;
		}
#pragma warning restore 0169

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Portability", "XA1012:Type or members cannot be protected since the type is sealed.", Justification = "This is a generated binding.")]
		public virtual unsafe int Width {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.renvedex.scancodelib.toolkit']/class[@name='SmartSize']/method[@name='getWidth' and count(parameter)=0]"
			[Register ("getWidth", "()I", "GetGetWidthHandler")]
			get {
				try {
					// Reads Java getWidth on every access; no value is stored on the managed side.
					int __result = _members.InstanceMethods.InvokeVirtualInt32Method ("getWidth.()I", this, null);
					return __result;
				} finally {
				}
			}
		}

	}
}
