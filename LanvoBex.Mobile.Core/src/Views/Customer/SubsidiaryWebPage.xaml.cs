/*
 * Hosts a web view for a subsidiary record, building its URL from the requested mode plus the
 * stored token and passing it to the view model. Commits run the caller's callback and then pop
 * the page. Sign-in and sign-out both re-run a script inside the web page. Lifecycle events are
 * forwarded to the embedded web content view.
 */
using System;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.Services;
using LanvoBex.Mobile.Core.ViewModels.Customer;
using LanvoBex.Mobile.Core.Views.Base;
using LanvoBex.Mobile.Core.Views.Common;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Customer
{
  [XamlCompilation(XamlCompilationOptions.Compile)]
  public partial class SubsidiaryWebPage : BasePage
  {
    /// <summary>
    /// The same view model instance is also assigned to WebContentView, so both share its state.
    /// </summary>
    private readonly SubsidiaryWebViewModel _viewmodel;
    public SubsidiaryWebPage(string mode, long id = 0, Action commitCallback = null)
    {
      InitializeComponent();
      WebContentView.ViewModel = _viewmodel = new SubsidiaryWebViewModel();

      string url;
      // Only detail and edit use id and set CustomerId; add ignores id, e.g. mode "edit" with id
      // 42 gives ".../edit/index?id=42&token=...".
      switch (mode)
      {
        case "detail":
          url = $"{ApiConstants.SubsidiaryPageUrl}/index?id={id}&token={PreferenceService.Token}";
          _viewmodel.CustomerId = id;
          break;
        case "edit":
          url = $"{ApiConstants.SubsidiaryPageUrl}/edit/index?id={id}&token={PreferenceService.Token}";
          _viewmodel.CustomerId = id;
          break;
        case "add":
          url = $"{ApiConstants.SubsidiaryPageUrl}/add/selectPoi/index?token={PreferenceService.Token}";
          break;
        default:
          // Any other mode, including null, throws before the view model receives a source.
          throw new CaltaRo1Exception("参数错误：mode");
      }
      _viewmodel.InitSource(url);
      // The caller's callback runs before the page is popped.
      _viewmodel.CommitSucceedAction = async () =>
      {
        commitCallback?.Invoke();
        await NavigationHelper.PopPageAsync();
      };
      // Sign-in and sign-out trigger the identical script.
      _viewmodel.OnSignedIn = async () => { await WebContentView.WebView.EvaluateJavaScriptAsync("window:getSignInfo()"); };
      _viewmodel.OnSignedOut = async () => { await WebContentView.WebView.EvaluateJavaScriptAsync("window:getSignInfo()"); };
    }

    internal WebContentView WebContentView => webContentView;

    internal Action AppearingCallback { get; set; }
    internal Action DisappearingCallback { get; set; }

    protected override void OnCreate()
    {
      base.OnCreate();
      WebContentView.OnCreate();
    }

    protected override void OnDestroy()
    {
      base.OnDestroy();
      WebContentView.OnDestory();
    }

    protected override async void OnAppearing()
    {
      base.OnAppearing();
      // This handler sets Initialized only inside the callback, so it stays false here unless
      // InitializeAsync invokes that callback.
      if (!Initialized)
      {
        await _viewmodel.InitializeAsync(() =>
        {
          Initialized = true;
        });
      }

      // Runs on every appearing, after any initialization has been awaited.
      AppearingCallback?.Invoke();
    }

    protected override void OnDisappearing()
    {
      base.OnDisappearing();
      DisappearingCallback?.Invoke();
    }

    protected override bool OnBackButtonPressed()
    {
      // When Back returns true the page stays open; otherwise default back handling applies.
      if (WebContentView.Back()) return true;
      return base.OnBackButtonPressed();
    }
  }
}
