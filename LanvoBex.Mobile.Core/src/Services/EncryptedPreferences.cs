/*
 * Stores typed values in Xamarin.Essentials Preferences as AES-encrypted Base64 strings under
 * MD5-hashed keys, in the default store or a named one. Each Set puts the typed value in a shared
 * LRU cache at once and queues the conversion, encryption and write on a single background worker.
 * A Get that follows can therefore return the cached value before the write lands. On a cache
 * miss, Get reads, decrypts and parses the stored text, falls back to the default for a missing
 * entry or a parse failure, and caches the outcome. ContainsKey, Remove and Clear go straight to
 * Preferences with the same hashed keys.
 */
using LanvoBex.Mobile.Common.Seedwork;
using System;
using System.Collections.Concurrent;
using System.Globalization;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using Xamarin.Essentials;

namespace LanvoBex.Mobile.Core.Services
{
    /// <summary>
    /// 加密保存和获取SharedPreferences
    /// </summary>
    public class EncryptedPreferences
    {
        /// <summary>
        /// The store name used by overloads without sharedName, and wherever an empty name reaches
        /// the save or cache-key paths.
        /// </summary>
        private const string DefaultPfName = "LanvoBex_Mobile_Encrypted_Preferences";
        /// <summary>
        /// Both strings are padded with spaces before encoding, giving a 32-byte key (AES-256) and
        /// a 16-byte vector.
        /// </summary>
        private static readonly byte[] EncryptKey = Encoding.UTF8.GetBytes("_sfa_pf_key_baesed_on_aes_".PadRight(32));
        private static readonly byte[] EncryptVector = Encoding.UTF8.GetBytes("vec_by_sfa_pref_".PadRight(16));
        /// <summary>
        /// In-memory cache of up to 128 decoded values, keyed by the store name and the raw key,
        /// so each store has its own cache entries.
        /// </summary>
        private static readonly LRUCache<string, object> _cache = new LRUCache<string, object>(128);

        /// <summary>
        /// Pending write actions, drained in order by the single worker that RunInQueue starts.
        /// </summary>
        private static readonly ConcurrentQueue<Action> _runningQueue = new ConcurrentQueue<Action>();
        /// <summary>
        /// Non-null while a worker is draining the queue; it is tested and set under _locker.
        /// </summary>
        private static volatile Task _task;
        private static object _locker = new object();
        /// <summary>
        /// One MD5 instance, created on first use and shared by every EncodeKey call.
        /// </summary>
        private static readonly Lazy<MD5CryptoServiceProvider> _md5 = new Lazy<MD5CryptoServiceProvider>(() => new MD5CryptoServiceProvider());


        /// <summary>
        /// Asks the store directly, so a value whose write is still queued may not be found yet.
        /// </summary>
        public static bool ContainsKey(string key)
        {
            return Preferences.ContainsKey(EncodeKey(key), DefaultPfName);
        }

        public static void Remove(string key)
        {
            Preferences.Remove(EncodeKey(key), DefaultPfName);
        }

        public static void Clear()
        {
            Preferences.Clear(DefaultPfName);
        }

        /// <summary>
        /// The string overloads pass the text through unchanged; the others parse it with the
        /// type's own Parse.
        /// </summary>
        public static string Get(string key, string defaultValue)
        {
            return GetAndDecrypt(key, defaultValue, s => s, DefaultPfName);
        }
        public static bool Get(string key, bool defaultValue)
        {
            return GetAndDecrypt(key, defaultValue, bool.Parse, DefaultPfName);
        }

        public static int Get(string key, int defaultValue)
        {
            return GetAndDecrypt(key, defaultValue, int.Parse, DefaultPfName);
        }

        public static double Get(string key, double defaultValue)
        {
            return GetAndDecrypt(key, defaultValue, double.Parse, DefaultPfName);
        }

        public static float Get(string key, float defaultValue)
        {
            return GetAndDecrypt(key, defaultValue, float.Parse, DefaultPfName);
        }

        public static long Get(string key, long defaultValue)
        {
            return GetAndDecrypt(key, defaultValue, long.Parse, DefaultPfName);
        }

        public static void Set(string key, string value)
        {
            // Encrypt turns a null or empty string into an empty entry, which Get treats like a
            // missing one and answers with defaultValue.
            EncryptAndSave(key, value, () => value, DefaultPfName);
        }

        public static void Set(string key, bool value)
        {
            // value.ToString is passed as a method group, so the text is produced later on the
            // worker thread, not at the call.
            EncryptAndSave(key, value, value.ToString, DefaultPfName);
        }

        public static void Set(string key, int value)
        {
            EncryptAndSave(key, value, value.ToString, DefaultPfName);
        }

