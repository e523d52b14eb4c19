using System.Collections.Generic;
using System.Threading.Tasks;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.ViewModels.Bills.SedoOrder;
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Bills.SedoOrder
{
    /// <summary>
    /// The sign-off photos of a bill; tapping one opens it large.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BraswerPhotosPage : PopupPage
    {
        public BraswerPhotosPage(List<string> photos)
        {
            InitializeComponent();
            BindingContext = new BrawserPhotoViewModel(photos)
            {
                CloseActon = () => this.PopPopupAsync()
            };
        }

        public Task ShowAsync(bool animation = true)
        {
            return NavigationHelper.PushPopupAsync(this, animation);
        }
    }
}
