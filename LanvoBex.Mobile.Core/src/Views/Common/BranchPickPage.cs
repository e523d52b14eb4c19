using System.Collections.Generic;
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.ViewModels.Common;

namespace LanvoBex.Mobile.Core.Views.Common
{
    /// <summary>
    /// Pick popup of the branches of a company; the result carries the branch's distributor,
    /// company and MDP ids in Extends.
    /// </summary>
    public class BranchPickPage : DataPickPage
    {
        private readonly BranchPickViewModel _viewmodel = new BranchPickViewModel();

        public BranchPickPage()
        {
            Title = "选择分公司";
            BindingContext = _viewmodel;
            Content = PickListLayout.Create(Title, nameof(BranchPickViewModel.Items), nameof(BranchPickItemModel.Name), nameof(BranchPickItemModel.Code),
                _viewmodel.SelectCommand, _viewmodel.CancelCommand);
            _viewmodel.SelectCallback = item => OnSelected(new DataPickResult(item.Id, item.Name, item.Code, new Dictionary<string, object>
            {
                ["DistributorId"] = item.DistributorId,
                ["CompanyId"] = item.CompanyId,
                ["MdpId"] = item.MdpId,
            }));
        }

        public override DataPickBaseViewModel Viewmodel => _viewmodel;

        /// <summary>Lists the branches of this company.</summary>
        public void SetValue(long companyId)
        {
            _viewmodel.CompanyId = companyId;
        }
    }
}
