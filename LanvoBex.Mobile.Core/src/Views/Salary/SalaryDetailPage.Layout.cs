/*
 * Builds the salary detail page in code: a filter bar, a summary header and a paged, refreshable
 * list, all bound to one SalaryDetailViewModel.
 */
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.Views.Base;

using LanvoBex.Mobile.Core.ViewModels.Salary;
using LanvoBex.Mobile.Data.Enums;
using Xamarin.CommunityToolkit.Converters;
using Xamarin.Forms;
namespace LanvoBex.Mobile.Core.Views.Salary
{
    public partial class SalaryDetailPage : ToolbarPage
    {
        /// <summary>
        /// The summary tip label is visible only while SalaryType is ALL or COMMISSION, through the
        /// EnumToBoolConverter set up first.
        /// </summary>
        private void InitializeComponent()
        {
            var showSummaryTipConverter = new EnumToBoolConverter();
            showSummaryTipConverter.TrueValues.Add(SalaryType.ALL);
            showSummaryTipConverter.TrueValues.Add(SalaryType.COMMISSION);
            Resources = new ResourceDictionary
            {
                { "ShowSummaryTipConverter", showSummaryTipConverter }
            };

            viewModel = new SalaryDetailViewModel();
            // As XAML would: the small-type tabs find the view model by its name "viewModel".
            var nameScope = new Xamarin.Forms.Internals.NameScope();
            Xamarin.Forms.Internals.NameScope.SetNameScope(this, nameScope);
            ((Xamarin.Forms.Internals.INameScope)nameScope).RegisterName("viewModel", viewModel);

            Title = "薪资明细";
            BackgroundColor = (Color)Application.Current.Resources["BackgroundF8"];
            BindingContext = viewModel;

            var contentLayout = new StackLayout
            {
                Orientation = StackOrientation.Vertical,
                Spacing = 0
            };
            contentLayout.Children.Add(new DividerLayout { HorizontalOptions = LayoutOptions.FillAndExpand });

            filterView = new Grid
            {
                StyleId = "filterView",
                Padding = new Thickness(16, 0),
                ColumnSpacing = 0,
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = GridLength.Star },
                    new ColumnDefinition { Width = GridLength.Auto },
                    new ColumnDefinition { Width = GridLength.Star }
                },
                RowDefinitions =
                {
                    new RowDefinition { Height = GridLength.Auto }
                }
            };

