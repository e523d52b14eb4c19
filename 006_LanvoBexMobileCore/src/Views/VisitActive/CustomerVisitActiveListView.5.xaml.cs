using LanvoBex.Mobile.Core.DataDtos;
using LanvoBex.Mobile.Core.Models;
using LanvoBex.Mobile.Core.Services;
using LanvoBex.Mobile.Core.Services.Interfaces;
using LanvoBex.Mobile.Core.Services.Services;
using LanvoBex.Mobile.Core.Utility;
using LanvoBex.Mobile.Core.ViewModels;
using LanvoBex.Mobile.Core.Views.CustomerDataSale.Sheet;
using LanvoBex.Mobile.Core.Views.Popup;
using LanvoBex.Mobile.Core.Views.Popup.DataGridViews;
using LanvoBex.Mobile.Stores;
using MvvmCross.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.VisitActive
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CustomerVisitActiveListView : Grid
    {
    }
}
