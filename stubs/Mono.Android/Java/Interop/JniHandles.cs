// Stand-in for the JNI reference tables: with no Java VM, a handle names a .NET object. A Java object's peer
// (Java.Lang.Object) keeps one handle for its life; other values handed over as Java objects (strings, arrays,
// lists) get a local handle that lasts until it is deleted or taken over.
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace Java.Interop
{
    internal static class JniHandles
    {
        private static readonly object Lock = new object();
        private static long _next = 0x10000;
        private static readonly Dictionary<IntPtr, object> Values = new Dictionary<IntPtr, object>();
        private static readonly Dictionary<IntPtr, WeakReference<object>> Peers = new Dictionary<IntPtr, WeakReference<object>>();
        private static readonly ConditionalWeakTable<object, object> PeerHandles = new ConditionalWeakTable<object, object>();

        /// <summary>The handle of a peer (one per object).</summary>
        public static IntPtr OfPeer(object peer)
        {
            lock (Lock)
            {
                if (PeerHandles.TryGetValue(peer, out var boxed)) return (IntPtr)boxed;
                var handle = new IntPtr(_next += 8);
                PeerHandles.Add(peer, handle);
                Peers[handle] = new WeakReference<object>(peer);
                return handle;
            }
        }

        /// <summary>A handle for a value handed to the Java side: a peer's own handle, else a new local one.</summary>
        public static IntPtr NewLocal(object value)
        {
            if (value == null) return IntPtr.Zero;
            if (value is Java.Lang.Object peer) return peer.Handle;
            lock (Lock)
            {
                var handle = new IntPtr(_next += 8);
                Values[handle] = value;
                return handle;
            }
        }

        public static object Get(IntPtr handle)
        {
            if (handle == IntPtr.Zero) return null;
            lock (Lock)
            {
                if (Values.TryGetValue(handle, out var value)) return value;
                return Peers.TryGetValue(handle, out var weak) && weak.TryGetTarget(out var peer) ? peer : null;
            }
        }

        /// <summary>Lets go of a local handle (a peer's handle stays with the peer).</summary>
        public static void Delete(IntPtr handle)
        {
            lock (Lock) Values.Remove(handle);
        }

        /// <summary>Takes over a handle as the ownership says: a transferred local handle ends here.</summary>
        public static object Take(IntPtr handle, Android.Runtime.JniHandleOwnership transfer)
        {
            var value = Get(handle);
            if (transfer == Android.Runtime.JniHandleOwnership.TransferLocalRef || transfer == Android.Runtime.JniHandleOwnership.TransferGlobalRef)
                Delete(handle);
            return value;
        }
    }
}
