/*
 * Wraps the Java media message class and its nested abstract WWMediaObject, which WWMediaLocation
 * and WWMediaMergedConvs extend. Title, Description and ThumbData read and write Java fields on
 * each access. IsAsyncMessage, Type and GetFileSize call Java methods virtually, and their lazily
 * cached n_ callbacks let Java reach managed overrides. SetThumbImage is called nonvirtually and
 * has no callback handler. WWMediaObject holds the integer type codes, and WWMediaObjectInvoker is
 * a concrete type that can wrap Java instances of that abstract class.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using Android.Runtime;
using Java.Interop;
using Android.Graphics;
using System.ComponentModel;

using Object = Java.Lang.Object;
using JniHandleOwnership = Android.Runtime.JniHandleOwnership;

namespace Com.Tencent.Wework.Api.Model {
	[global::Android.Runtime.RegisterAttribute ("com/tencent/wework/api/model/WWMediaMessage", DoNotGenerateAcw=true)]
	public class WWMediaMessage : global::Com.Tencent.Wework.Api.Model.WWBaseMessage {
		/// <summary>
		/// As a C# const, 32768 is compiled into every assembly that reads ThumbLengthLimit.
		/// </summary>
		[Register ("THUMB_LENGTH_LIMIT")]
		public const int ThumbLengthLimit = 32768;

		/// <summary>
		/// The delegate for isAsyncMessage is built on the first call to GetIsAsyncMessageHandler
		/// and reused after that.
		/// </summary>
		static Delegate? cb_isAsyncMessage;
#pragma warning disable 0169
		static Delegate GetIsAsyncMessageHandler ()
		{
			if (cb_isAsyncMessage is null)
				cb_isAsyncMessage = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsAsyncMessage);
			return cb_isAsyncMessage;
		}

		/// <summary>
		/// Java calls this for a managed override of IsAsyncMessage. It finds the peer without
		/// taking the reference and returns the overridden property's value.
		/// </summary>
		static bool n_IsAsyncMessage (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Tencent.Wework.Api.Model.WWMediaMessage? __this = global::Java.Lang.Object.GetObject<global::Com.Tencent.Wework.Api.Model.WWMediaMessage> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.IsAsyncMessage;
		}
#pragma warning restore 0169

		/// <summary>
		/// The delegate for getType is cached the same way and returned by GetGetTypeHandler.
		/// </summary>
		static Delegate? cb_getType;
#pragma warning disable 0169
		static Delegate GetGetTypeHandler ()
		{
			if (cb_getType is null)
				cb_getType = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetType);
			return cb_getType;
		}

		/// <summary>
		/// Forwards a Java getType call to the managed Type property, so a managed override
		/// supplies the int that Java sees.
		/// </summary>
		static int n_GetType (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Tencent.Wework.Api.Model.WWMediaMessage? __this = global::Java.Lang.Object.GetObject<global::Com.Tencent.Wework.Api.Model.WWMediaMessage> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.Type;
		}
#pragma warning restore 0169

		[Register ("description")]
		public string? Description {
			get {
				const string __id = "description.Ljava/lang/String;";
				var __v = _members.InstanceFields.GetObjectValue (__id, this);
				return JNIEnv.GetString (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				const string __id = "description.Ljava/lang/String;";
				IntPtr native_value = JNIEnv.NewString (value);
				try {
					_members.InstanceFields.SetValue (__id, this, new JniObjectReference (native_value));
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// ThumbData maps the Java byte array field. The getter wraps the array and takes ownership
		/// of its local reference. The setter builds a local Java array from the list, stores it,
		/// and deletes the local reference in finally.
		/// </summary>
		[Register ("thumbData")]
		public System.Collections.Generic.IList<byte>? ThumbData {
			get {
				const string __id = "thumbData.[B";
				var __v = _members.InstanceFields.GetObjectValue (__id, this);
				return JavaArray<byte>.FromJniHandle (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				const string __id = "thumbData.[B";
				IntPtr native_value = JavaArray<byte>.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue (__id, this, new JniObjectReference (native_value));
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		[Register ("title")]
		public string? Title {
			get {
				const string __id = "title.Ljava/lang/String;";
				var __v = _members.InstanceFields.GetObjectValue (__id, this);
				return JNIEnv.GetString (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				const string __id = "title.Ljava/lang/String;";
				IntPtr native_value = JNIEnv.NewString (value);
				try {
					_members.InstanceFields.SetValue (__id, this, new JniObjectReference (native_value));
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// These three members give the base class this type's _members, its JNI class handle and
		/// its managed type.
		/// </summary>
		[EditorBrowsable (EditorBrowsableState.Advanced)]
		[DebuggerBrowsable (DebuggerBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[EditorBrowsable (EditorBrowsableState.Advanced)]
		[DebuggerBrowsable (DebuggerBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[EditorBrowsable (EditorBrowsableState.Advanced)]
		[DebuggerBrowsable (DebuggerBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java object by handle, for example when the runtime surfaces a Java
		/// instance as this type.
		/// </summary>
		protected WWMediaMessage (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static readonly JniPeerMembers _members = new XAPeerMembers ("com/tencent/wework/api/model/WWMediaMessage", typeof (WWMediaMessage));
		[global::Android.Runtime.RegisterAttribute (".ctor", "()V", "")]
		public unsafe WWMediaMessage () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A handle that is already set means the base constructor bound this peer, so the Java
			// object is not created twice.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// The Java object is created and bound to this peer before FinishCreateInstance
				// runs the Java no-argument constructor.
				JniObjectReference o = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
				SetHandle (o.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			} finally {
			}
		}

		public virtual unsafe bool IsAsyncMessage {
			[Register ("isAsyncMessage", "()Z", "GetIsAsyncMessageHandler")]
			get {
				const string __id = "isAsyncMessage.()Z";
				try {
					// A virtual JNI call, so a Java subclass or a managed override reached through
					// n_IsAsyncMessage decides the result.
					bool __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
					return __rm;
				} finally {
				}
			}
		}

		/// <summary>
		/// Overrides the base class Type. The value comes from Java's getType through a virtual
		/// call, so a subclass override decides the code.
		/// </summary>
		public override unsafe int Type {
			[Register ("getType", "()I", "GetGetTypeHandler")]
			get {
				const string __id = "getType.()I";
				try {
					int __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
					return __rm;
				} finally {
				}
			}
		}

		[Register ("setThumbImage", "(Landroid/graphics/Bitmap;)V", "")]
		public unsafe void SetThumbImage (global::Android.Graphics.Bitmap? var1)
		{
			const string __id = "setThumbImage.(Landroid/graphics/Bitmap;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null bitmap is passed to Java as a zero handle.
				__args [0] = new JniArgumentValue (var1 == null ? IntPtr.Zero : ((global::Java.Lang.Object) var1).Handle);
				// The nonvirtual call always runs this class's Java setThumbImage, even on a Java
				// subclass that overrides it. The empty handler name in Register means no managed
				// override is routed here.
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			} finally {
				// KeepAlive keeps the bitmap peer alive until Java has returned.
				GC.KeepAlive (var1);
			}
		}

		/// <summary>
		/// Because this class is abstract in C#, existing Java instances are wrapped with
		/// WWMediaObjectInvoker.
		/// </summary>
		[global::Android.Runtime.Register ("com/tencent/wework/api/model/WWMediaMessage$WWMediaObject", DoNotGenerateAcw = true)]
		public abstract class WWMediaObject : global::Com.Tencent.Wework.Api.Model.WWMediaMessage {
			/// <summary>
			/// The type codes are 0, 1, 2 and 5 through 15, all distinct; none is 3 or 4. Each
			/// public const copies its private __ counterpart and is compiled into callers.
			/// </summary>
			const int __TypeBufferMessage = (int) 15;

			[Register ("TYPE_BUFFER_MESSAGE")]
			public const int TypeBufferMessage = __TypeBufferMessage;
			const int __TypeConversation = (int) 8;

			[Register ("TYPE_CONVERSATION")]
			public const int TypeConversation = __TypeConversation;
			const int __TypeFile = (int) 6;

			[Register ("TYPE_FILE")]
			public const int TypeFile = __TypeFile;
			const int __TypeImage = (int) 2;

			[Register ("TYPE_IMAGE")]
			public const int TypeImage = __TypeImage;
			const int __TypeLoc = (int) 10;

			[Register ("TYPE_LOC")]
			public const int TypeLoc = __TypeLoc;
			const int __TypeMergedConversation = (int) 9;

			[Register ("TYPE_MERGED_CONVERSATION")]
			public const int TypeMergedConversation = __TypeMergedConversation;
			const int __TypeSphFeed = (int) 12;

			[Register ("TYPE_SPH_FEED")]
			public const int TypeSphFeed = __TypeSphFeed;
			const int __TypeSphProfile = (int) 14;

			[Register ("TYPE_SPH_PROFILE")]
			public const int TypeSphProfile = __TypeSphProfile;
			const int __TypeSphTopic = (int) 13;

			[Register ("TYPE_SPH_TOPIC")]
			public const int TypeSphTopic = __TypeSphTopic;
			const int __TypeText = (int) 1;

			[Register ("TYPE_TEXT")]
			public const int TypeText = __TypeText;
			const int __TypeUnknown = (int) 0;

			[Register ("TYPE_UNKNOWN")]
			public const int TypeUnknown = __TypeUnknown;
			const int __TypeUrl = (int) 5;

			[Register ("TYPE_URL")]
			public const int TypeUrl = __TypeUrl;
			const int __TypeVideo = (int) 7;

			[Register ("TYPE_VIDEO")]
			public const int TypeVideo = __TypeVideo;
			const int __TypeWxa = (int) 11;

			[Register ("TYPE_WXA")]
			public const int TypeWxa = __TypeWxa;

			/// <summary>
			/// This is the JNI class handle for the nested Java class, taken from this class's own
			/// _members.
			/// </summary>
			internal static new IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			[EditorBrowsable (EditorBrowsableState.Advanced)]
			[DebuggerBrowsable (DebuggerBrowsableState.Never)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			[EditorBrowsable (EditorBrowsableState.Advanced)]
			[DebuggerBrowsable (DebuggerBrowsableState.Never)]
			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			[EditorBrowsable (EditorBrowsableState.Advanced)]
			[DebuggerBrowsable (DebuggerBrowsableState.Never)]
			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Used when a subclass wraps an existing Java object, and by WWMediaObjectInvoker.
			/// </summary>
			protected WWMediaObject (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			static readonly JniPeerMembers _members = new XAPeerMembers ("com/tencent/wework/api/model/WWMediaMessage$WWMediaObject", typeof (WWMediaObject));
			[global::Android.Runtime.RegisterAttribute (".ctor", "()V", "")]
			public unsafe WWMediaObject () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// If the peer was already bound during base construction, no Java object is
				// created here.
				if (Handle != IntPtr.Zero)
					return;

				try {
					// Passing GetType() makes the Java object match the concrete runtime subclass,
					// for example WWMediaLocation.
					JniObjectReference o = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
					SetHandle (o.Handle, JniHandleOwnership.TransferLocalRef);
					_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
				} finally {
				}
			}

			/// <summary>
			/// The delegate for getFileSize is built on the first request to
			/// GetGetFileSize_Ljava_lang_String_Handler and cached after that.
			/// </summary>
			static Delegate? cb_getFileSize_Ljava_lang_String_;
#pragma warning disable 0169
			static Delegate GetGetFileSize_Ljava_lang_String_Handler ()
			{
				if (cb_getFileSize_Ljava_lang_String_ is null)
					cb_getFileSize_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_I) n_GetFileSize_Ljava_lang_String_);
				return cb_getFileSize_Ljava_lang_String_;
			}

			/// <summary>
			/// Java calls this for a managed override of GetFileSize. It converts the Java string
			/// argument to a managed string and returns the override's int.
			/// </summary>
			static int n_GetFileSize_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_var1)
			{
				global::Com.Tencent.Wework.Api.Model.WWMediaMessage.WWMediaObject? __this = global::Java.Lang.Object.GetObject<global::Com.Tencent.Wework.Api.Model.WWMediaMessage.WWMediaObject> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				// DoNotTransfer is used because the string reference still belongs to the Java
				// caller, which frees it.
				string? var1 = JNIEnv.GetString (native_var1, JniHandleOwnership.DoNotTransfer);
				int __ret = __this.GetFileSize (var1);
				return __ret;
			}
#pragma warning restore 0169

			[Register ("getFileSize", "(Ljava/lang/String;)I", "GetGetFileSize_Ljava_lang_String_Handler")]
			protected virtual unsafe int GetFileSize (string? var1)
			{
				const string __id = "getFileSize.(Ljava/lang/String;)I";
				// The local string reference created here is freed in finally, after the call
				// returns or throws.
				IntPtr native_var1 = JNIEnv.NewString (var1);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_var1);
					// A virtual call, so a Java or managed override of getFileSize supplies the
					// size.
					var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, __args);
					return __rm;
				} finally {
					JNIEnv.DeleteLocalRef (native_var1);
				}
			}

		}

		/// <summary>
		/// A concrete subclass registered under the same Java class name, so an existing Java
		/// instance of the abstract WWMediaObject can be given a managed peer.
		/// </summary>
		[global::Android.Runtime.Register ("com/tencent/wework/api/model/WWMediaMessage$WWMediaObject", DoNotGenerateAcw = true)]
		internal class WWMediaObjectInvoker : WWMediaObject {
			public WWMediaObjectInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer)
			{
			}

			[EditorBrowsable (EditorBrowsableState.Advanced)]
			[DebuggerBrowsable (DebuggerBrowsableState.Never)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			[EditorBrowsable (EditorBrowsableState.Advanced)]
			[DebuggerBrowsable (DebuggerBrowsableState.Never)]
			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// The new _members hides the inherited table so that ThresholdType reports
			/// WWMediaObjectInvoker rather than the abstract class. It still resolves the same Java
			/// class.
			/// </summary>
			new static readonly JniPeerMembers _members = new XAPeerMembers ("com/tencent/wework/api/model/WWMediaMessage$WWMediaObject", typeof (WWMediaObjectInvoker));
		}

	}
}
