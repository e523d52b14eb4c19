using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.ViewModels.Salary;
using LanvoBex.Mobile.Core.Views.Base;
using LanvoBex.Mobile.Data.Models.Salary;
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Salary
{
    public partial class SalaryDetailPage : ToolbarPage
    {
        // The named elements that the code-built InitializeComponent (SalaryDetailPage.Layout) sets.
        private SalaryDetailViewModel viewModel;
        private Grid filterView;
        private DividerLayout FilterBottomDivider;

        private sealed partial class SmallTypeTemplate
        {
            internal SalaryDetailPage root;
            internal object[] parentValues;
        }

        private sealed partial class SalaryGroupTemplate
        {
            internal object[] parentValues;

            internal sealed partial class SalaryItemTemplate
            {
                /// <summary>
                /// One salary record of a date group: type name and amount, then description and time.
                /// </summary>
                internal object LoadDataTemplate()
                {
                    var textColor = (Color)Application.Current.Resources["TextColorDrak"];
                    var grayColor = (Color)Application.Current.Resources["TextColorGray"];
                    var grid = new Grid
                    {
                        ColumnDefinitions = { new ColumnDefinition { Width = GridLength.Star }, new ColumnDefinition { Width = GridLength.Auto } },
                        RowDefinitions = { new RowDefinition { Height = GridLength.Auto }, new RowDefinition { Height = GridLength.Auto } }
                    };
                    var typeNameLabel = new Label { FontSize = 14, FontAttributes = FontAttributes.Bold, TextColor = textColor };
                    typeNameLabel.SetBinding(Label.TextProperty, "SalaryTypeName");
                    grid.Children.Add(typeNameLabel, 0, 0);
                    var statusLabel = new Label { FontSize = 10, TextColor = Color.FromHex("#FF2E2E"), VerticalTextAlignment = TextAlignment.Center };
                    statusLabel.SetBinding(Label.TextProperty, "LogStatusName");
                    var amountLabel = new Label { FontSize = 14, FontAttributes = FontAttributes.Bold, TextColor = textColor };
                    amountLabel.SetBinding(Label.TextProperty, "AmountStr");
                    grid.Children.Add(new StackLayout { Orientation = StackOrientation.Horizontal, HorizontalOptions = LayoutOptions.End, Children = { statusLabel, amountLabel } }, 1, 0);
                    var descLabel = new Label { FontSize = 12, TextColor = grayColor };
                    descLabel.SetBinding(Label.TextProperty, "SalaryDesc");
                    grid.Children.Add(descLabel, 0, 1);
                    var timeLabel = new Label { FontSize = 12, TextColor = grayColor, HorizontalOptions = LayoutOptions.End };
                    timeLabel.SetBinding(Label.TextProperty, "TimeStr");
                    grid.Children.Add(timeLabel, 1, 1);
                    return grid;
                }
            }
        }
    }
}
