/*
 * Gives managed code a wrapper for a Java class nested in GLOverlayBundle that holds three long
 * fields. Each field is read or written directly through JNI on every property access, and nothing
 * is cached in C#. The nested class keeps its own peer-member table for field access and
 * construction. The outer partial class declares the table that GLOverlayBundle's methods in the
 * other file call through.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Renlera.Base.AE.Gmap.Gloverlay
{
  public unsafe partial class GLOverlayBundle
    {

        [Register ("com/renlera/base/ae/gmap/gloverlay/GLOverlayBundle$GLAmapFocusHits", DoNotGenerateAcw = true)]
        public class GLAmapFocusHits : Java.Lang.Object
        {
            [Register ("mHitedIndex")]
            public long MHitedIndex
            {
                // The id joins the Java field name with its JNI type code J, which stands for a
                // Java long. The code must match the field's declared type, or the field lookup
                // fails at run time.
                get {
                    const string __id = "mHitedIndex.J";

                    var __v = _members.InstanceFields.GetInt64Value(__id, this);
                    return __v;
                }
                // Writes the value into the Java object at once. It uses the same id as the
                // getter, so both sides act on one field.
                set {
                    const string __id = "mHitedIndex.J";

                    try {
                        _members.InstanceFields.SetValue(__id, this, value);
                    } finally {
                    }
                }
            }

            [Register ("mHitedTimes")]
            public long MHitedTimes
            {
                get {
                    const string __id = "mHitedTimes.J";

                    var __v = _members.InstanceFields.GetInt64Value(__id, this);
                    return __v;
                }
                set {
                    const string __id = "mHitedTimes.J";

                    try {
                        _members.InstanceFields.SetValue(__id, this, value);
                    } finally {
                    }
                }
            }

            /// <summary>
            /// Follows the same pattern as the two fields above; only the field name in the id
            /// differs.
            /// </summary>
            [Register ("mOverlayHashCode")]
            public long MOverlayHashCode
            {
                get {
                    const string __id = "mOverlayHashCode.J";

                    var __v = _members.InstanceFields.GetInt64Value(__id, this);
                    return __v;
                }
                set {
                    const string __id = "mOverlayHashCode.J";

                    try {
                        _members.InstanceFields.SetValue(__id, this, value);
                    } finally {
                    }
                }
            }

            /// <summary>
            /// JNI class handle for the nested Java type, taken from this class's own _members
            /// rather than the outer one.
            /// </summary>
            internal new static IntPtr class_ref
            {
                get { return _members.JniPeerType.PeerReference.Handle; }
            }

            [System.Diagnostics.DebuggerBrowsable (System.Diagnostics.DebuggerBrowsableState.Never)]
            [System.ComponentModel.EditorBrowsable (System.ComponentModel.EditorBrowsableState.Never)]
            public override JniPeerMembers JniPeerMembers
            {
                get { return _members; }
            }

            /// <summary>
            /// ThresholdClass and ThresholdType tell the peer machinery which Java class and
            /// managed type this wrapper binds.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsable (System.Diagnostics.DebuggerBrowsableState.Never)]
            [System.ComponentModel.EditorBrowsable (System.ComponentModel.EditorBrowsableState.Never)]
            protected override IntPtr ThresholdClass
            {
                get { return _members.JniPeerType.PeerReference.Handle; }
            }

            [System.Diagnostics.DebuggerBrowsable (System.Diagnostics.DebuggerBrowsableState.Never)]
            [System.ComponentModel.EditorBrowsable (System.ComponentModel.EditorBrowsableState.Never)]
            protected override Type ThresholdType
            {
                get { return _members.ManagedPeerType; }
            }

            /// <summary>
            /// Wraps an existing Java object. The ownership flag decides whether this peer takes
            /// over the passed reference.
            /// </summary>
            protected GLAmapFocusHits (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
            {
            }

            [Register (".ctor", "()V", "")]
            public unsafe GLAmapFocusHits () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
            {
                // A handle that is already set means the Java object exists, so no new one is
                // made.
                if (Handle != IntPtr.Zero)
                    return;

                try {
                    // Passing GetType() lets a managed subclass get a Java instance of its own
                    // registered type. The handle must be set before FinishCreateInstance runs the
                    // Java no-argument constructor on this peer. TransferLocalRef hands the local
                    // reference over to the peer.
                    var __o = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
                    SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
                    _members.InstanceMethods.FinishCreateInstance ("()V", this, null);
                } finally {
                }
            }

            /// <summary>
            /// Hides the outer class's _members inside this class, so every field and constructor
            /// call here targets the nested Java type.
            /// </summary>
            static readonly JniPeerMembers _members = new XAPeerMembers ("com/renlera/base/ae/gmap/gloverlay/GLOverlayBundle$GLAmapFocusHits", typeof (GLAmapFocusHits));
        }

        /// <summary>
        /// Peer-member table of the outer Java class; GLOverlayBundle's methods in the other
        /// partial file call through it.
        /// </summary>
        static readonly JniPeerMembers _members = new XAPeerMembers ("com/renlera/base/ae/gmap/gloverlay/GLOverlayBundle", typeof (GLOverlayBundle));
    }
}
