using System;

namespace LanvoBex.Mobile.Stores.Common
{
    /// <summary>
    /// 雪花算法 Id 生成器：41 位毫秒时间戳 + 10 位机器号 + 12 位序号
    /// </summary>
    public sealed class Snowflake
    {
        private const long Epoch = 1577836800000L; // 2020-01-01 UTC
        private const int WorkerIdBits = 10;
        private const int SequenceBits = 12;
        private const long MaxSequence = (1L << SequenceBits) - 1;

        private static readonly Lazy<Snowflake> _instance = new Lazy<Snowflake>(() => new Snowflake(Environment.ProcessId & ((1L << WorkerIdBits) - 1)));
        private readonly object _lock = new object();
        private readonly long _workerId;
        private long _lastTimestamp = -1L;
        private long _sequence;

        private Snowflake(long workerId)
        {
            _workerId = workerId;
        }

        public static Snowflake GetInstance() => _instance.Value;

        /// <summary>
        /// 生成下一个 Id
        /// </summary>
        public long Next()
        {
            lock (_lock)
            {
                var timestamp = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
                if (timestamp < _lastTimestamp)
                {
                    timestamp = _lastTimestamp;
                }
                if (timestamp == _lastTimestamp)
                {
                    _sequence = (_sequence + 1) & MaxSequence;
                    if (_sequence == 0)
                    {
                        while (timestamp <= _lastTimestamp)
                        {
                            timestamp = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
                        }
                    }
                }
                else
                {
                    _sequence = 0;
                }
                _lastTimestamp = timestamp;
                return ((timestamp - Epoch) << (WorkerIdBits + SequenceBits)) | (_workerId << SequenceBits) | _sequence;
            }
        }
    }
}
