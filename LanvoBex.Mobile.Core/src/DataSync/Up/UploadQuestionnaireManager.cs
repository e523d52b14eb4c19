/*
 * Uploads questionnaire data through the service, with progress and extra results routed through
 * the base class callbacks.
 */
using System.Threading;
using System.Threading.Tasks;
using LanvoBex.Mobile.Service.Interfaces;

namespace LanvoBex.Mobile.Core.DataSync.Up
{
    /// <summary>
    /// 问卷列表
    /// </summary>
    public class UploadQuestionnaireManager : SyncUploadDataManager<IDataUploadService>
    {
        /// <summary>
        /// Uses the Questionnaire module; as with every upload manager, Config must be set before
        /// execution so results can be gathered.
        /// </summary>
        public UploadQuestionnaireManager() : base(UploadModule.Questionnaire)
        {
        }

        public override Task UploadAsync(CancellationToken cancellationToken)
        {
            return _dataUploadService.UploadQuestionnaireAsync(Progress, ExtendResult, cancellationToken);
        }

        public override Task<int> UploadCount(CancellationToken cancellationToken)
        {
            return _dataUploadService.UploadQuestionnaireCountAsync(cancellationToken);
        }
    }
}
