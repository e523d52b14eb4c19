/*
 * Process-wide publish/subscribe hub. Each event has a Send method that raises it, passing either
 * the caller's sender or the bus itself. Most events are ordinary .NET events, which keep
 * subscribers referenced until they unsubscribe. StockTransferChanged instead goes through a
 * WeakEventManager, so its subscribers can be collected. Raising an event that has no subscribers
 * does nothing, and RestAllEvent clears only some of the subscriptions.
 */
using System;
using LanvoBex.Mobile.Core.Event;
using LanvoBex.Mobile.Core.Services;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models.Customer;
using LanvoBex.Mobile.Data.Models.Sedo;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace LanvoBex.Mobile.Core
{
    public class EventBus : IDisposable
    {
        /// <summary>
        /// Backs only StockTransferChanged; the manager stores its handlers under the event's name.
        /// </summary>
        private readonly WeakEventManager _events = new WeakEventManager();
        private static readonly object LockObject = new object();
        private static EventBus _instance;
        /// <summary>
        /// Creates the shared instance lazily with double-checked locking, so concurrent first
        /// reads get the same object. Because the constructor is public, a separately constructed
        /// bus keeps its own subscriptions, which Current never sees.
        /// </summary>
        public static EventBus Current
        {
            get
            {
                if (_instance == null)
                    lock (LockObject)
                    {
                        if (_instance == null)
                            _instance = new EventBus();
                    }

                return _instance;
            }
        }

        public EventBus()
        {
        }

        public event EventHandler LoginSucceed;
        public event EventHandler OnTokenRefreshed;
        public event EventHandler LogStatusOut;
        public event EventHandler RewardReceived;
        public event EventHandler<SignInArg> SignSucceed;
        public event EventHandler<AMapLocationInfo> LocationChanged;
        public event EventHandler<CustomerChangeArg> CustomerChanged;
        public event EventHandler DataDownloaded;
        /// <summary>Offline data of one kind was uploaded: (kind, payload).</summary>
        public event EventHandler<EventArg<Tuple<string, object>>> DataUploaded;
        public event EventHandler DataDownloading;
        public event EventHandler<OrderChangedEventArgs> SaleOrderChanged;
        public event EventHandler<OrderChangedEventArgs> SedoOrderChanged;
        public event EventHandler<CustomerUploadedEventArgs> CustomerUploaded;
        public event EventHandler<bool> IsFullScreenChanged;
        public event EventHandler<ResourceUploadCompletedEventArgs> ResourceUploaded;
        public event EventHandler ProfileRefreshed;
        public event EventHandler<int> TabChanged;
        public event EventHandler<SeDoDateParam> SeDoPopViewSearchHander;
        /// <summary>
        /// The accessors go to the weak manager rather than to a delegate field, so this event
        /// cannot be invoked directly and is raised by name instead.
        /// </summary>
        public event EventHandler<EventArg<Tuple<long, string>>> StockTransferChanged
        {
            add => _events.AddEventHandler(value);
            remove => _events.RemoveEventHandler(value);
        }
        public event EventHandler DatabaseInitialized;

        public event EventHandler<EventArgs> PurchaseGiftPromotionUpdate;

        public void SendPurchaseGiftPromotionUpdate(object sender)
        {
            PurchaseGiftPromotionUpdate?.Invoke(sender, EventArgs.Empty);
        }

        public void SendLoginSucceed(object sender)
        {
            LoginSucceed?.Invoke(sender, EventArgs.Empty);
        }

        public void SendTokenRefreshed(object sender)
        {
            OnTokenRefreshed?.Invoke(sender, EventArgs.Empty);
        }

        public void SendLogStatusOut(object sender)
        {
            LogStatusOut?.Invoke(sender, EventArgs.Empty);
        }

        public void SendRewardReceived()
        {
            RewardReceived?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Clears LoginSucceed, OnTokenRefreshed, LogStatusOut, IsFullScreenChanged, TabChanged and
        /// SeDoPopViewSearchHander. Every other event, including the weakly held
        /// StockTransferChanged, keeps its subscribers.
        /// </summary>
        public void RestAllEvent()
        {
            LoginSucceed = null;
            OnTokenRefreshed = null;
            LogStatusOut = null;
            IsFullScreenChanged = null;
            TabChanged = null;
            SeDoPopViewSearchHander = null;
        }

        public void SendLocationChanged(object sender, AMapLocationInfo location)
        {
            LocationChanged?.Invoke(sender, location);
        }

        /// <summary>
        /// Raised with the bus as sender; the four values are packed into a SignInArg.
        /// </summary>
        public void SendSignSucceed(long customerId, BusinessCustomerType type, SignType signType, string signInKey)
        {
            SignSucceed?.Invoke(this, new SignInArg(customerId, type, signType, signInKey));
        }

        public void SendCustomerChanged(long customerId, BusinessCustomerType type)
        {
            CustomerChanged?.Invoke(this, new CustomerChangeArg(customerId, type));
        }

        public void SendIsFullScreen(bool isFullScreen)
        {
            IsFullScreenChanged?.Invoke(this, isFullScreen);
        }

        public void SendDataDownloaded()
        {
            DataDownloaded?.Invoke(this, EventArgs.Empty);
        }

        public void SendDataUploaded(string type, object data)
        {
            // Subscribers get the kind and the payload as Item1 and Item2 of the tuple carried by
            // the EventArg.
            DataUploaded?.Invoke(this, new EventArg<Tuple<string, object>>(Tuple.Create(type, data)));
        }

        public void SendDataDownloading()
        {
            DataDownloading?.Invoke(this, EventArgs.Empty);
        }

        public void SendSaleOrderChanged(object sender, OrderChangedEventArgs args)
        {
            SaleOrderChanged?.Invoke(sender, args);
        }

        public void SendSedoOrderChanged(object sender, OrderChangedEventArgs args)
        {
            SedoOrderChanged?.Invoke(sender, args);
        }

        public void SendCustomerUploaded(object sender, CustomerUploadedEventArgs args)
        {
            CustomerUploaded?.Invoke(sender, args);
        }

        public void SendResourceUploaded(object sender, ResourceUploadCompletedEventArgs args)
        {
            ResourceUploaded?.Invoke(sender, args);
        }

        public void SendProfileRefreshed(object sender)
        {
            ProfileRefreshed?.Invoke(sender, EventArgs.Empty);
        }

        public void SendStockTransferChanged(object sender, EventArg<Tuple<long, string>> args)
        {
            // The string must match the event name declared above, because the weak manager finds
            // handlers by that name. If the event is renamed without changing this, nothing is
            // delivered.
            _events.HandleEvent(sender, args, "StockTransferChanged");
        }

        public void SendStockTransferChanged(object sender, long id, string status)
        {
            var args = Tuple.Create(id, status);
            SendStockTransferChanged(sender, new EventArg<Tuple<long, string>>(args));
        }

        public void SendTabChanged(object sender, int index)
        {
            TabChanged?.Invoke(sender, index);
        }

        public void SendSeDoViewSearch(object sender, SeDoDateParam args)
        {
            SeDoPopViewSearchHander?.Invoke(sender, args);
        }

        public void SendDatabaseInitialized(object sender)
        {
            // A null sender is replaced by the bus, so handlers always receive a non-null sender.
            DatabaseInitialized?.Invoke(sender ?? this, EventArgs.Empty);
        }

        public void Dispose()
        {
        }
    }
}
