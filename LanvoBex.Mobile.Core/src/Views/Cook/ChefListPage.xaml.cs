using LanvoBex.Mobile.Component.Behaviors;
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.ViewModels.Cook;
using LanvoBex.Mobile.Data.Models.Cook;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Cook
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ChefListPage : ToolbarPage
    {
        public ChefListPage()
        {
            InitializeComponent();

            // On iOS the list gets an explicit height equal to the display's height;
            // MainDisplayInfo.Height is in physical pixels, so it is divided by Density to get device-independent units.
            if(Device.RuntimePlatform == Device.iOS){
                ListView.HeightRequest = DeviceDisplay.MainDisplayInfo.Height / DeviceDisplay.MainDisplayInfo.Density;
            }
        }

        private async void Add_Button_Tapped(object sender, System.EventArgs e)
        {
            // Null means create rather than edit; the callback re-runs RefreshCommand so the new
            // chef shows in the list.
            await NavigationHelper.PushPageAsync(new CreateOrUpdateChefPage(null, () =>
            {
                viewModel.RefreshCommand?.Execute(null);
            })
            { Title = "新增厨师" });
        }

        private async void LoadMoreListView_ItemTapped(object sender, ItemTappedEventArgs e)
        {
            // Guards against taps on items that are not ChefListItemDto rows.
            if (e.Item is ChefListItemDto item)
            {
                await NavigationHelper.PushPageAsync(new ChefDetailPage(item.Id));
            }
        }
    }
}
