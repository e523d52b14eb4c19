/*
 * Abstract C# view of a Java particle shape module. Its four int properties read or write Java
 * instance fields directly on every access, with nothing cached on the managed side. IsUseRatio
 * calls a Java method. GetPoint is abstract and returns a float array; a managed override is
 * reached from Java through n_GetPoint, which copies the result into a new Java array.
 * ParticleShapeModuleInvoker is the concrete subclass that wraps an existing Java object and
 * forwards GetPoint to it.
 */
using System;
using System.Runtime.CompilerServices;
using Android.Runtime;
using Java.Interop;

namespace Com.Amap.Api.Maps.Model.Particle {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.amap.api.maps.model.particle']/class[@name='ParticleShapeModule']"
	[global::Android.Runtime.Register ("com/amap/api/maps/model/particle/ParticleShapeModule", DoNotGenerateAcw=true)]
	public abstract class ParticleShapeModule : global::Java.Lang.Object {
		/// <summary>
		/// JNI lookup table for the Java class; the field and method keys below are resolved
		/// against it.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/amap/api/maps/model/particle/ParticleShapeModule", typeof (ParticleShapeModule));

		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java object; subclasses such as the invoker reach the base through
		/// this constructor.
		/// </summary>
		protected ParticleShapeModule (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.amap.api.maps.model.particle']/class[@name='ParticleShapeModule']/constructor[@name='ParticleShapeModule' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe ParticleShapeModule () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// If a handle is already set, no new Java object is created.
			if (Handle != IntPtr.Zero)
				return;

			try {
				var __id = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
				SetHandle (__id.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			} finally {
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.amap.api.maps.model.particle']/class[@name='ParticleShapeModule']/field[@name='TYPE_DEFAULT']"
		[Register ("TYPE_DEFAULT")]
		protected int TypeDefault {
			// TYPE_DEFAULT is an instance field, so the value is read from this particular Java
			// object on every get.
			get {
				const string __id = "TYPE_DEFAULT.I";

				// The key "TYPE_DEFAULT.I" combines the field name with JNI type I, meaning int.
				var __v = _members.InstanceFields.GetInt32Value (__id, this);
				return __v;
			}
			set {
				const string __id = "TYPE_DEFAULT.I";

				try {
					// The value is written straight into the Java object's field; nothing is
					// stored on the managed side.
					_members.InstanceFields.SetValue (__id, this, value);
				} finally {
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.amap.api.maps.model.particle']/class[@name='ParticleShapeModule']/field[@name='TYPE_RECT']"
		[Register ("TYPE_RECT")]
		protected int TypeRect {
			// Reads the TYPE_RECT int field from this Java object on each access.
			get {
				const string __id = "TYPE_RECT.I";

				var __v = _members.InstanceFields.GetInt32Value (__id, this);
				return __v;
			}
			set {
				const string __id = "TYPE_RECT.I";

				try {
					_members.InstanceFields.SetValue (__id, this, value);
				} finally {
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.amap.api.maps.model.particle']/class[@name='ParticleShapeModule']/field[@name='TYPE_SINGLEPOINT']"
		[Register ("TYPE_SINGLEPOINT")]
		protected int TypeSinglepoint {
			// Reads the TYPE_SINGLEPOINT int field from this Java object on each access.
			get {
				const string __id = "TYPE_SINGLEPOINT.I";

				var __v = _members.InstanceFields.GetInt32Value (__id, this);
				return __v;
			}
			set {
				const string __id = "TYPE_SINGLEPOINT.I";

				try {
					_members.InstanceFields.SetValue (__id, this, value);
				} finally {
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.amap.api.maps.model.particle']/class[@name='ParticleShapeModule']/field[@name='type']"
		[Register ("type")]
		protected int Type {
			// Reads the Java field named "type" on each access; the setter below overwrites it in
			// the Java object.
			get {
				const string __id = "type.I";

				var __v = _members.InstanceFields.GetInt32Value (__id, this);
				return __v;
			}
			set {
				const string __id = "type.I";

				try {
					_members.InstanceFields.SetValue (__id, this, value);
				} finally {
				}
			}
		}

		/// <summary>
		/// Cached delegate for the isUseRatio callback; it stays null until first requested.
		/// </summary>
		static Delegate cb_isUseRatio;
		static Delegate GetIsUseRatioHandler ()
		{
			if (cb_isUseRatio == null)
				cb_isUseRatio = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsUseRatio);
			return cb_isUseRatio;
		}

		/// <summary>
		/// Java calls this for a managed override of IsUseRatio; the receiver reference stays owned
		/// by Java.
		/// </summary>
		static bool n_IsUseRatio (IntPtr jnienv, IntPtr native__this)
		{
			ParticleShapeModule __this = global::Java.Lang.Object.GetObject<ParticleShapeModule> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.IsUseRatio;
		}

		public virtual unsafe bool IsUseRatio {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.amap.api.maps.model.particle']/class[@name='ParticleShapeModule']/method[@name='isUseRatio' and count(parameter)=0]"
			[Register ("isUseRatio", "()Z", "GetIsUseRatioHandler")]
			get {
				const string __id = "isUseRatio.()Z";

				try {
					// The method takes no arguments, so null is passed instead of an argument
					// array.
					var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
					return __rm;
				} finally {
				}
			}
		}

		/// <summary>
		/// Cached delegate for the getPoint callback, used when a managed subclass implements
		/// GetPoint.
		/// </summary>
		static Delegate cb_getPoint;
		static Delegate GetGetPointHandler ()
		{
			if (cb_getPoint == null)
				cb_getPoint = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetPoint);
			return cb_getPoint;
		}

		static IntPtr n_GetPoint (IntPtr jnienv, IntPtr native__this)
		{
			ParticleShapeModule __this = global::Java.Lang.Object.GetObject<ParticleShapeModule> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Copies the managed float[] into a new Java float array and returns that reference to
			// the Java caller.
			return JNIEnv.NewArray (__this.GetPoint ());
		}

#pragma warning disable 0169
		// Metadata.xml XPath method reference: path="/api/package[@name='com.amap.api.maps.model.particle']/class[@name='ParticleShapeModule']/method[@name='getPoint' and count(parameter)=0]"
		[Register ("getPoint", "()[F", "GetGetPointHandler")]
		public abstract unsafe float[] GetPoint ();
#pragma warning restore 0169

	}

	// Metadata.xml XPath class reference: path="/api/package[@name='com.amap.api.maps.model.particle']/class[@name='ParticleShapeModule']"
	[global::Android.Runtime.Register ("com/amap/api/maps/model/particle/ParticleShapeModule", DoNotGenerateAcw=true)]
	internal class ParticleShapeModuleInvoker : ParticleShapeModule {

		/// <summary>
		/// Its only constructor takes an existing handle, so the invoker never creates a Java
		/// object itself.
		/// </summary>
		public ParticleShapeModuleInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}

		/// <summary>
		/// Uses the same Java class name as the base, with a separate table keyed to the invoker
		/// type.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/amap/api/maps/model/particle/ParticleShapeModule", typeof (ParticleShapeModuleInvoker));

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.amap.api.maps.model.particle']/class[@name='ParticleShapeModule']/method[@name='getPoint' and count(parameter)=0]"
		[Register ("getPoint", "()[F", "GetGetPointHandler")]
		public override unsafe float[] GetPoint ()
		{
			const string __id = "getPoint.()[F";

			try {
				// Calls getPoint on the wrapped Java object, whose Java class provides the
				// implementation.
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
				// Copies the Java float array into a new managed float[] and releases the local
				// reference, so changes to the result do not reach Java.
				return (float[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (float));
			} finally {
			}
		}
	}
}
