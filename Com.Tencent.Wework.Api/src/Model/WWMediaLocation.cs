/*
 * Wraps a Java location media object so C# code can read and write its fields. Each property reads
 * or writes the matching Java instance field through JNI on every access, so no value is cached on
 * the managed side. Address crosses as a Java string, and each temporary local reference is freed
 * after the read or write. Latitude, Longitude and Zoom cross as primitive doubles, with no
 * references to manage. The static _members table resolves the Java class and field IDs that every
 * accessor and the constructor use.
 */
using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using Android.Runtime;
using Java.Interop;
using System.ComponentModel;

using Object = Java.Lang.Object;
using JniHandleOwnership = Android.Runtime.JniHandleOwnership;

namespace Com.Tencent.Wework.Api.Model {
	[global::Android.Runtime.RegisterAttribute ("com/tencent/wework/api/model/WWMediaLocation", DoNotGenerateAcw=true)]
	public class WWMediaLocation : global::Com.Tencent.Wework.Api.Model.WWMediaMessage.WWMediaObject {

		/// <summary>
		/// The getter passes the field's local reference to JNIEnv.GetString with TransferLocalRef,
		/// so one call both builds the managed string and frees that reference.
		/// </summary>
		[Register ("address")]
		public string? Address {
			get {
				const string __id = "address.Ljava/lang/String;";
				var __v = _members.InstanceFields.GetObjectValue (__id, this);
				return JNIEnv.GetString (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
			// The setter creates a Java string, stores it in the field, then deletes its own local
			// reference in finally. The field holds its own reference to the string, and the
			// delete also runs if SetValue throws.
			set {
				const string __id = "address.Ljava/lang/String;";
				IntPtr native_value = JNIEnv.NewString (value);
				try {
					_members.InstanceFields.SetValue (__id, this, new JniObjectReference (native_value));
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// This is a primitive double field, as are longitude and zoom. The value is copied across
		/// JNI directly, so there is no reference to free and the finally block has nothing to do.
		/// </summary>
		[Register ("latitude")]
		public double Latitude {
			get {
				const string __id = "latitude.D";
				var __v = _members.InstanceFields.GetDoubleValue (__id, this);
				return __v;
			}
			set {
				const string __id = "latitude.D";
				try {
					_members.InstanceFields.SetValue (__id, this, value);
				} finally {
				}
			}
		}

		[Register ("longitude")]
		public double Longitude {
			get {
				const string __id = "longitude.D";
				var __v = _members.InstanceFields.GetDoubleValue (__id, this);
				return __v;
			}
			set {
				const string __id = "longitude.D";
				try {
					_members.InstanceFields.SetValue (__id, this, value);
				} finally {
				}
			}
		}

		[Register ("zoom")]
		public double Zoom {
			get {
				const string __id = "zoom.D";
				var __v = _members.InstanceFields.GetDoubleValue (__id, this);
				return __v;
			}
			set {
				const string __id = "zoom.D";
				try {
					_members.InstanceFields.SetValue (__id, this, value);
				} finally {
				}
			}
		}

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
		/// takes over that reference.
		/// </summary>
		protected WWMediaLocation (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static readonly JniPeerMembers _members = new XAPeerMembers ("com/tencent/wework/api/model/WWMediaLocation", typeof (WWMediaLocation));
		[global::Android.Runtime.RegisterAttribute (".ctor", "()V", "")]
		public unsafe WWMediaLocation () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero handle means the base constructor already bound this peer to a Java
			// object, so no second one is made.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// StartCreateInstance creates the Java object for the runtime type and SetHandle
				// binds it to this peer. FinishCreateInstance then runs the Java no-argument
				// constructor, after the handle is already set.
				JniObjectReference o = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
				SetHandle (o.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			} finally {
			}
		}

	}
}
