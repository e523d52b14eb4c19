/*
 * Combines eleven upload managers into a single MultiSyncManager, so one ExecuteAsync call covers
 * customer creates and updates, activity and sale standard checks, sign records, orders and
 * questionnaires.
 */
using LanvoBex.Mobile.DataSync.Lite;

namespace LanvoBex.Mobile.Core.DataSync.Up
{
    /// <summary>
    /// 同步管理器
    /// </summary>
    public class SyncUploadAllManager : MultiSyncManager
    {
        /// <summary>
        /// Each manager is constructed here, so every SyncUploadAllManager owns its own instances,
        /// and each resolves its upload service at that point.
        /// </summary>
        public SyncUploadAllManager() : base(new MultiSyncManager.Builder().
            DelayError(true).//上传忽略错误
            AddSyncManager(new UploadFbCreateCustomerManager())
            .AddSyncManager(new UploadCpCreateManager())
            .AddSyncManager(new UploadFbUpdateManager())
            .AddSyncManager(new UploadCpUpdateManager())
            .AddSyncManager(new UploadStdUpdateManager())
            .AddSyncManager(new UploadActivitiesManager())
            .AddSyncManager(new UploadSignManager())
            .AddSyncManager(new UploadSeodsManager())
            .AddSyncManager(new UploadOrdersManager())
            .AddSyncManager(new UploadSaleStandardManager())
            .AddSyncManager(new UploadQuestionnaireManager()))
        {
            
        }
    }
}
