/*
 * Exposes a Java animation-parameter class that holds one float, forwarding its current, from and
 * to values and its checkParam call to Java through JNI. Each managed call looks up the Java
 * method by name and JNI signature in the shared _members table and invokes it on this object's
 * Java handle. The reverse path runs when a managed subclass overrides a member. The Android
 * runtime asks a Get…Handler method for a delegate and registers it as the Java method's native
 * body. The n_ method behind that delegate finds the managed object and calls the override.
 */
using System;
using System.Runtime.CompilerServices;
using Android.Runtime;
using Java.Interop;

namespace Com.Renlera.Base.AE.Gmap.Glanimation {
	/// <summary>
	/// Binds this type to the named Java class. DoNotGenerateAcw means no Java class is emitted for
	/// this type, because the Java class it wraps already exists.
	/// </summary>
	[Register ("com/renlera/base/ae/gmap/glanimation/AbstractAdglAnimationParam1V", DoNotGenerateAcw=true)]
	public class AbstractAdglAnimationParam1V : global::Com.Renlera.Base.AE.Gmap.Glanimation.AbstractAdglAnimationParam {
		/// <summary>
		/// Shared by every member of the class: it knows the Java class by its JNI name and the
		/// managed type, and resolves the Java methods named in the calls below. The name must
		/// match the Java class exactly, or the lookup fails at run time.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/renlera/base/ae/gmap/glanimation/AbstractAdglAnimationParam1V", typeof (AbstractAdglAnimationParam1V));

		/// <summary>
		/// Each cb_ field caches the delegate that its Get…Handler builds on first request. It
		/// stays null until that Java method has to be routed back to managed code.
		/// </summary>
		static Delegate cb_getCurValue;
		static Delegate cb_getFromValue;
		static Delegate cb_setFromValue_F;
		static Delegate cb_getToValue;
		static Delegate cb_setToValue_F;
		static Delegate cb_checkParam;

		/// <summary>
		/// Hides the base class_ref, so code on this class gets the JNI class handle of this Java
		/// class rather than the parent's.
		/// </summary>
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
		/// Used by the runtime to wrap a Java object that already exists. The transfer argument
		/// says whether the wrapper takes over the given JNI reference.
		/// </summary>
		protected AbstractAdglAnimationParam1V (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{}

		[Register (".ctor", "()V", "")]
		public unsafe AbstractAdglAnimationParam1V () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A nonzero handle means a Java object is already attached, for example when Java
			// created it and the runtime built this managed peer. In that case no second Java
			// object is made.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			try {
				JniObjectReference o;
				// Creates the Java object for the runtime type of this, so a managed subclass gets
				// an instance of its own Java counterpart rather than of this class.
				o = _members.InstanceMethods.StartCreateInstance ("()V", this.GetType (), null);
				// Attaches the new Java object to this wrapper, which takes ownership of the local
				// reference returned above.
				SetHandle (o.Handle, JniHandleOwnership.TransferLocalRef);
				// Finishes construction with the same ()V signature used to start it; both steps
				// must name the same signature.
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			} finally {
			}
		}

		public virtual unsafe float CurValue {
			// The third argument names the static method the runtime calls to get the delegate for
			// getCurValue when a managed subclass overrides CurValue.
			[Register ("getCurValue", "()F", "GetGetCurValueHandler")]
			get {
				try {
					// The key is the Java method name, a dot, and its JNI descriptor; ()F takes
					// nothing and returns a float. A mismatch with the Java method only shows up
					// when the call runs.
					float __ret = _members.InstanceMethods.InvokeVirtualSingleMethod ("getCurValue.()F", this, null);
					return __ret;
				} finally {
				}
			}
		}

