/*
 * Wraps a Java animation over one float. Managed code reads its start, end and current values,
 * sets them with SetAnimationValue, and calls Reset and DoAnimation; DoAnimation overrides the
 * parent animation's method. Every managed member invokes the Java method with the same name and
 * JNI descriptor through the shared _members table. Each Get…Handler and n_ pair carries Java
 * calls back into a managed subclass override. DoAnimation is the only member that passes a Java
 * object. It therefore converts between wrapper and handle in both directions and keeps its
 * argument alive for the length of the call.
 */
using System;
using System.Runtime.CompilerServices;
using Android.Runtime;
using Java.Interop;

namespace Com.Renlera.Base.AE.Gmap.Glanimation {
	/// <summary>
	/// Bound to its Java class by JNI name and derived from the abstract animation binding; no Java
	/// class is emitted for this type.
	/// </summary>
	[Register ("com/renlera/base/ae/gmap/glanimation/AdglAnimation1V", DoNotGenerateAcw=true)]
	public class AdglAnimation1V : global::Com.Renlera.Base.AE.Gmap.Glanimation.AbstractAdglAnimation {
		/// <summary>
		/// Lookup table for this class's Java methods, used by every call below.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/renlera/base/ae/gmap/glanimation/AdglAnimation1V", typeof (AdglAnimation1V));

		/// <summary>
		/// Handler delegates; each is null until its Get…Handler first runs, and is reused after
		/// that.
		/// </summary>
		static Delegate cb_getCurValue;
		static Delegate cb_getEndValue;
		static Delegate cb_getStartValue;
		static Delegate cb_doAnimation_Ljava_lang_Object_;
		static Delegate cb_reset;
		static Delegate cb_setAnimationValue_FFI;

		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.DebuggerBrowsableAttribute (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsableAttribute (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsableAttribute (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsableAttribute (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsableAttribute (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsableAttribute (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps a Java object that already exists; transfer decides whether the wrapper takes over
		/// the given reference.
		/// </summary>
		protected AdglAnimation1V (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{}

		/// <summary>
		/// The only public constructor: it needs one int, which is passed to the Java constructor
		/// with descriptor (I)V.
		/// </summary>
		[Register (".ctor", "(I)V", "")]
		public unsafe AdglAnimation1V (int p0) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Returns early when a Java object is already attached, so no second one is created.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			try {
				// The int goes into a single stack slot. The same array is passed to both creation
				// steps, which must agree on (I)V.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (p0);
				JniObjectReference o;
				o = _members.InstanceMethods.StartCreateInstance ("(I)V", this.GetType (), __args);
				// From here the wrapper owns the new Java object's local reference.
				SetHandle (o.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(I)V", this, __args);
			} finally {
			}
		}

		public virtual unsafe float CurValue {
			[Register ("getCurValue", "()F", "GetGetCurValueHandler")]
			get {
				try {
					// ()F returns a float. CurValue, EndValue and StartValue have no managed
					// setter; SetAnimationValue is the class's only value setter.
					float __ret = _members.InstanceMethods.InvokeVirtualSingleMethod ("getCurValue.()F", this, null);
					return __ret;
				} finally {
				}
			}
		}

		static Delegate GetGetCurValueHandler ()
		{
			if (cb_getCurValue == null)
				cb_getCurValue = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_F) n_GetCurValue);
			return cb_getCurValue;
		}

		static float n_GetCurValue (IntPtr jnienv, IntPtr native__this)
		{
			// Resolves the managed peer of the Java this and reads the virtual property, so a
			// subclass override answers Java's getCurValue.
			global::Com.Renlera.Base.AE.Gmap.Glanimation.AdglAnimation1V __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.AE.Gmap.Glanimation.AdglAnimation1V> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.CurValue;
		}

		public virtual unsafe float EndValue {
			[Register ("getEndValue", "()F", "GetGetEndValueHandler")]
			get {
				try {
					float __ret = _members.InstanceMethods.InvokeVirtualSingleMethod ("getEndValue.()F", this, null);
					return __ret;
				} finally {
				}
			}
		}

		static Delegate GetGetEndValueHandler ()
		{
			if (cb_getEndValue == null)
				cb_getEndValue = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_F) n_GetEndValue);
			return cb_getEndValue;
		}

		static float n_GetEndValue (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Renlera.Base.AE.Gmap.Glanimation.AdglAnimation1V __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.AE.Gmap.Glanimation.AdglAnimation1V> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.EndValue;
		}

		public virtual unsafe float StartValue {
			[Register ("getStartValue", "()F", "GetGetStartValueHandler")]
			get {
				try {
					float __ret = _members.InstanceMethods.InvokeVirtualSingleMethod ("getStartValue.()F", this, null);
					return __ret;
				} finally {
				}
			}
		}

		static Delegate GetGetStartValueHandler ()
		{
			if (cb_getStartValue == null)
				cb_getStartValue = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_F) n_GetStartValue);
			return cb_getStartValue;
		}

		static float n_GetStartValue (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Renlera.Base.AE.Gmap.Glanimation.AdglAnimation1V __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.AE.Gmap.Glanimation.AdglAnimation1V> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.StartValue;
		}

		/// <summary>
		/// Overrides the parent's DoAnimation. The Java parameter type is Object, so any
		/// Java.Lang.Object or null may be passed.
		/// </summary>
		[Register ("doAnimation", "(Ljava/lang/Object;)V", "GetDoAnimation_Ljava_lang_Object_Handler")]
		public override unsafe void DoAnimation (global::Java.Lang.Object p0)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null argument becomes a zero handle, which Java sees as null; otherwise the
				// wrapper's JNI handle is passed.
				__args [0] = new JniArgumentValue (((object) p0) == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("doAnimation.(Ljava/lang/Object;)V", this, __args);
			} finally {
				// Keeps p0 reachable until the Java call returns, so collection cannot release its
				// handle while Java is still using it.
				global::System.GC.KeepAlive (p0);
			}
		}

