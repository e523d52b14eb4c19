using System.Windows.Input;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Views.Common
{
    /// <summary>
    /// Plain layout of the pick popups: a title with a close button above a list whose taps run
    /// the select command (with the ItemTappedEventArgs).
    /// </summary>
    internal static class PickListLayout
    {
        public static View Create(string title, string itemsPath, string textPath, string detailPath, ICommand selectCommand, ICommand closeCommand)
        {
            var titleLabel = new Label { Text = title, FontSize = 16, VerticalOptions = LayoutOptions.Center };
            var closeButton = new Button { Text = "关闭", BackgroundColor = Color.Transparent, Command = closeCommand };
            var header = new Grid
            {
                Padding = new Thickness(16, 0),
                HeightRequest = 44,
                ColumnDefinitions = { new ColumnDefinition { Width = GridLength.Star }, new ColumnDefinition { Width = GridLength.Auto } }
            };
            header.Children.Add(titleLabel, 0, 0);
            header.Children.Add(closeButton, 1, 0);

            var listView = new ListView
            {
                SelectionMode = ListViewSelectionMode.None,
                HeightRequest = 400,
                ItemTemplate = new DataTemplate(() =>
                {
                    var cell = new TextCell();
                    cell.SetBinding(TextCell.TextProperty, textPath);
                    if (detailPath != null) cell.SetBinding(TextCell.DetailProperty, detailPath);
                    return cell;
                })
            };
            listView.SetBinding(ListView.ItemsSourceProperty, itemsPath);
            listView.ItemTapped += (sender, args) =>
            {
                if (selectCommand?.CanExecute(args) == true) selectCommand.Execute(args);
            };

            return new StackLayout
            {
                BackgroundColor = Color.White,
                VerticalOptions = LayoutOptions.EndAndExpand,
                Spacing = 0,
                Children = { header, listView }
            };
        }
    }
}
