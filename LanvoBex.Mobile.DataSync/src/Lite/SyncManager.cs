/*
 * SyncManager is the abstract unit of sync work. Subclasses implement ExecuteAsync and raise the
 * progress, completion and optional upload-result events. ExecuteInnerAsync wraps ExecuteAsync
 * with BeforeRunning and AfterRunning, which record the concrete type in SyncLite's running set
 * and remove it afterwards, even when execution throws. The combinators build larger managers from
 * this one: Multi hands it and the others to MultiSyncManager's builder, Next and ConcatNext wrap
 * it in NextManager and ConcatNextManager, and Compose applies any transformation.
 * ProgressEventArgs and UploadResultEventArgs carry the event data.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace LanvoBex.Mobile.DataSync.Lite
{
    /// <summary>
    /// 数据同步管理抽象类
    /// </summary>
    public abstract class SyncManager
    {
        /// <summary>
        /// 进度事件
        /// </summary>
        public abstract event EventHandler<ProgressEventArgs> SyncProgressChanged;

        /// <summary>
        /// 完成事件
        /// </summary>
        public abstract event EventHandler SyncCompleted;

        /// <summary>
        /// 执行操作
        /// </summary>
        /// <returns></returns>
        public abstract Task ExecuteAsync(CancellationToken cancellationToken = default(CancellationToken));
        
                      
        /// <summary>
        /// Virtual rather than abstract, so subclasses need not provide it; nothing in this class
        /// raises it.
        /// </summary>
        public virtual event EventHandler<UploadResultEventArgs>SyncUploadResult;

        /// <summary>
        /// BeforeRunning is outside the try, so AfterRunning runs only if registration succeeded.
        /// The finally then clears the running entry after success, failure or cancellation.
        /// </summary>
        internal async Task ExecuteInnerAsync(CancellationToken cancellationToken = default(CancellationToken))
        {
            BeforeRunning();
            try
            {
                /*当前实例执行前执行事件变更*/
                await ExecuteAsync(cancellationToken);
            }
            finally
            {
                /*当前实例执行后执行事件变更*/
                AfterRunning();
            }
        }

        #region 组合(Combination)

        /// <summary>
        /// 执行前，确定当前实例是否运行中
        /// </summary>
        protected virtual void BeforeRunning()
        {
            // Overrides should call the base method to keep SyncLite's running set accurate.
            SyncLite.Instance.PutRunningManager(this);
        }

        /// <summary>
        /// 运行后，移除当前实例是否运行中
        /// </summary>
        protected virtual void AfterRunning()
        {
            SyncLite.Instance.PopRunningManager(this);
        }

        /// <summary>
        /// 执行组合任务，操作完成后返回自身
        /// </summary>
        /// <param name="composeFunc"></param>
        /// <typeparam name="R"></typeparam>
        /// <returns></returns>
        public R Compose<R>(Func<SyncManager, R> composeFunc) where R : SyncManager
        {
            // Returns whatever composeFunc produces; composeFunc must not be null.
            return composeFunc.Invoke(this);
        }

        /// <summary>
        /// 执行多任务，当前线程增加到任务后启动并执行，一起完成
        /// </summary>
        /// <returns></returns>
        public SyncManager Multi(params SyncManager[] syncManagers)
        {
            // This manager always comes first, followed by the non-null extras in argument order;
            // a null or empty array gives a group containing only this manager.
            var builder = new MultiSyncManager.Builder().AddSyncManager(this);
            if (syncManagers != null && syncManagers.Length != 0)
            {
                foreach (var syncManager in syncManagers)
                {
                    if (syncManager != null)
                    {
                        builder.AddSyncManager(syncManager);
                    }
                }
            }

            return builder.Build();
        }

        public SyncManager Next(SyncManager syncManager)
        {
            return new NextManager(this, syncManager);
        }

        public SyncManager ConcatNext<S>(Func<S, SyncManager> func) where S : SyncManager
        {
            // The cast fails at once with InvalidCastException if this manager is not an S.
            return new ConcatNextManager<S>((S) this, func);
        }

        #endregion
        
        /// <summary>
        /// 处理进度比例
        /// </summary>
        public virtual float Scale { get; set; }

        /// <summary>
        /// 数据源配置
        /// </summary>
        public virtual List<DataType> Config { get; set; }
    }


    /// <summary>
    /// 进度事件参数
    /// </summary>
    public class ProgressEventArgs : EventArgs
    {
        public ProgressEventArgs(float progress)
        {
            Progress = progress;
        }

        /// <summary>
        /// 进度值
        /// </summary>
        public float Progress { get; }
    }

    /// <summary>
    /// 上传结果事件参数
    /// </summary>
    public class UploadResultEventArgs : EventArgs
    {
        /// <summary>
        /// Maps each data type to a list of strings; the dictionary is stored as given.
        /// </summary>
        public UploadResultEventArgs(Dictionary<DataType, List<string>> result)
        {
            Result = result;
        }

        public Dictionary<DataType, List<string>> Result { get; }
    }
}
