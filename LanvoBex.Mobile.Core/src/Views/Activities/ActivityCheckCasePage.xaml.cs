/*
 * Builds the page from its XAML and binds it to a view model created from the given item type.
 */
using LanvoBex.Mobile.Core.ViewModels.Activities;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Views.Activities
{
    public partial class ActivityCheckCasePage : ContentPage
    {
        public ActivityCheckCasePage(long spitemType)
        {
            InitializeComponent();

            // Each page gets a new view model, so no state carries over between page instances.
            BindingContext = new ActivityCheckCaseViewModel(spitemType);
        }
    }
}
