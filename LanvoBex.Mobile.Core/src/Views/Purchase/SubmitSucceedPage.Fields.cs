using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Views.Purchase
{
    public partial class SubmitSucceedPage
    {
        /// <summary>
        /// The tip under the picture; InitializeComponent creates it.
        /// </summary>
        private Label TipLabel;
    }
}
