/*
 * Exposes the Java class's four preset SmartSize static fields and its two static size-choosing
 * methods to .NET. Each property reads its Java field on every access and wraps the result. Each
 * method turns the managed Size array into a Java array and passes it along with the SmartSize
 * handles. It then wraps the returned Size and copies the Java array's elements back into the
 * managed array. Which size gets picked is decided entirely in Java; the managed side keeps no
 * state except the shared _members table.
 */
using System;
using System.Runtime.CompilerServices;
using Android.Runtime;
using Java.Interop;

namespace Com.Renvedex.Scancodelib.Toolkit {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.renvedex.scancodelib.toolkit']/class[@name='CameraSizeKit']"
	[global::Android.Runtime.Register ("com/renvedex/scancodelib/toolkit/CameraSizeKit", DoNotGenerateAcw=true)]
	public class CameraSizeKit : global::Java.Lang.Object {
		
		// Metadata.xml XPath field reference: path="/api/package[@name='com.renvedex.scancodelib.toolkit']/class[@name='CameraSizeKit']/field[@name='SIZE_1080_P']"
		[Register ("SIZE_1080_P")]
		public static global::Com.Renvedex.Scancodelib.Toolkit.SmartSize Size1080P {
			get {
				// Each read fetches the Java static field anew. TransferLocalRef frees the local
				// reference once GetObject has produced the managed wrapper, so repeated reads
				// leave no Java references behind.
				return global::Java.Lang.Object.GetObject<global::Com.Renvedex.Scancodelib.Toolkit.SmartSize> (_members.StaticFields.GetObjectValue ("SIZE_1080_P.Lcom/renvedex/scancodelib/toolkit/SmartSize;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}
		
		// Metadata.xml XPath field reference: path="/api/package[@name='com.renvedex.scancodelib.toolkit']/class[@name='CameraSizeKit']/field[@name='SIZE_480_P']"
		[Register ("SIZE_480_P")]
		public static global::Com.Renvedex.Scancodelib.Toolkit.SmartSize Size480P {
			get {
				// Follows the same read pattern as Size1080P, for the SIZE_480_P field.
				return global::Java.Lang.Object.GetObject<global::Com.Renvedex.Scancodelib.Toolkit.SmartSize> (_members.StaticFields.GetObjectValue ("SIZE_480_P.Lcom/renvedex/scancodelib/toolkit/SmartSize;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}
		
		// Metadata.xml XPath field reference: path="/api/package[@name='com.renvedex.scancodelib.toolkit']/class[@name='CameraSizeKit']/field[@name='SIZE_720_P']"
		[Register ("SIZE_720_P")]
		public static global::Com.Renvedex.Scancodelib.Toolkit.SmartSize Size720P {
			get {
				// Follows the same read pattern as Size1080P, for the SIZE_720_P field.
				return global::Java.Lang.Object.GetObject<global::Com.Renvedex.Scancodelib.Toolkit.SmartSize> (_members.StaticFields.GetObjectValue ("SIZE_720_P.Lcom/renvedex/scancodelib/toolkit/SmartSize;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}
		
		// Metadata.xml XPath field reference: path="/api/package[@name='com.renvedex.scancodelib.toolkit']/class[@name='CameraSizeKit']/field[@name='_SIZE_4K']"
		[Register ("_SIZE_4K")]
		public static global::Com.Renvedex.Scancodelib.Toolkit.SmartSize Size4k {
			get {
				// The Java field name begins with an underscore, and the signature string must
				// keep it exactly or the field lookup fails.
				return global::Java.Lang.Object.GetObject<global::Com.Renvedex.Scancodelib.Toolkit.SmartSize> (_members.StaticFields.GetObjectValue ("_SIZE_4K.Lcom/renvedex/scancodelib/toolkit/SmartSize;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// This static field is initialised before any static property body can run, even though it
		/// is declared after them.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/renvedex/scancodelib/toolkit/CameraSizeKit", typeof (CameraSizeKit));

		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// The runtime uses this to wrap an existing Java CameraSizeKit without creating a new one.
		/// </summary>
		protected CameraSizeKit (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.renvedex.scancodelib.toolkit']/class[@name='CameraSizeKit']/constructor[@name='CameraSizeKit' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe CameraSizeKit () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A Handle that is already set means a Java object is linked, so no second one is
			// made.
			if (Handle != IntPtr.Zero)
				return;


			try {
				// The "()V" constructor takes no arguments, so null stands in for the argument
				// array.
				JniObjectReference __result = _members.InstanceMethods.StartCreateInstance ("()V", this.GetType (), null);
				SetHandle (__result.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renvedex.scancodelib.toolkit']/class[@name='CameraSizeKit']/method[@name='chooseSuitableSize' and count(parameter)=2 and parameter[1][@type='com.renvedex.scancodelib.toolkit.SmartSize'] and parameter[2][@type='android.util.Size[]']]"
		[Register ("chooseSuitableSize", "(Lcom/renvedex/scancodelib/toolkit/SmartSize;[Landroid/util/Size;)Landroid/util/Size;", "")]
		public static unsafe global::Android.Util.Size? ChooseSuitableSize (global::Com.Renvedex.Scancodelib.Toolkit.SmartSize displaySize, global::Android.Util.Size[] sizes)
		{
			// Builds a Java Size[] that holds each element's handle; a null sizes gives a null
			// Java array.
			IntPtr native_sizes = global::Android.Runtime.JNIEnv.NewArray (sizes);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// A null displaySize reaches Java as null.
				__args [0] = new JniArgumentValue (displaySize == null ? IntPtr.Zero : ((global::Java.Lang.Object) displaySize).Handle);
				__args [1] = new JniArgumentValue (native_sizes);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("chooseSuitableSize.(Lcom/renvedex/scancodelib/toolkit/SmartSize;[Landroid/util/Size;)Landroid/util/Size;", __args);
				// A null result from Java becomes a null managed Size, hence the nullable return
				// type.
				return global::Java.Lang.Object.GetObject<global::Android.Util.Size> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// This runs even if the Java call throws. It copies the Java array's elements back
				// into sizes, so any slot Java replaced shows up in the caller's array, then frees
				// the local array reference. It is skipped when sizes is null, since no Java array
				// was made.
				if (sizes != null) {
					if (sizes != null) {
						global::Android.Runtime.JNIEnv.CopyArray (native_sizes, sizes);
						global::Android.Runtime.JNIEnv.DeleteLocalRef (native_sizes);
					}
				}
				// Keeps each argument wrapper alive until the call is done, so its Java handle
				// stays valid.
				GC.KeepAlive (displaySize);
				GC.KeepAlive (sizes);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renvedex.scancodelib.toolkit']/class[@name='CameraSizeKit']/method[@name='chooseTargetSize' and count(parameter)=3 and parameter[1][@type='com.renvedex.scancodelib.toolkit.SmartSize'] and parameter[2][@type='android.util.Size[]'] and parameter[3][@type='com.renvedex.scancodelib.toolkit.SmartSize']]"
		[Register ("chooseTargetSize", "(Lcom/renvedex/scancodelib/toolkit/SmartSize;[Landroid/util/Size;Lcom/renvedex/scancodelib/toolkit/SmartSize;)Landroid/util/Size;", "")]
		public static unsafe global::Android.Util.Size? ChooseTargetSize (global::Com.Renvedex.Scancodelib.Toolkit.SmartSize displaySize, global::Android.Util.Size[] sizes, global::Com.Renvedex.Scancodelib.Toolkit.SmartSize targetSize)
		{
			// Follows the same steps as ChooseSuitableSize with a third argument, in the
			// signature's order: displaySize, then the candidate array, then targetSize.
			IntPtr native_sizes = global::Android.Runtime.JNIEnv.NewArray (sizes);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (displaySize == null ? IntPtr.Zero : ((global::Java.Lang.Object) displaySize).Handle);
				__args [1] = new JniArgumentValue (native_sizes);
				// A null targetSize is passed to Java as null, just like displaySize.
				__args [2] = new JniArgumentValue (targetSize == null ? IntPtr.Zero : ((global::Java.Lang.Object) targetSize).Handle);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("chooseTargetSize.(Lcom/renvedex/scancodelib/toolkit/SmartSize;[Landroid/util/Size;Lcom/renvedex/scancodelib/toolkit/SmartSize;)Landroid/util/Size;", __args);
				return global::Java.Lang.Object.GetObject<global::Android.Util.Size> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				if (sizes != null) {
					if (sizes != null) {
						// Copies Java's possible changes to the array back into sizes before the
						// local reference is deleted, as ChooseSuitableSize does.
						global::Android.Runtime.JNIEnv.CopyArray (native_sizes, sizes);
						global::Android.Runtime.JNIEnv.DeleteLocalRef (native_sizes);
					}
				}
				GC.KeepAlive (displaySize);
				GC.KeepAlive (sizes);
				GC.KeepAlive (targetSize);
			}
		}

	}
}
