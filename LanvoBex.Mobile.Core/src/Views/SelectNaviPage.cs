using System;
using System.Collections.Generic;
using LanvoBex.Mobile.Core.ViewModels;
using LanvoBex.Mobile.Core.Views.Base;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Views
{
    /// <summary>
    /// Popup listing the navigation apps that can open a route (SelectNaviViewModel); the position
    /// picked (from 0) goes to the callback and is the popup's ResultData, -1 when it is cancelled.
    /// </summary>
    public class SelectNaviPage : ResultPopup<int>
    {
        private readonly SelectNaviViewModel _viewModel;

        public SelectNaviPage(IList<string> naviList, Action<int> selectCallback = null)
        {
            _viewModel = new SelectNaviViewModel(naviList, index =>
            {
                ResultData = index;
                selectCallback?.Invoke(index);
            });
            BindingContext = _viewModel;
            var apps = new StackLayout { Spacing = 0 };
            foreach (var name in naviList)
            {
                apps.Children.Add(new Button { Text = name, BackgroundColor = Color.White, Command = _viewModel.SelectCommand, CommandParameter = name });
            }
            apps.Children.Add(new Button { Text = Localizations.Resource.Common_ButtonText_Cancel, BackgroundColor = Color.White, Margin = new Thickness(0, 8, 0, 0), Command = _viewModel.CancelCommand });
            Content = new StackLayout { VerticalOptions = LayoutOptions.End, Children = { apps } };
        }

        protected override bool OnBackgroundClicked()
        {
            _viewModel.CancelCommand.Execute(null);
            return false;
        }
    }
}
