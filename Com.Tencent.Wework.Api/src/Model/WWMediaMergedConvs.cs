/*
 * Wraps a Java media object that has a list field named messages and an addItem method taking a
 * WWMediaConversation. AddItem passes the conversation's handle to Java and returns Java's boolean
 * result. When a managed subclass overrides AddItem, Java reaches it through the lazily cached
 * n_AddItem callback. Messages reads or replaces the Java list field directly on each access. The
 * nested ForwardType holds two forward-mode codes, and its constructor needs an owning
 * WWMediaMergedConvs because its Java constructor takes one.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using Android.Runtime;
using Java.Interop;
using System.ComponentModel;

using Object = Java.Lang.Object;
using JniHandleOwnership = Android.Runtime.JniHandleOwnership;

namespace Com.Tencent.Wework.Api.Model {
	[global::Android.Runtime.RegisterAttribute ("com/tencent/wework/api/model/WWMediaMergedConvs", DoNotGenerateAcw=true)]
	public class WWMediaMergedConvs : global::Com.Tencent.Wework.Api.Model.WWMediaMessage.WWMediaObject {

		/// <summary>
		/// Holds the delegate for the addItem callback. It is created once on first request and
		/// reused after that.
		/// </summary>
		static Delegate? cb_addItem_Lcom_tencent_wework_api_model_WWMediaConversation_;
#pragma warning disable 0169
		/// <summary>
		/// The Register attribute on AddItem names this method as its handler, so the runtime calls
		/// it to get the delegate it registers for Java's addItem.
		/// </summary>
		static Delegate GetAddItem_Lcom_tencent_wework_api_model_WWMediaConversation_Handler ()
		{
			if (cb_addItem_Lcom_tencent_wework_api_model_WWMediaConversation_ is null)
				cb_addItem_Lcom_tencent_wework_api_model_WWMediaConversation_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_Z) n_AddItem_Lcom_tencent_wework_api_model_WWMediaConversation_);
			return cb_addItem_Lcom_tencent_wework_api_model_WWMediaConversation_;
		}

		/// <summary>
		/// Java calls this when it invokes addItem on an object whose managed type overrides
		/// AddItem. It resolves both handles to managed peers and forwards the call to the virtual
		/// AddItem.
		/// </summary>
		static bool n_AddItem_Lcom_tencent_wework_api_model_WWMediaConversation_ (IntPtr jnienv, IntPtr native__this, IntPtr native_wc)
		{
			// DoNotTransfer is used because the caller owns the JNI reference. The null-forgiving
			// operator assumes a live peer exists for native__this.
			global::Com.Tencent.Wework.Api.Model.WWMediaMergedConvs? __this = global::Java.Lang.Object.GetObject<global::Com.Tencent.Wework.Api.Model.WWMediaMergedConvs> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// A Java null argument arrives as a zero handle and becomes a null wc here.
			global::Com.Tencent.Wework.Api.Model.WWMediaConversation? wc = global::Java.Lang.Object.GetObject<global::Com.Tencent.Wework.Api.Model.WWMediaConversation> (native_wc, JniHandleOwnership.DoNotTransfer);
			bool __ret = __this.AddItem (wc);
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// The getter wraps the Java list returned from the field and takes ownership of its local
		/// reference. The setter turns the managed IList into a local Java list reference, stores
		/// it, and deletes that local reference in finally.
		/// </summary>
		[Register ("messages")]
		public System.Collections.IList? Messages {
			get {
				const string __id = "messages.Ljava/util/List;";
				var __v = _members.InstanceFields.GetObjectValue (__id, this);
				return JavaList.FromJniHandle (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				const string __id = "messages.Ljava/util/List;";
				IntPtr native_value = JavaList.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue (__id, this, new JniObjectReference (native_value));
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// This is the JNI class handle cached in _members. It is shared by every instance, and the
		/// nested ForwardType declares its own.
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
		/// Wraps an existing Java object by handle; transfer tells the base class whether this peer
		/// takes over the reference.
		/// </summary>
		protected WWMediaMergedConvs (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static readonly JniPeerMembers _members = new XAPeerMembers ("com/tencent/wework/api/model/WWMediaMergedConvs", typeof (WWMediaMergedConvs));
		[global::Android.Runtime.RegisterAttribute (".ctor", "()V", "")]
		public unsafe WWMediaMergedConvs () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A handle that is already set means the base constructor bound this peer, so a second
			// Java object is not created.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// The Java object is created and bound to this peer before FinishCreateInstance
				// runs the Java constructor.
				JniObjectReference o = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
				SetHandle (o.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			} finally {
			}
		}

		/// <summary>
		/// The third Register argument names the handler getter above, which is how Java calls
		/// reach a managed override of this virtual method.
		/// </summary>
		[Register ("addItem", "(Lcom/tencent/wework/api/model/WWMediaConversation;)Z", "GetAddItem_Lcom_tencent_wework_api_model_WWMediaConversation_Handler")]
		public virtual unsafe bool AddItem (global::Com.Tencent.Wework.Api.Model.WWMediaConversation? wc)
		{
			const string __id = "addItem.(Lcom/tencent/wework/api/model/WWMediaConversation;)Z";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null wc is sent to Java as a zero handle, which JNI treats as a Java null.
				__args [0] = new JniArgumentValue (wc == null ? IntPtr.Zero : ((global::Java.Lang.Object) wc).Handle);
				// The call is made virtually, so Java dispatches it to the most derived override,
				// including a managed one reached through n_AddItem.
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
				return __rm;
			} finally {
				// KeepAlive keeps wc reachable until the JNI call has returned, so its Java peer
				// is not collected while Java may still use its handle.
				GC.KeepAlive (wc);
			}
		}

		/// <summary>
		/// This peer has its own static _members and class_ref for the nested Java class, and they
		/// are separate from the outer class's.
		/// </summary>
		[global::Android.Runtime.Register ("com/tencent/wework/api/model/WWMediaMergedConvs$ForwardType", DoNotGenerateAcw = true)]
		public class ForwardType : Object {
			/// <summary>
			/// Merged is 0 and Multi is 1. As C# consts, these values are compiled into any
			/// assembly that uses them.
			/// </summary>
			const int __Merged = (int) 0;

			[Register ("MERGED")]
			public const int Merged = __Merged;
			const int __Multi = (int) 1;

			[Register ("MULTI")]
			public const int Multi = __Multi;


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
			/// Wraps an existing Java ForwardType object by handle.
			/// </summary>
			protected ForwardType (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			static readonly JniPeerMembers _members = new XAPeerMembers ("com/tencent/wework/api/model/WWMediaMergedConvs$ForwardType", typeof (ForwardType));
			[global::Android.Runtime.Register (".ctor", "(Lcom/tencent/wework/api/model/WWMediaMergedConvs;)V", "")]
			public unsafe ForwardType (global::Com.Tencent.Wework.Api.Model.WWMediaMergedConvs __self) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// The JNI signature is built at run time from the declaring type's Java name. For
				// this class it gives "(Lcom/tencent/wework/api/model/WWMediaMergedConvs;)V", a
				// constructor that takes the outer instance.
				string __id = "(L" + global::Android.Runtime.JNIEnv.GetJniName (GetType ().DeclaringType) + ";)V";
				if (Handle != IntPtr.Zero)
					return;

				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// The outer instance is the only constructor argument; a null __self is passed
					// to Java as a zero handle.
					__args [0] = new JniArgumentValue (__self == null ? IntPtr.Zero : ((global::Java.Lang.Object) __self).Handle);
					var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), __args);
					SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
					_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
				} finally {
					// KeepAlive keeps __self alive until the Java constructor has returned.
					GC.KeepAlive (__self);
				}
			}

		}
	}
}
