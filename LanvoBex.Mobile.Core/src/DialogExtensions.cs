/*
 * Adds toast helpers to IUserDialogs with a shared look: translucent black background and white
 * text. Each helper picks a duration from the message length. The page-aware overload serializes
 * callers through a static semaphore and drops the toast unless the given page is on top of the
 * main page's modal or navigation stack.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Threading;
using Acr.UserDialogs;
using Xamarin.Forms;
using Color = System.Drawing.Color;

namespace LanvoBex.Mobile.Core
{
    public static class DialogExtensions
    {
        public static IDisposable Toast(this IUserDialogs dialog, string message, ToastPosition position = ToastPosition.Bottom,
            int? duration = null)
        {
            // Returns null rather than a disposable when there is no dialog service or no text, so
            // callers must check before disposing.
            if (dialog == null || string.IsNullOrEmpty(message)) return null;

            // Example: a 16-character message gets 2000 ms and a 15-character one 1000 ms; an
            // explicit duration is kept.
            if (duration == null) duration = message.Length > 15 ? 2000 : 1000;

            var config = new ToastConfig(message)
            {
                BackgroundColor = Color.FromArgb(192, 0, 0, 0),
                Position = position,
                Duration = TimeSpan.FromMilliseconds(duration.Value),
                MessageTextColor = Color.White
            };
            return dialog.Toast(config);
        }

        private static readonly SemaphoreSlim _semaphore = new SemaphoreSlim(1, 1);
        
        public static IDisposable Toast(this IUserDialogs dialogs,Page page, string message, ToastPosition position,
            int? duration = null)
        {
            try
            {
                _semaphore.Wait();
                if (dialogs == null || string.IsNullOrEmpty(message) || page == null)
                    return null;


                // Compares against both the last modal page and the last navigation page; a page
                // covered by another one gets no toast and null is returned.
                if (!new[]
                    {
                        Application.Current.MainPage.Navigation.ModalStack.LastOrDefault(),
                        Application.Current.MainPage.Navigation.NavigationStack.LastOrDefault()
                    }.Contains(page))
                    return null;

                if (duration == null) duration = message.Length > 15 ? 2000 : 1000;

                var config = new ToastConfig(message)
                {
                    BackgroundColor = Color.FromArgb(192, 0, 0, 0),
                    Position = position,
                    Duration = TimeSpan.FromMilliseconds(duration.Value),
                    MessageTextColor = Color.White
                };
                return dialogs.Toast(config);
            }
            finally
            {
                _semaphore.Release();
            }
        }
    }
}
