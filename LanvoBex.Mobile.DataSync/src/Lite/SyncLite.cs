/*
 * SyncLite is a lazily created singleton that acts as a registry and hub for the Lite sync
 * managers. It keeps one shared HttpClient, a per-type cache of SyncManager singletons, a typed
 * publish and subscribe list of actions, and the set of manager types currently running.
 * SyncManager adds its type to that set before it runs and removes it afterwards. Load starts a
 * new SyncTransaction for composing and running managers.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading;

namespace LanvoBex.Mobile.DataSync.Lite
{
    public class SyncLite
    {
        /// <summary>
        /// Lazy with thread safety enabled builds the client once on first use, even with several
        /// threads; every caller then shares it.
        /// </summary>
        private static readonly Lazy<HttpClient> _httpClientLazy = new Lazy<HttpClient>(GenerateHttpClient, true);

        private static HttpClient GenerateHttpClient()
        {
            var client = new HttpClient(new HttpClientHandler
            {
                Proxy = WebRequest.DefaultWebProxy
            });
            // The 180-second timeout applies to every request sent through the shared client.
            client.Timeout = TimeSpan.FromSeconds(180);
            return client;
        }
        internal static HttpClient GlobalHttpClient => _httpClientLazy.Value;

        /// <summary>
        /// Stores types, not instances, so two running instances of one manager type make one
        /// entry, and the first Pop removes it.
        /// </summary>
        private readonly List<Type> _runningBag = new List<Type>();
        private readonly object _runningLock = new object();
        private readonly object _eventLock = new object();

        private ConcurrentDictionary<string, SyncManager> _instanceList =
            new ConcurrentDictionary<string, SyncManager>();

        private readonly List<SyncActionEvent> _globalEventCollection = new List<SyncActionEvent>();

        /// <summary>
        /// Handlers are kept in registration order. The same action can be added more than once and
        /// then runs once per registration.
        /// </summary>
        public void AddEvent<T>(Action<T> action)
        {
            lock (_eventLock)
            {
                _globalEventCollection.Add(new SyncActionEvent<T>(action));
            }
        }

        public void RemoveEvent<T>(Action<T> action)
        {
            lock (_eventLock)
            {
                // Removes every registration of that action for T, matched by delegate equality,
                // so duplicates are all removed together.
                _globalEventCollection.RemoveAll(sv =>
                {
                    if (sv is SyncActionEvent<T> e)
                    {
                        return e.Action == action;
                    }

                    return false;
                });
            }
        }

        public void ClearEvent()
        {
            lock (_eventLock)
            {
                _globalEventCollection.Clear();
            }
        }

        public void SendEvent<T>(T o)
        {
            lock (_eventLock)
            {
                // Dispatch matches the exact type argument: a handler added as Action<object> is
                // not called by SendEvent<string>. Handlers run synchronously while holding
                // _eventLock, so other threads calling Add, Remove or Send wait until all handlers
                // return.
                for (int i = 0; i < _globalEventCollection.Count; i++)
                {
                    var ev = _globalEventCollection[i];
                    if (ev is SyncActionEvent<T> e)
                    {
                        e.Action?.Invoke(o);
                    }
                }
            }
        }

        private SyncLite()
        {
        }

        private static readonly Lazy<SyncLite> _syncLiteLazy = new Lazy<SyncLite>(() => new SyncLite(), true);

        public static SyncLite Instance => _syncLiteLazy.Value;

        /// <summary>
        /// First tries the cache without locking. On a miss it locks, checks again, then calls the
        /// creator or otherwise the parameterless constructor, public or not. If neither produces
        /// an instance, the result is null and nothing is cached.
        /// </summary>
        public T Single<T>(Func<T> creator = null) where T : SyncManager
        {
            var type = typeof(T);
            var key = Md5(type.FullName);
            if (_instanceList.TryGetValue(key, out var value))
            {
                return (T) value;
            }

            // Locking on the Type object makes creation one at a time for each type while letting
            // different manager types be created in parallel.
            lock (type)
            {
                if (_instanceList.TryGetValue(key, out value))
                {
                    return (T) value;
                }

                if (creator != null)
                {
                    value = creator();
                }
                else
                {
                    var constructor = type.GetConstructor(
                        BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public, null, new Type[] { },
                        null);
                    value = constructor?.Invoke(null) as SyncManager;
                }

                // A null result is not cached, so the next call tries to create the instance
                // again.
                if (value != null)
                {
                    _instanceList[key] = value;
                }
            }

            return (T) value;
        }

        public void RemoveSignle<T>() where T : SyncManager
        {
            var type = typeof(T);
            var key = Md5(type.FullName);
            if (_instanceList.ContainsKey(key))
            {
                // The removed instance is disposed if it implements IDisposable.
                _instanceList.Remove(key, out var t);
                //清理数据
                if (t is IDisposable disposable)
                {
                    disposable.Dispose();
                }
            }
        }

        /// <summary>
        /// Disposes each cached manager that implements IDisposable, then empties the cache. The
        /// running set and the event list are left unchanged.
        /// </summary>
        public void Reset()
        {
            foreach (var syncManager in _instanceList)
            {
                if (syncManager.Value is IDisposable disposable)
                {
                    disposable.Dispose();
                }
            }

            _instanceList.Clear();
        }

        /// <summary>
        /// Builds the cache key by hashing the UTF-8 bytes of the type's full name with MD5, then
        /// decoding the 16 hash bytes back into a string as UTF-8.
        /// </summary>
        private static string Md5(string str)
        {
            var buffer = Encoding.UTF8.GetBytes(str);
            var md5 = new MD5CryptoServiceProvider();
            var md5Data = md5.ComputeHash(buffer);
            return Encoding.UTF8.GetString(md5Data);
        }

        /// <summary>
        /// Each call returns a new transaction; nothing is shared between calls.
        /// </summary>
        public SyncTransaction Load()
        {
            return new SyncTransaction();
        }

        internal void PutRunningManager(SyncManager syncManager)
        {
            lock (_runningLock)
            {
                // Checking and adding under the lock keeps each type in the set at most once.
                if (!IsManagerRunning(syncManager.GetType()))
                {
                    _runningBag.Add(syncManager.GetType());
                }
            }
        }

        internal void PopRunningManager(SyncManager syncManager)
        {
            lock (_runningLock)
            {
                if (IsManagerRunning(syncManager.GetType()))
                {
                    _runningBag.Remove(syncManager.GetType());
                }
            }
        }

        public bool IsManagerRunning<T>()
        {
            return IsManagerRunning(typeof(T));
        }

        /// <summary>
        /// Put and Pop call this while holding _runningLock; the public generic overload calls it
        /// directly.
        /// </summary>
        internal bool IsManagerRunning(Type type) => _runningBag.Contains(type);
    }

    /// <summary>
    /// The non-generic base lets handlers for different T share one list; the generic subclass
    /// holds the delegate.
    /// </summary>
    internal class SyncActionEvent
    {
        internal SyncActionEvent()
        {
        }
    }

    internal class SyncActionEvent<T> : SyncActionEvent
    {
        internal SyncActionEvent(Action<T> action)
        {
            Action = action;
        }

        public Action<T> Action { get; }
    }
}
