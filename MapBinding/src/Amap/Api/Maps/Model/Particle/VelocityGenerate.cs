/*
 * Binds the abstract Java VelocityGenerate class. Three int instance fields of the Java object are
 * exposed as protected properties, and GetX, GetY and GetZ are declared abstract, each returning a
 * float. The field accessors read and write the Java object on every access, using ids of the form
 * name.type, so C# never keeps a copy of a field. Each abstract getter has a delegate that is
 * created when first needed and a static n_ method; Java calls the n_ method, which finds the
 * managed peer and runs its override. VelocityGenerateInvoker is registered to the same Java class
 * and supplies calls back into Java for objects that have no managed subclass.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Amap.Api.Maps.Model.Particle
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.amap.api.maps.model.particle']/class[@name='VelocityGenerate']"
	[global::Android.Runtime.Register ("com/amap/api/maps/model/particle/VelocityGenerate", DoNotGenerateAcw=true)]
	public abstract class VelocityGenerate : global::Java.Lang.Object {
		// Metadata.xml XPath field reference: path="/api/package[@name='com.amap.api.maps.model.particle']/class[@name='VelocityGenerate']/field[@name='TYPE_DEFAULT']"
		[Register ("TYPE_DEFAULT")]
		protected int TypeDefault {
			// Reads the current Java field value each time; nothing is cached on the managed side.
			get {
				// The id is the field name, a dot, and the JNI type code; "I" is Java int, so it
				// must match the Java declaration for the lookup to succeed.
				const string __id = "TYPE_DEFAULT.I";
				int __v = _members.InstanceFields.GetInt32Value (__id, this);
				return __v;
			}
			// Writes straight into the Java object, so a later Java read sees the new value.
			set {
				const string __id = "TYPE_DEFAULT.I";
				try {
					_members.InstanceFields.SetValue (__id, this, value);
				} finally {
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.amap.api.maps.model.particle']/class[@name='VelocityGenerate']/field[@name='TYPE_RANDOMVELOCITYBETWEENTWOCONSTANTS']"
		[Register ("TYPE_RANDOMVELOCITYBETWEENTWOCONSTANTS")]
		protected int TypeRandomvelocitybetweentwoconstants {
			get {
				const string __id = "TYPE_RANDOMVELOCITYBETWEENTWOCONSTANTS.I";
				int __v = _members.InstanceFields.GetInt32Value (__id, this);
				return __v;
			}
			set {
				const string __id = "TYPE_RANDOMVELOCITYBETWEENTWOCONSTANTS.I";
				try {
					_members.InstanceFields.SetValue (__id, this, value);
				} finally {
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.amap.api.maps.model.particle']/class[@name='VelocityGenerate']/field[@name='type']"
		[Register ("type")]
		protected int Type {
			// Same live read and write as the two properties above, but for the Java field named
			// in lowercase "type".
			get {
				const string __id = "type.I";
				int __v = _members.InstanceFields.GetInt32Value (__id, this);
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
		/// Hides the base class_ref with this class's JNI class handle, taken from _members.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Wraps a Java object that already exists; VelocityGenerateInvoker uses this constructor
		/// to adopt Java instances.
		/// </summary>
		protected VelocityGenerate (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// The class is abstract, so this constructor only runs for a concrete managed subclass,
		/// and GetType() below is always that subclass.
		/// </summary>
		[Register (".ctor", "()V", "")]
		public unsafe VelocityGenerate () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Already bound when the Java side created the instance first; continuing would create
			// a second Java object.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// The arguments are null because the ()V signature takes none. SetHandle runs
				// between the two calls so that FinishCreateInstance receives an object that is
				// already bound.
				var __r = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			} finally {
			}
		}

		/// <summary>
		/// Cached delegate for the Java-to-managed getX path; GetGetXHandler creates it on first
		/// use.
		/// </summary>
		static global::System.Delegate? cb_getX;
		#pragma warning disable 0169
		static global::System.Delegate GetGetXHandler ()
		{
			if (cb_getX is null)
				cb_getX = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_F) n_GetX);
			return cb_getX;
		}

		/// <summary>
		/// Java calls this: it resolves the peer without taking ownership and dispatches to the
		/// managed GetX override; the float is returned without conversion.
		/// </summary>
		static float n_GetX (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.Model.Particle.VelocityGenerate> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.GetX ();
		}
		#pragma warning restore 0169

		static global::System.Delegate? cb_getY;
		#pragma warning disable 0169
		static global::System.Delegate GetGetYHandler ()
		{
			if (cb_getY is null)
				cb_getY = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_F) n_GetY);
			return cb_getY;
		}

		/// <summary>
		/// Same dispatch as n_GetX, but for getY.
		/// </summary>
		static float n_GetY (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.Model.Particle.VelocityGenerate> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.GetY ();
		}
		#pragma warning restore 0169

		static global::System.Delegate? cb_getZ;
		#pragma warning disable 0169
		static global::System.Delegate GetGetZHandler ()
		{
			if (cb_getZ is null)
				cb_getZ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_F) n_GetZ);
			return cb_getZ;
		}

		/// <summary>
		/// Same dispatch as n_GetX, but for getZ.
		/// </summary>
		static float n_GetZ (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.Model.Particle.VelocityGenerate> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.GetZ ();
		}
		#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.amap.api.maps.model.particle']/class[@name='VelocityGenerate']/method[@name='getX' and count(parameter)=0]"
		[Register ("getX", "()F", "GetGetXHandler")]
		public abstract float GetX ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.amap.api.maps.model.particle']/class[@name='VelocityGenerate']/method[@name='getY' and count(parameter)=0]"
		[Register ("getY", "()F", "GetGetYHandler")]
		public abstract float GetY ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.amap.api.maps.model.particle']/class[@name='VelocityGenerate']/method[@name='getZ' and count(parameter)=0]"
		[Register ("getZ", "()F", "GetGetZHandler")]
		public abstract float GetZ ();

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			// Gives the base class this type's member table, so its lookups use the
			// VelocityGenerate Java class.
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override IntPtr ThresholdClass {
			// The JNI class handle of VelocityGenerate, read from the same _members table as
			// class_ref.
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Shared by all field and constructor access in this class and keyed by the Java class
		/// name.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/amap/api/maps/model/particle/VelocityGenerate", typeof (VelocityGenerate));
	}
}
