/*
 * Exposes a Java class to .NET. The static _members table ties this type to its JNI class name,
 * and each member calls the matching Java method through it by name and JNI signature. The
 * parameterless constructor creates a new Java object, while the protected constructor wraps a
 * reference that already exists. The static ClassLoader property calls a Java getter and wraps the
 * object it returns.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Renlera.Base.Amap.Mapcore {
	/// <summary>
	/// <para> 类操作 </para>
	/// </summary>
	/// <java-name>com/renlera/base/amap/mapcore/ClassTools</java-name>
	[global::Android.Runtime.Register ("com/renlera/base/amap/mapcore/ClassTools", DoNotGenerateAcw=true)]
	public class ClassTools : global::Java.Lang.Object {
		/// <summary>
		/// Binds this type to the Java class by its JNI name; the constructor and ClassLoader look
		/// up their Java methods through this shared table.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/renlera/base/amap/mapcore/ClassTools", typeof (ClassTools));

		/// <summary>
		/// Raw JNI class handle, resolved through _members, for code in this assembly that needs it
		/// directly.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Returns the shared table so the base class resolves members against the same Java class.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "Trimming doesn't currently support Modules.")]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Together with ThresholdType, tells the Java.Lang.Object base which Java class and
		/// managed type these members belong to, so calls made through a subclass can be told
		/// apart.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "Trimming doesn't currently support Modules.")]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "Trimming doesn't currently support Modules.")]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java object; transfer decides whether this peer takes over the given
		/// reference or leaves it with the caller.
		/// </summary>
		protected ClassTools (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <java-name>
		/// ()V
		/// </java-name>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "Trimming doesn't currently support Modules.")]
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe ClassTools () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			const string __id = "()V";

			// Skips creation when a Java object is already bound to this instance.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			try {
				// Start creates the Java object for the actual runtime type, SetHandle binds it
				// and takes over its local reference, and Finish completes construction with the
				// same "()V" signature; in this order the handle is bound before construction
				// ends.
				var __o = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), null);
				SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance (__id, this, null);
			} finally {
			}
		}

		/// <summary>
		/// <para> 获取ClassLoader </para>
		/// </summary>
		/// <java-name>
		/// getClassLoader
		/// </java-name>
		public static unsafe global::Java.Lang.ClassLoader ClassLoader {
			[global::Android.Runtime.Register ("getClassLoader", "()Ljava/lang/ClassLoader;", "")]
			get {
				const string __id = "getClassLoader.()Ljava/lang/ClassLoader;";
				try {
					// The Java getter takes no arguments, so null is passed for the argument list.
					var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
					// Wraps the returned reference as a .NET ClassLoader and takes over the local
					// reference, so it is not deleted here.
					return global::Java.Lang.Object.GetObject<global::Java.Lang.ClassLoader> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}
	}
}
