/*
 * Holds the page shown in the detail pane of the landscape layout, starting as the layout's empty
 * page until one is assigned.
 */
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.Controls.Land;
using LanvoBex.Mobile.Core.ViewModels.Sales;

using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.ViewModels.Bills
{
    public class BillsViewModel : ViewModelBase, ILandscapeControl
    {

        Page _landscapePageDetail = LandscapeLayoutPage.EmptyPage;

        public Page LandScapePageDetail { get => _landscapePageDetail; set => SetProperty(ref _landscapePageDetail, value); }


    }
}
