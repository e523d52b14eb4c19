using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Data.Models.KeyAccount.Consumption;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.KeyAccount
{
    /// <summary>
    /// 终端分析: the consumption records of one category of a customer.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TerminalAnalysisPage : ToolbarPage
    {
        public TerminalAnalysisPage(ConsumptionCategoryDto category, long customerId)
        {
            InitializeComponent();
            viewModel.Init(category, customerId);
        }
    }
}
