using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views
{
    /// <summary>
    /// Shows a branch's receipt QR code, for the customer to scan and pay.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class QRCodeReceivedPage : ContentPage
    {
        public QRCodeReceivedPage(string path, string name)
        {
            InitializeComponent();
            NameLabel.Text = name;
            QRCodeImage.Source = path;
        }
    }
}