        public static void Set(string key, double value)
        {
            EncryptAndSave(key, value, value.ToString, DefaultPfName);
        }

        public static void Set(string key, float value)
        {
            EncryptAndSave(key, value, value.ToString, DefaultPfName);
        }

        public static void Set(string key, long value)
        {
            EncryptAndSave(key, value, value.ToString, DefaultPfName);
        }

        /// <summary>
        /// The same as the default-store overloads, with an explicit store name passed to
        /// Preferences.
        /// </summary>
        public static bool ContainsKey(string key, string sharedName)
        {
            return Preferences.ContainsKey(EncodeKey(key), sharedName);
        }

        public static void Remove(string key, string sharedName)
        {
            Preferences.Remove(EncodeKey(key), sharedName);
        }

        public static void Clear(string sharedName)
        {
            Preferences.Clear(sharedName);
        }

        public static string Get(string key, string defaultValue, string sharedName)
        {
            return GetAndDecrypt(key, defaultValue, s => s, sharedName);
        }
        public static bool Get(string key, bool defaultValue, string sharedName)
        {
            return GetAndDecrypt(key, defaultValue, bool.Parse, sharedName);
        }

        public static int Get(string key, int defaultValue, string sharedName)
        {
            return GetAndDecrypt(key, defaultValue, int.Parse, sharedName);
        }

        public static double Get(string key, double defaultValue, string sharedName)
        {
            return GetAndDecrypt(key, defaultValue, double.Parse, sharedName);
        }

        public static float Get(string key, float defaultValue, string sharedName)
        {
            return GetAndDecrypt(key, defaultValue, float.Parse, sharedName);
        }

        public static long Get(string key, long defaultValue, string sharedName)
        {
            return GetAndDecrypt(key, defaultValue, long.Parse, sharedName);
        }

        public static void Set(string key, string value, string sharedName)
        {
            EncryptAndSave(key, value, () => value, sharedName);
        }

        public static void Set(string key, bool value, string sharedName)
        {
            EncryptAndSave(key, value, value.ToString, sharedName);
        }

        public static void Set(string key, int value, string sharedName)
        {
            EncryptAndSave(key, value, value.ToString, sharedName);
        }

        public static void Set(string key, double value, string sharedName)
        {
            EncryptAndSave(key, value, value.ToString, sharedName);
        }

        public static void Set(string key, float value, string sharedName)
        {
            EncryptAndSave(key, value, value.ToString, sharedName);
        }

        public static void Set(string key, long value, string sharedName)
        {
            EncryptAndSave(key, value, value.ToString, sharedName);
        }
        public static DateTime Get(string key, DateTime defaultValue)
        {
            return GetAndDecrypt(key, defaultValue, s => DateTime.Parse(s, CultureInfo.InvariantCulture), DefaultPfName);
        }

        public static void Set(string key, DateTime value)
        {
            // Written and read with the invariant culture, so the round trip does not depend on
            // the device culture.
            EncryptAndSave(key, value, () => value.ToString(CultureInfo.InvariantCulture), DefaultPfName);
        }

        public static DateTime Get(string key, DateTime defaultValue, string sharedName)
        {
            return GetAndDecrypt(key, defaultValue, s => DateTime.Parse(s, CultureInfo.InvariantCulture), sharedName);
        }

        public static void Set(string key, DateTime value, string sharedName)
        {
            EncryptAndSave(key, value, () => value.ToString(CultureInfo.InvariantCulture), sharedName);
        }

        /// <summary>
        /// The cache is updated before the write is queued. Readers in this process see the new
        /// value at once, while the encrypted text reaches Preferences later, in queue order. An
        /// empty pfName is replaced by the default name so the store name matches the one CacheKey
        /// uses.
        /// </summary>
        private static void EncryptAndSave<T>(string key, T value, Func<string> toString, string pfName = DefaultPfName)
        {
            if (string.IsNullOrEmpty(pfName))
            {
                pfName = DefaultPfName;
            }
            // Caches the typed value rather than its text, so a Get of the same type returns it
            // without parsing.
            _cache.Add(CacheKey(key, pfName), value);
            RunInQueue(() =>
            {
                var encrypt = Encrypt(toString());
                Preferences.Set(EncodeKey(key), encrypt, pfName);
            });
        }