            var salaryTypeFilter = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Padding = new Thickness(0, 10)
            };
            var salaryTypeTap = new TapGestureRecognizer();
            salaryTypeTap.Tapped += SalaryTypeFilter_Tapped;
            salaryTypeFilter.GestureRecognizers.Add(salaryTypeTap);
            var salaryTypeLabel = new Label
            {
                FontSize = 12,
                TextColor = (Color)Application.Current.Resources["TextColorDrak"],
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            salaryTypeLabel.SetBinding(Label.TextProperty, "SalaryTypeName");
            salaryTypeFilter.Children.Add(salaryTypeLabel);
            salaryTypeFilter.Children.Add(new Image
            {
                HeightRequest = 10,
                WidthRequest = 10,
                Aspect = Aspect.AspectFit,
                Source = "ICON_ITEM_CLOSED_BLACK"
            });
            filterView.Children.Add(salaryTypeFilter);

            var filterSeparator = new BoxView
            {
                Margin = new Thickness(10, 0),
                VerticalOptions = LayoutOptions.Center,
                HeightRequest = 10,
                WidthRequest = 0.5,
                BackgroundColor = (Color)Application.Current.Resources["BorderColor"]
            };
            Grid.SetColumn(filterSeparator, 1);
            filterView.Children.Add(filterSeparator);

            var dateTypeFilter = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Padding = new Thickness(0, 10)
            };
            Grid.SetColumn(dateTypeFilter, 2);
            var dateTypeTap = new TapGestureRecognizer();
            dateTypeTap.Tapped += DateTypeFilter_Tapped;
            dateTypeFilter.GestureRecognizers.Add(dateTypeTap);
            var dateTypeLabel = new Label
            {
                FontSize = 12,
                TextColor = (Color)Application.Current.Resources["TextColorDrak"],
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            dateTypeLabel.SetBinding(Label.TextProperty, "ShowTypeStr");
            dateTypeFilter.Children.Add(dateTypeLabel);
            dateTypeFilter.Children.Add(new Image
            {
                HeightRequest = 10,
                WidthRequest = 10,
                Aspect = Aspect.AspectFit,
                Source = "ICON_ITEM_CLOSED_BLACK"
            });
            filterView.Children.Add(dateTypeFilter);

            contentLayout.Children.Add(filterView);

            FilterBottomDivider = new DividerLayout { StyleId = "FilterBottomDivider" };
            contentLayout.Children.Add(FilterBottomDivider);

            var summaryGrid = new Grid
            {
                Padding = new Thickness(0),
                RowSpacing = 0,
                BackgroundColor = Color.White,
                HeightRequest = 150,
                RowDefinitions =
                {
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = GridLength.Auto }
                },
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = GridLength.Star }
                }
            };

            var leftBackground = new Image
            {
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.FillAndExpand,
                Aspect = Aspect.AspectFill,
                Source = "IMAGE_SALARY_BG_LEFT"
            };
            Grid.SetRowSpan(leftBackground, 4);
            summaryGrid.Children.Add(leftBackground);

            var rightBackground = new Image
            {
                HorizontalOptions = LayoutOptions.End,
                VerticalOptions = LayoutOptions.Start,
                Aspect = Aspect.AspectFill,
                Source = "IMAGE_SALARY_BG_RIGHT"
            };
            Grid.SetRowSpan(rightBackground, 4);
            summaryGrid.Children.Add(rightBackground);

            var smallModelFrame = new Frame
            {
                HasShadow = false,
                BorderColor = Color.FromHex("#E6E6E6"),
                HorizontalOptions = LayoutOptions.Center,
                CornerRadius = 12,
                Padding = new Thickness(0),
                Margin = new Thickness(16, 30, 16, 0),
                IsClippedToBounds = true,
                BackgroundColor = Color.White
            };
            var smallModelLayout = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                HorizontalOptions = LayoutOptions.Center,
                Spacing = 0
            };
            smallModelLayout.SetBinding(BindableLayout.ItemsSourceProperty, "SmallModels");
            var smallModelLoader = new SmallTypeTemplate { root = this };
            var smallModelTemplate = new DataTemplate(smallModelLoader.LoadDataTemplate);
            smallModelLoader.parentValues = new object[] { smallModelTemplate, smallModelLayout, smallModelFrame, summaryGrid, contentLayout, this };
            BindableLayout.SetItemTemplate(smallModelLayout, smallModelTemplate);
            smallModelFrame.Content = smallModelLayout;
            summaryGrid.Children.Add(smallModelFrame);

            var summaryInfoLabel = new Label
            {
                HorizontalOptions = LayoutOptions.Center,
                FontSize = 12,
                Margin = new Thickness(16, 0),
                TextColor = (Color)Application.Current.Resources["TextColor666Gray"]
            };
            Grid.SetRow(summaryInfoLabel, 1);
            summaryInfoLabel.SetBinding(Label.TextProperty, "SummaryInfoText");
            summaryInfoLabel.SetBinding(VisualElement.IsVisibleProperty,
                new Binding("SummaryInfoText", converter: (IValueConverter)Application.Current.Resources["StringNotNullOrEmptyConverter"]));
            summaryGrid.Children.Add(summaryInfoLabel);

            var summaryAmountLabel = new Label
            {
                FontSize = 20,
                TextColor = Color.FromHex("#E75259"),
                HorizontalOptions = LayoutOptions.Center,
                Margin = new Thickness(16, 8, 16, 8),
                FontAttributes = FontAttributes.Bold
            };
            Grid.SetRow(summaryAmountLabel, 2);
            summaryAmountLabel.SetBinding(Label.TextProperty, "SummaryAmountStr");
            summaryGrid.Children.Add(summaryAmountLabel);

            var summaryTipLabel = new Label
            {
                FontSize = 12,
                Margin = new Thickness(16, 8, 16, 20),
                HorizontalOptions = LayoutOptions.Center,
                TextColor = (Color)Application.Current.Resources["PrimaryColor"],
                Text = "汇总金额不含超出封顶金额部分"
            };
            Grid.SetRow(summaryTipLabel, 3);
            summaryTipLabel.SetBinding(VisualElement.IsVisibleProperty,
                new Binding("SalaryType", converter: showSummaryTipConverter));
            summaryGrid.Children.Add(summaryTipLabel);

            contentLayout.Children.Add(summaryGrid);

            var salaryListView = new LoadMoreListView
            {
                BackgroundColor = (Color)Application.Current.Resources["BackgroundF8"],
                IsPullToRefreshEnabled = true,
                SelectionMode = ListViewSelectionMode.None,
                SeparatorVisibility = SeparatorVisibility.None,
                HasUnevenRows = true
            };
            salaryListView.SetBinding(LoadMoreListView.LoadMoreEnableProperty, "LoadMoreEnable");
            salaryListView.SetBinding(LoadMoreListView.LoadMoreStatusProperty, "LoadMoreStatus");
            salaryListView.SetBinding(ListView.ItemsSourceProperty, "ItemsSource");
            salaryListView.SetBinding(ListView.IsRefreshingProperty, "IsRefreshing");
            salaryListView.SetBinding(ListView.RefreshCommandProperty, "RefreshCommand");
            var salaryItemLoader = new SalaryGroupTemplate { root = this };
            var salaryItemTemplate = new DataTemplate(salaryItemLoader.LoadDataTemplate);
            salaryItemLoader.parentValues = new object[] { salaryItemTemplate, salaryListView, contentLayout, this };
            salaryListView.ItemTemplate = salaryItemTemplate;
            contentLayout.Children.Add(salaryListView);

            SetValue(ToolbarPage.SubContentProperty, contentLayout);
        }
    }
}
