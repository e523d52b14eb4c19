/*
 * Shows a popup listing selectable strings, passes the title, list and callbacks to the viewModel,
 * and treats a background tap as a cancel.
 */
using Rg.Plugins.Popup.Pages;
using System;
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Common
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CommonBottomSheetPage : PopupPage
    {
        public CommonBottomSheetPage(string title, List<string> selectionList, Action<int> callback, Action cancelCallback = null, int selectedIndex = -1)
        {
            // Assigns the XAML-declared viewModel field, so it must run before the properties
            // below are set.
            InitializeComponent();

            viewModel.Title = title;
            viewModel.SelectCallback = callback;
            viewModel.CancelCallback = cancelCallback;
            // When the caller gives no selectedIndex, -1 is passed.
            viewModel.Init(selectionList, selectedIndex);
        }

        private void PopupPage_BackgroundClicked(object sender, EventArgs e)
        {
            // A tap outside the sheet runs the same CancelCommand as an explicit cancel.
            viewModel.CancelCommand.Execute(null);
        }
    }
}
