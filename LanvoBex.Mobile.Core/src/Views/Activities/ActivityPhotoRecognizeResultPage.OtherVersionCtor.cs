/*
 * Builds the photo-recognition result page, links its content container back to the page, gives it
 * a new view model and registers a callback that turns a UI key into an expression string.
 */
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.CommunityToolkit.UI.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using LanvoBex.Mobile.Common.Constants;
using LanvoBex.Mobile.Common.Helpers.VnPay;
using LanvoBex.Mobile.Component.Behaviors;
using LanvoBex.Mobile.Core.ViewModels.Activities;
using LanvoBex.Mobile.Core.ViewModels.Activities.Recognition;

namespace LanvoBex.Mobile.Core.Views.Activities
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ActivityPhotoRecognizeResultPage : ContentPage
    {
        public ActivityPhotoRecognizeResultPage()
        {
            // Must run before the next line, since loading the XAML is what sets Content; if
            // Content is not a UIContainer, the link step is skipped.
            InitializeComponent();
            (this.Content as UIContainer)?.SetMainPageInstance(this);
            ViewModel = new ActivityPhotoRecognizeResultPageViewModel();
            PageExtension.BindingUIKey<ActivityPhotoRecognizeResultPageViewModel, ActivityPhotoRecognizeResultState>(this,
                (uikey) =>
                {
                    // The key is inserted without quotes, so key "s" gives "('Count    :' +
                    // s.Input)".
                    return $"('Count    :' + {uikey}.Input)";
                });
        }
    }
}
