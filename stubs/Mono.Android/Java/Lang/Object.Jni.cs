// Stand-in for Java.Lang.Object's peer side (see Android.Runtime.JNIEnv): its handle, the wrapper constructor, and
// GetObject, which finds the peer a handle stands for.
using System;
using Android.Runtime;
using Java.Interop;

namespace Java.Lang
{
    public partial class Object : IJavaObject, IJavaPeerable
    {
        private static readonly JniPeerMembers _members = new XAPeerMembers("java/lang/Object", typeof(Object));
        private IntPtr _handle;

        /// <summary>Wraps the Java object the handle stands for; here the peer is the object itself, so this is a new one.</summary>
        public Object(IntPtr handle, JniHandleOwnership transfer)
        {
            if (handle != IntPtr.Zero) SetHandle(handle, transfer);
        }

        /// <summary>The object's handle, given the first time it is asked for.</summary>
        public IntPtr Handle
        {
            get
            {
                if (_handle == IntPtr.Zero) _handle = JNIEnv.Register(this);
                return _handle;
            }
        }

        public JniObjectReference PeerReference => new JniObjectReference(Handle);

        public virtual JniPeerMembers JniPeerMembers => _members;

        protected virtual IntPtr ThresholdClass => _members.JniPeerType.PeerReference.Handle;

        protected virtual Type ThresholdType => typeof(Object);

        protected void SetHandle(IntPtr value, JniHandleOwnership transfer)
        {
            _handle = JNIEnv.Register(this, value);
            JNIEnv.Transfer(value, transfer);
        }

        public static T GetObject<T>(IntPtr handle, JniHandleOwnership transfer) where T : class
        {
            var peer = JNIEnv.Peer(handle);
            JNIEnv.Transfer(handle, transfer);
            return peer as T;
        }

        public static T GetObject<T>(IntPtr jnienv, IntPtr handle, JniHandleOwnership transfer) where T : class => GetObject<T>(handle, transfer);

        public static Object GetObject(IntPtr handle, JniHandleOwnership transfer) => GetObject<Object>(handle, transfer);
    }
}
