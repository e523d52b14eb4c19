using System;
using System.Collections.Generic;
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.ViewModels.Customer;
using LanvoBex.Mobile.Data.Models.Kv;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.AddCustomer
{
    /// <summary>
    /// 消费主体: multi-select list of consumption subjects; the codes given start ticked, and the
    /// callback gets the ticked subjects on commit.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SelectConsumptionSubjectListPage : ToolbarPage
    {
        public SelectConsumptionSubjectListPage(Action<List<LovTypeDto>> selectCallback, IEnumerable<string> alreadySelectCodes)
        {
            InitializeComponent();
            OnPageCreateCommandParameter = alreadySelectCodes;
            BindingContext = new SelectConsumptionSubjectListViewModel
            {
                SelectConsumpetionCallback = selectCallback
            };
        }
    }
}
