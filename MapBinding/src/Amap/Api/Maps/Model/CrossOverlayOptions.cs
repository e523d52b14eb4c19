/*
 * Wraps a Java options class so C# can call it. Each managed call looks up the Java method by name
 * and JNI signature in a shared member table, passes its arguments as JNI handles, and turns the
 * returned handle back into a managed wrapper. The two getters read an AVectorCrossAttr and a
 * Bitmap. The two setters send one of those values to Java and return the CrossOverlayOptions that
 * the Java method returns. Each registered method also has a static n_ callback with a lazily
 * cached delegate, so Java code calling that method on a managed subclass reaches the C# override.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using Android.Runtime;
using Java.Interop;

namespace Com.Amap.Api.Maps.Model;

[Register ("com/amap/api/maps/model/CrossOverlayOptions", DoNotGenerateAcw=true)]
public class CrossOverlayOptions : Java.Lang.Object {
	/// <summary>
	/// Shared by every instance, this table resolves and caches Java method IDs for the class named
	/// here; all calls below go through it.
	/// </summary>
	static readonly JniPeerMembers _members = new XAPeerMembers ("com/amap/api/maps/model/CrossOverlayOptions", typeof (CrossOverlayOptions));

	/// <summary>
	/// Raw JNI class handle, taken from the same member table.
	/// </summary>
	internal static IntPtr class_ref {
		get {
			return _members.JniPeerType.PeerReference.Handle;
		}
	}

	[DebuggerBrowsable (DebuggerBrowsableState.Never)]
	[EditorBrowsable (EditorBrowsableState.Never)]
	public override global::Java.Interop.JniPeerMembers JniPeerMembers {
		get { return _members; }
	}

	/// <summary>
	/// Together with ThresholdType, this reports this class's peer type to the Java.Lang.Object
	/// base.
	/// </summary>
	[DebuggerBrowsable (DebuggerBrowsableState.Never)]
	[EditorBrowsable (EditorBrowsableState.Never)]
	protected override IntPtr ThresholdClass {
		get { return _members.JniPeerType.PeerReference.Handle; }
	}

	[DebuggerBrowsable (DebuggerBrowsableState.Never)]
	[EditorBrowsable (EditorBrowsableState.Never)]
	protected override global::System.Type ThresholdType {
		get { return _members.ManagedPeerType; }
	}

	/// <summary>
	/// Used when an existing Java object is wrapped; transfer states whether this wrapper takes
	/// ownership of javaReference.
	/// </summary>
	protected CrossOverlayOptions (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
	{}

	// Metadata.xml XPath constructor reference: path="/api/package[@name='com.amap.api.maps.model']/class[@name='CrossOverlayOptions']/constructor[@name='CrossOverlayOptions' and count(parameter)=0]"
	[Register (".ctor", "()V", "")]
	public unsafe CrossOverlayOptions () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
	{
		// A handle is already present when the object was created from the Java side; creating
		// another Java instance here would orphan it.
		if (Handle != IntPtr.Zero)
			return;

		try {
			// Start allocates the Java object for the runtime type, so a subclass gets its own
			// Java counterpart. SetHandle binds it to this wrapper before Finish completes the ()V
			// construction.
			var __rm = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
			SetHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		} finally {
		}
	}

	/// <summary>
	/// Built on first request through GetGetAttributeHandler, the handler named in the Register
	/// attribute on Attribute, and then reused.
	/// </summary>
	static Delegate? cb_getAttribute;
#pragma warning disable 0169
	static Delegate GetGetAttributeHandler ()
	{
		cb_getAttribute ??= JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetAttribute);
		return cb_getAttribute;
	}

	/// <summary>
	/// Java-to-managed entry point. It finds the wrapper for native__this without taking the
	/// caller's reference, reads the virtual Attribute so any override runs, and returns a fresh
	/// local reference for Java.
	/// </summary>
	static IntPtr n_GetAttribute (IntPtr jnienv, IntPtr native__this)
	{
		var __this = global::Java.Lang.Object.GetObject<Com.Amap.Api.Maps.Model.CrossOverlayOptions> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		return JNIEnv.ToLocalJniHandle (__this.Attribute);
	}
#pragma warning restore 0169

	public virtual unsafe global::Com.Renlera.AE.Gmap.Gloverlay.AVectorCrossAttr? Attribute {
		// Metadata.xml XPath method reference: path="/api/package[@name='com.amap.api.maps.model']/class[@name='CrossOverlayOptions']/method[@name='getAttribute' and count(parameter)=0]"
		[Register ("getAttribute", "()Lcom/renlera/ae/gmap/gloverlay/AVectorCrossAttr;", "GetGetAttributeHandler")]
		get {
			// Method name plus JNI signature is the key the member table uses to find and cache
			// the Java method.
			const string __id = "getAttribute.()Lcom/renlera/ae/gmap/gloverlay/AVectorCrossAttr;";
			try {
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// TransferLocalRef hands the local reference returned by Java to the new wrapper.
				return global::Java.Lang.Object.GetObject<global::Com.Renlera.AE.Gmap.Gloverlay.AVectorCrossAttr> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}
	}

	static Delegate? cb_getRes;
#pragma warning disable 0169
	static Delegate GetGetResHandler ()
	{
		cb_getRes ??= JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetRes);
		return cb_getRes;
	}

	/// <summary>
	/// Same pattern as n_GetAttribute, but for Res.
	/// </summary>
	static IntPtr n_GetRes (IntPtr jnienv, IntPtr native__this)
	{
		var __this = global::Java.Lang.Object.GetObject<Com.Amap.Api.Maps.Model.CrossOverlayOptions> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		return JNIEnv.ToLocalJniHandle (__this.Res);
	}
#pragma warning restore 0169

	public virtual unsafe global::Android.Graphics.Bitmap Res {
		// Metadata.xml XPath method reference: path="/api/package[@name='com.amap.api.maps.model']/class[@name='CrossOverlayOptions']/method[@name='getRes' and count(parameter)=0]"
		[Register ("getRes", "()Landroid/graphics/Bitmap;", "GetGetResHandler")]
		get {
			const string __id = "getRes.()Landroid/graphics/Bitmap;";
			try {
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Android.Graphics.Bitmap> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}
	}

	/// <summary>
	/// Cached handler delegate for setAttribute, created once on first request.
	/// </summary>
	static Delegate? cb_setAttribute_Lcom_renlera_ae_gmap_gloverlay_AVectorCrossAttr_;
#pragma warning disable 0169
	static Delegate GetSetAttribute_Lcom_renlera_ae_gmap_gloverlay_AVectorCrossAttr_Handler ()
	{
		cb_setAttribute_Lcom_renlera_ae_gmap_gloverlay_AVectorCrossAttr_ ??= JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_SetAttribute_Lcom_renlera_ae_gmap_gloverlay_AVectorCrossAttr_);
		return cb_setAttribute_Lcom_renlera_ae_gmap_gloverlay_AVectorCrossAttr_;
	}

	/// <summary>
	/// Both references belong to the Java caller, so the wrappers use DoNotTransfer. The result of
	/// the virtual SetAttribute goes back as a new local reference.
	/// </summary>
	static IntPtr n_SetAttribute_Lcom_renlera_ae_gmap_gloverlay_AVectorCrossAttr_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
	{
		var __this = global::Java.Lang.Object.GetObject<Com.Amap.Api.Maps.Model.CrossOverlayOptions> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		var p0 = global::Java.Lang.Object.GetObject<global::Com.Renlera.AE.Gmap.Gloverlay.AVectorCrossAttr> (native_p0, JniHandleOwnership.DoNotTransfer)!;
		IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.SetAttribute (p0));
		return __ret;
	}
#pragma warning restore 0169

	// Metadata.xml XPath method reference: path="/api/package[@name='com.amap.api.maps.model']/class[@name='CrossOverlayOptions']/method[@name='setAttribute' and count(parameter)=1 and parameter[1][@type='com.renlera.ae.gmap.gloverlay.AVectorCrossAttr']]"
	[Register ("setAttribute", "(Lcom/renlera/ae/gmap/gloverlay/AVectorCrossAttr;)Lcom/amap/api/maps/model/CrossOverlayOptions;", "GetSetAttribute_Lcom_renlera_ae_gmap_gloverlay_AVectorCrossAttr_Handler")]
	public virtual unsafe global::Com.Amap.Api.Maps.Model.CrossOverlayOptions? SetAttribute (global::Com.Renlera.AE.Gmap.Gloverlay.AVectorCrossAttr? p0)
	{
		const string __id = "setAttribute.(Lcom/renlera/ae/gmap/gloverlay/AVectorCrossAttr;)Lcom/amap/api/maps/model/CrossOverlayOptions;";
		try {
			var __args = stackalloc JniArgumentValue [1];
			// A null argument is sent as a zero handle, which Java receives as null.
			__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : p0.Handle);
			// Invoked virtually, so a Java subclass override of setAttribute runs.
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
			return global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.Model.CrossOverlayOptions> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		} finally {
			// Keeps p0 reachable until the Java call has returned, so its handle cannot be
			// released mid-call.
			GC.KeepAlive (p0);
		}
	}

	static Delegate? cb_setRes_Landroid_graphics_Bitmap_;
#pragma warning disable 0169
	static Delegate GetSetRes_Landroid_graphics_Bitmap_Handler ()
	{
		cb_setRes_Landroid_graphics_Bitmap_ ??= JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_SetRes_Landroid_graphics_Bitmap_);
		return cb_setRes_Landroid_graphics_Bitmap_;
	}

	/// <summary>
	/// Callback for setRes; it unwraps the Bitmap without taking ownership and forwards it to the
	/// virtual SetRes.
	/// </summary>
	static IntPtr n_SetRes_Landroid_graphics_Bitmap_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
	{
		var __this = global::Java.Lang.Object.GetObject<Com.Amap.Api.Maps.Model.CrossOverlayOptions> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		var p0 = global::Java.Lang.Object.GetObject<global::Android.Graphics.Bitmap> (native_p0, JniHandleOwnership.DoNotTransfer)!;
		IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.SetRes (p0));
		return __ret;
	}
#pragma warning restore 0169

	// Metadata.xml XPath method reference: path="/api/package[@name='com.amap.api.maps.model']/class[@name='CrossOverlayOptions']/method[@name='setRes' and count(parameter)=1 and parameter[1][@type='android.graphics.Bitmap']]"
	[Register ("setRes", "(Landroid/graphics/Bitmap;)Lcom/amap/api/maps/model/CrossOverlayOptions;", "GetSetRes_Landroid_graphics_Bitmap_Handler")]
	public virtual unsafe global::Com.Amap.Api.Maps.Model.CrossOverlayOptions? SetRes (global::Android.Graphics.Bitmap? p0)
	{
		const string __id = "setRes.(Landroid/graphics/Bitmap;)Lcom/amap/api/maps/model/CrossOverlayOptions;";
		try {
			var __args = stackalloc JniArgumentValue [1];
			// The Bitmap's handle is read through the Java.Lang.Object base type; null becomes a
			// zero handle.
			__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
			return global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.Model.CrossOverlayOptions> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		} finally {
			// As in SetAttribute, this holds the Bitmap wrapper alive for the duration of the Java
			// call.
			GC.KeepAlive (p0);
		}
	}

}
