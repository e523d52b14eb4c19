/*
 * Wraps a Java scale-gesture message class, exposing its pivot and scale fields and its methods to
 * .NET through JNI. Instances come either from the four-argument constructor or from the static
 * Obtain, which wraps whatever object the Java method returns. Recycle and the static Destory call
 * their Java counterparts. Type and RunCameraUpdate override members of AbstractGestureMapMessage,
 * and each of them, like Recycle, has a cached delegate and an n_ callback, so Java calls reach a
 * managed subclass's override. All field and method IDs come from the shared _members table.
 */
using Android.Util;
using Android.Runtime;
using Java.Interop;
using System;
using Java.Lang;
using Android.Opengl;
using static Com.Renlera.Amap.Mapcore.Constructs;
using Com.Renlera.Amap.Mapcore;
using Com.Renlera.Base.AE.Gmap;
using Com.Amap.Api.Maps.Model;
using Java.IO;

namespace Com.Renlera.Base.Amap.Mapcore.Message
{
	[global::Android.Runtime.Register ("com/renlera/base/amap/mapcore/message/ScaleGestureMapMessage", DoNotGenerateAcw=true)]
	public partial class ScaleGestureMapMessage : global::Com.Renlera.Base.Amap.Mapcore.Message.AbstractGestureMapMessage {
		/// <summary>
		/// pivotX and pivotY are Java int fields (signature I), read and written directly with no
		/// conversion.
		/// </summary>
		[global::Android.Runtime.Register ("pivotX")]
		public unsafe int PivotX {
			get {
				const string __id = "pivotX.I";
				try {
					var __rm = _members.InstanceFields.GetInt32Value (__id, this);
					return __rm;
				} finally {
				}
			}
			set {
				const string __id = "pivotX.I";
				try {
					_members.InstanceFields.SetValue (__id, this, value);
				} finally {
				}
			}
		}

		[global::Android.Runtime.Register ("pivotY")]
		public unsafe int PivotY {
			get {
				const string __id = "pivotY.I";
				try {
					var __rm = _members.InstanceFields.GetInt32Value (__id, this);
					return __rm;
				} finally {
				}
			}
			set {
				const string __id = "pivotY.I";
				try {
					_members.InstanceFields.SetValue (__id, this, value);
				} finally {
				}
			}
		}

		/// <summary>
		/// scaleDelta is a Java float field (signature F).
		/// </summary>
		[global::Android.Runtime.Register ("scaleDelta")]
		public unsafe float ScaleDelta {
			get {
				const string __id = "scaleDelta.F";
				try {
					var __rm = _members.InstanceFields.GetSingleValue (__id, this);
					return __rm;
				} finally {
				}
			}
			set {
				const string __id = "scaleDelta.F";
				try {
					_members.InstanceFields.SetValue (__id, this, value);
				} finally {
				}
			}
		}

		/// <summary>
		/// JNI class handle for this Java class.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Returns this class's member table, so base-class calls resolve against
		/// ScaleGestureMapMessage rather than AbstractGestureMapMessage.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("CodeQuality", "CA1510:Use ArgumentNullException throw helper",
			Justification = "Throw expression is not compatible with older Xamarin.Android toolchains.")]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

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
		/// Wraps a Java object that already exists; Obtain reaches it through GetObject.
		/// </summary>
		protected ScaleGestureMapMessage (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		[global::Android.Runtime.Register (".ctor", "(IFII)V", "")]
		public unsafe ScaleGestureMapMessage (int p0, float p1, int p2, int p3) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A Java-side activation has already bound this wrapper, so no second Java object is
			// created.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			try {
				// Arguments are packed as int, float, int, int to match (IFII)V.
				// StartCreateInstance, SetHandle and FinishCreateInstance must run in that order
				// so the handle is bound before the Java constructor can call overrides.
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [4];
				__args [0] = new global::Java.Interop.JniArgumentValue (p0);
				__args [1] = new global::Java.Interop.JniArgumentValue (p1);
				__args [2] = new global::Java.Interop.JniArgumentValue (p2);
				__args [3] = new global::Java.Interop.JniArgumentValue (p3);
				var __r = _members.InstanceMethods.StartCreateInstance ("(IFII)V", this.GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(IFII)V", this, __args);
			} finally {
			}
		}

		static Delegate? cb_getType;
#pragma warning disable 0169
		static Delegate GetGetTypeHandler ()
		{
			if (cb_getType == null)
				cb_getType = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetType);
			return cb_getType;
		}

		/// <summary>
		/// Java calls this for getType when a managed subclass overrides Type; it returns that
		/// override's value.
		/// </summary>
		static int n_GetType (nint jnienv, nint native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<ScaleGestureMapMessage> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			return __this.Type;
		}
