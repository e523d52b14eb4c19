/*
 * Builds the photo inspection page entirely in code, with no markup. It registers label and
 * separator styles, then stacks a header, customer details, a two-column tab strip and a TabView
 * in a four-row root grid. A new PhotoInspectionDetailViewModel is set as the binding context
 * before any control exists, so the page-level bindings resolve against it by inheritance. Tab
 * selection is one shared value: the tab labels' triggers, the indicator's column and the
 * TabView's two-way SelectedIndex all bind to TabIndex. The execution tab pairs a check result
 * picker, a feedback editor and a submit button with a bound item list and an empty-state view.
 */
namespace LanvoBex.Mobile.Core.Views.PhotoInspection
{
    using LanvoBex.Mobile.Core.Controls;
    using LanvoBex.Mobile.Core.ViewModels.PhotoInspection;
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;
    public partial class PhotoInspectionDetailPage : ContentPage
    {
        /// <summary>
        /// Both resource lookups use the application dictionary's indexer, which throws if a key is
        /// absent, so PrimaryColor and ValueEqualsConverter must be registered before this page is
        /// built. The two filter styles are kept in locals as well as added to Resources because
        /// CreateTabHeader takes them as arguments. Resources.Add throws on a duplicate key, so
        /// this runs once per instance. The root's -32 bottom margin stretches it 32 units below
        /// the page's lower edge, and the TabView's 32-unit bottom padding keeps tab content out of
        /// that strip, leaving only its grey background there.
        /// </summary>
        private void InitializeComponent()
        {
            var primaryColor = (Color)Application.Current.Resources["PrimaryColor"];
            var valueEqualsConverter = (IValueConverter)Application.Current.Resources["ValueEqualsConverter"];

            Shell.SetTabBarIsVisible(this, false);
            BackgroundColor = Color.White;
            SetValue(Xamarin.Forms.PlatformConfiguration.iOSSpecific.Page.UseSafeAreaProperty, true);
            Title = "照片检查";
            BindingContext = new PhotoInspectionDetailViewModel();

            var filterLabelNormalStyle = new Style(typeof(Label))
            {
                Setters =
                {
                    new Setter { Property = Label.TextColorProperty, Value = Color.FromHex("#999999") },
                    new Setter { Property = Label.FontSizeProperty, Value = 14d },
                    new Setter { Property = View.VerticalOptionsProperty, Value = LayoutOptions.CenterAndExpand },
                    new Setter { Property = View.HorizontalOptionsProperty, Value = LayoutOptions.CenterAndExpand },
                },
            };
            Resources.Add("FilterLabelNormalStyle", filterLabelNormalStyle);

            var filterLabelActiveStyle = new Style(typeof(Label))
            {
                Setters =
                {
                    new Setter { Property = Label.TextColorProperty, Value = primaryColor },
                    new Setter { Property = Label.FontSizeProperty, Value = 16d },
                    new Setter { Property = View.VerticalOptionsProperty, Value = LayoutOptions.CenterAndExpand },
                    new Setter { Property = View.HorizontalOptionsProperty, Value = LayoutOptions.CenterAndExpand },
                    new Setter { Property = Label.FontAttributesProperty, Value = FontAttributes.Bold },
                },
            };
            Resources.Add("FilterLabelActiveStyle", filterLabelActiveStyle);

            Resources.Add("LineSeparatorStyle", new Style(typeof(BoxView))
            {
                Setters =
                {
                    new Setter { Property = VisualElement.BackgroundColorProperty, Value = Color.FromHex("#F2F2F2") },
                    new Setter { Property = VisualElement.HeightRequestProperty, Value = 1d },
                },
            });

            Resources.Add("ItemContentLabelStyle", new Style(typeof(Label))
            {
                Setters =
                {
                    new Setter { Property = Label.TextColorProperty, Value = Color.Black },
                    new Setter { Property = Label.FontSizeProperty, Value = 14d },
                    new Setter { Property = Label.FontAttributesProperty, Value = FontAttributes.None },
                    new Setter { Property = View.VerticalOptionsProperty, Value = LayoutOptions.CenterAndExpand },
                },
            });

            Resources.Add("DetailLabelStyle", new Style(typeof(Label))
            {
                Setters =
                {
                    new Setter { Property = Label.FontSizeProperty, Value = 14d },
                    new Setter { Property = Label.TextColorProperty, Value = Color.FromHex("#999999") },
                    new Setter { Property = View.VerticalOptionsProperty, Value = LayoutOptions.StartAndExpand },
                },
            });

            Resources.Add("DetailTextStyle", new Style(typeof(Label))
            {
                Setters =
                {
                    new Setter { Property = Label.LineBreakModeProperty, Value = LineBreakMode.CharacterWrap },
                    new Setter { Property = Label.FontSizeProperty, Value = 14d },
                    new Setter { Property = Label.TextColorProperty, Value = Color.FromHex("#333333") },
                    new Setter { Property = View.VerticalOptionsProperty, Value = LayoutOptions.StartAndExpand },
                    new Setter { Property = Label.FontAttributesProperty, Value = FontAttributes.Bold },
                },
            });

            var root = new Grid
            {
                RowDefinitions =
                {
                    new RowDefinition { Height = 44 },
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = GridLength.Star },
                },
                RowSpacing = 0,
                Margin = new Thickness(0, 0, 0, -32),
            };

