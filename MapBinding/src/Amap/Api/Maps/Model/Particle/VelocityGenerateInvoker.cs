/*
 * Supplies a concrete managed type for Java VelocityGenerate objects that have no managed
 * subclass, so C# can call the abstract GetX, GetY and GetZ. Each override calls the Java method
 * on the wrapped object through this class's own _members table, using the method's name and
 * signature, and returns the float as is. The activation constructor is the only one here, so an
 * invoker always wraps a Java object that already exists rather than creating one.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Amap.Api.Maps.Model.Particle
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.amap.api.maps.model.particle']/class[@name='VelocityGenerate']"
	[global::Android.Runtime.Register ("com/amap/api/maps/model/particle/VelocityGenerate", DoNotGenerateAcw=true)]
	internal class VelocityGenerateInvoker : VelocityGenerate {

		/// <summary>
		/// Hands the handle and its ownership to the base activation constructor; the base creates
		/// no Java object.
		/// </summary>
		public VelocityGenerateInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}

		/// <summary>
		/// Uses the same Java class name as the base, but registers VelocityGenerateInvoker as the
		/// managed peer type that ThresholdType reports.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/amap/api/maps/model/particle/VelocityGenerate", typeof (VelocityGenerateInvoker));

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.amap.api.maps.model.particle']/class[@name='VelocityGenerate']/method[@name='getX' and count(parameter)=0]"
		[Register ("getX", "()F", "GetGetXHandler")]
		public override unsafe float GetX ()
		{
			try {
				global::System.Single __result;
				// Calls Java getX on the wrapped object with no arguments; "getX.()F" is the
				// method name plus its JNI signature, which returns a float.
				__result = _members.InstanceMethods.InvokeAbstractSingleMethod ("getX.()F", this, null);
				return __result;
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.amap.api.maps.model.particle']/class[@name='VelocityGenerate']/method[@name='getY' and count(parameter)=0]"
		[Register ("getY", "()F", "GetGetYHandler")]
		public override unsafe float GetY ()
		{
			try {
				global::System.Single __result;
				// Same as GetX, but calls Java getY.
				__result = _members.InstanceMethods.InvokeAbstractSingleMethod ("getY.()F", this, null);
				return __result;
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.amap.api.maps.model.particle']/class[@name='VelocityGenerate']/method[@name='getZ' and count(parameter)=0]"
		[Register ("getZ", "()F", "GetGetZHandler")]
		public override unsafe float GetZ ()
		{
			try {
				global::System.Single __result;
				// Same as GetX, but calls Java getZ.
				__result = _members.InstanceMethods.InvokeAbstractSingleMethod ("getZ.()F", this, null);
				return __result;
			} finally {
			}
		}

	}
}
