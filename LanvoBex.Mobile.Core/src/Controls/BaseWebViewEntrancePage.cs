using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Controls
{
    /// <summary>
    /// Base of a main-tab view whose content is a web page (the home tab). In landscape it also
    /// holds the detail page shown beside it (see ILandscapeControl).
    /// </summary>
    public class BaseWebViewEntrancePage : ContentView, ILandscapeControl
    {
        public static readonly BindableProperty LandScapePageDetailProperty =
            BindableProperty.Create(nameof(LandScapePageDetail), typeof(Page), typeof(BaseWebViewEntrancePage));

        public Page LandScapePageDetail
        {
            get => (Page)GetValue(LandScapePageDetailProperty);
            set => SetValue(LandScapePageDetailProperty, value);
        }
    }
}
