/*
 * Shows a page of photos by giving the URLs and a starting position to a CarouselImageViewModel
 * used as the binding context.
 */
using System.Collections.Generic;
using LanvoBex.Mobile.Core.ViewModels.Common;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Common
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CarouselImagePage : ContentPage
    {
        public CarouselImagePage(IEnumerable<string> photoUrls, int  position = 0)
        {

            // Set before InitializeComponent, so the XAML bindings attach to this view model when
            // they are created.
            BindingContext = new CarouselImageViewModel()
            {
                PhotoUrls = photoUrls,
                CurrentItem = position
            };

            InitializeComponent();
        }

    }
}
