/*
 * Builds a picker page whose view model comes from the XAML binding context and is set up with the
 * caller's data delegate, page size and search-box choice. The view model's clear and select
 * callbacks are routed to the page's OnCleared and OnSelected.
 */
using LanvoBex.Mobile.Core.ViewModels.Common;
using LanvoBex.Mobile.Core.Controls;
using System;
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Common
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class GeneralDataPickPage : DataPickPage
    {
        private readonly GeneralDataPickViewModel _viewmodel;
        public GeneralDataPickPage(string title, GeneralPickDataDelegate @delegate, int pageSize = 50)
        {
            InitializeComponent();
            Title = title;
            // BindingContext exists only after InitializeComponent, and this cast throws if it is
            // not a GeneralDataPickViewModel.
            _viewmodel = (GeneralDataPickViewModel)BindingContext;
            _viewmodel.Delegate = @delegate;
            _viewmodel.PageSize = pageSize;
            _viewmodel.ClearCallback = OnCleared;
            _viewmodel.SelectCallback = (GeneralPickItemModel data) =>
            {
                // A null pick still reports a result: Id 0, empty name and code, and an empty
                // property dictionary.
                if (data == null)
                {
                    OnSelected(new DataPickResult(0, string.Empty, string.Empty, new Dictionary<string, object>()));
                    return;
                }
                OnSelected(new DataPickResult(data.Id, data.Name, data.Code, data.Properties));
            };
        }


        /// <summary>
        /// showSearchBox shows or hides the keyword search above the list.
        /// </summary>
        public GeneralDataPickPage(string title, GeneralPickDataDelegate @delegate, int pageSize, bool showSearchBox) : this(title, @delegate, pageSize)
        {
            // The chained constructor has already assigned _viewmodel when this line runs.
            _viewmodel.ShowSearchBox = showSearchBox;
        }

        public override DataPickBaseViewModel Viewmodel => _viewmodel;

    }
}
