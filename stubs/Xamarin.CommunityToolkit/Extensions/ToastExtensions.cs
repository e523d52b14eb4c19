// Stand-in for Xamarin.CommunityToolkit (Extensions): DisplayToastAsync. The stand-in screen is text, so the toast
// is written to the console as "[toast] text".
using System;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace Xamarin.CommunityToolkit.Extensions
{
    public static class ToastExtensions
    {
        public static Task DisplayToastAsync(this VisualElement element, string message, int durationMilliseconds = 3000)
        {
            Console.WriteLine($"[toast] {message}");
            return Task.CompletedTask;
        }
    }
}
