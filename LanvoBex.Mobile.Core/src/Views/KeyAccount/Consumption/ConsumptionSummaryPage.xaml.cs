using System;
using LanvoBex.Mobile.Core.Controls;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.KeyAccount
{
    /// <summary>
    /// 汇总: a customer's consumption records grouped by category; a tapped record opens for
    /// editing.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ConsumptionSummaryPage : ToolbarPage
    {
        public ConsumptionSummaryPage(long customerId)
        {
            InitializeComponent();
            viewModel.Init(customerId);
        }

        private void OnConsumptionTapped(object sender, EventArgs e)
        {
            var record = ((BindableObject)sender).BindingContext;
            viewModel.ItemClickCommand.Execute(new ItemTappedEventArgs(null, record, 0));
        }
    }
}
