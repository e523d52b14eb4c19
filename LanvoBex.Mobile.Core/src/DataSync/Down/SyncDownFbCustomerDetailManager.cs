/*
 * Runs the shared customer-detail download under the CustomerFbDetail module, keeping the base
 * class's services and pre-save visit and extension cleanup.
 */
using LanvoBex.Mobile.Data.Request;
using LanvoBex.Mobile.Stores;

namespace LanvoBex.Mobile.Core.DataSync.Down
{
    public class SyncDownFbCustomerDetailManager : SyncDownCustomerDetailManager
    {
        public SyncDownFbCustomerDetailManager() : base(DownloadModule.CustomerFbDetail)
        {
        }

        public SyncDownFbCustomerDetailManager(DataTransferQueryDto condition) : this()
        {
            QueryParam = condition;
        }
    }
}
