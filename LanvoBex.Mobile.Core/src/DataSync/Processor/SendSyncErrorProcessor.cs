/*
 * Error processor that broadcasts each SyncException through SyncLite as a SyncErrorArg, tagged
 * with the sync type given at construction.
 */
using LanvoBex.Mobile.Core.DataSync.Down;
using LanvoBex.Mobile.DataSync.Lite;

namespace LanvoBex.Mobile.Core.DataSync.Processor
{
    public class SendSyncErrorProcessor : ErrorProcessor
    {
        private SyncType _syncType;

        public SendSyncErrorProcessor(SyncType type)
        {
            _syncType = type;
        }
        
        public void Process(SyncTransaction transaction, SyncException e)
        {
            SyncLite.Instance.SendEvent(new SyncErrorArg(e,_syncType));
        }
    }

    /// <summary>
    /// Immutable payload pairing the failure with its sync type, so listeners can tell which sync
    /// failed.
    /// </summary>
    public class SyncErrorArg
    {
        public SyncErrorArg(SyncException e, SyncType type)
        {
            Exception = e;
            SyncType = type;
        }

        public SyncException Exception { get; }

        public SyncType SyncType { get; }
    }
}
