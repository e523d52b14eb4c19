/*
 * A cache item that pairs a string key with a value and an optional absolute expiry time. A
 * TimeSpan timeout becomes the current time plus that span when the entry is created, and a
 * DateTime is stored as an offset. The generic subclass hides Value behind a typed, read-only cast
 * of the base value.
 */
using System;

namespace LanvoBex.Mobile.Service.Core {
    public class CacheEntry {
        public CacheEntry(string key, object value) {
            this.Key = key;
            this.Value = value;
        }

        public CacheEntry(string key, object value, TimeSpan timeout)
            : this(key,value){
                // The expiry is fixed at construction, for example a timeout of 5 minutes gives
                // now + 5 minutes.
                this.ExpirationOffset = DateTimeOffset.Now.Add(timeout);
        }

        public CacheEntry(string key, object value, DateTime timeout)
            : this(key,value){
                // The implicit DateTime to DateTimeOffset conversion treats Utc values as offset
                // zero and other kinds as local time.
                this.ExpirationOffset = timeout;
        }

        public string Key { get; set; }
        public object Value { get; set; }
        /// <summary>
        /// This is null for entries built with the two-argument constructor.
        /// </summary>
        public DateTimeOffset? ExpirationOffset {
            get;set;
        }
    }

    public class CacheEntry<TValue> : CacheEntry {
        public CacheEntry(string key, TValue value) : base(key, value){}

        public CacheEntry(string key, TValue value, TimeSpan timeout) : base(key, value, timeout) { }

        public CacheEntry(string key, TValue value, DateTime timeout) : base(key, value, timeout) { }

        /// <summary>
        /// The base Value can still be set through a CacheEntry reference. Setting it to another
        /// type makes this cast throw InvalidCastException.
        /// </summary>
        public new TValue Value {
            get { return (TValue)base.Value; }
        }
    }

}
