/*
 * A page whose layout comes from its compiled XAML; the constructor only loads that markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Customer.Download
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DownloadSucceedPopup : ContentPage
    {
        public DownloadSucceedPopup()
        {
            InitializeComponent();
        }

    }
}
