using Acr.UserDialogs;
using FluentValidation;
using LanvoBex.Mobile.Common;
using LanvoBex.Mobile.Component;
using LanvoBex.Mobile.Core.Common;
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.Resources;
using LanvoBex.Mobile.Core.Validators;
using LanvoBex.Mobile.Data.Requests;
using LanvoBex.Mobile.Data.Responses;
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
