using System;
using LanvoBex.Mobile.DataSync.Worker;

namespace LanvoBex.Mobile.DataSync.Event
{
    /// <summary>
    /// 工作线程事件参数
    /// </summary>
    public class SyncWorkerArg : EventArgs
    {
        /// <summary>
        /// 初始化事件参数
        /// </summary>
        /// <param name="syncWorker">工作线程</param>
        public SyncWorkerArg(SyncWorker syncWorker)
        {
            // Carries the worker that just finished. It is raised through
            // DataSyncCenter.WorkerCompleted.
            SyncWorker = syncWorker;
        }

        /// <summary>
        /// 工作线程
        /// </summary>
        public SyncWorker SyncWorker { get; }
    }
}
