using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.KeyAccount.ECommerce
{
    public partial class CreateOrUpdateECommercePage : Controls.ToolbarPage
    {
        /// <summary>
        /// Code-behind only loads the compiled XAML; bindings and the delete command live in XAML.
        /// </summary>
        public CreateOrUpdateECommercePage()
        {
            // Must run first so named elements and bindings exist before use.
            InitializeComponent();
        }
    }
}
