using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.Extensions;
using System.CodeDom.Compiler;
using System.Reflection;
using Xamarin.CommunityToolkit.UI.Views;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;
using Xamarin.Forms.Xaml.Internals;

namespace LanvoBex.Mobile.Core.Views.User
{
    public partial class CustomerDownLoadMainPage : ContentPage
    {
        [GeneratedCode("Xamarin.Forms.Build.Tasks.XamlG", "2.0.0.0")]
        private void InitializeComponent()
        {
            if (ResourceLoader.IsEnabled && ResourceLoader.CanProvideContentFor(new ResourceLoader.ResourceLoadingQuery
            {
                AssemblyName = typeof(CustomerDownLoadMainPage).GetTypeInfo().Assembly.GetName(),
                ResourcePath = "Views/User/CustomerDownLoadMainPage.xaml",
                Instance = this
            }))
            {
                __InitComponentRuntime();
                return;
            }
            if (XamlLoader.XamlFileProvider != null && XamlLoader.XamlFileProvider.Invoke(GetType()) != null)
            {
                __InitComponentRuntime();
                return;
            }

            var primaryColor = GetAppResource<Color>("PrimaryColor");
            var listBackgroundColor = new Color(0.9647058844566345, 0.9647058844566345, 0.9725490212440491, 1.0);

            Xamarin.Forms.PlatformConfiguration.iOSSpecific.Page.SetUseSafeArea(this, true);
            Title = "门店下载";

            var labelStyle = new Style(typeof(Label));
            labelStyle.Setters.Add(new Setter { Property = Label.TextColorProperty, Value = new Color(0.6000000238418579, 0.6000000238418579, 0.6000000238418579, 1.0) });
            labelStyle.Setters.Add(new Setter { Property = Label.FontSizeProperty, Value = AutoZoom("14") });
            labelStyle.Setters.Add(new Setter { Property = View.VerticalOptionsProperty, Value = LayoutOptions.CenterAndExpand });
            labelStyle.Setters.Add(new Setter { Property = View.HorizontalOptionsProperty, Value = LayoutOptions.CenterAndExpand });
            Resources.Add("FilterLabelNormalStyle", labelStyle);

            var rootGrid = new Grid
            {
                RowDefinitions =
                {
                    new RowDefinition { Height = new GridLength(44) },
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = GridLength.Star }
                },
                RowSpacing = 0,
                Margin = new Thickness(0, 10, 0, -32)
            };

