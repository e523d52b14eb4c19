using Xamarin.Forms;

namespace LanvoBex.Mobile.Core
{
    /// <summary>
    /// The Xamarin.Forms application. NaviPage is the navigation page pages are pushed on; when it
    /// is not set, MainPage is used.
    /// </summary>
    public partial class App : Application
    {
        public Page NaviPage { get; set; }
    }
}
