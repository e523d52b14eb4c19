using System.Collections.Generic;
using LanvoBex.Mobile.Core.ViewModels.Bills;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Bills
{
    /// <summary>
    /// A bill's status history, newest change first.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BillStatusNodePage : ContentPage
    {
        public BillStatusNodePage(string billNo, List<BillStatusRecordViewModel> records)
        {
            InitializeComponent();
            BindingContext = new BillStatusNodeViewModel(billNo, records);
        }
    }
}
