using System;
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.ViewModels;
using LanvoBex.Mobile.Data.Shared.Customer;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views
{
    /// <summary>
    /// 配送信息: contact, phone and address of a delivery; the contact given is edited, otherwise a
    /// new one is made. The callback gets it on commit.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AddDeliveryPage : ToolbarPage
    {
        public AddDeliveryPage(Custcontact deliveryInfo, Action<Custcontact> callback)
        {
            InitializeComponent();
            BindingContext = new AddDeliveryInfoViewModel(deliveryInfo, callback);
        }
    }
}
