/*
 * Builds the photo inspection list page in code, where the bound Status selects the highlighted
 * filter label, indicator column and visible list tab.
 */
using LanvoBex.Mobile.Core.Template;
using LanvoBex.Mobile.Core.ViewModels.PhotoInspection;
using Xamarin.CommunityToolkit.Behaviors;
using Xamarin.CommunityToolkit.Effects;
using Xamarin.CommunityToolkit.UI.Views;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using iOSPage = Xamarin.Forms.PlatformConfiguration.iOSSpecific.Page;

namespace LanvoBex.Mobile.Core.Views.PhotoInspection;
public partial class PhotoInspectionListPage : ContentPage
{
    /// <summary>
    /// Status values "0" and "1" must stay equal to the filter label columns and tab indices,
    /// because one Status binding drives all three.
    /// </summary>
    private void InitializeComponent()
    {
        pageRef = this;
        Shell.SetTabBarIsVisible(this, false);
        NavigationPage.SetHasNavigationBar(this, false);
        BackgroundColor = Color.White;
        SetValue(iOSPage.UseSafeAreaProperty, true);
        Title = "照片检查列表";

        var lifecycleEffect = new LifecycleEffect();
        lifecycleEffect.Loaded += HandlePageLoaded;
        Effects.Add(lifecycleEffect);

        BindingContext = new PhotoInspectionListViewModel();

        var filterLabelNormalStyle = new Style(typeof(Label))
        {
            Setters =
            {
                new Setter { Property = Label.TextColorProperty, Value = Color.FromHex("#999999") },
                new Setter { Property = Label.FontSizeProperty, Value = 14d },
                new Setter { Property = View.VerticalOptionsProperty, Value = LayoutOptions.CenterAndExpand },
                new Setter { Property = View.HorizontalOptionsProperty, Value = LayoutOptions.CenterAndExpand }
            }
        };
        Resources.Add("FilterLabelNormalStyle", filterLabelNormalStyle);

        var itemTemplate = new DataTemplate();
        var itemTemplateSelector = new PhotoInspectionItemTemplateSelector();
        var itemTemplateLoader = new ItemTemplateLoader
        {
            parentValues = new object[] { itemTemplate, itemTemplateSelector, this },
            root = this
        };
        ((IDataTemplate)itemTemplate).LoadTemplate = itemTemplateLoader.LoadDataTemplate;
        itemTemplateSelector.DefaultTemplate = itemTemplate;
        Resources.Add("PhotoInspectItemTemplate", itemTemplateSelector);

        var primaryColor = Application.Current.Resources["PrimaryColor"];
        var numberGreaterThanConverter = (IValueConverter)Application.Current.Resources["NumberGreaterThanConverter"];

        var rootGrid = new Grid
        {
            RowDefinitions =
            {
                new RowDefinition { Height = new GridLength(44) },
                new RowDefinition { Height = GridLength.Auto },
                new RowDefinition { Height = GridLength.Auto }
            },
            RowSpacing = 0,
            Margin = new Thickness(0, 0, 0, -32)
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
            Padding = new Thickness(8, 0)
        };

        var backButton = new ImageButton
        {
            Source = "ICON_BACK",
            HeightRequest = 20,
            WidthRequest = 20,
            Aspect = Aspect.AspectFit,
            VerticalOptions = LayoutOptions.CenterAndExpand,
            HorizontalOptions = LayoutOptions.StartAndExpand
        };
        Grid.SetColumn(backButton, 0);
        backButton.SetBinding(ImageButton.CommandProperty, "BackCommand");
        headerGrid.Children.Add(backButton);

        var titleLabel = new Label
        {
            Text = "照片检查",
            TextColor = Color.FromHex("#333333"),
            FontSize = 18,
            FontAttributes = FontAttributes.Bold,
            VerticalOptions = LayoutOptions.CenterAndExpand,
            HorizontalOptions = LayoutOptions.CenterAndExpand
        };
        Grid.SetColumn(titleLabel, 1);
        headerGrid.Children.Add(titleLabel);

        rootGrid.Children.Add(headerGrid);

        // Status filter
        var filterGrid = new Grid
        {
            ColumnDefinitions =
            {
                new ColumnDefinition { Width = GridLength.Star },
                new ColumnDefinition { Width = GridLength.Star },
                new ColumnDefinition { Width = GridLength.Auto }
            },
            RowDefinitions =
            {
                new RowDefinition { Height = new GridLength(18) },
                new RowDefinition { Height = new GridLength(13) }
            },
            Margin = new Thickness(0, 16, 0, 0)
        };
        Grid.SetRow(filterGrid, 1);

        Label CreateStatusLabel(string text, string status, int column)
        {
            var label = new Label { Style = filterLabelNormalStyle, Text = text };
            Grid.SetColumn(label, column);

            var tapGesture = new TapGestureRecognizer { NumberOfTapsRequired = 1, CommandParameter = status };
            tapGesture.SetBinding(TapGestureRecognizer.CommandProperty, "SwitchFilterStatusCommand");
            label.GestureRecognizers.Add(tapGesture);

            label.Triggers.Add(new DataTrigger(typeof(Label))
            {
                Binding = new Binding("Status"),
                Value = status,
                Setters =
                {
                    new Setter { Property = Label.TextColorProperty, Value = primaryColor },
                    new Setter { Property = Label.FontSizeProperty, Value = 16d },
                    new Setter { Property = Label.FontAttributesProperty, Value = FontAttributes.Bold }
                }
            });
            return label;
        }

        filterGrid.Children.Add(CreateStatusLabel("进行中的活动", "0", 0));
        filterGrid.Children.Add(CreateStatusLabel("已结束的活动", "1", 1));

        var moreFilterGrid = new Grid
        {
            ColumnDefinitions =
            {
                new ColumnDefinition { Width = GridLength.Auto },
                new ColumnDefinition { Width = GridLength.Auto },
                new ColumnDefinition { Width = GridLength.Auto }
            },
            Margin = new Thickness(10, 0)
        };
        Grid.SetColumn(moreFilterGrid, 2);

        var moreFilterTap = new TapGestureRecognizer { NumberOfTapsRequired = 1 };
        moreFilterTap.Tapped += MoreFilterClick;
        moreFilterGrid.GestureRecognizers.Add(moreFilterTap);

        var separator = new BoxView
        {
            WidthRequest = 2,
            VerticalOptions = LayoutOptions.FillAndExpand,
            BackgroundColor = (Color)Application.Current.Resources["BackgroundF7"]
        };
        Grid.SetColumn(separator, 0);
        moreFilterGrid.Children.Add(separator);

        var filterIcon = new ImageButton
        {
            WidthRequest = 20,
            HeightRequest = 20,
            VerticalOptions = LayoutOptions.Start,
            Aspect = Aspect.AspectFill,
            Source = "FILTER_OFF"
        };
        Grid.SetColumn(filterIcon, 1);
        filterIcon.Triggers.Add(new DataTrigger(typeof(ImageButton))
        {
            Binding = new Binding("IsMoreFilterOpen", source: this),
            Value = "True",
            Setters =
            {
                new Setter { Property = ImageButton.SourceProperty, Value = ImageSource.FromFile("FILTER_ON") }
            }
        });
        moreFilterGrid.Children.Add(filterIcon);

        var filterLabel = new Label
        {
            FontSize = 16,
            Text = "筛选",
            TextColor = Color.FromHex("#999999")
        };
        Grid.SetColumn(filterLabel, 2);
        filterLabel.Triggers.Add(new DataTrigger(typeof(Label))
        {
            Binding = new Binding("IsMoreFilterOpen", source: this),
            Value = "True",
            Setters =
            {
                new Setter { Property = Label.TextColorProperty, Value = primaryColor }
            }
        });
        moreFilterGrid.Children.Add(filterLabel);

        filterGrid.Children.Add(moreFilterGrid);

        var statusIndicator = new BoxView
        {
            CornerRadius = new CornerRadius(1.5),
            VerticalOptions = LayoutOptions.CenterAndExpand,
            HorizontalOptions = LayoutOptions.CenterAndExpand,
            WidthRequest = 20,
            HeightRequest = 3,
            BackgroundColor = (Color)primaryColor
        };
        Grid.SetRow(statusIndicator, 1);
        statusIndicator.SetBinding(Grid.ColumnProperty, "Status");
        filterGrid.Children.Add(statusIndicator);

        rootGrid.Children.Add(filterGrid);

        // Lists
        var tabView = new TabView
        {
            BackgroundColor = Color.FromRgb(246, 246, 248),
            Padding = new Thickness(0, 8, 0, 32),
            IsTabStripVisible = false
        };
        Grid.SetRow(tabView, 3);
        tabView.SetBinding(TabView.SelectedIndexProperty, "Status", BindingMode.TwoWay);

        var tabChangedBehavior = new EventToCommandBehavior { EventName = "SelectionChanged" };
        tabChangedBehavior.SetBinding(EventToCommandBehavior.CommandProperty, "TabChangedCommand");
        tabView.Behaviors.Add(tabChangedBehavior);

        TabViewItem CreateTabItem(string itemsPath, string runningPath, Color emptyIndicatorColor, double footerMargin)
        {
            var refreshView = new RefreshView();
            refreshView.SetBinding(RefreshView.IsRefreshingProperty, "IsBusy", BindingMode.OneWay);
            refreshView.SetBinding(RefreshView.CommandProperty, "RefreshCommand");

            var collectionView = new CollectionView
            {
                RemainingItemsThreshold = 2,
                SelectionMode = SelectionMode.None,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                ItemTemplate = itemTemplateSelector
            };
            collectionView.SetBinding(ItemsView.ItemsSourceProperty, itemsPath);
            collectionView.SetBinding(ItemsView.RemainingItemsThresholdReachedCommandProperty, "LoadMoreCommand");

            var emptyGrid = new Grid();
            var emptyContent = new StackLayout
            {
                Spacing = 10,
                Padding = new Thickness(0, 50),
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            emptyContent.Children.Add(new Image
            {
                Source = "ICON_NODATA",
                HorizontalOptions = LayoutOptions.CenterAndExpand
            });
            emptyContent.Children.Add(new Label
            {
                Text = "没有可显示的数据",
                TextColor = Color.FromHex("#CCCCCC"),
                FontSize = 12,
                HorizontalOptions = LayoutOptions.CenterAndExpand
            });
            emptyGrid.Children.Add(emptyContent);

            var loadingFrame = new Frame
            {
                BackgroundColor = Color.FromRgba(0, 0, 0, 74),
                HeightRequest = 60,
                WidthRequest = 60,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                Padding = new Thickness(0)
            };
            loadingFrame.SetBinding(IsVisibleProperty, runningPath);

            var loadingIndicator = new ActivityIndicator
            {
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                Color = emptyIndicatorColor
            };
            loadingIndicator.SetBinding(ActivityIndicator.IsRunningProperty, runningPath);
            loadingIndicator.SetBinding(IsVisibleProperty, runningPath);
            loadingFrame.Content = loadingIndicator;
            emptyGrid.Children.Add(loadingFrame);

            collectionView.EmptyView = emptyGrid;

            var footerGrid = new Grid { VerticalOptions = LayoutOptions.FillAndExpand };
            footerGrid.SetBinding(IsVisibleProperty, new Binding(itemsPath + ".Count", converter: numberGreaterThanConverter, converterParameter: "0"));

            var footerIndicator = new ActivityIndicator
            {
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                Margin = new Thickness(footerMargin)
            };
            footerIndicator.SetBinding(ActivityIndicator.IsRunningProperty, runningPath);
            footerIndicator.SetBinding(IsVisibleProperty, runningPath);
            footerGrid.Children.Add(footerIndicator);

            collectionView.Footer = footerGrid;

            refreshView.Content = collectionView;
            return new TabViewItem { Content = refreshView };
        }

        tabView.TabItems.Add(CreateTabItem("UnderwayCollection", "IsUnderwayRunning", Color.White, 16));
        tabView.TabItems.Add(CreateTabItem("HasEndedCollection", "IsFinishedRunning", Color.Default, 32));

        rootGrid.Children.Add(tabView);

        Content = rootGrid;
    }
}
