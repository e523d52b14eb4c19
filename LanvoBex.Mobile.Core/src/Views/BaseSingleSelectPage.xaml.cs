/*
 * Typed single-select popup page that keeps its view model and opens itself as a popup. ShowAsync
 * stores the selection callback on the view model before pushing the popup, so the callback is in
 * place once the user can pick an item.
 */
using System;
using System.Threading.Tasks;
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.ViewModels;
using Rg.Plugins.Popup.Extensions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views
{
    public class BaseSingleSelectPage<ViewModel,Item> : BaseSingleSelectPage
        where ViewModel : BaseSingleSlectViewModel<Item>
    {
        protected ViewModel _viewModel;
        public BaseSingleSelectPage(ViewModel viewModel, bool fullScreen=false):base(viewModel, fullScreen)
        {
            _viewModel = viewModel;
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
        }

        public Task ShowAsync(Action<Item> callback)
        {
            _viewModel.SelectCallback = callback;
            return NavigationHelper.PushPopupAsync(this);
        }
    }
}
