/*
 * Page that shows each message from its view model as a three-second toast, and asks for a white
 * status bar with dark icons.
 */
using LanvoBex.Mobile.Component;
using LanvoBex.Mobile.Core.Controls;
using Xamarin.CommunityToolkit.Effects;
using Xamarin.CommunityToolkit.Extensions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Customer.Review
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CustomerReviewListPage : ToolbarPage, IHasStatusBarEffect
    {
        public CustomerReviewListPage()
        {
            InitializeComponent();
            ViewModel.MessageAction = message =>
            {
                // The toast task is not awaited, so the message handler returns at once; 3000 is
                // the duration in milliseconds.
                this.DisplayToastAsync(message, 3000);
            };
        }
        public Color StatusBarColor => Color.White;
        /// <summary>
        /// Dark content keeps the status bar icons visible on the white bar color above.
        /// </summary>
        public StatusBarStyle StatusBarStyle => StatusBarStyle.DarkContent;
    }
}
