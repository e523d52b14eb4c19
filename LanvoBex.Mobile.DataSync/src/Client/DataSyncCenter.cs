/*
 * Provides one process-wide entry point that owns a SyncClient, holds a fixed list of workers
 * taken from configuration, and builds SyncMachine batches that start with those workers. Instance
 * lazily creates a center with default settings, while Init replaces it with one built from a
 * supplied DataSyncConfig. Creating a center also creates its SyncClient, which starts that
 * client's background loop. Each background worker that completes is passed through the configured
 * main-thread dispatcher before WorkerCompleted is raised.
 */
using System;
using System.Collections.Generic;
using LanvoBex.Mobile.DataSync.Event;
using LanvoBex.Mobile.DataSync.Worker;

namespace LanvoBex.Mobile.DataSync.Client
{
    public class DataSyncCenter
    {
        private static volatile DataSyncCenter _instance;

        private static object _instanceLock = new object();

        private DataSyncCenter(DataSyncConfig config)
        {
            /*初始化静态队列*/
            if (config.SyncWorkers != null)
            {
                _staticWorkers.AddRange(config.SyncWorkers);
            }

            // With no dispatcher configured, the fallback runs the action directly on the calling
            // thread, which for background completions is the SyncClient loop thread.
            _mainThread = config.MainThread ?? (action => action?.Invoke());
            // The client raises this callback on its loop thread. Routing it through _mainThread
            // lets subscribers receive WorkerCompleted on the dispatcher's thread.
            _syncClient.WorkerCompleted = worker =>
            {
                _mainThread(() => { WorkerCompleted?.Invoke(this, new SyncWorkerArg(worker)); });
            };
        }

        public static DataSyncCenter Instance
        {
            get
            {
                // Double-checked locking. The volatile field lets the unlocked check see a fully
                // built instance, and the inner check stops two threads that both saw null from
                // each creating a center.
                if (_instance == null)
                {
                    lock (_instanceLock)
                    {
                        if (_instance == null)
                        {
                            _instance = new DataSyncCenter(new DataSyncConfig.Builder().Create());
                        }
                    }
                }

                return _instance;
            }
        }

        private List<SyncWorker> _staticWorkers = new List<SyncWorker>();

        private SyncClient _syncClient = new SyncClient();
        
        private Action<Action> _mainThread;

        public EventHandler<SyncWorkerArg> WorkerCompleted;

        public int BgWorkersCount => _syncClient.BgWorkersCount;


        /// <summary>
        /// 建立同步任务列表
        /// </summary>
        /// <returns></returns>
        public SyncMachine.Builder NewSyncBuilder()
        {
            // The builder first receives every static worker in configuration order; workers the
            // caller adds afterwards follow them.
            return _syncClient.NewBuilder().addSyncWorkers(_staticWorkers);
        }

        public SyncMachine OpenSync()
        {
            // Creating the machine pauses the client's background loop until the machine is
            // executed.
            return NewSyncBuilder().Create();
        }

        public void OpenSyncBackground()
        {
            // Queues the batch for the background loop and releases the pause taken when OpenSync
            // created the machine.
            OpenSync().ExecuteBackgroud();
        }

        public static void Init(DataSyncConfig config)
        {
            // Assigns without taking _instanceLock and replaces any instance that Instance already
            // created.
            _instance = new DataSyncCenter(config);
        }
    }

    /// <summary>
    /// Settings can only be produced through Builder because the constructor is internal.
    /// </summary>
    public class DataSyncConfig
    {
        public IList<SyncWorker> SyncWorkers { get; }

        public Action<Action> MainThread { get; }

        internal DataSyncConfig(Builder builder)
        {
            SyncWorkers = builder._syncWorkers ?? new List<SyncWorker>();
            MainThread = builder._mainThread;
        }

        public class Builder
        {
            /// <summary>
            /// Workers are kept in the order AddWorker is called; this method does not filter out
            /// null entries.
            /// </summary>
            internal List<SyncWorker> _syncWorkers = new List<SyncWorker>();
            internal Action<Action> _mainThread;

            public Builder AddWorker(SyncWorker syncWorker)
            {
                _syncWorkers.Add(syncWorker);
                return this;
            }

            public Builder MainThread(Action<Action> mainThread)
            {
                _mainThread = mainThread;
                return this;
            }

            public DataSyncConfig Create()
            {
                return new DataSyncConfig(this);
            }
        }
    }
}