        /// <summary>
        /// Example: after Set("k", 5), Get("k", 0) finds the int 5 in the cache. Get("k", 0L) finds
        /// an int where a long is wanted, so the type test fails; it decrypts "5" from the store,
        /// parses it as a long, and replaces the cache entry with 5L.
        /// </summary>
        private static T GetAndDecrypt<T>(string key, T defaultValue, Func<string, T> toValue, string pfName = DefaultPfName)
        {
            var cacheKey = CacheKey(key, pfName);
            // A cached null never passes the type test, so it falls through to the store.
            if (_cache.TryGetValue(cacheKey, out var value) && value is T tv)
            {
                return tv;
            }
            var str = Preferences.Get(EncodeKey(key), "", pfName);
            if (!string.IsNullOrEmpty(str))
            {
                // Decryption runs outside the try, so only failures of the parse delegate fall
                // back to defaultValue here.
                str = Decrypt(str);
                try
                {
                    tv = toValue(str);
                }
                catch (Exception e)
                {
                    // The exception is passed to Track, and the default is returned and cached, so
                    // the same bad text is not parsed again while the entry stays cached.
                    e.Track();
                    tv = defaultValue;
                }
            }
            else
            {
                tv = defaultValue;
            }
            // Defaults are cached too, so repeated reads of an absent key skip the store until the
            // entry is evicted from the 128-slot cache.
            _cache.Add(cacheKey, tv);
            return tv;
        }

        /// <summary>
        /// The action is queued before the lock is taken, and at most one worker is started; if a
        /// worker is already running, it is left to drain the queue.
        /// </summary>
        private static void RunInQueue(Action run)
        {
            _runningQueue.Enqueue(run);
            lock (_locker)
            {
                if (_task != null)
                {
                    return;
                }
                _task = Task.Run(() =>
                {
                    // Actions run one after another in enqueue order, so two Sets of the same key
                    // reach the store in the order they were made.
                    while (_runningQueue.TryDequeue(out var action))
                    {
                        action?.Invoke();
                    }

                    // Clears _task under the same lock so that the next RunInQueue starts a fresh
                    // worker.
                    lock (_locker)
                    {
                        _task = null;
                    }
                });
            }
        }

        //AES to encrypt
        private static string Encrypt(string value)
        {
            // Null and empty both become an empty string rather than an encrypted block.
            if (string.IsNullOrEmpty(value))
            {
                return "";
            }
            var text = "";
            using (var aeData = InitAes(EncryptKey, EncryptVector))
            {
                using (var encryptor = aeData.CreateEncryptor(aeData.Key, aeData.IV))
                {
                    using (var ms = new MemoryStream())
                    {
                        // Disposing the writer also closes the CryptoStream, which writes the
                        // final padded block into ms; ToArray still works on a closed
                        // MemoryStream.
                        using (var cs = new CryptoStream(ms, encryptor, CryptoStreamMode.Write))
                        {
                            using (var writer = new StreamWriter(cs))
                            {
                                writer.Write(value);
                            }
                            text = Convert.ToBase64String(ms.ToArray());
                        }
                    }
                }
            }
            return text;
        }

        /// <summary>
        /// Hashes the UTF-8 key with MD5 and Base64-encodes the 16-byte digest, so every key
        /// becomes a 24-character name whatever its length. A null key throws from GetBytes.
        /// </summary>
        private static string EncodeKey(string key)
        {
            byte[] data = Encoding.UTF8.GetBytes(key);
            // HashAlgorithm instances are not meant for concurrent use, so calls on the shared
            // instance are serialised on the Lazy wrapper.
            lock (_md5)
            {
                return Convert.ToBase64String(_md5.Value.ComputeHash(data));
            }
        }

        private static string CacheKey(string key, string pfName)
        {
            // The NUL separator keeps store and key apart, so store "ab" with key "c" and store
            // "a" with key "bc" get different cache keys.
            return (string.IsNullOrEmpty(pfName) ? DefaultPfName : pfName) + "\0" + key;
        }

        //AES to decrypt
        private static string Decrypt(string value)
        {
            // Empty input gives an empty string; invalid Base64 or ciphertext throws to the
            // caller.
            if (string.IsNullOrEmpty(value))
            {
                return "";
            }
            var text = "";
            using (var aeData = InitAes(EncryptKey, EncryptVector))
            {
                using (var decryptor = aeData.CreateDecryptor(aeData.Key, aeData.IV))
                {
                    using (var ms = new MemoryStream(Convert.FromBase64String(value)))
                    {
                        using (var cs = new CryptoStream(ms, decryptor, CryptoStreamMode.Read))
                        {
                            using (var reader = new StreamReader(cs))
                            {
                                text = reader.ReadToEnd();
                            }
                        }
                    }
                }
            }
            return text;
        }

        /// <summary>
        /// Encrypt and Decrypt each create and dispose their own instance, set up with the fixed
        /// key and vector, ECB mode and PKCS7 padding.
        /// </summary>
        private static Aes InitAes(byte[] key, byte[] vector)
        {
            var aeData = Aes.Create();
            aeData.Key = key;
            aeData.IV = vector;
            aeData.Mode = CipherMode.ECB;
            aeData.Padding = PaddingMode.PKCS7;
            return aeData;
        }
    }
}
