/*
 * Builds a bottom-sheet list popup whose constructor starts a view model refresh, while
 * DistributorId reads and writes the view model's own value.
 */
using LanvoBex.Mobile.Core.ViewModels.BaseData;
using LanvoBex.Mobile.Core.Views.Common;
using LanvoBex.Mobile.Data.Models.BaseData;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.BaseData
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PickSalesRoutePopup : BottomSheetListPopup
    {
        public PickSalesRoutePopup()
        {
            InitializeComponent();

            ViewModel.RefreshAsync();
        }

        /// <summary>
        /// The constructor's refresh starts before any caller can set this, so that refresh uses
        /// whatever value the view model already held.
        /// </summary>
        public long DistributorId
        {
            get => ViewModel.DistributorId;
            set => ViewModel.DistributorId = value;
        }
    }
}
