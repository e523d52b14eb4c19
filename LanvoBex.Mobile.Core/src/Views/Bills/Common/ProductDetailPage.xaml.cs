/*
 * Hosts a product detail screen that passes its lifecycle on to an embedded web content view and a
 * view model. Creation and destruction reach the web view after the base page handles them. The
 * view model initializes on first appearance, and caller-supplied callbacks run on each appearing
 * and disappearing.
 */
using LanvoBex.Mobile.Core.Views.Base;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Bills.Common
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ProductDetailPage : BasePage
    {
        /// <summary>
        /// Must be set before the page appears, because OnAppearing calls it without a null check.
        /// </summary>
        internal ViewModels.Bills.Common.ProductDetailViewModelBase _viewmodel;
        
        public ProductDetailPage()
        {
            InitializeComponent();
        }

        internal Action AppearingCallback { get; set; }
        internal Action DisappearingCallback { get; set; }
        internal Views.Common.WebContentView WebContentView => webContentView;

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

            // Initialized becomes true only when the view model invokes the passed callback, so
            // initialization is retried on later appearances until it does.
            if (this.Initialized == false)
                await _viewmodel.InitializeAsync(() => Initialized = true);

            // Runs only after any awaited initialization completes.
            AppearingCallback?.Invoke();
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            DisappearingCallback?.Invoke();
        }
    }
}
