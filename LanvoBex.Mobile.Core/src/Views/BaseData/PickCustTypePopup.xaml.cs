/*
 * Shows a single-select picker of customer-type items over a new view model. ShowAsync passes the
 * title and preselected id to the view model, then hands the callback to the base ShowAsync.
 */
using System;
using System.Threading.Tasks;
using LanvoBex.Mobile.Core.ViewModels.BaseData;
using LanvoBex.Mobile.Data.Models;
using LanvoBex.Mobile.Data.Models.BaseData;
using Plugin.Permissions.Abstractions;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Views.BaseData
{
    public class PickCustTypePopup : BaseSingleSelectPage<PickCustTypeViewModel, CustTypeItemDto>
    {
        public PickCustTypePopup()
            : base(new PickCustTypeViewModel(), false)
        {
        }

        public Task ShowAsync(string title, string selectedId, Action<CustTypeItemDto> callback)
        {
            // Init runs before the base ShowAsync, so the view model already holds the title and
            // selected id when the popup is shown.
            _viewModel.Init(title, selectedId);
            return ShowAsync(callback);
        }
    }
}
