/*
 * Wraps a static Java helper for byte-level conversions. It turns ints, shorts and doubles into
 * byte arrays, reads numbers, bits and strings out of byte arrays at given offsets, and copies or
 * writes into arrays. Each method marshals its arguments to JNI, calls the Java method through the
 * shared _members table by name and signature, and converts the result back. A managed byte array
 * goes in as a Java copy and is copied back afterwards, so any change the Java side makes appears
 * in the caller's array once the call returns.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Renlera.Base.Amap.Mapcore {
	/// <java-name>com/renlera/base/amap/mapcore/Convert</java-name>
	[global::Android.Runtime.Register ("com/renlera/base/amap/mapcore/Convert", DoNotGenerateAcw=true)]
	public class Convert : global::Java.Lang.Object {
		/// <summary>
		/// Binds this type to the Java class by its JNI name; every static call below looks up its
		/// method through this table.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/renlera/base/amap/mapcore/Convert", typeof (Convert));

		/// <summary>
		/// Raw JNI handle of the Java class, resolved through _members.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Returns the shared table so base-class lookups use the same class binding.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "Trimming doesn't currently support Modules.")]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Both threshold members report the Java class and its managed type, which the
		/// Java.Lang.Object base uses to tell members of this class from those of a subclass.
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
		/// Wraps an existing Java object; transfer says whether this peer takes over the given
		/// reference or leaves it with the caller.
		/// </summary>
		protected Convert (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <java-name>
		/// ()V
		/// </java-name>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "Trimming doesn't currently support Modules.")]
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe Convert () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// JNI signature of the Java constructor that takes no arguments and returns void.
			const string __id = "()V";

			// Skips creation when a Java object is already bound to this instance.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			try {
				// Creates the Java instance for the actual runtime type, which may be a subclass
				// of Convert.
				var __o = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), null);
				// Takes over the returned local reference, so it is not deleted here.
				SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
				// Completes construction with the same signature once the handle is bound.
				_members.InstanceMethods.FinishCreateInstance (__id, this, null);
			} finally {
			}
		}

		/// <summary>
		/// <para> byte 数组转换成指定字符串 </para>
		/// </summary>
		/// <java-name>
		/// bytesToHexString
		/// </java-name>
		[global::Android.Runtime.Register ("bytesToHexString", "([B)Ljava/lang/String;", "")]
		public static unsafe string BytesToHexString (byte[] p0)
		{
			// Copies p0 into a new Java byte array, creating a local reference that the finally
			// block releases.
			var __arg0 = global::Android.Runtime.JNIEnv.NewArray (p0);
			try {
				// The id joins the Java name and JNI signature with a dot; ([B)Ljava/lang/String;
				// means one byte array in and a Java string out.
				const string __id = "bytesToHexString.([B)Ljava/lang/String;";

				var __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (__arg0);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				// Converts the Java string to a .NET string and releases the returned local
				// reference.
				return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Copies the Java array back into p0 so the caller sees any change the Java side
				// made, then deletes the local reference. Both steps run even when the call
				// throws, and both are skipped for a null p0.
				if (p0 != null) {
					global::Android.Runtime.JNIEnv.CopyArray (__arg0, p0);
					global::Android.Runtime.JNIEnv.DeleteLocalRef (__arg0);
				}
				// Keeps p0 reachable until the native call and the copy-back are done.
				GC.KeepAlive (p0);
			}
		}

		/// <summary>
		/// <para> byte[] 转换成 double </para>
		/// </summary>
		/// <returns>
		///   <para>double Real16.16 实际输出除以10000。 refer 天气字节分析.TxT</para>
		/// </returns>
		/// <java-name>
		/// convertDouble
		/// </java-name>
		[global::Android.Runtime.Register ("convertDouble", "([BI)D", "")]
		public static unsafe double ConvertDouble (byte[] p0, int p1)
		{
			// Same array marshalling as BytesToHexString: p0 goes in as a Java copy, and the
			// finally block copies it back.
			var __arg0 = global::Android.Runtime.JNIEnv.NewArray (p0);
			try {
				const string __id = "convertDouble.([BI)D";

				var __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (__arg0);
				// p1 travels as a Java int; the Java method defines what it means, as it does for
				// the other offsets below.
				__args [1] = new JniArgumentValue (p1);
				// A primitive result comes back by value, so there is no reference to release.
				var __rm = _members.StaticMethods.InvokeDoubleMethod (__id, __args);
				return __rm;
			} finally {
				if (p0 != null) {
					global::Android.Runtime.JNIEnv.CopyArray (__arg0, p0);
					global::Android.Runtime.JNIEnv.DeleteLocalRef (__arg0);
				}
				GC.KeepAlive (p0);
			}
		}

		/// <summary>
		/// <para> int32 -&gt; byte[] </para>
		/// </summary>
		/// <returns>
		///   <para>byte[]</para>
		/// </returns>
		/// <java-name>
		/// convertInt
		/// </java-name>
		[global::Android.Runtime.Register ("convertInt", "(I)[B", "")]
		public static unsafe byte[] ConvertInt (int p0)
		{
			// (I)[B means one Java int in and a Java byte array out.
			const string __id = "convertInt.(I)[B";

			var __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (p0);
			var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
			// Copies the returned Java array into a new managed byte[] and releases the local
			// reference; the caller owns that copy.
			return (byte[]) global::Android.Runtime.JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (byte));
		}

		/// <summary>
		/// <para> int16 -&gt; byte[] </para>
		/// </summary>
		/// <returns>
		///   <para>byte[]</para>
		/// </returns>
		/// <java-name>
		/// convertShort
		/// </java-name>
		[global::Android.Runtime.Register ("convertShort", "(I)[B", "")]
		public static unsafe byte[] ConvertShort (int p0)
		{
			// Takes an int even though the method converts a short, because the Java signature
			// (I)[B declares an int parameter; values outside the short range are passed
			// unchanged.
			const string __id = "convertShort.(I)[B";

			var __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (p0);
			var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
			return (byte[]) global::Android.Runtime.JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (byte));
		}

		/// <java-name>
		/// copyString
		/// </java-name>
		[global::Android.Runtime.Register ("copyString", "([BII)[B", "")]
		public static unsafe byte[] CopyString (byte[] p0, int p1, int p2)
		{
			var __arg0 = global::Android.Runtime.JNIEnv.NewArray (p0);
			try {
				const string __id = "copyString.([BII)[B";

				var __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (__arg0);
				__args [1] = new JniArgumentValue (p1);
				__args [2] = new JniArgumentValue (p2);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				return (byte[]) global::Android.Runtime.JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (byte));
			} finally {
				if (p0 != null) {
					global::Android.Runtime.JNIEnv.CopyArray (__arg0, p0);
					global::Android.Runtime.JNIEnv.DeleteLocalRef (__arg0);
				}
				GC.KeepAlive (p0);
			}
		}

		/// <java-name>
		/// covertBytes
		/// </java-name>
		[global::Android.Runtime.Register ("covertBytes", "(B)[B", "")]
		public static unsafe byte[] CovertBytes (sbyte p0)
		{
			// (B)[B: the sbyte maps to Java's signed byte, so a value such as -1 is passed as the
			// bit pattern 0xFF.
			const string __id = "covertBytes.(B)[B";

			var __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (p0);
			var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
			return (byte[]) global::Android.Runtime.JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (byte));
		}

		/// <java-name>
		/// get1BString
		/// </java-name>
		[global::Android.Runtime.Register ("get1BString", "(Ljava/lang/String;)[B", "")]
		public static unsafe byte[] Get1BString (string p0)
		{
			// Creates a Java string from p0 as a local reference, which the finally block releases
			// whether or not the call succeeds.
			var __arg0 = global::Android.Runtime.JNIEnv.NewString (p0);
			try {
				const string __id = "get1BString.(Ljava/lang/String;)[B";

				var __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (__arg0);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				return (byte[]) global::Android.Runtime.JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (byte));
			} finally {
				// Java strings are immutable, so unlike arrays nothing is copied back; only the
				// reference is deleted.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (__arg0);
			}
		}

		/// <java-name>
		/// get2BString
		/// </java-name>
		[global::Android.Runtime.Register ("get2BString", "(Ljava/lang/String;)[B", "")]
		public static unsafe byte[] Get2BString (string p0)
		{
			// Same marshalling as Get1BString; only the Java method called is different.
			var __arg0 = global::Android.Runtime.JNIEnv.NewString (p0);
			try {
				const string __id = "get2BString.(Ljava/lang/String;)[B";

				var __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (__arg0);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				return (byte[]) global::Android.Runtime.JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (byte));
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (__arg0);
			}
		}

		/// <summary>
		/// <para> 读BYTE数据某位</para>
		/// </summary>
		/// <java-name>
		/// getBit
		/// </java-name>
		[global::Android.Runtime.Register ("getBit", "(BI)Z", "")]
		public static unsafe bool GetBit (sbyte p0, int p1)
		{
			// (BI)Z means a Java byte and an int in and a boolean out; p1 is passed unchecked, so
			// any range rule belongs to the Java method.
			const string __id = "getBit.(BI)Z";

			var __args = stackalloc JniArgumentValue [2];
			__args [0] = new JniArgumentValue (p0);
			__args [1] = new JniArgumentValue (p1);
			var __rm = _members.StaticMethods.InvokeBooleanMethod (__id, __args);
			return __rm;
		}

		/// <java-name>
		/// getDouble
		/// </java-name>
		[global::Android.Runtime.Register ("getDouble", "(D)[B", "")]
		public static unsafe byte[] GetDouble (double p0)
		{
			// (D)[B: p0 is passed as a 64-bit Java double.
			const string __id = "getDouble.(D)[B";

			var __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (p0);
			var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
			return (byte[]) global::Android.Runtime.JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (byte));
		}

		/// <java-name>
		/// getInt
		/// </java-name>
		[global::Android.Runtime.Register ("getInt", "([BI)I", "")]
		public static unsafe int GetInt (byte[] p0, int p1)
		{
			// p0 is copied to Java and back even though the result is only an int, so the whole
			// array is marshalled twice on every call.
			var __arg0 = global::Android.Runtime.JNIEnv.NewArray (p0);
			try {
				const string __id = "getInt.([BI)I";

				var __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (__arg0);
				__args [1] = new JniArgumentValue (p1);
				// InvokeInt32Method returns the Java int result directly.
				var __rm = _members.StaticMethods.InvokeInt32Method (__id, __args);
				return __rm;
			} finally {
				if (p0 != null) {
					global::Android.Runtime.JNIEnv.CopyArray (__arg0, p0);
					global::Android.Runtime.JNIEnv.DeleteLocalRef (__arg0);
				}
				GC.KeepAlive (p0);
			}
		}

		/// <summary>
		/// <para> byte转正，不受正负影响, high -&gt; low</para>
		/// </summary>
		/// <returns>
		///   <para>int</para>
		/// </returns>
		/// <java-name>
		/// getNum
		/// </java-name>
		[global::Android.Runtime.Register ("getNum", "(BII)I", "")]
		public static unsafe int GetNum (sbyte p0, int p1, int p2)
		{
			const string __id = "getNum.(BII)I";

			var __args = stackalloc JniArgumentValue [3];
			__args [0] = new JniArgumentValue (p0);
			__args [1] = new JniArgumentValue (p1);
			__args [2] = new JniArgumentValue (p2);
			var __rm = _members.StaticMethods.InvokeInt32Method (__id, __args);
			return __rm;
		}

		/// <summary>
		/// <para> byte转正，不受正负影响, high -&gt; low</para>
		/// </summary>
		/// <returns>
		///   <para>int</para>
		/// </returns>
		/// <java-name>
		/// getNum
		/// </java-name>
		[global::Android.Runtime.Register ("getNum", "(SII)I", "")]
		public static unsafe int GetNum (short p0, int p1, int p2)
		{
			// Same as the byte overload, but the first argument is passed as a Java short.
			const string __id = "getNum.(SII)I";

			var __args = stackalloc JniArgumentValue [3];
			__args [0] = new JniArgumentValue (p0);
			__args [1] = new JniArgumentValue (p1);
			__args [2] = new JniArgumentValue (p2);
			var __rm = _members.StaticMethods.InvokeInt32Method (__id, __args);
			return __rm;
		}

		/// <java-name>
		/// getShort
		/// </java-name>
		[global::Android.Runtime.Register ("getShort", "([BI)S", "")]
		public static unsafe short GetShort (byte[] p0, int p1)
		{
			// Same array round trip as GetInt; the Java short result is returned as a C# short.
			var __arg0 = global::Android.Runtime.JNIEnv.NewArray (p0);
			try {
				const string __id = "getShort.([BI)S";

				var __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (__arg0);
				__args [1] = new JniArgumentValue (p1);
				var __rm = _members.StaticMethods.InvokeInt16Method (__id, __args);
				return __rm;
			} finally {
				if (p0 != null) {
					global::Android.Runtime.JNIEnv.CopyArray (__arg0, p0);
					global::Android.Runtime.JNIEnv.DeleteLocalRef (__arg0);
				}
				GC.KeepAlive (p0);
			}
		}

		/// <java-name>
		/// getString
		/// </java-name>
		[global::Android.Runtime.Register ("getString", "([BII)Ljava/lang/String;", "")]
		public static unsafe string GetString (byte[] p0, int p1, int p2)
		{
			// The array goes in together with two ints whose roles the Java method defines.
			var __arg0 = global::Android.Runtime.JNIEnv.NewArray (p0);
			try {
				const string __id = "getString.([BII)Ljava/lang/String;";

				var __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (__arg0);
				__args [1] = new JniArgumentValue (p1);
				__args [2] = new JniArgumentValue (p2);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				// Converts and frees the returned Java string as BytesToHexString does.
				return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				if (p0 != null) {
					global::Android.Runtime.JNIEnv.CopyArray (__arg0, p0);
					global::Android.Runtime.JNIEnv.DeleteLocalRef (__arg0);
				}
				GC.KeepAlive (p0);
			}
		}

		/// <java-name>
		/// getSubBytes
		/// </java-name>
		[global::Android.Runtime.Register ("getSubBytes", "([BII)[B", "")]
		public static unsafe byte[] GetSubBytes (byte[] p0, int p1, int p2)
		{
			// The result is a newly marshalled managed array separate from p0, while p0 itself is
			// still copied back in finally.
			var __arg0 = global::Android.Runtime.JNIEnv.NewArray (p0);
			try {
				const string __id = "getSubBytes.([BII)[B";

				var __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (__arg0);
				__args [1] = new JniArgumentValue (p1);
				__args [2] = new JniArgumentValue (p2);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				return (byte[]) global::Android.Runtime.JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (byte));
			} finally {
				if (p0 != null) {
					global::Android.Runtime.JNIEnv.CopyArray (__arg0, p0);
					global::Android.Runtime.JNIEnv.DeleteLocalRef (__arg0);
				}
				GC.KeepAlive (p0);
			}
		}

		/// <summary>
		/// <para> unsigned int16 -&gt; int32. high-&gt;low</para>
		/// </summary>
		/// <java-name>
		/// getUShort
		/// </java-name>
		[global::Android.Runtime.Register ("getUShort", "([BI)I", "")]
		public static unsafe int GetUShort (byte[] p0, int p1)
		{
			var __arg0 = global::Android.Runtime.JNIEnv.NewArray (p0);
			try {
				const string __id = "getUShort.([BI)I";

				var __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (__arg0);
				__args [1] = new JniArgumentValue (p1);
				var __rm = _members.StaticMethods.InvokeInt32Method (__id, __args);
				return __rm;
			} finally {
				if (p0 != null) {
					global::Android.Runtime.JNIEnv.CopyArray (__arg0, p0);
					global::Android.Runtime.JNIEnv.DeleteLocalRef (__arg0);
				}
				GC.KeepAlive (p0);
			}
		}

		/// <summary>
		/// <para> 字节数组复制</para>
		/// </summary>
		/// <java-name>
		/// moveArray
		/// </java-name>
		[global::Android.Runtime.Register ("moveArray", "([BI[BII)V", "")]
		public static unsafe void MoveArray (byte[] p0, int p1, byte[] p2, int p3, int p4)
		{
			// Each array becomes its own Java copy with its own local reference.
			var __arg0 = global::Android.Runtime.JNIEnv.NewArray (p0);
			var __arg2 = global::Android.Runtime.JNIEnv.NewArray (p2);
			try {
				const string __id = "moveArray.([BI[BII)V";

				var __args = stackalloc JniArgumentValue [5];
				__args [0] = new JniArgumentValue (__arg0);
				__args [1] = new JniArgumentValue (p1);
				__args [2] = new JniArgumentValue (__arg2);
				__args [3] = new JniArgumentValue (p3);
				__args [4] = new JniArgumentValue (p4);
				// The call returns nothing, so its only effect reaches the caller through the
				// copy-back of the arrays below.
				_members.StaticMethods.InvokeVoidMethod (__id, __args);
			} finally {
				// p0 is copied back before p2. If the same managed array is passed for both, the
				// Java side sees two separate copies, and p2's copy is written last, so its
				// contents win.
				if (p0 != null) {
					global::Android.Runtime.JNIEnv.CopyArray (__arg0, p0);
					global::Android.Runtime.JNIEnv.DeleteLocalRef (__arg0);
				}
				if (p2 != null) {
					global::Android.Runtime.JNIEnv.CopyArray (__arg2, p2);
					global::Android.Runtime.JNIEnv.DeleteLocalRef (__arg2);
				}
				// Both managed arrays stay reachable until their copies have been written back.
				GC.KeepAlive (p0);
				GC.KeepAlive (p2);
			}
		}

		/// <summary>
		/// <para> int32 -&gt; byte[], low-&gt;high</para>
		/// </summary>
		/// <java-name>
		/// writeInt
		/// </java-name>
		[global::Android.Runtime.Register ("writeInt", "([BII)V", "")]
		public static unsafe void WriteInt (byte[] p0, int p1, int p2)
		{
			// The Java method writes into the copy of p0; without the copy-back in finally, the
			// caller's array would stay unchanged.
			var __arg0 = global::Android.Runtime.JNIEnv.NewArray (p0);
			try {
				const string __id = "writeInt.([BII)V";

				var __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (__arg0);
				__args [1] = new JniArgumentValue (p1);
				__args [2] = new JniArgumentValue (p2);
				_members.StaticMethods.InvokeVoidMethod (__id, __args);
			} finally {
				if (p0 != null) {
					global::Android.Runtime.JNIEnv.CopyArray (__arg0, p0);
					global::Android.Runtime.JNIEnv.DeleteLocalRef (__arg0);
				}
				GC.KeepAlive (p0);
			}
		}

		/// <java-name>
		/// writeShort
		/// </java-name>
		[global::Android.Runtime.Register ("writeShort", "([BIS)V", "")]
		public static unsafe void WriteShort (byte[] p0, int p1, short p2)
		{
			// ([BIS)V takes a Java short, so p2 is passed as 16 bits; the result reaches p0 only
			// through the copy-back below.
			var __arg0 = global::Android.Runtime.JNIEnv.NewArray (p0);
			try {
				const string __id = "writeShort.([BIS)V";

				var __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (__arg0);
				__args [1] = new JniArgumentValue (p1);
				__args [2] = new JniArgumentValue (p2);
				_members.StaticMethods.InvokeVoidMethod (__id, __args);
			} finally {
				// This runs even if the Java call throws, so a partial write can still appear in
				// p0.
				if (p0 != null) {
					global::Android.Runtime.JNIEnv.CopyArray (__arg0, p0);
					global::Android.Runtime.JNIEnv.DeleteLocalRef (__arg0);
				}
				GC.KeepAlive (p0);
			}
		}
	}
}
