/*
 * Wraps a Java class as a managed peer object, exposing its log tag constant and the members the
 * Android runtime needs to find that class and create instances through JNI.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using Android.Runtime;
using Com.Renvedex.Scancodelib.Constant;
using Java.Interop;

namespace Com.Renvedex.Scancodelib.Constant
{
    [global::Android.Runtime.Register("com/renvedex/scancodelib/constant/Constant", DoNotGenerateAcw = true)]
    public class Constant : global::Java.Lang.Object
    {
        [global::Android.Runtime.Register("LOGTAG")]
        public const string Logtag = "ScanCodeLib";

        /// <summary>
        /// Resolves the Java class by its JNI name and caches its member lookups; every handle and
        /// type property below reads from this one instance.
        /// </summary>
        static readonly JniPeerMembers _members = new XAPeerMembers("com/renvedex/scancodelib/constant/Constant", typeof(Constant));

        internal static IntPtr class_ref {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override JniPeerMembers JniPeerMembers {
            get { return _members; }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected override IntPtr ThresholdClass {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected override Type ThresholdType {
            get { return _members.ManagedPeerType; }
        }

        /// <summary>
        /// Adopts an existing Java reference without creating a new Java object; transfer decides
        /// whether this peer takes ownership of the handle.
        /// </summary>
        protected Constant(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        [global::Android.Runtime.Register(".ctor", "()V", "")]
        public unsafe Constant() : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // A handle may already be attached during base construction; running the Java
            // constructor again would create a second, orphaned Java object.
            if (Handle != IntPtr.Zero)
                return;

            // Creation is split around SetHandle so the peer owns the new local reference before
            // the no-argument Java constructor finishes; the three calls must stay in this order.
            var __r = _members.InstanceMethods.StartCreateInstance("()V", GetType(), null);
            SetHandle(__r.Handle, JniHandleOwnership.TransferLocalRef);
            _members.InstanceMethods.FinishCreateInstance("()V", this, null);
        }
    }
}
