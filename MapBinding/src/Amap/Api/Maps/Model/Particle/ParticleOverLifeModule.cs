/*
 * Lets C# code drive a Java particle over-life module object through JNI. Each instance wraps a
 * Java object handle, and each of the four setters packs its managed argument into a JNI slot and
 * calls the matching Java method. Each setter also has a static pair: a cached delegate and a
 * native callback. Together they let Java calls reach a C# subclass that overrides the setter. The
 * callback maps the raw Java references back to managed objects and dispatches to the virtual
 * method. All Java member lookups go through the one static _members table built for this class.
 */
using System;
using System.Runtime.CompilerServices;
using Android.Runtime;
using Java.Interop;

namespace Com.Amap.Api.Maps.Model.Particle {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.amap.api.maps.model.particle']/class[@name='ParticleOverLifeModule']"
	[global::Android.Runtime.Register ("com/amap/api/maps/model/particle/ParticleOverLifeModule", DoNotGenerateAcw=true)]
	public class ParticleOverLifeModule : global::Java.Lang.Object {
		/// <summary>
		/// Per-class table of JNI lookups for the Java class named here; the "name.signature"
		/// strings used below are resolved against it.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/amap/api/maps/model/particle/ParticleOverLifeModule", typeof (ParticleOverLifeModule));

		/// <summary>
		/// Raw JNI handle of the Java class; it is internal, so only code in the same assembly can
		/// reach it.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Returning this class's table makes the Java.Lang.Object base use these lookups for this
		/// object.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Together with ThresholdType, reports this binding's Java class and managed type to the
		/// base class.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Used when an existing Java object is wrapped; transfer states whether this wrapper takes
		/// over the incoming JNI reference.
		/// </summary>
		protected ParticleOverLifeModule (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.amap.api.maps.model.particle']/class[@name='ParticleOverLifeModule']/constructor[@name='ParticleOverLifeModule' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe ParticleOverLifeModule () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// If a handle is already set, no second Java object is created.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// GetType() is passed so that a managed subclass is created as its own Java class,
				// not as the base class.
				var __id = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
				// The wrapper takes over the new local reference. The handle is stored before
				// FinishCreateInstance so the Java constructor can already map back to this
				// object.
				SetHandle (__id.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			} finally {
			}
		}

		/// <summary>
		/// Stays null until Java first asks for the setColorGenerate callback.
		/// </summary>
		static Delegate cb_setColorGenerate_Lcom_amap_api_maps_model_particle_ColorGenerate_;
		/// <summary>
		/// Named in the Register attribute of SetColorGenerate; it hands the runtime the native
		/// callback for a managed override.
		/// </summary>
		static Delegate GetSetColorGenerate_Lcom_amap_api_maps_model_particle_ColorGenerate_Handler ()
		{
			// The delegate is created on the first request and reused after that.
			if (cb_setColorGenerate_Lcom_amap_api_maps_model_particle_ColorGenerate_ == null)
				cb_setColorGenerate_Lcom_amap_api_maps_model_particle_ColorGenerate_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetColorGenerate_Lcom_amap_api_maps_model_particle_ColorGenerate_);
			return cb_setColorGenerate_Lcom_amap_api_maps_model_particle_ColorGenerate_;
		}

