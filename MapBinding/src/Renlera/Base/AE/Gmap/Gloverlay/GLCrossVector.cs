/*
 * Exposes the Java class GLCrossVector, a subclass of GLOverlay, to managed code, and routes calls
 * in both directions across JNI. Outbound calls pack their arguments into a stack-allocated
 * JniArgumentValue array and dispatch through _members by name and JNI signature. Inbound calls
 * arrive from Java at the static n_ methods, whose delegates are built on first request by the
 * Get…Handler methods named in each Register attribute. The n_ methods rebuild managed objects
 * from raw handles and forward to the virtual managed methods, so a managed subclass override runs
 * when Java invokes that method. AddVectorItem is the only call that copies array contents back
 * after the call.
 */
using System;

using Android.Runtime;
using Java.Interop;

namespace Com.Renlera.Base.AE.Gmap.Gloverlay {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.renlera.base.ae.gmap.gloverlay']/class[@name='GLCrossVector']"
	[global::Android.Runtime.Register ("com/renlera/base/ae/gmap/gloverlay/GLCrossVector", DoNotGenerateAcw=true)]
	public class GLCrossVector : global::Com.Renlera.Base.AE.Gmap.Gloverlay.GLOverlay {

		/// <summary>
		/// Ties the Java class name to this managed type; every method lookup below resolves its
		/// "name.signature" string against this table.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/renlera/base/ae/gmap/gloverlay/GLCrossVector", typeof (GLCrossVector));

		/// <summary>
		/// Hides the base class handle, so code that reads class_ref here gets the GLCrossVector
		/// Java class rather than the GLOverlay one.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Performance", "CA1777:DoNotExposeGenericLists", Justification = "Required to maintain API compatibility.")]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		public override     Java.Interop.JniPeerMembers          JniPeerMembers {
			// Overriding this makes the inherited invocation helpers look up methods on
			// GLCrossVector instead of the base class's member table.
			get { return _members; }
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Performance", "CA1777:DoNotExposeGenericLists", Justification = "Required to maintain API compatibility.")]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override IntPtr        ThresholdClass {
			// The runtime compares an instance's actual type against ThresholdType and
			// ThresholdClass to decide whether a virtual call should be dispatched normally or
			// sent non-virtually to this Java class, which keeps managed overrides from calling
			// themselves in a loop.
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Performance", "CA1777:DoNotExposeGenericLists", Justification = "Required to maintain API compatibility.")]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java object instead of creating one; transfer states whether this
		/// wrapper takes ownership of javaReference or leaves it with the caller.
		/// </summary>
		protected GLCrossVector (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Holds the cached delegate for the Java-to-managed path of addVectorItem; it stays null
		/// until Java first asks for the handler.
		/// </summary>
		static Delegate cb_addVectorItem_Lcom_renlera_ae_gmap_gloverlay_AVectorCrossAttr_arrayBI;
#pragma warning disable 0169
		/// <summary>
		/// Creates the delegate on the first call and returns the same instance afterward, so the
		/// marshalling wrapper is built only once.
		/// </summary>
		static Delegate GetAddVectorItem_Lcom_renlera_ae_gmap_gloverlay_AVectorCrossAttr_arrayBIHandler ()
		{
			if (cb_addVectorItem_Lcom_renlera_ae_gmap_gloverlay_AVectorCrossAttr_arrayBI == null)
				cb_addVectorItem_Lcom_renlera_ae_gmap_gloverlay_AVectorCrossAttr_arrayBI = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLLI_I) n_AddVectorItem_Lcom_renlera_ae_gmap_gloverlay_AVectorCrossAttr_arrayBI);
			return cb_addVectorItem_Lcom_renlera_ae_gmap_gloverlay_AVectorCrossAttr_arrayBI;
		}

