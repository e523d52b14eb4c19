/*
 * Provides integer codes for particle types and a static call that asks the Java library for
 * default particle overlay options for one code. DefaultOptions reads no instance state: it calls
 * the Java static method through the class's JNI table and wraps the Java list it returns. The
 * constructor creates a plain Java object with no arguments.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Amap.Api.Maps.Model.Particle {
	[Register ("com/amap/api/maps/model/particle/ParticleOverlayOptionsFactory", DoNotGenerateAcw=true)]
	public class ParticleOverlayOptionsFactory : global::Java.Lang.Object {
		// Metadata.xml XPath field reference: path="/api/package[@name='com.amap.api.maps.model.particle']/class[@name='ParticleOverlayOptionsFactory']/field[@name='PARTICLE_TYPE_HAZE']"
		[Register ("PARTICLE_TYPE_HAZE")]
		public const /*int*/ int ParticleTypeHaze = (int) 3;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.amap.api.maps.model.particle']/class[@name='ParticleOverlayOptionsFactory']/field[@name='PARTICLE_TYPE_RAIN']"
		[Register ("PARTICLE_TYPE_RAIN")]
		public const /*int*/ int ParticleTypeRain = (int) 1;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.amap.api.maps.model.particle']/class[@name='ParticleOverlayOptionsFactory']/field[@name='PARTICLE_TYPE_SNOWY']"
		[Register ("PARTICLE_TYPE_SNOWY")]
		public const /*int*/ int ParticleTypeSnowy = (int) 2;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.amap.api.maps.model.particle']/class[@name='ParticleOverlayOptionsFactory']/field[@name='PARTICLE_TYPE_SUNNY']"
		[Register ("PARTICLE_TYPE_SUNNY")]
		public const /*int*/ int ParticleTypeSunny = (int) 0;
		/// <summary>
		/// JNI lookup table for the Java factory class, used by both the constructor and the static
		/// method.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/amap/api/maps/model/particle/ParticleOverlayOptionsFactory", typeof (ParticleOverlayOptionsFactory));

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

		protected ParticleOverlayOptionsFactory (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.amap.api.maps.model.particle']/class[@name='ParticleOverlayOptionsFactory']/constructor[@name='ParticleOverlayOptionsFactory' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe ParticleOverlayOptionsFactory () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// If a handle is already set, no second Java object is created.
			if (Handle != IntPtr.Zero)
				return;

			try {
				var __id = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
				// The wrapper takes over the new local reference before the Java constructor
				// finishes.
				SetHandle (__id.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.amap.api.maps.model.particle']/class[@name='ParticleOverlayOptionsFactory']/method[@name='defaultOptions' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("defaultOptions", "(I)Ljava/util/List;", "")]
		public static unsafe global::System.Collections.Generic.IList<global::Com.Amap.Api.Maps.Model.Particle.ParticleOverlayOptions> DefaultOptions (int p0)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The int is passed to Java unchanged, with no range check here; for example
				// ParticleTypeRain sends 1.
				__args [0] = new JniArgumentValue (p0);
				// A static call, so no receiver is passed; the result is a local reference to a
				// java.util.List.
				var __rm = _members.StaticMethods.InvokeObjectMethod ("defaultOptions.(I)Ljava/util/List;", __args);
				// Wraps the Java list and takes over its local reference; the list is not copied,
				// so reads and writes go to the Java list.
				return global::Android.Runtime.JavaList<global::Com.Amap.Api.Maps.Model.Particle.ParticleOverlayOptions>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}
	}
}
