using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Controls.HyBrid
{
    /// <summary>
    /// The URL source of the app's hybrid pages (questionnaires, product lists); it loads like a
    /// UrlWebViewSource.
    /// </summary>
    public class ExtUrlWebViewSource : UrlWebViewSource
    {
    }
}
