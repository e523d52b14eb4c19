using System;
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Data.Models.KeyAccount.Consumption;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.KeyAccount
{
    /// <summary>
    /// 消费品填写: a consumption record of a customer in one category; consumptionInfo null adds
    /// one. commitSucceed runs after a save.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FillinConsumptionPage : ToolbarPage
    {
        public FillinConsumptionPage(long customerId, ConsumptionInfoDto consumptionInfo, Action commitSucceed, long? categoryId, string categoryName)
        {
            InitializeComponent();
            viewModel.CommitSucceed = commitSucceed;
            viewModel.ConsumptionInfo = consumptionInfo;
            viewModel.Init(categoryId, customerId, categoryName);
        }
    }
}
