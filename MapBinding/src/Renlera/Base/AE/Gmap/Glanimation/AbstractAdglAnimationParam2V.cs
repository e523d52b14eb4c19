/*
 * Exposes a Java animation-parameter class that holds two doubles, X and Y. It offers read-only
 * current, from and to values for each axis, plus two-argument setters for the from and to pairs.
 * Managed calls marshal their arguments into a stack array and invoke the Java method, named by
 * name and JNI descriptor, on this object's handle through the shared _members table. When a
 * managed subclass overrides a member, the runtime fetches a delegate from the matching
 * Get…Handler. The n_ method behind that delegate resolves the managed peer and calls the
 * override. Setters here are methods rather than property setters because each takes two values at
 * once.
 */
using System;
using System.Runtime.CompilerServices;
using Android.Runtime;
using Java.Interop;

namespace Com.Renlera.Base.AE.Gmap.Glanimation {
	/// <summary>
	/// Links the type to its Java class by JNI name; no Java class is emitted for this type.
	/// </summary>
	[Register ("com/renlera/base/ae/gmap/glanimation/AbstractAdglAnimationParam2V", DoNotGenerateAcw=true)]
	public class AbstractAdglAnimationParam2V : global::Com.Renlera.Base.AE.Gmap.Glanimation.AbstractAdglAnimationParam {
		/// <summary>
		/// Lookup table for this Java class. Every call below resolves its Java method through it,
		/// so the JNI class name must match exactly.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/renlera/base/ae/gmap/glanimation/AbstractAdglAnimationParam2V", typeof (AbstractAdglAnimationParam2V));

		/// <summary>
		/// Cached handler delegates, one per overridable Java method; each stays null until its
		/// Get…Handler first runs.
		/// </summary>
		static Delegate cb_getCurXValue;
		static Delegate cb_getCurYValue;
		static Delegate cb_getFromXValue;
		static Delegate cb_getFromYValue;
		static Delegate cb_getToXValue;
		static Delegate cb_getToYValue;
		static Delegate cb_checkParam;
		static Delegate cb_setFromValue_DD;
		static Delegate cb_setToValue_DD;

		/// <summary>
		/// Shadows the parent's class_ref so it returns the JNI class handle of this class.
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
		/// Wraps an existing Java object. The runtime uses it when Java hands over an instance that
		/// has no managed peer yet.
		/// </summary>
		protected AbstractAdglAnimationParam2V (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{}

		[Register (".ctor", "()V", "")]
		public unsafe AbstractAdglAnimationParam2V () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Skips creation when a Java object is already attached, for instance when Java built
			// the object first.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			try {
				JniObjectReference o;
				// Allocates the Java object for GetType(), so a managed subclass gets an instance
				// of its own Java class.
				o = _members.InstanceMethods.StartCreateInstance ("()V", this.GetType (), null);
				// The wrapper takes over the local reference produced by the previous step.
				SetHandle (o.Handle, JniHandleOwnership.TransferLocalRef);
				// Ends construction with the same ()V descriptor as the start call.
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			} finally {
			}
		}

		public virtual unsafe double CurXValue {
			// Ties the getter to Java getCurXValue. GetGetCurXValueHandler is what the runtime
			// calls when a subclass overrides this property.
			[Register ("getCurXValue", "()D", "GetGetCurXValueHandler")]
			get {
				try {
					 // The D in ()D means the Java method returns a double, which
					 // InvokeVirtualDoubleMethod reads back.
					 global::System.Double __ret = _members.InstanceMethods.InvokeVirtualDoubleMethod ("getCurXValue.()D", this, null);
					return __ret;
				} finally {
				}
			}
		}

