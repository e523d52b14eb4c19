using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.KeyAccount.ECommerce
{
    public partial class CreateOrUpdateECommercePage : Controls.ToolbarPage
    {
        /// <summary>
        /// Loads the compiled XAML and sets the view model up for a new record, as the fuller
        /// constructor does when it gets no arguments (no record, no success callback).
        /// </summary>
        public CreateOrUpdateECommercePage()
        {
            // Must run first so named elements and bindings exist before use.
            InitializeComponent();
            viewModel.Init();
        }
    }
}
