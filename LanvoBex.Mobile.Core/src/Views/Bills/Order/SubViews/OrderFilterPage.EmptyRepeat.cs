using Acr.UserDialogs;
using FluentValidation;
using LanvoBex.Mobile.Common;
using LanvoBex.Mobile.Component;
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Service;
using LanvoBex.Mobile.Stores;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Bills.Order.SubViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class OrderFilterPage : LayoutPopupPage
    {
    }
}
