using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Customer.Common
{
    /// <summary>
    /// The visit history section of a customer's detail page: the timeline of the detail view
    /// model's VisitInfoList (it takes the page's binding context).
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class VisitRecordView : ContentView
    {
        public VisitRecordView()
        {
            InitializeComponent();
        }
    }
}