		static Delegate GetGetCurXValueHandler ()
		{
			// Created once on first request and then reused for every later registration.
			if (cb_getCurXValue == null)
				cb_getCurXValue = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_D) n_GetCurXValue);
			return cb_getCurXValue;
		}

		static double n_GetCurXValue (IntPtr jnienv, IntPtr native__this)
		{
			// Resolves the existing managed peer without owning the Java reference, then reads the
			// virtual property so any override answers Java.
			global::Com.Renlera.Base.AE.Gmap.Glanimation.AbstractAdglAnimationParam2V __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.AE.Gmap.Glanimation.AbstractAdglAnimationParam2V> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.CurXValue;
		}

		public virtual unsafe double CurYValue {
			[Register ("getCurYValue", "()D", "GetGetCurYValueHandler")]
			get {
				try {
					 global::System.Double __ret = _members.InstanceMethods.InvokeVirtualDoubleMethod ("getCurYValue.()D", this, null);
					return __ret;
				} finally {
				}
			}
		}

		static Delegate GetGetCurYValueHandler ()
		{
			if (cb_getCurYValue == null)
				cb_getCurYValue = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_D) n_GetCurYValue);
			return cb_getCurYValue;
		}

		static double n_GetCurYValue (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Renlera.Base.AE.Gmap.Glanimation.AbstractAdglAnimationParam2V __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.AE.Gmap.Glanimation.AbstractAdglAnimationParam2V> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.CurYValue;
		}

		/// <summary>
		/// Read-only here: the only from-value setter on this class is SetFromValue, which takes
		/// two doubles.
		/// </summary>
		public virtual unsafe double FromXValue {
			[Register ("getFromXValue", "()D", "GetGetFromXValueHandler")]
			get {
				try {
					 global::System.Double __ret = _members.InstanceMethods.InvokeVirtualDoubleMethod ("getFromXValue.()D", this, null);
					return __ret;
				} finally {
				}
			}
		}

		static Delegate GetGetFromXValueHandler ()
		{
			if (cb_getFromXValue == null)
				cb_getFromXValue = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_D) n_GetFromXValue);
			return cb_getFromXValue;
		}

		static double n_GetFromXValue (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Renlera.Base.AE.Gmap.Glanimation.AbstractAdglAnimationParam2V __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.AE.Gmap.Glanimation.AbstractAdglAnimationParam2V> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.FromXValue;
		}

		/// <summary>
		/// Also read-only; its value can only be changed from managed code through the two-argument
		/// SetFromValue.
		/// </summary>
		public virtual unsafe double FromYValue {
			[Register ("getFromYValue", "()D", "GetGetFromYValueHandler")]
			get {
				try {
					 global::System.Double __ret = _members.InstanceMethods.InvokeVirtualDoubleMethod ("getFromYValue.()D", this, null);
					return __ret;
				} finally {
				}
			}
		}

		static Delegate GetGetFromYValueHandler ()
		{
			if (cb_getFromYValue == null)
				cb_getFromYValue = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_D) n_GetFromYValue);
			return cb_getFromYValue;
		}

		static double n_GetFromYValue (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Renlera.Base.AE.Gmap.Glanimation.AbstractAdglAnimationParam2V __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.AE.Gmap.Glanimation.AbstractAdglAnimationParam2V> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.FromYValue;
		}

		/// <summary>
		/// Read-only here: SetToValue is the only to-value setter on this class.
		/// </summary>
		public virtual unsafe double ToXValue {
			[Register ("getToXValue", "()D", "GetGetToXValueHandler")]
			get {
				try {
					 global::System.Double __ret = _members.InstanceMethods.InvokeVirtualDoubleMethod ("getToXValue.()D", this, null);
					return __ret;
				} finally {
				}
			}
		}

		static Delegate GetGetToXValueHandler ()
		{
			if (cb_getToXValue == null)
				cb_getToXValue = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_D) n_GetToXValue);
			return cb_getToXValue;
		}

		static double n_GetToXValue (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Renlera.Base.AE.Gmap.Glanimation.AbstractAdglAnimationParam2V __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.AE.Gmap.Glanimation.AbstractAdglAnimationParam2V> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.ToXValue;
		}

		public virtual unsafe double ToYValue {
			[Register ("getToYValue", "()D", "GetGetToYValueHandler")]
			get {
				try {
					 global::System.Double __ret = _members.InstanceMethods.InvokeVirtualDoubleMethod ("getToYValue.()D", this, null);
					return __ret;
				} finally {
				}
			}
		}

		static Delegate GetGetToYValueHandler ()
		{
			if (cb_getToYValue == null)
				cb_getToYValue = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_D) n_GetToYValue);
			return cb_getToYValue;
		}

		static double n_GetToYValue (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Renlera.Base.AE.Gmap.Glanimation.AbstractAdglAnimationParam2V __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.AE.Gmap.Glanimation.AbstractAdglAnimationParam2V> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.ToYValue;
		}

		/// <summary>
		/// Overrides the parent's CheckParam and forwards to Java checkParam with no arguments.
		/// </summary>
		[Register ("checkParam", "()V", "GetCheckParamHandler")]
		public override unsafe void CheckParam ()
		{
			try {
				// A Java exception thrown by checkParam comes back as a managed exception from
				// this call.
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
			global::Com.Renlera.Base.AE.Gmap.Glanimation.AbstractAdglAnimationParam2V __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.AE.Gmap.Glanimation.AbstractAdglAnimationParam2V> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.CheckParam ();
		}

		/// <summary>
		/// Descriptor (DD)V means two doubles in and nothing returned.
		/// </summary>
		[Register ("setFromValue", "(DD)V", "GetSetFromValue_DDHandler")]
		public virtual unsafe void SetFromValue (double p0, double p1)
		{
			try {
				// Two slots are filled in parameter order, so swapping them would swap what Java
				// receives. For SetFromValue(3.0, 4.0), slot 0 holds 3.0 and slot 1 holds 4.0.
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (p0);
				__args [1] = new JniArgumentValue (p1);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("setFromValue.(DD)V", this, __args);
			} finally {
			}
		}

		static Delegate GetSetFromValue_DDHandler ()
		{
			if (cb_setFromValue_DD == null)
				cb_setFromValue_DD = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPDD_V) n_SetFromValue_DD);
			return cb_setFromValue_DD;
		}

		/// <summary>
		/// Called from Java with the two doubles already unpacked; it passes them to the virtual
		/// method in the same order, so a subclass override sees Java's values.
		/// </summary>
		static void n_SetFromValue_DD (IntPtr jnienv, IntPtr native__this, double p0, double p1)
		{
			global::Com.Renlera.Base.AE.Gmap.Glanimation.AbstractAdglAnimationParam2V __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.AE.Gmap.Glanimation.AbstractAdglAnimationParam2V> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.SetFromValue (p0, p1);
		}

		/// <summary>
		/// Same shape as SetFromValue, but bound to the Java setToValue with descriptor (DD)V.
		/// </summary>
		[Register ("setToValue", "(DD)V", "GetSetToValue_DDHandler")]
		public virtual unsafe void SetToValue (double p0, double p1)
		{
			try {
				// Slot order follows (DD)V: p0 goes first and p1 second.
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (p0);
				__args [1] = new JniArgumentValue (p1);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("setToValue.(DD)V", this, __args);
			} finally {
			}
		}

		static Delegate GetSetToValue_DDHandler ()
		{
			if (cb_setToValue_DD == null)
				cb_setToValue_DD = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPDD_V) n_SetToValue_DD);
			return cb_setToValue_DD;
		}

		/// <summary>
		/// Routes Java's setToValue call into a managed override, keeping p0 and p1 in their order.
		/// </summary>
		static void n_SetToValue_DD (IntPtr jnienv, IntPtr native__this, double p0, double p1)
		{
			global::Com.Renlera.Base.AE.Gmap.Glanimation.AbstractAdglAnimationParam2V __this = global::Java.Lang.Object.GetObject<global::Com.Renlera.Base.AE.Gmap.Glanimation.AbstractAdglAnimationParam2V> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.SetToValue (p0, p1);
		}

	}
}
