using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.PhotoInspection
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PhotoInspectionDetailPage : ContentPage
    {
    }
}
