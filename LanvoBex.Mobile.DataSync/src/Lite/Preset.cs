/*
 * Holds the named capacity presets that DefaultBucketFactory reads. A bucket value of 0 means
 * SyncBucket applies no queue limit. A window value is how many transactions a SlidingWindow loads
 * at once.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;

namespace LanvoBex.Mobile.DataSync.Lite
{
    public class BucketPreset
    {
        public const string Default = "default";

        public const string BaseData = "baseData";

        public static readonly Dictionary<string, int> Presets = new Dictionary<string, int>()
        {
            [Default] = 0,
            [BaseData] = 2
        };
    }

    public class SlidingWindowPreset
    {
        public const string Default = "default";

        public const string Customer = "customer";

        public static readonly Dictionary<string, int> Presets = new Dictionary<string, int>()
        {
            [Default] = 2,
            [Customer] = 1
        };
    }
}
