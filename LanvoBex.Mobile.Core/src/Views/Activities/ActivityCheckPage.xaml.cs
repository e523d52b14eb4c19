/*
 * Builds a page bound to an ActivityCheckViewModel created from the constructor arguments, starts
 * the view model's loading without waiting for it, and passes disposal on to that view model.
 */
using System;
using LanvoBex.Mobile.Core.ViewModels.Activities;
using LanvoBex.Mobile.Data.Enums;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Activities
{
    [EventTrack("ActivityCheckPage")]
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ActivityCheckPage : ContentPage, IDisposable
    {
        public ActivityCheckPage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Chains to the parameterless constructor so the XAML is built before the binding context
        /// is set; shopType is 0 when callers omit it.
        /// </summary>
        public ActivityCheckPage(bool isLocal, long id, long billTypeId, int checkCount, decimal applyCount, bool isToStore,
            DateTime startTime, DateTime finishTime, long customerId, int shopType = 0) : this()
        {
            var viewModel = new ActivityCheckViewModel(new ActivityCheckPageArgs
            {
                IsLocal = isLocal,
                Id = id,
                BillTypeId = billTypeId,
                CheckCount = checkCount,
                ApplyCount = applyCount,
                IsToStore = isToStore,
                StartTime = startTime,
                FinishTime = finishTime,
                CustomerId = customerId,
                ShopType = shopType,
            });
            BindingContext = viewModel;
            // The task is discarded, so the constructor returns while loading continues.
            _ = viewModel.InitializeAsync();
        }
        
        /// <summary>
        /// Does nothing when BindingContext is not an ActivityCheckViewModel, as after the
        /// parameterless constructor.
        /// </summary>
        public void Dispose()
        {
            (BindingContext as ActivityCheckViewModel)?.Dispose();
        }
    }
}
