/*
 * Wraps the map SDK's Java AlphaAnimation class so C# code can create one from two floats and read
 * its animation type string. Calls go through the static _members table. That table resolves the
 * Java class by its JNI name and looks up constructors and methods by signature strings such as
 * "(FF)V". The protected constructor adopts a Java object that already exists, and the public one
 * creates a new Java object. GetGetAnimationTypeHandler and n_GetAnimationType form the path Java
 * uses to reach a managed override of AnimationType.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Amap.Api.Maps.Model.Animation
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.amap.api.maps.model.animation']/class[@name='AlphaAnimation']"
	[global::Android.Runtime.Register ("com/amap/api/maps/model/animation/AlphaAnimation", DoNotGenerateAcw=true)]
	public class AlphaAnimation : global::Com.Amap.Api.Maps.Model.Animation.Animation {

		/// <summary>
		/// Hides the base class_ref with this class's own JNI class handle, which comes from
		/// _members.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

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
		/// Wraps a Java object that already exists; transfer says whether this wrapper takes
		/// ownership of javaReference.
		/// </summary>
		protected AlphaAnimation (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.amap.api.maps.model.animation']/class[@name='AlphaAnimation']/constructor[@name='AlphaAnimation' and count(parameter)=2 and parameter[1][@type='float'] and parameter[2][@type='float']]"
		[Register (".ctor", "(FF)V", "")]
		public unsafe AlphaAnimation (float p0, float p1) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A handle is already present when the Java side created this instance first, so
			// creating a second Java object here would duplicate it.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// Two stack-allocated JNI arguments, in the order the (FF)V signature requires: p0
				// first, then p1.
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (p0);
				__args [1] = new JniArgumentValue (p1);
				// GetType() rather than typeof(AlphaAnimation) lets a managed subclass have its
				// own Java class instantiated; the handle is set before FinishCreateInstance,
				// which is given this.
				var __r = _members.InstanceMethods.StartCreateInstance ("(FF)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(FF)V", this, __args);
			} finally {
			}
		}

		/// <summary>
		/// Built on first request by GetGetAnimationTypeHandler, then reused for every later
		/// request.
		/// </summary>
		static global::System.Delegate? cb_getAnimationType;
#pragma warning disable 0169
		static global::System.Delegate GetGetAnimationTypeHandler ()
		{
			if (cb_getAnimationType is null)
				cb_getAnimationType = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetAnimationType);
			return cb_getAnimationType;
		}

		/// <summary>
		/// Java calls this: it looks up the managed peer for native__this without taking ownership,
		/// then returns AnimationType as a new Java string.
		/// </summary>
		static IntPtr n_GetAnimationType (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Amap.Api.Maps.Model.Animation.AlphaAnimation> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.NewString (__this.AnimationType);
		}
#pragma warning restore 0169

		protected override unsafe string AnimationType {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.amap.api.maps.model.animation']/class[@name='AlphaAnimation']/method[@name='getAnimationType' and count(parameter)=0]"
			[Register ("getAnimationType", "()Ljava/lang/String;", "GetGetAnimationTypeHandler")]
			get {
				try {
					JniObjectReference __result;
					// Virtual call to Java getAnimationType with no arguments; the returned local
					// reference is released by GetString through TransferLocalRef.
					__result = _members.InstanceMethods.InvokeVirtualObjectMethod ("getAnimationType.()Ljava/lang/String;", this, null);
					return JNIEnv.GetString (__result.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// One table per class, keyed by the Java class name; typeof(AlphaAnimation) is what
		/// ThresholdType reports.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/amap/api/maps/model/animation/AlphaAnimation", typeof (AlphaAnimation));
	}
}
