/*
 * Runs an upstream manager to completion, then builds a downstream manager from it through the
 * supplied function and runs that one. Progress and completion subscriptions made before the
 * downstream exists are held in two lists and attached to it once it is built. Subscriptions made
 * after that point go straight to the downstream. Only the downstream's events reach subscribers,
 * because nothing here forwards the upstream's progress or completion.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace LanvoBex.Mobile.DataSync.Lite
{
    /// <summary>
    /// 将第二个管理者的功能集成到第一个管理者
    /// </summary>
    public class ConcatNextManager<S> : SyncManager where S : SyncManager
    {
        /// <summary>
        /// Runs first, and is handed to the downstream function only after its ExecuteAsync has
        /// finished.
        /// </summary>
        private S _upstream;
        private Func<S, SyncManager> _downstreamFunc;
        /// <summary>
        /// Stays null until ExecuteAsync builds it, and the event accessors use that null to choose
        /// between holding and forwarding a handler.
        /// </summary>
        private SyncManager _downstream;

        public override event EventHandler<ProgressEventArgs> SyncProgressChanged
        {
            add
            {
                if (_downstream != null)
                {
                    _downstream.SyncProgressChanged += value;
                }
                else
                {
                    // Held in the list until ExecuteAsync creates the downstream and attaches
                    // everything in it.
                    _progressEvents.Add(value);
                }
            }
            remove
            {
                if (_downstream != null)
                {
                    _downstream.SyncProgressChanged -= value;
                }
                else
                {
                    // Before the downstream exists, removal only drops the handler from the held
                    // list, so it is never attached later.
                    _progressEvents.Remove(value);
                }
            }
        }

        public override event EventHandler SyncCompleted
        {
            add
            {
                if (_downstream != null)
                {
                    _downstream.SyncCompleted += value;
                }
                else
                {
                    _completedEvents.Add(value);
                }
               
            }
            remove
            {
                if (_downstream != null)
                {
                    _downstream.SyncCompleted -= value;
                }
                else
                {
                    _completedEvents.Remove(value);
                }
            }
        }

        private List<EventHandler<ProgressEventArgs>> _progressEvents = new List<EventHandler<ProgressEventArgs>>();

        private List<EventHandler> _completedEvents= new List<EventHandler>();


        internal ConcatNextManager(S upstream, Func<S, SyncManager> downstreamFunc)
        {
            _upstream = upstream;
            _downstreamFunc = downstreamFunc;
        }

        public override async Task ExecuteAsync(CancellationToken cancellationToken = default)
        {
            await _upstream.ExecuteAsync(cancellationToken);
            // Because the function runs after the upstream has finished, it can build the next
            // manager from the upstream's results.
            _downstream = _downstreamFunc.Invoke(_upstream);
            // The held handlers are attached before the downstream manager is executed below.
            foreach (var e in _progressEvents)
            {
                _downstream.SyncProgressChanged += e;
            }

            foreach (var e in _completedEvents)
            {
                _downstream.SyncCompleted += e;
            }

            // If the upstream throws, this line is never reached and the downstream is never
            // created, so held handlers never fire.
            await _downstream.ExecuteAsync(cancellationToken);
        }
    }
}
