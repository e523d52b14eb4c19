using System.Threading;
using System.Threading.Tasks;

namespace LanvoBex.Mobile.DataSync.Lite
{
    /// <summary>
    /// 同步过程处理器
    /// </summary>
    public interface Processor
    {
        /// <summary>
        /// 处理过程
        /// 返回 true 即处理完成；返回其他则终止处理
        /// </summary>
        /// <param name="transaction"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        Task<bool> Process(SyncTransaction transaction, CancellationToken cancellationToken);
    }
}
