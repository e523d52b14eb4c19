/*
 * Shows a multi-select list bound to the given view model and, on iOS, sizes the list to the full
 * screen height.
 */
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.ViewModels.Base;

namespace LanvoBex.Mobile.Core.Views.Base
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MultiSelectPage : ToolbarPage
    {
        /// <summary>
        /// .ctor
        /// </summary>
        public MultiSelectPage(MultiSelectViewModel viewModel)
        {
            BindingContext = viewModel;
            InitializeComponent();

            if (Device.RuntimePlatform == "iOS")
            {
                // Height is in pixels, and dividing by Density converts it to layout units, e.g.
                // 2436 / 3 = 812. This has to follow InitializeComponent, which creates ListView.
                ListView.HeightRequest = DeviceDisplay.MainDisplayInfo.Height / DeviceDisplay.MainDisplayInfo.Density;
            }
        }
    }
}
