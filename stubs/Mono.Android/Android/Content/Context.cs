// Stand-in for Android.Content.Context: what an activity is to the platform (Forms.Init takes one). Through it the
// app registers broadcast receivers, which the system calls on the main thread when a matching broadcast is sent
// (e.g. a Bluetooth device found), and checks the permissions it holds.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content.PM;
using Android.OS;

namespace Android.Content
{
    public abstract class Context
    {
        private static readonly object ReceiversLock = new object();
        private static readonly List<(BroadcastReceiver Receiver, IntentFilter Filter, Context Context)> Receivers =
            new List<(BroadcastReceiver, IntentFilter, Context)>();

        public virtual Intent RegisterReceiver(BroadcastReceiver receiver, IntentFilter filter)
        {
            lock (ReceiversLock) Receivers.Add((receiver, filter, this));
            return null;
        }

        public virtual void UnregisterReceiver(BroadcastReceiver receiver)
        {
            lock (ReceiversLock)
            {
                if (Receivers.RemoveAll(r => r.Receiver == receiver) == 0)
                    throw new ArgumentException("Receiver not registered: " + receiver);
            }
        }

        public virtual Permission CheckSelfPermission(string permission) =>
            Android.App.SystemActivities.IsGranted(permission) ? Permission.Granted : Permission.Denied;

        /// <summary>The system sends a broadcast: each receiver whose filter matches hears it on the main thread
        /// (at once where the device runs no main looper).</summary>
        internal static void DeliverBroadcast(Intent intent)
        {
            (BroadcastReceiver Receiver, IntentFilter Filter, Context Context)[] targets;
            lock (ReceiversLock) targets = Receivers.Where(r => r.Filter.Matches(intent)).ToArray();
            foreach (var target in targets)
            {
                void Deliver() => target.Receiver.OnReceive(target.Context, intent);
                if (Looper.MainLooper != null) new Handler(Looper.MainLooper).Post(Deliver);
                else Deliver();
            }
        }
    }
}