#pragma warning restore 0169

		/// <summary>
		/// The getter calls getType virtually for an exact ScaleGestureMapMessage and non-virtually
		/// for a subclass, so base.Type inside an override reaches the Java method.
		/// </summary>
		public override unsafe int Type {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.renlera.base.amap.mapcore.message']/class[@name='ScaleGestureMapMessage']/method[@name='getType' and count(parameter)=0]"
			[Register ("getType", "()I", "GetGetTypeHandler")]
			get {
				const string __id = "getType.()I";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
					return __rm;
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renlera.base.amap.mapcore.message']/class[@name='ScaleGestureMapMessage']/method[@name='destory' and count(parameter)=0]"
		[Register ("destory", "()V", "")]
		public static unsafe void Destory ()
		{
			// Calls the static Java destory method, passing no object and no arguments.
			const string __id = "destory.()V";
			try {
				_members.StaticMethods.InvokeVoidMethod (__id, null);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renlera.base.amap.mapcore.message']/class[@name='ScaleGestureMapMessage']/method[@name='obtain' and count(parameter)=4 and parameter[1][@type='int'] and parameter[2][@type='float'] and parameter[3][@type='int'] and parameter[4][@type='int']]"
		[Register ("obtain", "(IFII)Lcom/renlera/base/amap/mapcore/message/ScaleGestureMapMessage;", "")]
		public static unsafe ScaleGestureMapMessage? Obtain (int p0, float p1, int p2, int p3)
		{
			const string __id = "obtain.(IFII)Lcom/renlera/base/amap/mapcore/message/ScaleGestureMapMessage;";
			try {
				var __args = stackalloc JniArgumentValue [4];
				__args [0] = new JniArgumentValue (p0);
				__args [1] = new JniArgumentValue (p1);
				__args [2] = new JniArgumentValue (p2);
				__args [3] = new JniArgumentValue (p3);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				// Takes over the local reference to the returned object; GetObject hands back an
				// existing wrapper when one is already bound to that object, and null when Java
				// returns null.
				return global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.Amap.Mapcore.Message.ScaleGestureMapMessage> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		static Delegate? cb_recycle;
#pragma warning disable 0169
		static Delegate GetRecycleHandler ()
		{
			if (cb_recycle == null)
				cb_recycle = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_Recycle);
			return cb_recycle;
		}

		/// <summary>
		/// Callback for recycle on managed subclasses, built the same way as n_GetType.
		/// </summary>
		static void n_Recycle (nint jnienv, nint native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<ScaleGestureMapMessage> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			__this.Recycle ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renlera.base.amap.mapcore.message']/class[@name='ScaleGestureMapMessage']/method[@name='recycle' and count(parameter)=0]"
		[Register ("recycle", "()V", "GetRecycleHandler")]
		public virtual unsafe void Recycle ()
		{
			const string __id = "recycle.()V";
			try {
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

		static Delegate? cb_runCameraUpdate_Lcom_renlera_base_ae_gmap_GLMapState_;
#pragma warning disable 0169
		static Delegate GetRunCameraUpdate_Lcom_renlera_base_ae_gmap_GLMapState_Handler ()
		{
			if (cb_runCameraUpdate_Lcom_renlera_base_ae_gmap_GLMapState_ == null)
				cb_runCameraUpdate_Lcom_renlera_base_ae_gmap_GLMapState_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_RunCameraUpdate_Lcom_renlera_base_ae_gmap_GLMapState_);
			return cb_runCameraUpdate_Lcom_renlera_base_ae_gmap_GLMapState_;
		}

		/// <summary>
		/// Wraps the GLMapState argument without taking its reference before calling the override.
		/// </summary>
		static void n_RunCameraUpdate_Lcom_renlera_base_ae_gmap_GLMapState_ (nint jnienv, nint native__this, nint native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<ScaleGestureMapMessage> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			var p0 = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.AE.Gmap.GLMapState> (native_p0, JniHandleOwnership.DoNotTransfer)!;
			__this.RunCameraUpdate (p0);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renlera.base.amap.mapcore.message']/class[@name='ScaleGestureMapMessage']/method[@name='runCameraUpdate' and count(parameter)=1 and parameter[1][@type='com.renlera.base.ae.gmap.GLMapState']]"
		[Register ("runCameraUpdate", "(Lcom/renlera/base/ae/gmap/GLMapState;)V", "GetRunCameraUpdate_Lcom_renlera_base_ae_gmap_GLMapState_Handler")]
		public override unsafe void RunCameraUpdate (global::Com.Renlera.Base.AE.Gmap.GLMapState p0)
		{
			const string __id = "runCameraUpdate.(Lcom/renlera/base/ae/gmap/GLMapState;)V";
			try {
				var __args = stackalloc JniArgumentValue [1];
				// A null p0 is sent to Java as a null reference.
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Keeps the state wrapper alive until the Java call returns.
				GC.KeepAlive (p0);
			}
		}

		/// <summary>
		/// This class's own member table, keyed by its Java class name and separate from the base
		/// class's table.
		/// </summary>
		static readonly JniPeerMembers _members =
			new XAPeerMembers ("com/renlera/base/amap/mapcore/message/ScaleGestureMapMessage", typeof (ScaleGestureMapMessage));
	}
}
