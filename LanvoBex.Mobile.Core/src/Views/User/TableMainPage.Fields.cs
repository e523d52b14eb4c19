using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Views.User
{
    /// <summary>
    /// The named views InitializeComponent looks up in the page's XAML.
    /// </summary>
    public partial class TableMainPage
    {
        private Button Send;
        private Button Add;
        private Button Pay;
        private Button Chris;
        private CarouselView List;
        private Button Print;
        private Frame BackColorLayout;
        private Label TimerLabel;
    }
}
