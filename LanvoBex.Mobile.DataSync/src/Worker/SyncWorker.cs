/*
 * Defines a unit of sync work with a tag. Create wraps an Action in a DefaultWorker, which runs it
 * synchronously when started and then returns a completed task. Every DefaultWorker reports the
 * same fixed tag, and a null action makes starting do nothing.
 */
using System;
using System.Collections.Concurrent;
using System.Threading.Tasks;

namespace LanvoBex.Mobile.DataSync.Worker
{
    public interface SyncWorker
    {
        Task StartSyncWorkAsync();

        string Tag { get; }
        
        public static SyncWorker Create(Action action)
        {
            return new DefaultWorker(action);
        }
    }
    
    sealed class DefaultWorker : SyncWorker
    {
        private const string DEFAULT_TAG = "DEFAULT_TAG";
        private Action _running;

        internal DefaultWorker(Action running)
        {
            _running = running;
        }

        public Task StartSyncWorkAsync()
        {
            _running?.Invoke();
            return Task.CompletedTask;
        }

        public string Tag => DEFAULT_TAG;
    }
}
