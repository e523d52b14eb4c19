/*
 * Exposes the Java BitmapDescriptorFactory to .NET. Each static method packs its arguments into a
 * stack-allocated JNI argument array and calls the matching Java static method through the shared
 * _members table, naming it by its name-and-signature string. It then wraps the returned local
 * reference as a BitmapDescriptor. String arguments are copied into Java strings whose local
 * references are deleted in finally blocks. Java-object arguments pass only their raw handle and
 * are kept alive until the call returns. The hue constants are compile-time copies of Java static
 * fields.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Amap.Api.Maps.Model {
	/// <summary>
	/// <para>构建BitmapDescriptor的工厂类.</para>
	/// </summary>
	/// <java-name>com/amap/api/maps/model/BitmapDescriptorFactory</java-name>
	[global::Android.Runtime.Register ("com/amap/api/maps/model/BitmapDescriptorFactory", DoNotGenerateAcw=true)]
	public sealed class BitmapDescriptorFactory : global::Java.Lang.Object {
		/// <summary>
		/// Returns the JNI class handle of the Java peer type that _members resolved; it is read
		/// from the table on each access rather than stored in a field here.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Hands the runtime the same member table that every call in this class uses to find Java
		/// methods by name and signature.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// With ThresholdType, this tells the runtime which Java class and managed type this
		/// wrapper binds, which it uses when deciding how to dispatch calls.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// The runtime uses this to wrap a Java object that already exists; transfer says whether
		/// the wrapper takes over the given reference or only borrows it.
		/// </summary>
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		internal BitmapDescriptorFactory (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Pairs the JNI class name with its managed type. It is a static readonly initializer, so
		/// it is set before any member below reads it.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/amap/api/maps/model/BitmapDescriptorFactory", typeof (global::Com.Amap.Api.Maps.Model.BitmapDescriptorFactory));
		/// <summary>
		/// Calls the Java static getContext on every read, passing null for the absent arguments,
		/// and wraps the returned local reference as an Android Context that owns it.
		/// </summary>
		public static unsafe global::Android.Content.Context Context {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.amap.api.maps.model']/class[@name='BitmapDescriptorFactory']/method[@name='getContext' and count(parameter)=0]"
			[Register ("getContext", "()Landroid/content/Context;", "")]
			get {
				try {
					global::Java.Interop.JniObjectReference __ret = _members.StaticMethods.InvokeObjectMethod (
						"getContext.()Landroid/content/Context;", null);
					return global::Java.Lang.Object.GetObject<global::Android.Content.Context> (__ret.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Each hue constant mirrors the Java static field named in its Register attribute. Because
		/// it is a C# const, its value is copied into every assembly that uses it, so the number
		/// here must match the Java side.
		/// </summary>
		[Register ("HUE_AZURE")]
		public const float HueAzure = (float) 210;

		[Register ("HUE_BLUE")]
		public const float HueBlue = (float) 240;

		[Register ("HUE_CYAN")]
		public const float HueCyan = (float) 180;

		[Register ("HUE_GREEN")]
		public const float HueGreen = (float) 120;

		[Register ("HUE_MAGENTA")]
		public const float HueMagenta = (float) 300;

		[Register ("HUE_ORANGE")]
		public const float HueOrange = (float) 30;

		[Register ("HUE_RED")]
		public const float HueRed = (float) 0;

		[Register ("HUE_ROSE")]
		public const float HueRose = (float) 330;

		[Register ("HUE_VIOLET")]
		public const float HueViolet = (float) 270;

		[Register ("HUE_YELLOW")]
		public const float HueYellow = (float) 60;

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.amap.api.maps.model']/class[@name='BitmapDescriptorFactory']/constructor[@name='BitmapDescriptorFactory' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe BitmapDescriptorFactory () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero Handle means a Java object is already attached, and creating a second one
			// would leave this wrapper bound to the wrong instance, so the constructor stops here.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// StartCreateInstance creates the Java object for the runtime type. SetHandle then
				// binds this wrapper to it and takes over the local reference.
				// FinishCreateInstance completes construction with the same "()V" signature; the
				// three steps must run in this order.
				JniObjectReference o = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
				SetHandle (o.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.amap.api.maps.model']/class[@name='BitmapDescriptorFactory']/method[@name='defaultMarker' and count(parameter)=0]"
		[Register ("defaultMarker", "()Lcom/amap/api/maps/model/BitmapDescriptor;", "")]
		public static unsafe global::Com.Amap.Api.Maps.Model.BitmapDescriptor DefaultMarker ()
		{
			try {
				// No arguments, so null stands in for the argument array; GetObject then takes
				// ownership of the returned local reference.
				JniObjectReference __ret = _members.StaticMethods.InvokeObjectMethod ("defaultMarker.()Lcom/amap/api/maps/model/BitmapDescriptor;", null);
				return global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.Model.BitmapDescriptor> (__ret.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.amap.api.maps.model']/class[@name='BitmapDescriptorFactory']/method[@name='defaultMarker' and count(parameter)=1 and parameter[1][@type='float']]"
		[Register ("defaultMarker", "(F)Lcom/amap/api/maps/model/BitmapDescriptor;", "")]
		public static unsafe global::Com.Amap.Api.Maps.Model.BitmapDescriptor DefaultMarker (float p0)
		{
			try {
				// A single slot carries the float, passed to Java unchanged.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (p0);
				JniObjectReference __ret = _members.StaticMethods.InvokeObjectMethod ("defaultMarker.(F)Lcom/amap/api/maps/model/BitmapDescriptor;", __args);
				return global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.Model.BitmapDescriptor> (__ret.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.amap.api.maps.model']/class[@name='BitmapDescriptorFactory']/method[@name='fromAsset' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("fromAsset", "(Ljava/lang/String;)Lcom/amap/api/maps/model/BitmapDescriptor;", "")]
		public static unsafe global::Com.Amap.Api.Maps.Model.BitmapDescriptor FromAsset (string p0)
		{
			// Makes a new Java string with its own local reference; the finally block deletes it
			// even when the Java call throws, so nothing leaks per call.
			var native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				JniObjectReference __ret = _members.StaticMethods.InvokeObjectMethod ("fromAsset.(Ljava/lang/String;)Lcom/amap/api/maps/model/BitmapDescriptor;", __args);
				// The returned descriptor wrapper owns the local reference, so it is not deleted
				// here.
				return global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.Model.BitmapDescriptor> (__ret.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.amap.api.maps.model']/class[@name='BitmapDescriptorFactory']/method[@name='fromBitmap' and count(parameter)=1 and parameter[1][@type='android.graphics.Bitmap']]"
		[Register ("fromBitmap", "(Landroid/graphics/Bitmap;)Lcom/amap/api/maps/model/BitmapDescriptor;", "")]
		public static unsafe global::Com.Amap.Api.Maps.Model.BitmapDescriptor FromBitmap (global::Android.Graphics.Bitmap p0)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null bitmap becomes a Java null; otherwise only the raw handle goes into the
				// slot, with no extra reference taken.
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				JniObjectReference __ret = _members.StaticMethods.InvokeObjectMethod ("fromBitmap.(Landroid/graphics/Bitmap;)Lcom/amap/api/maps/model/BitmapDescriptor;", __args);
				return global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.Model.BitmapDescriptor> (__ret.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Keeps the managed Bitmap, and with it the Java reference behind its handle, from
				// being collected before the call that uses that handle has returned.
				GC.KeepAlive (p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.amap.api.maps.model']/class[@name='BitmapDescriptorFactory']/method[@name='fromFile' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("fromFile", "(Ljava/lang/String;)Lcom/amap/api/maps/model/BitmapDescriptor;", "")]
		public static unsafe global::Com.Amap.Api.Maps.Model.BitmapDescriptor FromFile (string p0)
		{
			// Follows the same string pattern as FromAsset; only the Java method it calls differs.
			var native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				JniObjectReference __ret = _members.StaticMethods.InvokeObjectMethod ("fromFile.(Ljava/lang/String;)Lcom/amap/api/maps/model/BitmapDescriptor;", __args);
				return global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.Model.BitmapDescriptor> (__ret.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Frees the temporary Java string on every path, including when fromFile throws.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.amap.api.maps.model']/class[@name='BitmapDescriptorFactory']/method[@name='fromPath' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("fromPath", "(Ljava/lang/String;)Lcom/amap/api/maps/model/BitmapDescriptor;", "")]
		public static unsafe global::Com.Amap.Api.Maps.Model.BitmapDescriptor FromPath (string p0)
		{
			// Same string handling again: convert, call, then delete the local reference in
			// finally.
			var native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				JniObjectReference __ret = _members.StaticMethods.InvokeObjectMethod ("fromPath.(Ljava/lang/String;)Lcom/amap/api/maps/model/BitmapDescriptor;", __args);
				return global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.Model.BitmapDescriptor> (__ret.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.amap.api.maps.model']/class[@name='BitmapDescriptorFactory']/method[@name='fromResource' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("fromResource", "(I)Lcom/amap/api/maps/model/BitmapDescriptor;", "")]
		public static unsafe global::Com.Amap.Api.Maps.Model.BitmapDescriptor FromResource (int p0)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The int is passed to Java unchanged.
				__args [0] = new JniArgumentValue (p0);
				JniObjectReference __ret = _members.StaticMethods.InvokeObjectMethod ("fromResource.(I)Lcom/amap/api/maps/model/BitmapDescriptor;", __args);
				return global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.Model.BitmapDescriptor> (__ret.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.amap.api.maps.model']/class[@name='BitmapDescriptorFactory']/method[@name='fromView' and count(parameter)=1 and parameter[1][@type='android.view.View']]"
		[Register ("fromView", "(Landroid/view/View;)Lcom/amap/api/maps/model/BitmapDescriptor;", "")]
		public static unsafe global::Com.Amap.Api.Maps.Model.BitmapDescriptor FromView (global::Android.Views.View p0)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null view becomes a Java null, just as FromBitmap treats its argument.
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				JniObjectReference __ret = _members.StaticMethods.InvokeObjectMethod ("fromView.(Landroid/view/View;)Lcom/amap/api/maps/model/BitmapDescriptor;", __args);
				return global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.Model.BitmapDescriptor> (__ret.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Keeps the View wrapper alive until Java has finished with its raw handle.
				GC.KeepAlive (p0);
			}
		}

	}
}
