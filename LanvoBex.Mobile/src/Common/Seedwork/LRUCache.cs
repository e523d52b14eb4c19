namespace LanvoBex.Mobile.Common.Seedwork
{
    /// <summary>
    /// LRU cache whose entries never expire: an ExpiringLRUCache without a default TTL.
    /// </summary>
    public class LRUCache<K, V> : ExpiringLRUCache<K, V>
    {
        public LRUCache(int capacity) : base(capacity)
        {
        }
    }
}