		/// <summary>
		/// Java calls this with raw references; DoNotTransfer leaves both references owned by the
		/// Java caller.
		/// </summary>
		static void n_SetColorGenerate_Lcom_amap_api_maps_model_particle_ColorGenerate_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			ParticleOverLifeModule __this = global::Java.Lang.Object.GetObject<ParticleOverLifeModule> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The ! only silences nullable warnings; it adds no null check.
			global::Com.Amap.Api.Maps.Model.Particle.ColorGenerate? p0 = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.Model.Particle.ColorGenerate> (native_p0, JniHandleOwnership.DoNotTransfer)!;
			// A virtual call, so a C# subclass override runs.
			__this.SetColorGenerate (p0);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.amap.api.maps.model.particle']/class[@name='ParticleOverLifeModule']/method[@name='setColorGenerate' and count(parameter)=1 and parameter[1][@type='com.amap.api.maps.model.particle.ColorGenerate']]"
		[Register ("setColorGenerate", "(Lcom/amap/api/maps/model/particle/ColorGenerate;)V", "GetSetColorGenerate_Lcom_amap_api_maps_model_particle_ColorGenerate_Handler")]
		public virtual unsafe void SetColorGenerate (global::Com.Amap.Api.Maps.Model.Particle.ColorGenerate? p0)
		{
			try {
				// A single argument slot on the stack, so the call needs no heap allocation.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null argument is passed to Java as a null reference.
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("setColorGenerate.(Lcom/amap/api/maps/model/particle/ColorGenerate;)V", this, __args);
			} finally {
				// Keeps p0 reachable until the Java call returns, so the handle packed into __args
				// stays valid during the call.
				global::System.GC.KeepAlive (p0);
			}
		}

