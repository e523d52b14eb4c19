/*
 * Post-processor that sends a SyncCompletedArg, carrying the sync type and the affected ids,
 * through SendEventPostProcessor.
 */
using System.Collections.Generic;
using LanvoBex.Mobile.Core.DataSync.Down;
using LanvoBex.Mobile.DataSync.Lite;

namespace LanvoBex.Mobile.Core.DataSync.Processor
{
    public class SendSyncCompletedPostProcessor : SendEventPostProcessor<SyncCompletedArg>
    {
        public SendSyncCompletedPostProcessor(SyncType obj, params long[] ids) : base(new SyncCompletedArg(obj, ids))
        {

        }
    }

    public class SyncCompletedArg
    {
        public SyncCompletedArg(SyncType syncType, params long[] ids)
        {
            SyncType = syncType;
            // The ids are copied into the list, so later changes to the passed array do not reach
            // Ids; calling with no ids leaves it empty.
            Ids.AddRange(ids);
        }
        
        public List<long> Ids { get; } = new List<long>();

        public SyncType SyncType { get; }
    }
}
