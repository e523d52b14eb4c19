using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.User
{
    /// <summary>
    /// URL配置页面
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class UrlConfigPage : ContentPage
    {
        /// <summary>
        /// Takes no arguments; the XAML creates its own UrlConfigViewModel as the binding context.
        /// </summary>
        public UrlConfigPage()
        {
            InitializeComponent();
        }
    }
}
