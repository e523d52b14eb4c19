/*
 * Binds the Java BuildingOverlay so that managed code can call it and managed subclasses can
 * override it. Calls out from .NET go through the virtual properties and Destroy, and each one
 * invokes its Java method virtually through _members by a name-and-signature string. Calls in from
 * Java take the reverse path. Each Register attribute names a Get…Handler method that lazily
 * builds and caches a delegate to a static n_… method. That method finds the managed peer for the
 * Java this and forwards to the virtual member, so an override runs. The nested
 * BuildingOverlayTotalOptions reads and writes two Java instance fields directly and is
 * constructed with its enclosing overlay.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using Android.Runtime;
using Java.Interop;

namespace Com.Amap.Api.Maps.Model {
	/// <java-name>com/amap/api/maps/model/BuildingOverlay</java-name>
	[global::Android.Runtime.Register ("com/amap/api/maps/model/BuildingOverlay", DoNotGenerateAcw=true)]
	public class BuildingOverlay : global::Com.Amap.Api.Maps.Model.BaseOverlay {
		/// <summary>
		/// This cached delegate is shared by all instances: it is built on first request and reused
		/// for every later registration.
		/// </summary>
		static global::System.Delegate cb_getCustomOptions;
#pragma warning disable 0169
		/// <summary>
		/// The Register attribute on the CustomOptions getter names this method, and the runtime
		/// finds it by that name when it registers native methods for a managed subclass, not
		/// through a direct call.
		/// </summary>
		static global::System.Delegate GetGetCustomOptionsHandler ()
		{
			// Creates the delegate only while the cache is empty. CreateDelegate wraps
			// n_GetCustomOptions so that a managed exception is handled by the JNI wrapper instead
			// of unwinding into Java.
			if (cb_getCustomOptions == null)
				cb_getCustomOptions = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetCustomOptions);
			return cb_getCustomOptions;
		}

		/// <summary>
		/// Runs when Java calls getCustomOptions on an object that has a managed peer. GetObject
		/// finds that peer without taking ownership, because native__this belongs to the Java
		/// caller. The virtual getter is then read, and its list is converted to a local reference
		/// that Java receives as the return value.
		/// </summary>
		static IntPtr n_GetCustomOptions (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Amap.Api.Maps.Model.BuildingOverlay __this = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.Model.BuildingOverlay> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The new local reference is Java's return value, so it is not deleted here.
			return global::Android.Runtime.JavaList<global::Com.Amap.Api.Maps.Model.BuildingOverlayOptions>.ToLocalJniHandle (__this.CustomOptions);
		}
#pragma warning restore 0169

		static global::System.Delegate cb_setCustomOptions_Ljava_util_List_;
#pragma warning disable 0169
		static global::System.Delegate GetSetCustomOptions_Ljava_util_List_Handler ()
		{
			// Uses the same lazy check-then-create caching as the getter handler above, typed for
			// a void method taking one object.
			if (cb_setCustomOptions_Ljava_util_List_ == null)
				cb_setCustomOptions_Ljava_util_List_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetCustomOptions_Ljava_util_List_);
			return cb_setCustomOptions_Ljava_util_List_;
		}

		/// <summary>
		/// Wraps the incoming Java list with DoNotTransfer, since the caller still owns native_p0,
		/// then assigns it through the virtual setter so an override sees it.
		/// </summary>
		static void n_SetCustomOptions_Ljava_util_List_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Amap.Api.Maps.Model.BuildingOverlay __this = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.Model.BuildingOverlay> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::System.Collections.Generic.IList<global::Com.Amap.Api.Maps.Model.BuildingOverlayOptions> p0 = global::Android.Runtime.JavaList<global::Com.Amap.Api.Maps.Model.BuildingOverlayOptions>.FromJniHandle (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.CustomOptions = p0;
		}
#pragma warning restore 0169

		static global::System.Delegate cb_getDefaultOptions;
#pragma warning disable 0169
		static global::System.Delegate GetGetDefaultOptionsHandler ()
		{
			// This delegate is built once, on the first request, and then cached.
			if (cb_getDefaultOptions == null)
				cb_getDefaultOptions = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetDefaultOptions);
			return cb_getDefaultOptions;
		}

		/// <summary>
		/// Reads the virtual DefaultOptions and gives Java a fresh local reference, so the managed
		/// wrapper keeps its own.
		/// </summary>
		static IntPtr n_GetDefaultOptions (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Amap.Api.Maps.Model.BuildingOverlay __this = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.Model.BuildingOverlay> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle( __this.DefaultOptions);
		}
#pragma warning restore 0169

		static global::System.Delegate cb_setDefaultOptions_Lcom_amap_api_maps_model_BuildingOverlayOptions_;
#pragma warning disable 0169
		static global::System.Delegate GetSetDefaultOptions_Lcom_amap_api_maps_model_BuildingOverlayOptions_Handler ()
		{
			if (cb_setDefaultOptions_Lcom_amap_api_maps_model_BuildingOverlayOptions_ == null)
				cb_setDefaultOptions_Lcom_amap_api_maps_model_BuildingOverlayOptions_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetDefaultOptions_Lcom_amap_api_maps_model_BuildingOverlayOptions_);
			return cb_setDefaultOptions_Lcom_amap_api_maps_model_BuildingOverlayOptions_;
		}

		/// <summary>
		/// Borrows both the Java this and the options argument without taking ownership, then
		/// passes the options to the virtual setter.
		/// </summary>
		static void n_SetDefaultOptions_Lcom_amap_api_maps_model_BuildingOverlayOptions_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Amap.Api.Maps.Model.BuildingOverlay __this = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.Model.BuildingOverlay> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Amap.Api.Maps.Model.BuildingOverlayOptions p0 = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.Model.BuildingOverlayOptions> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.DefaultOptions = p0;
		}
#pragma warning restore 0169

		static global::System.Delegate cb_getId;
#pragma warning disable 0169
		static global::System.Delegate GetGetIdHandler ()
		{
			// Caches the delegate that serves Java calls to getId.
			if (cb_getId == null)
				cb_getId = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetId);
			return cb_getId;
		}

		/// <summary>
		/// Converts the managed Id into a new Java string whose local reference becomes the return
		/// value, so it is left for Java rather than deleted.
		/// </summary>
		static IntPtr n_GetId (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Amap.Api.Maps.Model.BuildingOverlay __this = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.Model.BuildingOverlay> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.Id);
		}
#pragma warning restore 0169

		static global::System.Delegate cb_isVisible;
#pragma warning disable 0169
		static global::System.Delegate GetIsVisibleHandler ()
		{
			if (cb_isVisible == null)
				cb_isVisible = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsVisible);
			return cb_isVisible;
		}

		/// <summary>
		/// A boolean crosses JNI as a plain value, so the getter's result is returned directly,
		/// with no handle to manage.
		/// </summary>
		static bool n_IsVisible (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Amap.Api.Maps.Model.BuildingOverlay __this = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.Model.BuildingOverlay> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.Visible;
		}
#pragma warning restore 0169

		static global::System.Delegate cb_setVisible_Z;
#pragma warning disable 0169
		static global::System.Delegate GetSetVisible_ZHandler ()
		{
			if (cb_setVisible_Z == null)
				cb_setVisible_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_SetVisible_Z);
			return cb_setVisible_Z;
		}

		/// <summary>
		/// Forwards Java's setVisible(boolean) to the virtual Visible setter.
		/// </summary>
		static void n_SetVisible_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Com.Amap.Api.Maps.Model.BuildingOverlay __this = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.Model.BuildingOverlay> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Visible = p0;
		}
#pragma warning restore 0169

		static global::System.Delegate cb_getZIndex;
#pragma warning disable 0169
		static global::System.Delegate GetGetZIndexHandler ()
		{
			if (cb_getZIndex == null)
				cb_getZIndex = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_F) n_GetZIndex);
			return cb_getZIndex;
		}

		/// <summary>
		/// A float also crosses as a value; the virtual ZIndex getter's result is returned
		/// unchanged.
		/// </summary>
		static float n_GetZIndex (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Amap.Api.Maps.Model.BuildingOverlay __this = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.Model.BuildingOverlay> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.ZIndex;
		}
#pragma warning restore 0169

		static global::System.Delegate cb_setZIndex_F;
#pragma warning disable 0169
		static global::System.Delegate GetSetZIndex_FHandler ()
		{
			if (cb_setZIndex_F == null)
				cb_setZIndex_F = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPF_V) n_SetZIndex_F);
			return cb_setZIndex_F;
		}

		/// <summary>
		/// Forwards the float from Java to the virtual ZIndex setter; this wrapper does no range
		/// check on it.
		/// </summary>
		static void n_SetZIndex_F (IntPtr jnienv, IntPtr native__this, float p0)
		{
			global::Com.Amap.Api.Maps.Model.BuildingOverlay __this = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.Model.BuildingOverlay> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.ZIndex = p0;
		}
#pragma warning restore 0169

		static global::System.Delegate cb_destroy;
#pragma warning disable 0169
		static global::System.Delegate GetDestroyHandler ()
		{
			if (cb_destroy == null)
				cb_destroy = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_Destroy);
			return cb_destroy;
		}

		/// <summary>
		/// Forwards Java's destroy() to the virtual Destroy, so a managed override runs when Java
		/// destroys the overlay.
		/// </summary>
		static void n_Destroy (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Amap.Api.Maps.Model.BuildingOverlay __this = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.Model.BuildingOverlay> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Destroy ();
		}
#pragma warning restore 0169

		/// <summary>
		/// Resolves the JNI class handle from _members on every access.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Exposes the member table that every outgoing call below uses.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// With ThresholdType, this identifies this binding's Java class and managed type, so the
		/// runtime can tell an instance of exactly this type from a managed subclass when it
		/// dispatches virtual calls.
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
		/// This is the only constructor here: it wraps an existing Java BuildingOverlay reference,
		/// so managed code gets instances from Java or by subclassing.
		/// </summary>
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected BuildingOverlay (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Pairs the JNI class name with the managed type; every InvokeVirtual call and handler
		/// lookup in this class depends on it.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/amap/api/maps/model/BuildingOverlay", typeof (global::Com.Amap.Api.Maps.Model.BuildingOverlay));
		/// <summary>
		/// The getter and setter are both virtual and are linked to the handler methods above, so
		/// an override is reached from .NET directly and from Java through the n_ methods.
		/// </summary>
		public virtual unsafe global::System.Collections.Generic.IList<global::Com.Amap.Api.Maps.Model.BuildingOverlayOptions> CustomOptions {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.amap.api.maps.model']/class[@name='BuildingOverlay']/method[@name='getCustomOptions' and count(parameter)=0]"
			[Register ("getCustomOptions", "()Ljava/util/List;", "GetGetCustomOptionsHandler")]
			get {
				try {
					// A virtual Java call, so if the Java object overrides getCustomOptions, that
					// override runs.
					JniObjectReference __ret = _members.InstanceMethods.InvokeVirtualObjectMethod ("getCustomOptions.()Ljava/util/List;", this, null);
					// FromJniHandle takes ownership of the returned local reference and presents
					// the Java list as IList<BuildingOverlayOptions>.
					return global::Android.Runtime.JavaList<global::Com.Amap.Api.Maps.Model.BuildingOverlayOptions>.FromJniHandle (__ret.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='com.amap.api.maps.model']/class[@name='BuildingOverlay']/method[@name='setCustomOptions' and count(parameter)=1 and parameter[1][@type='java.util.List&lt;com.amap.api.maps.model.BuildingOverlayOptions&gt;']]"
			[Register ("setCustomOptions", "(Ljava/util/List;)V", "GetSetCustomOptions_Ljava_util_List_Handler")]
			set {
				// Turns the managed list into a Java list local reference for the duration of the
				// call.
				IntPtr native_value = Android.Runtime.JavaList<global::Com.Amap.Api.Maps.Model.BuildingOverlayOptions>.ToLocalJniHandle (value);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_value);
					_members.InstanceMethods.InvokeVirtualVoidMethod ("setCustomOptions.(Ljava/util/List;)V", this, __args);
				} finally {
					// Deleting the local reference in finally keeps it from leaking when
					// setCustomOptions throws; KeepAlive holds value until this point.
					JNIEnv.DeleteLocalRef (native_value);
					GC.KeepAlive (value);
				}
			}
		}

		public virtual unsafe global::Com.Amap.Api.Maps.Model.BuildingOverlayOptions DefaultOptions {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.amap.api.maps.model']/class[@name='BuildingOverlay']/method[@name='getDefaultOptions' and count(parameter)=0]"
			[Register ("getDefaultOptions", "()Lcom/amap/api/maps/model/BuildingOverlayOptions;", "GetGetDefaultOptionsHandler")]
			get {
				try {
					// Invokes getDefaultOptions virtually and wraps the returned local reference,
					// which the wrapper then owns.
					JniObjectReference __ret = _members.InstanceMethods.InvokeVirtualObjectMethod ("getDefaultOptions.()Lcom/amap/api/maps/model/BuildingOverlayOptions;", this, null);
					return global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.Model.BuildingOverlayOptions> (__ret.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='com.amap.api.maps.model']/class[@name='BuildingOverlay']/method[@name='setDefaultOptions' and count(parameter)=1 and parameter[1][@type='com.amap.api.maps.model.BuildingOverlayOptions']]"
			[Register ("setDefaultOptions", "(Lcom/amap/api/maps/model/BuildingOverlayOptions;)V", "GetSetDefaultOptions_Lcom_amap_api_maps_model_BuildingOverlayOptions_Handler")]
			set {
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// A null value becomes a Java null; otherwise only the raw handle is passed,
					// which is why GC.KeepAlive below keeps the wrapper alive until the call ends.
					__args [0] = new JniArgumentValue ((value == null) ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
					_members.InstanceMethods.InvokeVirtualVoidMethod ("setDefaultOptions.(Lcom/amap/api/maps/model/BuildingOverlayOptions;)V", this, __args);
				} finally {
					GC.KeepAlive (value);
				}
			}
		}

		/// <summary>
		/// Read-only here: there is no setter, and no Java setId is bound.
		/// </summary>
		public virtual unsafe string Id {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.amap.api.maps.model']/class[@name='BuildingOverlay']/method[@name='getId' and count(parameter)=0]"
			[Register ("getId", "()Ljava/lang/String;", "GetGetIdHandler")]
			get {
				try {
					JniObjectReference __ret = _members.InstanceMethods.InvokeVirtualObjectMethod ("getId.()Ljava/lang/String;", this, null);
					// GetString converts the Java string and releases the local reference it was
					// given.
					return JNIEnv.GetString (__ret.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		public virtual unsafe bool Visible {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.amap.api.maps.model']/class[@name='BuildingOverlay']/method[@name='isVisible' and count(parameter)=0]"
			[Register ("isVisible", "()Z", "GetIsVisibleHandler")]
			get {
				try {
					 // Asks Java on every read; the managed side caches no visibility state.
					 bool __ret = _members.InstanceMethods.InvokeVirtualBooleanMethod ("isVisible.()Z", this, null);
					return __ret;
				} finally {
				}
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='com.amap.api.maps.model']/class[@name='BuildingOverlay']/method[@name='setVisible' and count(parameter)=1 and parameter[1][@type='boolean']]"
			[Register ("setVisible", "(Z)V", "GetSetVisible_ZHandler")]
			set {
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (value);
					// The bool goes into the argument slot as a JNI boolean value.
					_members.InstanceMethods.InvokeVirtualVoidMethod ("setVisible.(Z)V", this, __args);
				} finally {
				}
			}
		}

		public virtual unsafe float ZIndex {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.amap.api.maps.model']/class[@name='BuildingOverlay']/method[@name='getZIndex' and count(parameter)=0]"
			[Register ("getZIndex", "()F", "GetGetZIndexHandler")]
			get {
				try {
					 // Returns the Java float as is, read fresh from Java on each access.
					 float __ret = _members.InstanceMethods.InvokeVirtualSingleMethod ("getZIndex.()F", this, null);
					return __ret;
				} finally {
				}
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='com.amap.api.maps.model']/class[@name='BuildingOverlay']/method[@name='setZIndex' and count(parameter)=1 and parameter[1][@type='float']]"
			[Register ("setZIndex", "(F)V", "GetSetZIndex_FHandler")]
			set {
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (value);
					// The new z-index is passed to Java unchanged.
					_members.InstanceMethods.InvokeVirtualVoidMethod ("setZIndex.(F)V", this, __args);
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.amap.api.maps.model']/class[@name='BuildingOverlay']/method[@name='destroy' and count(parameter)=0]"
		[Register ("destroy", "()V", "GetDestroyHandler")]
		public virtual unsafe void Destroy ()
		{
			// Invokes destroy() on the Java object only; the managed wrapper is not disposed here,
			// so its Handle stays set.
			try {
				_members.InstanceMethods.InvokeVirtualVoidMethod ("destroy.()V", this, null);
			} finally {
			}
		}
		
		/// <java-name>com/amap/api/maps/model/BuildingOverlay$BuildingOverlayTotalOptions</java-name>
		[global::Android.Runtime.Register ("com/amap/api/maps/model/BuildingOverlay$BuildingOverlayTotalOptions", DoNotGenerateAcw=true)]
		protected internal class BuildingOverlayTotalOptions : global::Com.Amap.Api.Maps.Model.BaseOptions {
			/// <summary>
			/// This nested wrapper binds the Java inner class
			/// BuildingOverlay$BuildingOverlayTotalOptions and, like the outer class, resolves its
			/// members through its own _members table.
			/// </summary>
			internal static new IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			/// <summary>
			/// Returns the nested class's own table, not the outer class's.
			/// </summary>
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
			/// Wraps an existing Java instance of the inner class that the runtime hands over.
			/// </summary>
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
			protected BuildingOverlayTotalOptions (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			/// <summary>
			/// Uses the $-separated JNI name of the inner class, mapped to this nested managed
			/// type.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/amap/api/maps/model/BuildingOverlay$BuildingOverlayTotalOptions", typeof (global::Com.Amap.Api.Maps.Model.BuildingOverlay.BuildingOverlayTotalOptions));
			// Metadata.xml XPath field reference: path="/api/package[@name='com.amap.api.maps.model']/class[@name='BuildingOverlay.BuildingOverlayTotalOptions']/field[@name='allOptionList']"
			[Register ("allOptionList")]
			public global::System.Collections.IList AllOptionList {
				// Reads the Java field directly rather than through a method. GetObjectValue
				// returns a local reference, and FromJniHandle takes it over to give an untyped
				// IList.
				get {
					return global::Android.Runtime.JavaList.FromJniHandle (_members.InstanceFields.GetObjectValue ("allOptionList.Ljava/util/List;", this).Handle, JniHandleOwnership.TransferLocalRef);
				}
				set {
					// Converts value into a Java list, stores it in the field, then deletes the
					// local reference. The field holds its own reference to the list, so deleting
					// the local one does not clear it.
					IntPtr native_value = Android.Runtime.JavaList.ToLocalJniHandle (value);
					try {
						_members.InstanceFields.SetValue ("allOptionList.Ljava/util/List;", this, new JniObjectReference (native_value));
					} finally {
						JNIEnv.DeleteLocalRef (native_value);
					}
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.amap.api.maps.model']/class[@name='BuildingOverlay.BuildingOverlayTotalOptions']/field[@name='isVisible']"
			[Register ("isVisible")]
			public bool IsVisible {
				get {
					 // Reads the Java boolean field isVisible directly; it is a separate member
					 // from the outer overlay's Visible, which calls the isVisible() method.
					 bool __ret = _members.InstanceFields.GetBooleanValue ("isVisible.Z", this);
					return __ret;
				}
				set {
					// Writes the field with no Java method call, so no Java-side setter logic
					// runs.
					_members.InstanceFields.SetValue ("isVisible.Z", this, value);
				}
			}

			// Metadata.xml XPath constructor reference: path="/api/package[@name='com.amap.api.maps.model']/class[@name='BuildingOverlay.BuildingOverlayTotalOptions']/constructor[@name='BuildingOverlay.BuildingOverlayTotalOptions' and count(parameter)=1 and parameter[1][@type='com.amap.api.maps.model.BuildingOverlay']]"
			[Register (".ctor", "(Lcom/amap/api/maps/model/BuildingOverlay;)V", "")]
			public unsafe BuildingOverlayTotalOptions (global::Com.Amap.Api.Maps.Model.BuildingOverlay __self) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// This is built before the Handle check. For an instance of exactly this type,
				// DeclaringType is BuildingOverlay, which gives
				// "(Lcom/amap/api/maps/model/BuildingOverlay;)V", the inner-class constructor that
				// takes its enclosing object.
				string __id = "(L" + global::Android.Runtime.JNIEnv.GetJniName (GetType ().DeclaringType) + ";)V";
				// If a Java object is already attached, no second one is created.
				if (Handle != IntPtr.Zero)
					return;

				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// __self becomes the enclosing-instance argument; a null overlay is passed as
					// a Java null.
					__args [0] = new JniArgumentValue ((__self == null) ? IntPtr.Zero : ((global::Java.Lang.Object) __self).Handle);
					// Uses the same start, bind, finish sequence as the factory's constructor,
					// passing the built signature and the argument array to both ends.
					JniObjectReference o = _members.InstanceMethods.StartCreateInstance (__id, GetType (), __args);
					SetHandle (o.Handle, JniHandleOwnership.TransferLocalRef);
					_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
				} finally {
					// Keeps __self alive until both construction steps have used its raw handle.
					GC.KeepAlive (__self);
				}
			}

		}

	}
}