		/// <summary>
		/// Entry point when Java calls addVectorItem on an object whose managed type overrides
		/// AddVectorItem.
		/// </summary>
		static int n_AddVectorItem_Lcom_renlera_ae_gmap_gloverlay_AVectorCrossAttr_arrayBI (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, int p2)
		{
			// DoNotTransfer leaves ownership of each incoming reference with the Java caller, so
			// the wrappers built here must not release those handles.
			global::Com.Renlera.Base.AE.Gmap.Gloverlay.GLCrossVector __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.AE.Gmap.Gloverlay.GLCrossVector> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Renlera.AE.Gmap.Gloverlay.AVectorCrossAttr p0 = global::Java.Lang.Object.GetObject<global::Com.Renlera.AE.Gmap.Gloverlay.AVectorCrossAttr> (native_p0, JniHandleOwnership.DoNotTransfer);
			// Copies the Java byte array into a new managed array. The override works on this
			// copy, not on the Java array itself.
			byte[] p1 = (byte[]) JNIEnv.GetArray (native_p1, JniHandleOwnership.DoNotTransfer, typeof (byte));
			int __ret = __this.AddVectorItem (p0, p1, p2);
			// Writes any changes the override made to the bytes back into the Java array, so the
			// Java caller sees them. The write is skipped when the array arrived as null.
			if (p1 != null)
				JNIEnv.CopyArray (p1, native_p1);
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renlera.base.ae.gmap.gloverlay']/class[@name='GLCrossVector']/method[@name='addVectorItem' and count(parameter)=3 and parameter[1][@type='com.renlera.ae.gmap.gloverlay.AVectorCrossAttr'] and parameter[2][@type='byte[]'] and parameter[3][@type='int']]"
		[Register ("addVectorItem", "(Lcom/renlera/ae/gmap/gloverlay/AVectorCrossAttr;[BI)I", "GetAddVectorItem_Lcom_renlera_ae_gmap_gloverlay_AVectorCrossAttr_arrayBIHandler")]
		public virtual unsafe int AddVectorItem (global::Com.Renlera.AE.Gmap.Gloverlay.AVectorCrossAttr? p0, byte[]? p1, int p2)
		{
			// Makes a Java byte array holding a copy of p1. Its handle travels as the second JNI
			// argument.
			IntPtr native_p1 = JNIEnv.NewArray (p1);
			try {
				// The three slots follow the descriptor "(L…AVectorCrossAttr;[BI)I": an object, a
				// byte array and an int, with an int returned.
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				// A null p0 is sent as a zero handle, which Java receives as null.
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				__args [1] = new JniArgumentValue (native_p1);
				__args [2] = new JniArgumentValue (p2);
				// Dispatch goes through the member table, so the Java method runs, or a managed
				// override runs, depending on ThresholdType.
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method ("addVectorItem.(Lcom/renlera/ae/gmap/gloverlay/AVectorCrossAttr;[BI)I", this, __args);
				return __rm;
			} finally {
				if (p1 != null) {
					// Copying back after the call lets bytes that Java changed in its array reach
					// the caller's p1. This runs in finally, so the copy happens even if the call
					// throws.
					JNIEnv.CopyArray (native_p1, p1);
					// Frees the local reference to the temporary Java array. Otherwise it would
					// stay in the thread's local reference table until control returns to Java.
					JNIEnv.DeleteLocalRef (native_p1);
				}
				// Keeps p0 and p1 reachable until the native call has finished, so the garbage
				// collector cannot reclaim them while Java still uses their handles.
				global::System.GC.KeepAlive (p0);
				global::System.GC.KeepAlive (p1);
			}
		}

		static Delegate cb_initTextureCallback_Lcom_renlera_base_ae_gmap_gloverlay_CrossVectorOverlay_Z;
#pragma warning disable 0169
		static Delegate GetInitTextureCallback_Lcom_renlera_base_ae_gmap_gloverlay_CrossVectorOverlay_ZHandler ()
		{
			if (cb_initTextureCallback_Lcom_renlera_base_ae_gmap_gloverlay_CrossVectorOverlay_Z == null)
				cb_initTextureCallback_Lcom_renlera_base_ae_gmap_gloverlay_CrossVectorOverlay_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLZ_V) n_InitTextureCallback_Lcom_renlera_base_ae_gmap_gloverlay_CrossVectorOverlay_Z);
			return cb_initTextureCallback_Lcom_renlera_base_ae_gmap_gloverlay_CrossVectorOverlay_Z;
		}

		/// <summary>
		/// Java-side entry for initTextureCallback; the JNI boolean p1 arrives already converted to
		/// a C# bool.
		/// </summary>
		static void n_InitTextureCallback_Lcom_renlera_base_ae_gmap_gloverlay_CrossVectorOverlay_Z (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, bool p1)
		{
			global::Com.Renlera.Base.AE.Gmap.Gloverlay.GLCrossVector __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.AE.Gmap.Gloverlay.GLCrossVector> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Renlera.Base.AE.Gmap.Gloverlay.CrossVectorOverlay p0 = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.AE.Gmap.Gloverlay.CrossVectorOverlay> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.InitTextureCallback (p0, p1);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renlera.base.ae.gmap.gloverlay']/class[@name='GLCrossVector']/method[@name='initTextureCallback' and count(parameter)=2 and parameter[1][@type='com.renlera.base.ae.gmap.gloverlay.CrossVectorOverlay'] and parameter[2][@type='boolean']]"
		[Register ("initTextureCallback", "(Lcom/renlera/base/ae/gmap/gloverlay/CrossVectorOverlay;Z)V", "GetInitTextureCallback_Lcom_renlera_base_ae_gmap_gloverlay_CrossVectorOverlay_ZHandler")]
		public virtual unsafe void InitTextureCallback (global::Com.Renlera.Base.AE.Gmap.Gloverlay.CrossVectorOverlay? p0, bool p1)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// Only the overlay needs a handle, so p0 is the only object kept alive in finally.
				// A null p0 is passed as a zero handle.
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				__args [1] = new JniArgumentValue (p1);
				// Descriptor "(L…CrossVectorOverlay;Z)V" means one object and one boolean, with no
				// return value.
				_members.InstanceMethods.InvokeVirtualVoidMethod ("initTextureCallback.(Lcom/renlera/base/ae/gmap/gloverlay/CrossVectorOverlay;Z)V", this, __args);
			} finally {
				global::System.GC.KeepAlive (p0);
			}
		}

		/// <summary>
		/// Cached delegate for the inbound setArrowResId path, filled lazily by
		/// GetSetArrowResId_ZIHandler.
		/// </summary>
		static Delegate cb_setArrowResId_ZI;
