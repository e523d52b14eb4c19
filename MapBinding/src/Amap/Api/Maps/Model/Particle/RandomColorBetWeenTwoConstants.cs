/*
 * Wraps a Java color generator that is built from eight floats and returns a float array from
 * GetColor. The constructor packs its arguments in order into eight JNI slots and creates the Java
 * object through this class's JNI table. GetColor calls the Java method and copies the array it
 * returns into managed memory. A managed subclass that overrides GetColor is reached from Java
 * through n_GetColor, which copies the managed array back into a new Java array.
 */
using System;
using System.Runtime.CompilerServices;
using Android.Runtime;
using Java.Interop;

namespace Com.Amap.Api.Maps.Model.Particle {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.amap.api.maps.model.particle']/class[@name='RandomColorBetWeenTwoConstants']"
	[global::Android.Runtime.Register ("com/amap/api/maps/model/particle/RandomColorBetWeenTwoConstants", DoNotGenerateAcw=true)]
	public class RandomColorBetWeenTwoConstants : global::Com.Amap.Api.Maps.Model.Particle.ColorGenerate {
		/// <summary>
		/// JNI lookup table for this Java class; it is separate from the ColorGenerate base table.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/amap/api/maps/model/particle/RandomColorBetWeenTwoConstants", typeof (RandomColorBetWeenTwoConstants));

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

		protected RandomColorBetWeenTwoConstants (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.amap.api.maps.model.particle']/class[@name='RandomColorBetWeenTwoConstants']/constructor[@name='RandomColorBetWeenTwoConstants' and count(parameter)=8 and parameter[1][@type='float'] and parameter[2][@type='float'] and parameter[3][@type='float'] and parameter[4][@type='float'] and parameter[5][@type='float'] and parameter[6][@type='float'] and parameter[7][@type='float'] and parameter[8][@type='float']]"
		[Register (".ctor", "(FFFFFFFF)V", "")]
		public unsafe RandomColorBetWeenTwoConstants (float p0, float p1, float p2, float p3, float p4, float p5, float p6, float p7) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// If a handle is already set, no second Java object is created.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// Eight stack slots filled in parameter order, so p0 goes to the first float in
				// the Java constructor.
				JniArgumentValue* __args = stackalloc JniArgumentValue [8];
				__args [0] = new JniArgumentValue (p0);
				__args [1] = new JniArgumentValue (p1);
				__args [2] = new JniArgumentValue (p2);
				__args [3] = new JniArgumentValue (p3);
				__args [4] = new JniArgumentValue (p4);
				__args [5] = new JniArgumentValue (p5);
				__args [6] = new JniArgumentValue (p6);
				__args [7] = new JniArgumentValue (p7);
				// The signature (FFFFFFFF)V selects the Java constructor that takes eight floats,
				// and the same argument slots go to both creation steps.
				var __id = _members.InstanceMethods.StartCreateInstance ("(FFFFFFFF)V", GetType (), __args);
				// The wrapper takes over the new local reference before FinishCreateInstance runs
				// the Java constructor.
				SetHandle (__id.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(FFFFFFFF)V", this, __args);
			} finally {
			}
		}

		/// <summary>
		/// Cached delegate for the getColor callback; it stays null until first requested.
		/// </summary>
		static Delegate cb_getColor;
		static Delegate GetGetColorHandler ()
		{
			if (cb_getColor == null)
				cb_getColor = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetColor);
			return cb_getColor;
		}

		static IntPtr n_GetColor (IntPtr jnienv, IntPtr native__this)
		{
			RandomColorBetWeenTwoConstants __this = global::Java.Lang.Object.GetObject<RandomColorBetWeenTwoConstants> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Copies the override's managed float[] into a new Java array and returns that
			// reference to Java.
			return JNIEnv.NewArray (__this.GetColor ());
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.amap.api.maps.model.particle']/class[@name='RandomColorBetWeenTwoConstants']/method[@name='getColor' and count(parameter)=0]"
		[Register ("getColor", "()[F", "GetGetColorHandler")]
		public override unsafe float[] GetColor ()
		{
			const string __id = "getColor.()[F";

			try {
				// Calls getColor on the Java object and gets back a local reference to a float
				// array.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// Copies the Java array into a new managed float[] and releases the local
				// reference; later edits to the result stay on the managed side.
				return (float[]?) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (float));
			} finally {
			}
		}

	}
}
