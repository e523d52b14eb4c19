/*
 * Runs the shared customer-detail download under the CustomerCpDetail module, keeping the base
 * class's services and pre-save visit and extension cleanup.
 */
using LanvoBex.Mobile.Data.Request;
using LanvoBex.Mobile.Stores;

namespace LanvoBex.Mobile.Core.DataSync.Down
{
    public class SyncDownCpCustomerDetailManager : SyncDownCustomerDetailManager
    {
        public SyncDownCpCustomerDetailManager() : base(DownloadModule.CustomerCpDetail)
        {
        }

        public SyncDownCpCustomerDetailManager(DataTransferQueryDto condition) : this()
        {
            QueryParam = condition;
        }
    }
}
