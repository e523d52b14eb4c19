/*
 * Code-behind for a customer list view that connects each tab of its bound view model to a shared
 * download progress dialog, keeps one cached "more filter" popup per tab, and refreshes the tabs
 * when customer events arrive. Tabs report download start, end and progress through callbacks set
 * when the binding context changes. The popup's Dismissed handler writes the chosen filter into
 * the current tab and runs its refresh command. The CustomerChanged subscription lives only
 * between the page's load and unload.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using Acr.UserDialogs;
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.Event;
using LanvoBex.Mobile.Core.ViewModels.Customer;
using LanvoBex.Mobile.Core.ViewModels.Customer.Cp;
using LanvoBex.Mobile.Core.ViewModels.Customer.Cp.DailyChemical;
using LanvoBex.Mobile.Core.ViewModels.Customer.Cp.Filter;
using LanvoBex.Mobile.Core.Views.Customer.Cp.Filter;
using LanvoBex.Mobile.Data.Models.Customer;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Customer.Cp.DailyChemical;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class DailyChemicalCpCustomerListView : ContentView
{
    private bool _isActiveOpen;
    private bool _isPlanVisitOpen;
    private bool _isLatelyVisitOpen;
    private bool _isMoreFilterOpen;
    /// <summary>
    /// The popup currently on screen, kept so a second click can dismiss it.
    /// </summary>
    private MoreFilterPopup _moreFilterPopup;

    /// <summary>
    /// Caches one popup per tab code, so each tab keeps its own popup and the Dismissed handler is
    /// attached only once per popup.
    /// </summary>
    private readonly Dictionary<DailyChemicalCpCustomerTab, MoreFilterPopup> _moreFilterPopups = new();

    private DailyChemicalCpCustomerListViewModel _viewModel;
    private IProgressDialog _progressDialog;
    /// <summary>
    /// Time of the last displayed progress update, used to throttle updates.
    /// </summary>
    private DateTime _progressTime;

    public DailyChemicalCpCustomerListView()
    {
        InitializeComponent();
    }

    protected override void OnBindingContextChanged()
    {
        base.OnBindingContextChanged();
        // Any other binding context leaves the earlier view model and its callbacks in place.
        if (this.BindingContext is DailyChemicalCpCustomerListViewModel viewModel)
        {
            _viewModel = viewModel;

            foreach (var tab in viewModel.Tabs)
            {
                tab.DownloadingDataHandler = show =>
                {
                    if (show)
                    {
                        ShowProgress();
                    }
                    else
                    {
                        HideProgress();
                    }

                };
                tab.ProgressChanged = Progress;
            }
        }
    }

    private void ShowProgress()
    {
        // Any earlier dialog is hidden first, so only one dialog is tracked at a time.
        _progressDialog?.Hide();
        _progressDialog = UserDialogs.Instance.Progress(new ProgressDialogConfig
        {
            Title = "正在下载",
            MaskType = MaskType.Clear,
            CancelText = null
        });
    }

    private void HideProgress()
    {
        Device.BeginInvokeOnMainThread(() =>
        {
            _progressDialog?.Hide();
            _progressDialog = null;
        });
    }

    private void Progress(float progress)
    {
        // Updates within 500 ms of the last displayed one are dropped. The field starts at
        // DateTime.MinValue, so the first update always passes.
        if ((DateTime.Now - _progressTime).TotalMilliseconds < 500)
        {
            return;
        }

        Device.BeginInvokeOnMainThread(() =>
        {
            if (_progressDialog == null)
            {
                return;
            }
            // Truncates the fraction, for example 0.437 becomes 43 and 0.999 becomes 99.
            var showProgress = (int)(progress * 100);
            _progressDialog.Title = string.Format($"正在下载：{showProgress}%");
            _progressDialog.Show();
            // The timestamp is reset only when a dialog actually shows the update.
            _progressTime = DateTime.Now;
        });
    }

    public bool IsMoreFilterOpen
    {
        get { return _isMoreFilterOpen; }
        set
        {
            _isMoreFilterOpen = value;
            OnPropertyChanged();
        }
    }

    private async void MoreFilterClick(object sender, EventArgs e)
    {
        if (_viewModel == null)
        {
            return;
        }
        // A click while the popup is open acts as a toggle: dismissing with a null result makes
        // the Dismissed handler only clear the flag.
        if (this.IsMoreFilterOpen)
        {
            _moreFilterPopup?.Dismiss(null);
            return;
        }

        if (!_moreFilterPopups.TryGetValue(_viewModel.CurrTabCode, out var filterPopup))
        {
            filterPopup = new MoreFilterPopup();
            filterPopup.Dismissed += MoreFilterPopup_Dismissed;  //添加事件

            _moreFilterPopups.TryAdd(_viewModel.CurrTabCode, filterPopup);
        }

        _moreFilterPopup = filterPopup;
        // The flag is set before awaiting, so a click during display closes the popup instead of
        // opening another.
        this.IsMoreFilterOpen = true;
        await _moreFilterPopup.ShowAsync(this.TabLayout);
    }

    private void MoreFilterPopup_Dismissed(object sender, ResultArg e)
    {
        // Only a FilterParam result replaces the tab's filter and triggers a refresh.
        if (e.Result is FilterParam param)
        {
            if (_viewModel?.CurTabModel != null)
            {
                _viewModel.CurTabModel.FilterParam = param;
                ExecuteRefresh();
            }
        }
        IsMoreFilterOpen = false;
    }

    private void ExecuteRefresh()
    {
        _viewModel?.CurTabModel?.RefreshCommand?.Execute(null);
    }


    public bool IsPlanVisitOpen
    {
        get { return _isPlanVisitOpen; }
        set
        {
            _isPlanVisitOpen = value;
            OnPropertyChanged();
        }
    }


    /// <summary>
    /// Subscribing on load and unsubscribing on unload keeps the handler count balanced.
    /// </summary>
    private void OnPageLoaded(object sender, EventArgs e)
            {
                EventBus.Current.CustomerChanged += OnCustomerChanged;
            }

            private void OnPageUnloaded(object sender, EventArgs e)
            {
                EventBus.Current.CustomerChanged -= OnCustomerChanged;
            }

    private void OnCustomerChanged(object sender, CustomerChangeArg e)
    {
        // Only CP plan and CP order changes reload every tab.
        if (e.Type == BusinessCustomerType.CPPlan || e.Type == BusinessCustomerType.CPOrder)
        {
            _viewModel?.RefreshAll();
        }
    }

    private void ItemContextChanged(object sender, EventArgs e)
    {
        if (!(sender is ViewCell viewCell))
        {
            return;
        }

        if (viewCell.BindingContext is CpCustomerItemModel vm)
        {
            // Each rebinding replaces the model's callback, so the row re-measures its height for
            // its current cell when the item's details finish downloading.
            vm.DetailDownloadedChangedAction = () =>
            {
                viewCell.ForceUpdateSize();
            };
        }
    }
}