		/// <summary>
		/// Cached callback delegate for setRotateOverLife; it follows the same pattern as
		/// setColorGenerate.
		/// </summary>
		static Delegate cb_setRotateOverLife_Lcom_amap_api_maps_model_particle_RotationOverLife_;
		static Delegate GetSetRotateOverLife_Lcom_amap_api_maps_model_particle_RotationOverLife_Handler ()
		{
			if (cb_setRotateOverLife_Lcom_amap_api_maps_model_particle_RotationOverLife_ == null)
				cb_setRotateOverLife_Lcom_amap_api_maps_model_particle_RotationOverLife_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetRotateOverLife_Lcom_amap_api_maps_model_particle_RotationOverLife_);
			return cb_setRotateOverLife_Lcom_amap_api_maps_model_particle_RotationOverLife_;
		}

		/// <summary>
		/// Maps the Java receiver and its RotationOverLife argument to managed objects, then calls
		/// the virtual setter.
		/// </summary>
		static void n_SetRotateOverLife_Lcom_amap_api_maps_model_particle_RotationOverLife_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			ParticleOverLifeModule __this = global::Java.Lang.Object.GetObject<ParticleOverLifeModule> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Amap.Api.Maps.Model.Particle.RotationOverLife? p0 = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.Model.Particle.RotationOverLife> (native_p0, JniHandleOwnership.DoNotTransfer)!;
			__this.SetRotateOverLife (p0);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.amap.api.maps.model.particle']/class[@name='ParticleOverLifeModule']/method[@name='setRotateOverLife' and count(parameter)=1 and parameter[1][@type='com.amap.api.maps.model.particle.RotationOverLife']]"
		[Register ("setRotateOverLife", "(Lcom/amap/api/maps/model/particle/RotationOverLife;)V", "GetSetRotateOverLife_Lcom_amap_api_maps_model_particle_RotationOverLife_Handler")]
		public virtual unsafe void SetRotateOverLife (global::Com.Amap.Api.Maps.Model.Particle.RotationOverLife? p0)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// Null becomes a Java null reference; otherwise the argument's own handle is
				// passed.
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("setRotateOverLife.(Lcom/amap/api/maps/model/particle/RotationOverLife;)V", this, __args);
			} finally {
				global::System.GC.KeepAlive (p0);
			}
		}

		/// <summary>
		/// Cached callback delegate for setSizeOverLife, created on first request.
		/// </summary>
		static Delegate cb_setSizeOverLife_Lcom_amap_api_maps_model_particle_SizeOverLife_;
		static Delegate GetSetSizeOverLife_Lcom_amap_api_maps_model_particle_SizeOverLife_Handler ()
		{
			if (cb_setSizeOverLife_Lcom_amap_api_maps_model_particle_SizeOverLife_ == null)
				cb_setSizeOverLife_Lcom_amap_api_maps_model_particle_SizeOverLife_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetSizeOverLife_Lcom_amap_api_maps_model_particle_SizeOverLife_);
			return cb_setSizeOverLife_Lcom_amap_api_maps_model_particle_SizeOverLife_;
		}

		/// <summary>
		/// Java entry point for a managed override of SetSizeOverLife.
		/// </summary>
		static void n_SetSizeOverLife_Lcom_amap_api_maps_model_particle_SizeOverLife_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			ParticleOverLifeModule __this = global::Java.Lang.Object.GetObject<ParticleOverLifeModule> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Amap.Api.Maps.Model.Particle.SizeOverLife? p0 = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.Model.Particle.SizeOverLife> (native_p0, JniHandleOwnership.DoNotTransfer)!;
			__this.SetSizeOverLife (p0);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.amap.api.maps.model.particle']/class[@name='ParticleOverLifeModule']/method[@name='setSizeOverLife' and count(parameter)=1 and parameter[1][@type='com.amap.api.maps.model.particle.SizeOverLife']]"
		[Register ("setSizeOverLife", "(Lcom/amap/api/maps/model/particle/SizeOverLife;)V", "GetSetSizeOverLife_Lcom_amap_api_maps_model_particle_SizeOverLife_Handler")]
		public virtual unsafe void SetSizeOverLife (global::Com.Amap.Api.Maps.Model.Particle.SizeOverLife? p0)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				// The "setSizeOverLife.(...)V" key names a method that takes one SizeOverLife and
				// returns void.
				_members.InstanceMethods.InvokeVirtualVoidMethod ("setSizeOverLife.(Lcom/amap/api/maps/model/particle/SizeOverLife;)V", this, __args);
			} finally {
				global::System.GC.KeepAlive (p0);
			}
		}

		/// <summary>
		/// Cached callback for setVelocityOverLife, whose argument type is VelocityGenerate.
		/// </summary>
		static Delegate cb_setVelocityOverLife_Lcom_amap_api_maps_model_particle_VelocityGenerate_;
		static Delegate GetSetVelocityOverLife_Lcom_amap_api_maps_model_particle_VelocityGenerate_Handler ()
		{
			if (cb_setVelocityOverLife_Lcom_amap_api_maps_model_particle_VelocityGenerate_ == null)
				cb_setVelocityOverLife_Lcom_amap_api_maps_model_particle_VelocityGenerate_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetVelocityOverLife_Lcom_amap_api_maps_model_particle_VelocityGenerate_);
			return cb_setVelocityOverLife_Lcom_amap_api_maps_model_particle_VelocityGenerate_;
		}

		/// <summary>
		/// Maps the Java receiver and its VelocityGenerate argument to managed objects, then calls
		/// the virtual setter.
		/// </summary>
		static void n_SetVelocityOverLife_Lcom_amap_api_maps_model_particle_VelocityGenerate_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			ParticleOverLifeModule __this = global::Java.Lang.Object.GetObject<ParticleOverLifeModule> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Amap.Api.Maps.Model.Particle.VelocityGenerate? p0 = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.Model.Particle.VelocityGenerate> (native_p0, JniHandleOwnership.DoNotTransfer)!;
			__this.SetVelocityOverLife (p0);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.amap.api.maps.model.particle']/class[@name='ParticleOverLifeModule']/method[@name='setVelocityOverLife' and count(parameter)=1 and parameter[1][@type='com.amap.api.maps.model.particle.VelocityGenerate']]"
		[Register ("setVelocityOverLife", "(Lcom/amap/api/maps/model/particle/VelocityGenerate;)V", "GetSetVelocityOverLife_Lcom_amap_api_maps_model_particle_VelocityGenerate_Handler")]
		public virtual unsafe void SetVelocityOverLife (global::Com.Amap.Api.Maps.Model.Particle.VelocityGenerate? p0)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("setVelocityOverLife.(Lcom/amap/api/maps/model/particle/VelocityGenerate;)V", this, __args);
			} finally {
				// Keeps the argument alive until the Java call has finished using its handle.
				global::System.GC.KeepAlive (p0);
			}
		}

	}
}