		static Delegate GetDoAnimation_Ljava_lang_Object_Handler ()
		{
			if (cb_doAnimation_Ljava_lang_Object_ == null)
				cb_doAnimation_Ljava_lang_Object_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_DoAnimation_Ljava_lang_Object_);
			return cb_doAnimation_Ljava_lang_Object_;
		}

		static void n_DoAnimation_Ljava_lang_Object_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Renlera.Base.AE.Gmap.Glanimation.AdglAnimation1V __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.AE.Gmap.Glanimation.AdglAnimation1V> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Turns Java's argument back into a managed wrapper without taking its reference; the
			// result is null when Java passed null.
			global::Java.Lang.Object? p0 = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.DoAnimation (p0);
		}

		[Register ("reset", "()V", "GetResetHandler")]
		public virtual unsafe void Reset ()
		{
			try {
				// ()V takes no arguments and returns nothing.
				_members.InstanceMethods.InvokeVirtualVoidMethod ("reset.()V", this, null);
			} finally {
			}
		}

		static Delegate GetResetHandler ()
		{
			if (cb_reset == null)
				cb_reset = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_Reset);
			return cb_reset;
		}

		static void n_Reset (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Renlera.Base.AE.Gmap.Glanimation.AdglAnimation1V __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.AE.Gmap.Glanimation.AdglAnimation1V> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.Reset ();
		}

		/// <summary>
		/// Descriptor (FFI)V means two floats, then an int, and nothing returned.
		/// </summary>
		[Register ("setAnimationValue", "(FFI)V", "GetSetAnimationValue_FFIHandler")]
		public virtual unsafe void SetAnimationValue (float p0, float p1, int p2)
		{
			try {
				// Slots follow the descriptor order. SetAnimationValue(0f, 1f, 300) puts 0f in
				// slot 0, 1f in slot 1 and 300 in slot 2.
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (p0);
				__args [1] = new JniArgumentValue (p1);
				__args [2] = new JniArgumentValue (p2);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("setAnimationValue.(FFI)V", this, __args);
			} finally {
			}
		}

		static Delegate GetSetAnimationValue_FFIHandler ()
		{
			if (cb_setAnimationValue_FFI == null)
				cb_setAnimationValue_FFI = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPFFI_V) n_SetAnimationValue_FFI);
			return cb_setAnimationValue_FFI;
		}

		/// <summary>
		/// Receives Java's two floats and int already unpacked and hands them, in the same order,
		/// to the virtual method, so a subclass override sees Java's values.
		/// </summary>
		static void n_SetAnimationValue_FFI (IntPtr jnienv, IntPtr native__this, float p0, float p1, int p2)
		{
			global::Com.Renlera.Base.AE.Gmap.Glanimation.AdglAnimation1V __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.AE.Gmap.Glanimation.AdglAnimation1V> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.SetAnimationValue (p0, p1, p2);
		}

	}
}