#pragma warning disable 0169
		static Delegate GetSetArrowResId_ZIHandler ()
		{
			if (cb_setArrowResId_ZI == null)
				cb_setArrowResId_ZI = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZI_V) n_SetArrowResId_ZI);
			return cb_setArrowResId_ZI;
		}

		/// <summary>
		/// Rebuilds the managed wrapper for the Java receiver and forwards both primitive arguments
		/// unchanged.
		/// </summary>
		static void n_SetArrowResId_ZI (IntPtr jnienv, IntPtr native__this, bool p0, int p1)
		{
			global::Com.Renlera.Base.AE.Gmap.Gloverlay.GLCrossVector __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.AE.Gmap.Gloverlay.GLCrossVector> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetArrowResId (p0, p1);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renlera.base.ae.gmap.gloverlay']/class[@name='GLCrossVector']/method[@name='setArrowResId' and count(parameter)=2 and parameter[1][@type='boolean'] and parameter[2][@type='int']]"
		[Register ("setArrowResId", "(ZI)V", "GetSetArrowResId_ZIHandler")]
		public virtual unsafe void SetArrowResId (bool p0, int p1)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (p0);
				__args [1] = new JniArgumentValue (p1);
				// "(ZI)V" means a boolean then an int, with void returned, matching the order of
				// p0 and p1 in __args. The finally block is empty because primitives hold no
				// references that need to be kept alive.
				_members.InstanceMethods.InvokeVirtualVoidMethod ("setArrowResId.(ZI)V", this, __args);
			} finally {
			}
		}

		/// <summary>
		/// Cached delegate for the inbound setBackgroundResId path, filled lazily by
		/// GetSetBackgroundResId_IHandler.
		/// </summary>
		static Delegate cb_setBackgroundResId_I;
#pragma warning disable 0169
		static Delegate GetSetBackgroundResId_IHandler ()
		{
			if (cb_setBackgroundResId_I == null)
				cb_setBackgroundResId_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_V) n_SetBackgroundResId_I);
			return cb_setBackgroundResId_I;
		}

		/// <summary>
		/// Forwards a single int from Java to the virtual SetBackgroundResId, so a managed override
		/// receives it.
		/// </summary>
		static void n_SetBackgroundResId_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Com.Renlera.Base.AE.Gmap.Gloverlay.GLCrossVector __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.AE.Gmap.Gloverlay.GLCrossVector> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetBackgroundResId (p0);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renlera.base.ae.gmap.gloverlay']/class[@name='GLCrossVector']/method[@name='setBackgroundResId' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("setBackgroundResId", "(I)V", "GetSetBackgroundResId_IHandler")]
		public virtual unsafe void SetBackgroundResId (int p0)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (p0);
				// "(I)V" means one int argument and no result. The value is passed to Java as is,
				// with no check on its range.
				_members.InstanceMethods.InvokeVirtualVoidMethod ("setBackgroundResId.(I)V", this, __args);
			} finally {
			}
		}

		/// <summary>
		/// Cached delegate for the inbound setCarResId path, filled lazily by
		/// GetSetCarResId_IHandler.
		/// </summary>
		static Delegate cb_setCarResId_I;
#pragma warning disable 0169
		static Delegate GetSetCarResId_IHandler ()
		{
			if (cb_setCarResId_I == null)
				cb_setCarResId_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_V) n_SetCarResId_I);
			return cb_setCarResId_I;
		}

		/// <summary>
		/// Forwards a single int from Java to the virtual SetCarResId, so a managed override
		/// receives it.
		/// </summary>
		static void n_SetCarResId_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Com.Renlera.Base.AE.Gmap.Gloverlay.GLCrossVector __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.AE.Gmap.Gloverlay.GLCrossVector> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetCarResId (p0);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renlera.base.ae.gmap.gloverlay']/class[@name='GLCrossVector']/method[@name='setCarResId' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("setCarResId", "(I)V", "GetSetCarResId_IHandler")]
		public virtual unsafe void SetCarResId (int p0)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (p0);
				// Same "(I)V" shape as setBackgroundResId; only the method name in the lookup
				// string differs.
				_members.InstanceMethods.InvokeVirtualVoidMethod ("setCarResId.(I)V", this, __args);
			} finally {
			}
		}

	}
}