            // Header
            var headerGrid = new Grid
            {
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = new GridLength(56) },
                    new ColumnDefinition { Width = GridLength.Star },
                    new ColumnDefinition { Width = new GridLength(56) }
                },
                Padding = new Thickness(8, 0),
                VerticalOptions = LayoutOptions.Start
            };
            var backButton = new ImageButton
            {
                Source = (ImageSource)new ImageSourceConverter().ConvertFromInvariantString("ICON_BACK"),
                HeightRequest = 20.0,
                WidthRequest = 20.0,
                Aspect = Aspect.AspectFit,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.StartAndExpand
            };
            Grid.SetColumn(backButton, 0);
            backButton.SetBinding(ImageButton.CommandProperty, new Binding("BackCommand"));
            headerGrid.Children.Add(backButton);

            var titleLabel = new Label
            {
                Text = "门店下载中心",
                TextColor = new Color(0.20000000298023224, 0.20000000298023224, 0.20000000298023224, 1.0),
                FontSize = (double)AutoZoom("18"),
                FontAttributes = FontAttributes.Bold,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.CenterAndExpand
            };
            Grid.SetColumn(titleLabel, 1);
            headerGrid.Children.Add(titleLabel);
            rootGrid.Children.Add(headerGrid);

            // Sync progress
            var progressLayout = new StackLayout { HorizontalOptions = LayoutOptions.FillAndExpand };
            Grid.SetRow(progressLayout, 1);
            progressLayout.SetBinding(VisualElement.IsVisibleProperty, new Binding("SyncCompleted", converter: GetAppResource<IValueConverter>("BooleanInverseConverter")));
            var progressBar = new ProgressBar
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                ProgressColor = primaryColor,
                VerticalOptions = LayoutOptions.Center
            };
            progressBar.SetBinding(ProgressBar.ProgressProperty, new Binding("SyncProgress"));
            progressLayout.Children.Add(progressBar);
            rootGrid.Children.Add(progressLayout);

            // Filter tabs
            var filterGrid = new Grid
            {
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = GridLength.Star },
                    new ColumnDefinition { Width = GridLength.Star }
                },
                RowDefinitions =
                {
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = new GridLength(13) }
                },
                Margin = new Thickness(0, 5, 0, 0)
            };
            Grid.SetRow(filterGrid, 1);

            var cityLabel = CreateFilterLabel("城市", "0", labelStyle, primaryColor);
            Grid.SetColumn(cityLabel, 0);
            filterGrid.Children.Add(cityLabel);

            var companyLabel = CreateFilterLabel("分公司", "1", labelStyle, primaryColor);
            Grid.SetColumn(companyLabel, 1);
            filterGrid.Children.Add(companyLabel);

            var indicator = new BoxView
            {
                CornerRadius = new CornerRadius(1.5),
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                WidthRequest = 20.0,
                HeightRequest = 3.0,
                BackgroundColor = primaryColor
            };
            Grid.SetRow(indicator, 1);
            indicator.SetBinding(Grid.ColumnProperty, new Binding("Status"));
            filterGrid.Children.Add(indicator);
            rootGrid.Children.Add(filterGrid);

            // Search
            var searchLayout = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Spacing = 0,
                Margin = new Thickness(0),
                BackgroundColor = listBackgroundColor
            };
            Grid.SetRow(searchLayout, 2);
            var searchEntryView = new SearchEntry
            {
                SearchBackgroundColor = Color.White,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Margin = new Thickness(8, 8, 8, 8)
            };
            searchEntryView.SetBinding(SearchEntry.PlaceholderProperty, new Binding("PlaceHolderText"));
            searchEntryView.SetBinding(SearchEntry.TextProperty, new Binding("SearchText", BindingMode.TwoWay));
            searchEntryView.SetBinding(SearchEntry.SearchCommandProperty, new Binding("SearchCommand"));
            searchEntryView.SetBinding(SearchEntry.CancelCommandProperty, new Binding("CancelCommand"));
            var textClearedBehavior = new LanvoBex.Mobile.Component.Behaviors.EventToCommandBehavior();
            textClearedBehavior.SetValue(LanvoBex.Mobile.Component.Behaviors.EventToCommandBehavior.EventNameProperty, "TextCleared");
            textClearedBehavior.SetBinding(LanvoBex.Mobile.Component.Behaviors.EventToCommandBehavior.CommandProperty, new Binding("CancelCommand"));
            searchEntryView.Behaviors.Add(textClearedBehavior);
            var textChangedBehavior = new LanvoBex.Mobile.Component.Behaviors.EventToCommandBehavior();
            textChangedBehavior.SetValue(LanvoBex.Mobile.Component.Behaviors.EventToCommandBehavior.EventNameProperty, "TextChanged");
            textChangedBehavior.SetBinding(LanvoBex.Mobile.Component.Behaviors.EventToCommandBehavior.CommandProperty, new Binding("TextChangedCommand"));
            searchEntryView.Behaviors.Add(textChangedBehavior);
            searchLayout.Children.Add(searchEntryView);
            rootGrid.Children.Add(searchLayout);

            // Lists
            var tabView = new TabView
            {
                Padding = new Thickness(0, 0, 0, 32),
                IsTabStripVisible = false,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand
            };
            Grid.SetRow(tabView, 3);
            tabView.SetBinding(TabView.SelectedIndexProperty, new Binding("Status", BindingMode.TwoWay));
            var tabChangedBehavior = new Xamarin.CommunityToolkit.Behaviors.EventToCommandBehavior
            {
                EventName = "SelectionChanged"
            };
            tabChangedBehavior.SetBinding(Xamarin.CommunityToolkit.Behaviors.EventToCommandBehavior.CommandProperty, new Binding("TabChangedCommand"));
            tabView.Behaviors.Add(tabChangedBehavior);

            var cityTab = new TabViewItem();
            var cityTabContent = new StackLayout { Orientation = StackOrientation.Vertical };
            var cityList = CreateList("CityItemSource", listBackgroundColor, true);
            var cityTemplate = new DataTemplate();
            var cityTemplateLoader = new CityItemTemplate
            {
                parentValues = new object[] { cityTemplate, cityList, cityTabContent, cityTab, tabView, rootGrid, this },
                root = this
            };
            ((IDataTemplate)cityTemplate).LoadTemplate = cityTemplateLoader.LoadDataTemplate;
            cityList.ItemTemplate = cityTemplate;
            cityTabContent.Children.Add(cityList);
            var cityEmptyView = CreateEmptyView("CityItemSource.Count");
            cityTabContent.Children.Add(cityEmptyView);
            cityTab.Content = cityTabContent;
            tabView.TabItems.Add(cityTab);

            var companyTab = new TabViewItem();
            var companyTabContent = new StackLayout { Orientation = StackOrientation.Vertical };
            var companyList = CreateList("CompanySource", listBackgroundColor, false);
            var companyTemplate = new DataTemplate();
            var companyTemplateLoader = new CompanyItemTemplate
            {
                parentValues = new object[] { companyTemplate, companyList, companyTabContent, companyTab, tabView, rootGrid, this },
                root = this
            };
            ((IDataTemplate)companyTemplate).LoadTemplate = companyTemplateLoader.LoadDataTemplate;
            companyList.ItemTemplate = companyTemplate;
            companyTabContent.Children.Add(companyList);
            var companyEmptyView = CreateEmptyView("CompanySource.Count");
            companyTabContent.Children.Add(companyEmptyView);
            companyTab.Content = companyTabContent;
            tabView.TabItems.Add(companyTab);

            rootGrid.Children.Add(tabView);

            var nameScope = NameScope.GetNameScope(this) ?? new NameScope();
            NameScope.SetNameScope(this, nameScope);
            RegisterNamedElement(nameScope, "searchEntry", searchEntryView);
            RegisterNamedElement(nameScope, "CityList", cityList);
            RegisterNamedElement(nameScope, "EmptyView1", cityEmptyView);
            RegisterNamedElement(nameScope, "CompanyList", companyList);
            RegisterNamedElement(nameScope, "EmptyView", companyEmptyView);
            searchEntry = searchEntryView;
            CityList = cityList;
            EmptyView1 = cityEmptyView;
            CompanyList = companyList;
            EmptyView = companyEmptyView;

            Content = rootGrid;
        }

        private static Label CreateFilterLabel(string text, string status, Style style, Color primaryColor)
        {
            var label = new Label { Style = style, Text = text };
            var tapGesture = new TapGestureRecognizer
            {
                NumberOfTapsRequired = 1,
                CommandParameter = status
            };
            tapGesture.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("SwitchFilterStatusCommand"));
            label.GestureRecognizers.Add(tapGesture);

            var selectedTrigger = new DataTrigger(typeof(Label))
            {
                Binding = new Binding("Status"),
                Value = status
            };
            selectedTrigger.Setters.Add(new Setter { Property = Label.TextColorProperty, Value = primaryColor });
            selectedTrigger.Setters.Add(new Setter { Property = Label.FontSizeProperty, Value = AutoZoom("16") });
            selectedTrigger.Setters.Add(new Setter { Property = Label.FontAttributesProperty, Value = FontAttributes.Bold });
            label.Triggers.Add(selectedTrigger);
            return label;
        }

        private static LoadMoreListView CreateList(string sourcePath, Color backgroundColor, bool unevenRowsFirst)
        {
            var list = new LoadMoreListView();
            list.SetBinding(ListView.ItemsSourceProperty, new Binding(sourcePath));
            list.SeparatorVisibility = SeparatorVisibility.None;
            list.SetBinding(ListView.RefreshCommandProperty, new Binding("RefreshCommand"));
            list.SetBinding(ListView.IsRefreshingProperty, new Binding("IsBusy"));
            list.IsPullToRefreshEnabled = true;
            if (unevenRowsFirst)
            {
                list.HasUnevenRows = true;
            }
            list.SetBinding(VisualElement.IsVisibleProperty, new Binding(sourcePath + ".Count", converter: GetAppResource<IValueConverter>("NumberGreaterThanConverter"), converterParameter: "0"));
            list.HasUnevenRows = true;
            list.BackgroundColor = backgroundColor;
            return list;
        }

        private static StackLayout CreateEmptyView(string countPath)
        {
            var emptyView = new StackLayout
            {
                Spacing = 10.0,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            emptyView.SetBinding(VisualElement.IsVisibleProperty, new Binding(countPath, converter: GetAppResource<IValueConverter>("ValueEqualsConverter"), converterParameter: "0"));
            emptyView.Children.Add(new Image
            {
                Source = (ImageSource)new ImageSourceConverter().ConvertFromInvariantString("ICON_NODATA"),
                HorizontalOptions = LayoutOptions.CenterAndExpand
            });
            emptyView.Children.Add(new Label
            {
                Text = "暂无数据",
                TextColor = new Color(0.800000011920929, 0.800000011920929, 0.800000011920929, 1.0),
                FontSize = (double)AutoZoom("12"),
                HorizontalOptions = LayoutOptions.CenterAndExpand
            });
            return emptyView;
        }

        private static void RegisterNamedElement(INameScope nameScope, string name, Element element)
        {
            nameScope.RegisterName(name, element);
            if (element.StyleId == null)
            {
                element.StyleId = name;
            }
        }

        private static T GetAppResource<T>(string key)
        {
            return (T)Application.Current.Resources[key];
        }
    }
}
