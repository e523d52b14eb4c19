using System;
using LanvoBex.Mobile.Core.ViewModels.Kv;
using LanvoBex.Mobile.Data.Models.Kv;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Kv
{
    /// <summary>
    /// 拜访填写: the visit record of a KA customer; callback runs after it is saved.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class VisitInfoWritePage : ContentPage
    {
        public VisitInfoWritePage(long customerId, Action callback = null, KaCustomerType? kaCustomerType = null, bool isCooperation = false)
        {
            InitializeComponent();
            BindingContext = new VisitInfoWriteViewModel(customerId, isCooperation, kaCustomerType)
            {
                SubmitCallback = callback
            };
        }
    }
}
