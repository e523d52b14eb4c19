/*
 * Local notification contract: setup, sending now or at an optional scheduled time, and an event
 * raised on receipt.
 */
using System;

namespace LanvoBex.Mobile.Core.Services
{
    public interface INotificationService
    {
        event EventHandler NotificationReceived;

        void Initialize();

        void SendNotification(string title, string message, DateTime? notifyTime = null);

        void ReceiveNotification(string title, string message);
    }
}
