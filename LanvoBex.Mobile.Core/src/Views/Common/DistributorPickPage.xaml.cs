/*
 * Lets the user pick a distributor, taking the view model from the XAML binding context and
 * wrapping the chosen item as a DataPickResult whose extra fields sit in a dictionary; changing
 * the region empties the loaded items.
 */
using LanvoBex.Mobile.Core.ViewModels.Common;
using LanvoBex.Mobile.Core.Controls;
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Common
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DistributorPickPage : DataPickPage
    {
        private readonly DistributorPickViewModel _viewmodel;
        public override DataPickBaseViewModel Viewmodel => _viewmodel;
        public DistributorPickPage()
        {
            InitializeComponent();

            // InitializeComponent must run first, since the XAML supplies this binding context.
            _viewmodel = (DistributorPickViewModel)BindingContext;
            _viewmodel.SelectCallback = (data) =>
            {
                // Readers of the result must use these exact keys; IsFoodBusiness travels as
                // "HasFoodBusiness".
                Dictionary<string, object> dc = new Dictionary<string, object>()
                {
                    { "CompanyId",data.CompanyId},
                    { "HasFoodBusiness",data.IsFoodBusiness },
                    { "DistributorContractId",data.DistributorContractId }
                };

                OnSelected(new DataPickResult(data.Id, data.Name,data.Code,dc));
            };
        }

        public bool ForceOnLine { set => _viewmodel.ForceOnline = value; }

        public void SetRegionId(long regionId)
        {
            // Setting region 5 then 7 clears the items, but 7 again keeps them.
            if (_viewmodel.RegionId == regionId)
            {
                return;
            }

            _viewmodel.Items.Clear();
            _viewmodel.RegionId = regionId;
            _viewmodel.IgnoreInvalid = true;
        }

        protected override void OnAppearing()
        {
            this.ForceLayout();

            base.OnAppearing();
        }
    }
}
