/*
 * Popup for picking distributor contracts by id, driven by a view model taken from the XAML
 * binding context. The constructor wires the data delegate, page size and a callback that forwards
 * picked ids to SelectCallback. Each appearance reloads SelectedIds into the view model and runs a
 * search, so callers set SelectedIds before showing it.
 */
using LanvoBex.Mobile.Core.ViewModels.Common;
using Rg.Plugins.Popup.Pages;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Rg.Plugins.Popup.Animations;
using Rg.Plugins.Popup.Enums;

namespace LanvoBex.Mobile.Core.Views.Common
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DistributorContractPickPage : PopupPage
    {
        private readonly DistributorContractPickViewModel _viewmodel;
        public DistributorContractPickPage(GeneralPickDataDelegate @delegate, int pageSize = 50)
        {
            InitializeComponent();
            // InitializeComponent must run first, since the XAML supplies this binding context.
            _viewmodel = (DistributorContractPickViewModel)BindingContext;
            _viewmodel.Delegate = @delegate;
            _viewmodel.PageSize = pageSize;
            _viewmodel.SelectCallback = items =>
            {
                // Copies the ids so the receiver gets its own list.
                SelectCallback?.Invoke(new List<long>(items));
            };
        }
        public Action<List<long>> SelectCallback { get; set; }
        public List<long> SelectedIds { get; set; }
        protected override void OnAppearing()
        {
            base.OnAppearing();
            if (_viewmodel == null)
                return;
            MainThread.InvokeOnMainThreadAsync(async () =>
            {
                await Task.Delay(200);
                // Clearing first drops ids kept from an earlier appearance.
                _viewmodel.SelectedIds.Clear();
                if (SelectedIds?.Count > 0)
                {
                    _viewmodel.SelectedIds.AddRange(SelectedIds);
                }
                _viewmodel.SearchCommand.Execute(null);
            });
        }
    }
}
