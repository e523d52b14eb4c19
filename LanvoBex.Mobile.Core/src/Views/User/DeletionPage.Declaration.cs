using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.User
{
    public partial class DeletionPage : ContentPage
    {
    }
}