		static Delegate GetGetCurValueHandler ()
		{
			// Built on first request and reused afterwards, so each Java method is bound to one
			// delegate.
			if (cb_getCurValue == null)
				cb_getCurValue = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_F) n_GetCurValue);
			return cb_getCurValue;
		}

		static float n_GetCurValue (IntPtr jnienv, IntPtr native__this)
		{
			// Finds the managed object behind the Java this without taking over the caller's
			// reference. Reading the virtual CurValue then reaches any managed override.
			global::Com.Renlera.Base.AE.Gmap.Glanimation.AbstractAdglAnimationParam1V __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.AE.Gmap.Glanimation.AbstractAdglAnimationParam1V> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.CurValue;
		}

		public virtual unsafe float FromValue {
			[Register ("getFromValue", "()F", "GetGetFromValueHandler")]
			get {
				try {
					float __ret = _members.InstanceMethods.InvokeVirtualSingleMethod ("getFromValue.()F", this, null);
					return __ret;
				} finally {
				}
			}
			[Register ("setFromValue", "(F)V", "GetSetFromValue_FHandler")]
			set {
				try {
					// One slot holds the single float of the (F)V descriptor; the array lives on
					// the stack only for this call.
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (value);
					_members.InstanceMethods.InvokeVirtualVoidMethod ("setFromValue.(F)V", this, __args);
				} finally {
				}
			}
		}

		static Delegate GetGetFromValueHandler ()
		{
			if (cb_getFromValue == null)
				cb_getFromValue = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_F) n_GetFromValue);
			return cb_getFromValue;
		}

		static float n_GetFromValue (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Renlera.Base.AE.Gmap.Glanimation.AbstractAdglAnimationParam1V __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.AE.Gmap.Glanimation.AbstractAdglAnimationParam1V> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.FromValue;
		}

		static Delegate GetSetFromValue_FHandler ()
		{
			if (cb_setFromValue_F == null)
				cb_setFromValue_F = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPF_V) n_SetFromValue_F);
			return cb_setFromValue_F;
		}

		static void n_SetFromValue_F (IntPtr jnienv, IntPtr native__this, float p0)
		{
			global::Com.Renlera.Base.AE.Gmap.Glanimation.AbstractAdglAnimationParam1V __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.AE.Gmap.Glanimation.AbstractAdglAnimationParam1V> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Assigns through the property, so a managed setter override receives the value Java
			// passed.
			__this.FromValue = p0;
		}

		public virtual unsafe float ToValue {
			[Register ("getToValue", "()F", "GetGetToValueHandler")]
			get {
				try {
					float __ret = _members.InstanceMethods.InvokeVirtualSingleMethod ("getToValue.()F", this, null);
					return __ret;
				} finally {
				}
			}
			[Register ("setToValue", "(F)V", "GetSetToValue_FHandler")]
			set {
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (value);
					_members.InstanceMethods.InvokeVirtualVoidMethod ("setToValue.(F)V", this, __args);
				} finally {
				}
			}
		}

		static Delegate GetGetToValueHandler ()
		{
			if (cb_getToValue == null)
				cb_getToValue = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_F) n_GetToValue);
			return cb_getToValue;
		}

		static float n_GetToValue (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Renlera.Base.AE.Gmap.Glanimation.AbstractAdglAnimationParam1V __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.AE.Gmap.Glanimation.AbstractAdglAnimationParam1V> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.ToValue;
		}

		static Delegate GetSetToValue_FHandler ()
		{
			if (cb_setToValue_F == null)
				cb_setToValue_F = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPF_V) n_SetToValue_F);
			return cb_setToValue_F;
		}

		static void n_SetToValue_F (IntPtr jnienv, IntPtr native__this, float p0)
		{
			global::Com.Renlera.Base.AE.Gmap.Glanimation.AbstractAdglAnimationParam1V __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.AE.Gmap.Glanimation.AbstractAdglAnimationParam1V> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.ToValue = p0;
		}

		[Register ("checkParam", "()V", "GetCheckParamHandler")]
		public override unsafe void CheckParam ()
		{
			try {
				// A Java exception thrown by checkParam surfaces as a managed exception from this
				// call.
				_members.InstanceMethods.InvokeVirtualVoidMethod ("checkParam.()V", this, null);
			} finally {
			}
		}

		static Delegate GetCheckParamHandler ()
		{
			if (cb_checkParam == null)
				cb_checkParam = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_CheckParam);
			return cb_checkParam;
		}

		static void n_CheckParam (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Renlera.Base.AE.Gmap.Glanimation.AbstractAdglAnimationParam1V __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.AE.Gmap.Glanimation.AbstractAdglAnimationParam1V> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.CheckParam ();
		}

	}
}
