/*
 * Xamarin.Forms page whose constructor builds its compiled XAML, then passes the caller's customer
 * id and location details to the view model that BasePage supplies.
 */
using LanvoBex.Mobile.Core.Services;
using LanvoBex.Mobile.Core.Views.Base;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Customer.Cp
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MisControlRelateCustomerListPage : BasePage
    {
        public MisControlRelateCustomerListPage(long aMapCustId, AMapLocationInfo locationInfo)
        {
            InitializeComponent();
            // Both values are set after InitializeComponent, so the XAML exists before the view
            // model receives them.
            ViewModel.AMapCustId = aMapCustId;
            ViewModel.RelateLocationInfo = locationInfo;
        }

        /// <summary>
        /// Adds nothing beyond BasePage's OnCreate.
        /// </summary>
        protected override void OnCreate()
        {
            base.OnCreate();
        }
    }
}