            root.Children.Add(CreateHeader());
            root.Children.Add(CreateCustomerInfo());
            root.Children.Add(CreateTabHeader(filterLabelNormalStyle, filterLabelActiveStyle, primaryColor));

            var tabView = new Xamarin.CommunityToolkit.UI.Views.TabView
            {
                BackgroundColor = Color.FromHex("#F6F6F8"),
                Padding = new Thickness(0, 0, 0, 32),
                IsTabStripVisible = false,
            };
            Grid.SetRow(tabView, 3);
            tabView.SetBinding(Xamarin.CommunityToolkit.UI.Views.TabView.SelectedIndexProperty, new Binding("TabIndex", BindingMode.TwoWay));
            tabView.TabItems.Add(new Xamarin.CommunityToolkit.UI.Views.TabViewItem { Content = CreateActivityDetailTab() });
            tabView.TabItems.Add(new Xamarin.CommunityToolkit.UI.Views.TabViewItem { Content = CreateExecutionTab(primaryColor, valueEqualsConverter) });
            root.Children.Add(tabView);

            Content = root;
        }

        /// <summary>
        /// The back button and title take row 0 of the root by default, since no row is set.
        /// </summary>
        private static Grid CreateHeader()
        {
            // The two side columns are both 56 wide and the third holds nothing, so the star
            // column sits exactly in the middle and the title stays centred regardless of the back
            // button.
            var header = new Grid
            {
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = 56 },
                    new ColumnDefinition { Width = GridLength.Star },
                    new ColumnDefinition { Width = 56 },
                },
                Padding = new Thickness(8, 0),
            };

            var backButton = new ImageButton
            {
                Source = "ICON_BACK",
                HeightRequest = 16,
                WidthRequest = 16,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.StartAndExpand,
            };
            Grid.SetColumn(backButton, 0);
            // Resolves against the page's view model through the inherited binding context.
            backButton.SetBinding(ImageButton.CommandProperty, "GobackCommand");
            header.Children.Add(backButton);

            var titleLabel = new Label
            {
                Text = "照片检查",
                TextColor = Color.FromHex("#333333"),
                FontSize = 18,
                FontAttributes = FontAttributes.Bold,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
            };
            Grid.SetColumn(titleLabel, 1);
            header.Children.Add(titleLabel);

            return header;
        }

        /// <summary>
        /// Shows an image and the bound customer name and code in row 1 of the root.
        /// </summary>
        private static Grid CreateCustomerInfo()
        {
            var customerGrid = new Grid
            {
                Padding = new Thickness(8),
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = 32 },
                    new ColumnDefinition { Width = GridLength.Star },
                },
                ColumnSpacing = 10,
            };
            Grid.SetRow(customerGrid, 1);

            // No column is set, so the image lands in column 0, the 32-wide column.
            customerGrid.Children.Add(new Image { Source = "SHOP", VerticalOptions = LayoutOptions.StartAndExpand });

            var customerStack = new StackLayout { Spacing = 10 };
            Grid.SetColumn(customerStack, 1);

            var nameLabel = new Label
            {
                FontSize = 16,
                FontAttributes = FontAttributes.Bold,
                TextColor = Color.FromHex("#000000"),
            };
            nameLabel.SetBinding(Label.TextProperty, "CustomerName");
            customerStack.Children.Add(nameLabel);

            // Only this span is bound, so the fixed prefix span beside it never changes when
            // CustomerCode updates.
            var codeSpan = new Span();
            codeSpan.SetBinding(Span.TextProperty, "CustomerCode");
            var codeLabel = new Label
            {
                FontSize = 12,
                TextColor = Color.FromHex("#666666"),
                FormattedText = new FormattedString
                {
                    Spans =
                    {
                        new Span { Text = "编码：" },
                        codeSpan,
                    },
                },
            };
            customerStack.Children.Add(codeLabel);

            customerGrid.Children.Add(customerStack);
            return customerGrid;
        }

        /// <summary>
        /// Row 0, at 18 high, holds the two tab labels, and row 1, at 13 high, holds the sliding
        /// indicator. The labels and the indicator read the same TabIndex, so they change together.
        /// </summary>
        private static Grid CreateTabHeader(Style normalStyle, Style activeStyle, Color primaryColor)
        {
            var tabHeader = new Grid
            {
                RowSpacing = 0,
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = GridLength.Star },
                    new ColumnDefinition { Width = GridLength.Star },
                },
                RowDefinitions =
                {
                    new RowDefinition { Height = 18 },
                    new RowDefinition { Height = 13 },
                },
                Margin = new Thickness(0, 16, 0, 0),
            };
            Grid.SetRow(tabHeader, 2);

            // The third argument is the tab's index as a string. It is sent to the switch command
            // and compared by the label's trigger, so it must match the TabView item order set in
            // InitializeComponent: 0 is the detail tab, 1 the execution tab.
            tabHeader.Children.Add(CreateTabLabel(0, "活动详情", "0", normalStyle, activeStyle));
            tabHeader.Children.Add(CreateTabLabel(1, "执行情况", "1", normalStyle, activeStyle));

            var indicator = new BoxView
            {
                CornerRadius = new CornerRadius(1.5),
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                WidthRequest = 20,
                HeightRequest = 3,
                BackgroundColor = primaryColor,
            };
            Grid.SetRow(indicator, 1);
            // Binding the column to TabIndex moves the bar under the active label: TabIndex 0 puts
            // it in column 0, and TabIndex 1 in column 1.
            indicator.SetBinding(Grid.ColumnProperty, "TabIndex");
            tabHeader.Children.Add(indicator);

            return tabHeader;
        }

        /// <summary>
        /// Builds one tab label that both switches tabs and reflects which tab is active.
        /// </summary>
        private static Label CreateTabLabel(int column, string text, string tabIndex, Style normalStyle, Style activeStyle)
        {
            var label = new Label { Style = normalStyle, Text = text };
            Grid.SetColumn(label, column);

            var tap = new TapGestureRecognizer { NumberOfTapsRequired = 1, CommandParameter = tabIndex };
            // The tap passes this label's index string as the command parameter.
            tap.SetBinding(TapGestureRecognizer.CommandProperty, "SwitchTabCommand");
            label.GestureRecognizers.Add(tap);

            // While TabIndex matches this label's value, the trigger replaces the whole Style with
            // activeStyle. When the match ends, the trigger restores normalStyle.
            var activeTrigger = new DataTrigger(typeof(Label)) { Binding = new Binding("TabIndex"), Value = tabIndex };
            activeTrigger.Setters.Add(new Setter { Property = VisualElement.StyleProperty, Value = activeStyle });
            label.Triggers.Add(activeTrigger);

            return label;
        }

        /// <summary>
        /// Holds the bound activity name and a bindable list of detail rows inside a white, rounded
        /// card that scrolls.
        /// </summary>
        private ScrollView CreateActivityDetailTab()
        {
            var detailGrid = new Grid
            {
                RowDefinitions =
                {
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = GridLength.Auto },
                },
                Padding = new Thickness(16),
                RowSpacing = 16,
            };

            var activityNameLabel = new Label
            {
                FontSize = 16,
                TextColor = Color.FromHex("#333333"),
                FontAttributes = FontAttributes.Bold,
            };
            activityNameLabel.SetBinding(Label.TextProperty, "ActivityName");
            detailGrid.Children.Add(activityNameLabel);

            var detailItems = new StackLayout { Spacing = 14 };
            Grid.SetRow(detailItems, 1);
            detailItems.SetBinding(BindableLayout.ItemsSourceProperty, "DetailItems");
            // DataTemplate calls LoadDetailItemTemplate once for each item in DetailItems to
            // create that row's view.
            BindableLayout.SetItemTemplate(detailItems, new DataTemplate(LoadDetailItemTemplate));
            detailGrid.Children.Add(detailItems);

            // Zero padding leaves the grid's own 16-unit padding as the only inset inside the
            // card.
            var detailFrame = new Frame
            {
                Padding = new Thickness(0),
                CornerRadius = 4,
                BackgroundColor = Color.White,
                HasShadow = false,
                VerticalOptions = LayoutOptions.StartAndExpand,
                Content = detailGrid,
            };

            return new ScrollView { Padding = new Thickness(8), Content = detailFrame };
        }

        /// <summary>
        /// Holds the check result form and the execution item list, which refreshes on pull.
        /// </summary>
        private RefreshView CreateExecutionTab(Color primaryColor, IValueConverter valueEqualsConverter)
        {
            // A pull gesture passes the string "True" to RefreshCommand. The empty-state button
            // further down binds the same command without a parameter, so the command must accept
            // a null parameter as well.
            var refreshView = new RefreshView
            {
                CommandParameter = "True",
                BackgroundColor = Color.Transparent,
            };
            refreshView.SetBinding(RefreshView.CommandProperty, "RefreshCommand");
            // IsRefreshing is bound so the view model can end the spinner. The RefreshView also
            // sets it to true when the user pulls.
            refreshView.SetBinding(RefreshView.IsRefreshingProperty, "IsRefreshing");

            var executionGrid = new Grid
            {
                RowDefinitions =
                {
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = GridLength.Auto },
                },
                RowSpacing = 8,
            };

            var checkStack = new StackLayout { Spacing = 12, Margin = new Thickness(16) };

            checkStack.Children.Add(new Label
            {
                Text = "照片检查",
                TextColor = Color.FromHex("#999999"),
                FontAttributes = FontAttributes.Bold,
                FontSize = 14,
                VerticalOptions = LayoutOptions.Center,
            });

            var resultGrid = new Grid
            {
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = GridLength.Star },
                    new ColumnDefinition { Width = GridLength.Star },
                    new ColumnDefinition { Width = GridLength.Star },
                },
                ColumnSpacing = 8,
            };
            // The codes are not in column order ("1", "3", "2"), so each code must stay paired
            // with its own text. Reordering the columns means moving the label and the code
            // together.
            resultGrid.Children.Add(CreateCheckResultOption(0, "已执行达标", "1", primaryColor, valueEqualsConverter));
            resultGrid.Children.Add(CreateCheckResultOption(1, "已执行未达标", "3", primaryColor, valueEqualsConverter));
            resultGrid.Children.Add(CreateCheckResultOption(2, "未执行", "2", primaryColor, valueEqualsConverter));
            checkStack.Children.Add(resultGrid);

            var feedbackEditor = new BorderlessEditor { Placeholder = "请填写反馈", HeightRequest = 80 };
            // Bound feedback text that the submit command can read from CheckDesc.
            feedbackEditor.SetBinding(Editor.TextProperty, "CheckDesc");
            checkStack.Children.Add(feedbackEditor);

            var submitButton = new Button
            {
                BackgroundColor = primaryColor,
                Text = "提交",
                TextColor = Color.White,
                FontSize = 16,
                CornerRadius = 4,
                HeightRequest = 48,
                Padding = new Thickness(0),
            };
            submitButton.SetBinding(Button.CommandProperty, "SubmitCommand");
            checkStack.Children.Add(submitButton);

            executionGrid.Children.Add(new Frame
            {
                Padding = new Thickness(0),
                CornerRadius = 4,
                BackgroundColor = Color.White,
                HasShadow = false,
                VerticalOptions = LayoutOptions.StartAndExpand,
                IsClippedToBounds = true,
                Margin = new Thickness(8, 8, 8, 0),
                Content = checkStack,
            });

            // The 1-unit spacing over a transparent background lets the page's grey show between
            // rows as thin separator lines.
            var executionItems = new StackLayout
            {
                BackgroundColor = Color.Transparent,
                Spacing = 1,
            };
            Grid.SetRow(executionItems, 1);
            executionItems.SetBinding(BindableLayout.ItemsSourceProperty, "ExecutionItems");
            BindableLayout.SetItemTemplate(executionItems, new DataTemplate(LoadExecutionItemTemplate));

            var emptyStack = new StackLayout
            {
                Spacing = 10,
                Padding = new Thickness(0, 50),
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
            };
            // The item count and the parameter "0" pass through the shared converter to drive
            // visibility. This view is also installed as the list's empty view below.
            emptyStack.SetBinding(VisualElement.IsVisibleProperty, new Binding("ExecutionItems.Count", converter: valueEqualsConverter, converterParameter: "0"));

            emptyStack.Children.Add(new Image { Source = "ICON_NODATA", HorizontalOptions = LayoutOptions.CenterAndExpand });
            emptyStack.Children.Add(new Label
            {
                Text = "没有可显示的数据",
                TextColor = Color.FromHex("#CCCCCC"),
                FontSize = 12,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
            });

            var refreshButton = new Button
            {
                Text = "刷新数据",
                Margin = new Thickness(16),
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                BackgroundColor = Color.Transparent,
                TextColor = primaryColor,
            };
            // No command parameter is set here, unlike the pull-to-refresh path.
            refreshButton.SetBinding(Button.CommandProperty, "RefreshCommand");
            emptyStack.Children.Add(refreshButton);

            var emptyView = new Grid();
            emptyView.Children.Add(new Frame
            {
                Padding = new Thickness(0),
                CornerRadius = 4,
                BackgroundColor = Color.White,
                HasShadow = false,
                VerticalOptions = LayoutOptions.StartAndExpand,
                IsClippedToBounds = true,
                Margin = new Thickness(8),
                Content = emptyStack,
            });
            // BindableLayout shows this grid in place of the item views when ExecutionItems is
            // null or holds no items.
            BindableLayout.SetEmptyView(executionItems, emptyView);

            executionGrid.Children.Add(executionItems);

            // The ScrollView gives the RefreshView scrollable content, which its pull gesture
            // needs.
            refreshView.Content = new ScrollView { Content = executionGrid };
            return refreshView;
        }

        /// <summary>
        /// Builds one selectable tile for a check result code. The tile's background, its text
        /// colour and the checkmark's visibility all follow the view model's CheckResult. For
        /// example, when CheckResult is "3", only the tile built with code "3" turns light green,
        /// colours its text and shows the checkmark.
        /// </summary>
        private static Frame CreateCheckResultOption(int column, string text, string checkResult, Color primaryColor, IValueConverter valueEqualsConverter)
        {
            var option = new Frame
            {
                Padding = new Thickness(0),
                HasShadow = false,
                CornerRadius = 4,
                HeightRequest = 40,
                BackgroundColor = Color.FromHex("#FAFAFA"),
            };
            Grid.SetColumn(option, column);

            // Triggers compare CheckResult against the code string. Each tile has its own trigger,
            // so only the tile whose code matches is highlighted.
            var selectedTrigger = new DataTrigger(typeof(Frame)) { Binding = new Binding("CheckResult"), Value = checkResult };
            selectedTrigger.Setters.Add(new Setter { Property = VisualElement.BackgroundColorProperty, Value = Color.FromHex("#E8FAF8") });
            option.Triggers.Add(selectedTrigger);

            // Tapping sends this tile's code to ChangeCheckResultCommand, which is what changes
            // CheckResult and in turn updates all three tiles.
            var tap = new TapGestureRecognizer { NumberOfTapsRequired = 1, CommandParameter = checkResult };
            tap.SetBinding(TapGestureRecognizer.CommandProperty, "ChangeCheckResultCommand");
            option.GestureRecognizers.Add(tap);

            var optionLabel = new Label
            {
                FontSize = 14,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                Text = text,
                TextColor = Color.FromHex("#666666"),
            };
            var selectedTextTrigger = new DataTrigger(typeof(Label)) { Binding = new Binding("CheckResult"), Value = checkResult };
            selectedTextTrigger.Setters.Add(new Setter { Property = Label.TextColorProperty, Value = primaryColor });
            optionLabel.Triggers.Add(selectedTextTrigger);

            var checkedImage = new Image
            {
                Source = "ICON_SELECT_BOX_CHECKED",
                HeightRequest = 24,
                WidthRequest = 24,
                VerticalOptions = LayoutOptions.EndAndExpand,
                HorizontalOptions = LayoutOptions.EndAndExpand,
            };
            // The checkmark's visibility uses the shared converter with the code as its parameter,
            // rather than a trigger like the background and the text.
            checkedImage.SetBinding(VisualElement.IsVisibleProperty, new Binding("CheckResult", converter: valueEqualsConverter, converterParameter: checkResult));

            // The grid has one cell, so the label and the checkmark overlap. End alignment pushes
            // the 24-by-24 checkmark into the tile's bottom-right corner over the centred text.
            var optionGrid = new Grid();
            optionGrid.Children.Add(optionLabel);
            optionGrid.Children.Add(checkedImage);
            option.Content = optionGrid;

            return option;
        }
    }
}
