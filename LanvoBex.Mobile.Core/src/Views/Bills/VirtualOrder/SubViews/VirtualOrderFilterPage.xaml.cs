/*
 * Shows a filter popup over the virtual order list, built in code from the list's view model,
 * which is also its binding context. The date pickers write StartTime and EndTime back to the view
 * model, and read-only fields show StartTimeStr and EndTimeStr. Option buttons for Status and
 * BillTypes come from bindable layouts. Two allocation buttons send "True" or "False" to
 * SelectAllocateCommand. Tapping the background or Query clears IsFilterOpen and closes the popup,
 * and Query also runs RefreshCommand.
 */
using Acr.UserDialogs;
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.Localizations;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Bills.VirtualOrder.SubViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class VirtualOrderFilterPage: Controls.LayoutPopupPage
    {
        private readonly ViewModels.Bills.VirtualOrder.VirtualOrderListViewModel ViewModel;
        private View bgView;
        private View layout;

        public VirtualOrderFilterPage(ViewModels.Bills.VirtualOrder.VirtualOrderListViewModel viewModel)
        {
            // The field serves the click handlers, and the binding context is inherited by every
            // control that InitializeComponent builds.
            BindingContext = ViewModel = viewModel;
            InitializeComponent();
        }

        /// <summary>
        /// CloseWhenBackgroundIsClicked is set to false, so this handler closes the popup instead.
        /// It is wired to the page's BackgroundClicked event and to a tap on the translucent
        /// BoxView.
        /// </summary>
        private void LayoutPopupPage_BackgroundClicked(object sender, System.EventArgs e)
        {
            ViewModel.IsFilterOpen = false;
            // The pop is not awaited, so the handler returns while the popup is still leaving.
            this.PopPopupAsync();
        }

        /// <summary>
        /// Closes the panel and loads the list with the chosen filters.
        /// </summary>
        private void QueryClicked(object sender, System.EventArgs e)
        {
            ViewModel.IsFilterOpen = false;
            this.PopPopupAsync();
            // The refresh uses whatever the two-way bindings have already written into the view
            // model.
            ViewModel.RefreshCommand.Execute(null);
        }

        /// <summary>
        /// The status and bill-type option buttons, built by the shared option template.
        /// </summary>
        private sealed class StatusItemTemplateLoader
        {
            /// <summary>
            /// Holds the template, its grid and each enclosing container from the content stack up
            /// to the page, in that order, for OptionButtonTemplate.
            /// </summary>
            internal object[] parentValues;
            internal VirtualOrderFilterPage root;

            /// <summary>
            /// The DataTemplate calls this for each item of the bound collection, so each item gets
            /// a new option button.
            /// </summary>
            internal object LoadDataTemplate() => new OptionButtonTemplate { parentValues = parentValues }.LoadDataTemplate();
        }

        private sealed class BillTypeItemTemplateLoader
        {
            internal object[] parentValues;
            internal VirtualOrderFilterPage root;

            internal object LoadDataTemplate() => new OptionButtonTemplate { parentValues = parentValues }.LoadDataTemplate();
        }

        /// <summary>
        /// Reads the application-wide resource dictionary; a missing key or a value of another type
        /// throws.
        /// </summary>
        private static T GetResource<T>(string key)
        {
            return (T)Application.Current.Resources[key];
        }

        private static string Localize(string key)
        {
            // Runs the localization markup extension without a service provider to get a
            // translated string for the key.
            return (string)((IMarkupExtension)new LocalizationExtension { Text = key }).ProvideValue(null);
        }

        /// <summary>
        /// Stacks a translucent tap-to-close background and a top-aligned white scroll panel in one
        /// grid cell. The panel holds the date range, status options in four columns, bill-type
        /// options in three columns, two allocation buttons, and the Reset and Query buttons.
        /// </summary>
        private void InitializeComponent()
        {
            BackgroundClicked += LayoutPopupPage_BackgroundClicked;
            BackgroundColor = Color.Transparent;
            CloseWhenBackgroundIsClicked = false;
            SetValue(LayoutPopupPage.ContainsStatusBarHeightProperty, false);

            var rootGrid = new Grid
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand
            };

            var backgroundTap = new TapGestureRecognizer();
            backgroundTap.Tapped += LayoutPopupPage_BackgroundClicked;
            var background = new BoxView
            {
                BackgroundColor = GetResource<Color>("TranslucentColor"),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                StyleId = "bgView"
            };
            background.GestureRecognizers.Add(backgroundTap);
            bgView = background;
            rootGrid.Children.Add(background);

            var scrollView = new ScrollView
            {
                BackgroundColor = Color.White,
                Orientation = ScrollOrientation.Vertical,
                VerticalOptions = LayoutOptions.Start,
                StyleId = "layout"
            };
            layout = scrollView;

            var contentStack = new StackLayout
            {
                BackgroundColor = Color.White,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Orientation = StackOrientation.Vertical,
                Spacing = 0,
                VerticalOptions = LayoutOptions.Start
            };

            // Bill date range
            contentStack.Children.Add(new Label
            {
                Margin = new Thickness(24, 24, 24, 0),
                FontSize = 12,
                Text = Localize("OrderBillDate"),
                TextColor = GetResource<Color>("TextColor666Gray")
            });

            var dateRangeStack = new StackLayout
            {
                Margin = new Thickness(24, 12, 24, 0),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Orientation = StackOrientation.Horizontal
            };

            var startGrid = new Grid
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.Center
            };
            startGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            startGrid.Children.Add(CreateDatePicker("StartTime"));
            startGrid.Children.Add(CreateDateFrame("StartTimeStr"));
            dateRangeStack.Children.Add(startGrid);

            dateRangeStack.Children.Add(new Label
            {
                Margin = new Thickness(10, 0),
                FontSize = GetResource<double>("TextSizeNormal"),
                HorizontalOptions = LayoutOptions.Fill,
                Text = Localize("To"),
                TextColor = GetResource<Color>("TextColorDrak"),
                VerticalOptions = LayoutOptions.Center
            });

            var endGrid = new Grid
            {
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            endGrid.Children.Add(CreateDatePicker("EndTime"));
            endGrid.Children.Add(CreateDateFrame("EndTimeStr"));
            dateRangeStack.Children.Add(endGrid);

            contentStack.Children.Add(dateRangeStack);

            // Bill states
            contentStack.Children.Add(new Label
            {
                Margin = new Thickness(24, 24, 24, 0),
                FontSize = 12,
                Text = Localize("OrderBillState"),
                TextColor = GetResource<Color>("TextColor666Gray")
            });

            var statusGrid = new AutoFillGrid
            {
                Margin = new Thickness(24, 12, 24, 0),
                ColumnSpacing = 8,
                RowSpacing = 8
            };
            statusGrid.SetBinding(BindableLayout.ItemsSourceProperty, "Status");
            statusGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            statusGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            statusGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            statusGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            statusGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            statusGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            var statusLoader = new StatusItemTemplateLoader();
            var statusTemplate = new DataTemplate(statusLoader.LoadDataTemplate);
            statusLoader.parentValues = new object[] { statusTemplate, statusGrid, contentStack, scrollView, rootGrid, this };
            statusLoader.root = this;
            BindableLayout.SetItemTemplate(statusGrid, statusTemplate);
            contentStack.Children.Add(statusGrid);

            // Bill types
            contentStack.Children.Add(new Label
            {
                Margin = new Thickness(24, 24, 24, 0),
                FontSize = 12,
                Text = Localize("SedoBillType"),
                TextColor = GetResource<Color>("TextColor666Gray")
            });

            var billTypeGrid = new AutoFillGrid
            {
                Margin = new Thickness(24, 12, 24, 0),
                ColumnSpacing = 8,
                RowSpacing = 8,
                VerticalOptions = LayoutOptions.Center
            };
            billTypeGrid.SetBinding(BindableLayout.ItemsSourceProperty, "BillTypes");
            billTypeGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            billTypeGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            billTypeGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            billTypeGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            var billTypeLoader = new BillTypeItemTemplateLoader();
            var billTypeTemplate = new DataTemplate(billTypeLoader.LoadDataTemplate);
            billTypeLoader.parentValues = new object[] { billTypeTemplate, billTypeGrid, contentStack, scrollView, rootGrid, this };
            billTypeLoader.root = this;
            BindableLayout.SetItemTemplate(billTypeGrid, billTypeTemplate);
            contentStack.Children.Add(billTypeGrid);

            // Allocation state
            contentStack.Children.Add(new Label
            {
                Margin = new Thickness(24, 24, 24, 0),
                FontSize = 12,
                Text = "分配状态",
                TextColor = GetResource<Color>("TextColor666Gray")
            });

            var allocateGrid = new Grid
            {
                Margin = new Thickness(24, 12, 24, 0),
                ColumnSpacing = 8,
                RowSpacing = 8,
                VerticalOptions = LayoutOptions.Center
            };
            allocateGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            allocateGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            allocateGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            BindableLayout.SetItemTemplate(allocateGrid, new DataTemplate());
            allocateGrid.Children.Add(CreateAllocateButton("True", "已分配"));
            var unallocatedButton = CreateAllocateButton("False", "未分配");
            Grid.SetColumn(unallocatedButton, 1);
            allocateGrid.Children.Add(unallocatedButton);
            contentStack.Children.Add(allocateGrid);

            // Reset / query buttons
            var buttonFrame = new CustomFrame
            {
                Margin = new Thickness(0, 32, 0, 0),
                Padding = new Thickness(0, 0),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Style = GetResource<Style>("FrameFilterCard")
            };

            var buttonStack = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Orientation = StackOrientation.Horizontal
            };

            var resetButton = new Button
            {
                Padding = new Thickness(0, 15),
                BackgroundColor = Color.White,
                CornerRadius = 0,
                FontSize = GetResource<double>("TextSizeNormal"),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Text = Localize("Screen_Rest"),
                TextColor = GetResource<Color>("TextColorDrak")
            };
            resetButton.SetBinding(Button.CommandProperty, "ResetQueryCommand");
            buttonStack.Children.Add(resetButton);

            var queryButton = new Button
            {
                Padding = new Thickness(0, 15),
                BackgroundColor = GetResource<Color>("PrimaryColor"),
                CornerRadius = 0,
                FontSize = GetResource<double>("TextSizeNormal"),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Text = Localize("Screen_Query"),
                TextColor = Color.White
            };
            queryButton.Clicked += QueryClicked;
            buttonStack.Children.Add(queryButton);

            buttonFrame.Content = buttonStack;
            contentStack.Children.Add(buttonFrame);

            scrollView.Content = contentStack;
            rootGrid.Children.Add(scrollView);
            Content = rootGrid;
        }

        private static DatePicker CreateDatePicker(string datePath)
        {
            var picker = new DatePicker
            {
                HeightRequest = 24,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.Center
            };
            // TwoWay makes a picked date update the view model.
            picker.SetBinding(DatePicker.DateProperty, new Binding(datePath, BindingMode.TwoWay));
            return picker;
        }

        /// <summary>
        /// Added after the picker in the same grid cell, so it draws on top. Being
        /// InputTransparent, it lets taps reach the picker underneath.
        /// </summary>
        private static Frame CreateDateFrame(string textPath)
        {
            var frame = new Frame
            {
                Padding = new Thickness(12, 6),
                BackgroundColor = GetResource<Color>("BackgroundF7"),
                CornerRadius = 4,
                HasShadow = false,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                InputTransparent = true,
                IsClippedToBounds = true,
                VerticalOptions = LayoutOptions.Center
            };

            var stack = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Orientation = StackOrientation.Horizontal
            };

            // The entry is read-only and input-transparent so it never takes focus or opens a
            // keyboard.
            var entry = new BorderlessEntry
            {
                FontSize = GetResource<double>("TextSizeNormal"),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                InputTransparent = true,
                IsReadOnly = true,
                Placeholder = Localize("PleaseSelectDate"),
                TextColor = GetResource<Color>("TextColorDrak")
            };
            entry.SetValue(BorderlessEntry.PaddingProperty, new Thickness(0));
            entry.SetBinding(Entry.TextProperty, textPath);
            stack.Children.Add(entry);

            stack.Children.Add(new Image
            {
                Aspect = Aspect.AspectFit,
                HeightRequest = 14,
                Source = "ICON_CALENDAR",
                WidthRequest = 14
            });

            frame.Content = stack;
            return frame;
        }

        private static Button CreateAllocateButton(string parameter, string text)
        {
            var button = new Button
            {
                Padding = new Thickness(0, 0),
                BackgroundColor = GetResource<Color>("NormalBgColor"),
                CommandParameter = parameter,
                CornerRadius = 4,
                FontSize = GetResource<double>("TextSizeNormal"),
                HeightRequest = 32,
                Text = text,
                TextColor = GetResource<Color>("TextColor666Gray")
            };
            // The parameter string ("True" or "False") is passed to the bound command.
            button.SetBinding(Button.CommandProperty, "SelectAllocateCommand");

            // When IsFilterAllocate matches this button's parameter, the button takes the selected
            // colours; otherwise it returns to NormalBgColor and TextColor666Gray.
            var selectedTrigger = new DataTrigger(typeof(Button))
            {
                Binding = new Binding("IsFilterAllocate"),
                Value = parameter
            };
            selectedTrigger.Setters.Add(new Setter
            {
                Property = VisualElement.BackgroundColorProperty,
                Value = GetResource<Color>("ButtonSelectBgColor")
            });
            selectedTrigger.Setters.Add(new Setter
            {
                Property = Button.TextColorProperty,
                Value = GetResource<Color>("PrimaryColor")
            });
            button.Triggers.Add(selectedTrigger);

            return button;
        }
    }
}
