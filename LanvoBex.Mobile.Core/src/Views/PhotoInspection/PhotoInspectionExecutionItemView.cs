using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.PhotoInspection
{
    /// <summary>
    /// One entry of the detail page's execution list (PhotoInspectionDetailPage.xaml holds its layout);
    /// its binding context is an ActivityExecutionItemModel.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PhotoInspectionExecutionItemView : ContentView
    {
        public PhotoInspectionExecutionItemView()
        {
            InitializeComponent();
        }
    }
}
