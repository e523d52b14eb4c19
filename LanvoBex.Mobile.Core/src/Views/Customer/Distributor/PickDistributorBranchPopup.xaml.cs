/*
 * A bottom-sheet list popup whose layout comes entirely from its compiled XAML; the code-behind
 * only loads that markup.
 */
using LanvoBex.Mobile.Core.Views.Common;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Customer.Distributor
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PickDistributorBranchPopup : BottomSheetListPopup
    {
        public PickDistributorBranchPopup()
        {
            InitializeComponent();
        }

    }
}
