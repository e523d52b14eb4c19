using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Views.Base
{
    /// <summary>
    /// A spinning indicator on a dark rounded square, shown over a form while it waits.
    /// </summary>
    public class LoadingView : ContentView
    {
        public LoadingView()
        {
            Content = new Frame
            {
                BackgroundColor = Color.FromRgba(0, 0, 0, 0.6),
                CornerRadius = 8,
                HasShadow = false,
                Padding = new Thickness(16),
                Content = new ActivityIndicator { IsRunning = true, Color = Color.White, WidthRequest = 32, HeightRequest = 32 }
            };
        }
    }
}
