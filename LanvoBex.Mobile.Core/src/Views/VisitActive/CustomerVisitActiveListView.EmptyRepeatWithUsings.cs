using LanvoBex.Mobile.Core.Models;
using LanvoBex.Mobile.Core.Services;
using LanvoBex.Mobile.Core.ViewModels;
using LanvoBex.Mobile.Core.Views.Popup;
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
