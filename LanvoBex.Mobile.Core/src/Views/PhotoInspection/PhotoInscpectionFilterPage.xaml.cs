/*
 * Gives the filter page's view model the activity status and wrappers around the caller's query
 * and close callbacks, through which the view model reports back.
 */
using LanvoBex.Mobile.Core.ViewModels.PhotoInspection;
using LanvoBex.Mobile.Data.Enums;
using System;
using Xamarin.CommunityToolkit.Extensions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.PhotoInspection
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PhotoInscpectionFilterPage : ContentPage
    {
        internal int Dismissed;
        PhotoInscpectionFilterViewModel _viewModel;
        public PhotoInscpectionFilterPage(ActivityStatusEnum statusEnum, Action<FilterParam> queryCallBack = null, Action closeCallBack = null)
        {
            InitializeComponent();
            // Reads the binding context only after InitializeComponent has loaded the XAML; if it
            // is not this view model type, the next line throws.
            _viewModel = BindingContext as PhotoInscpectionFilterViewModel;
            _viewModel.statusEnum = statusEnum;
            // Both callbacks may be null; the wrappers then do nothing when invoked.
            _viewModel.QueryCallBack = (obj) =>
           {
               queryCallBack?.Invoke(obj);
           };
            _viewModel.CloseCallBack = () =>
             {
                 closeCallBack?.Invoke();
             };
        }
    }
}
