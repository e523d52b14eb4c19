// Stand-in for MvvmCross.Plugin.Messenger: publish a message to every subscriber of its type.
using System;
using System.Collections.Generic;
using System.Linq;

namespace MvvmCross.Plugin.Messenger
{
    public abstract class MvxMessage
    {
        protected MvxMessage(object sender)
        {
            Sender = sender;
        }

        public object Sender { get; }
    }

    public sealed class MvxSubscriptionToken : IDisposable
    {
        private readonly Action _unsubscribe;

        internal MvxSubscriptionToken(Action unsubscribe)
        {
            _unsubscribe = unsubscribe;
        }

        public void Dispose() => _unsubscribe();
    }

    public interface IMvxMessenger
    {
        MvxSubscriptionToken Subscribe<TMessage>(Action<TMessage> deliveryAction) where TMessage : MvxMessage;
        void Unsubscribe<TMessage>(MvxSubscriptionToken token) where TMessage : MvxMessage;
        void Publish<TMessage>(TMessage message) where TMessage : MvxMessage;
    }

    public class MvxMessengerHub : IMvxMessenger
    {
        private readonly object _lock = new object();
        private readonly Dictionary<Type, List<(MvxSubscriptionToken Token, Action<object> Deliver)>> _subscriptions =
            new Dictionary<Type, List<(MvxSubscriptionToken, Action<object>)>>();

        public MvxSubscriptionToken Subscribe<TMessage>(Action<TMessage> deliveryAction) where TMessage : MvxMessage
        {
            MvxSubscriptionToken token = null;
            token = new MvxSubscriptionToken(() => Unsubscribe<TMessage>(token));
            lock (_lock)
            {
                if (!_subscriptions.TryGetValue(typeof(TMessage), out var list))
                    _subscriptions[typeof(TMessage)] = list = new List<(MvxSubscriptionToken, Action<object>)>();
                list.Add((token, message => deliveryAction((TMessage)message)));
            }
            return token;
        }

        public void Unsubscribe<TMessage>(MvxSubscriptionToken token) where TMessage : MvxMessage
        {
            lock (_lock)
            {
                if (_subscriptions.TryGetValue(typeof(TMessage), out var list))
                    list.RemoveAll(s => s.Token == token);
            }
        }

        /// <summary>Delivered to subscribers of the message's own type and of its base types.</summary>
        public void Publish<TMessage>(TMessage message) where TMessage : MvxMessage
        {
            List<Action<object>> deliveries;
            lock (_lock)
            {
                deliveries = _subscriptions
                    .Where(s => s.Key.IsInstanceOfType(message))
                    .SelectMany(s => s.Value.Select(v => v.Deliver))
                    .ToList();
            }
            foreach (var deliver in deliveries)
                deliver(message);
        }
    }
}
