/*
 * Code-behind for a XAML-compiled page derived from ToolbarPage, whose constructor loads the
 * page's markup.
 */
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.ViewModels.User;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.User
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PromotionCodePage : ToolbarPage
    {
        public PromotionCodePage()
        {
            // Builds the controls declared in XAML; they are unset before this call.
            InitializeComponent();
        }
    }
}
