/*
 * Builds the add-customer page's whole view tree in code: a toolbar with a commit button, then a
 * scrolling body with a photo picker, templated info lists, salesman and delivery sections, and a
 * terminal list with an add action. Nearly every control binds to commands and properties of the
 * binding context, so the page shows no data until that context is set. Sizes and texts pass
 * through Zoom and Localize, and styles and colors through FindResource.
 */
using LanvoBex.Mobile.Core.Controls.AddPhoto;
using LanvoBex.Mobile.Core.Extensions;
using LanvoBex.Mobile.Core.Localizations;
using LanvoBex.Mobile.Core.Views.AddCustomer;
using LanvoBex.Mobile.Core.Views.Base;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using LanvoBex.Mobile.Core.Views.Kv.AddKv;

namespace LanvoBex.Mobile.Core.Views
{
    public partial class AddCustomerPage : ContentPage
    {
        /// <summary>
        /// Holds this page so the toolbar title can bind to the page's own Title instead of the
        /// binding context.
        /// </summary>
        private AddCustomerPage pageRef;



        /// <summary>
        /// Resources is replaced before any FindResource call, so earlier page resources are
        /// dropped. The header and the terminal list both bind to IsDalviTorCustomer, so they show
        /// and hide together.
        /// </summary>
        private void InitializeComponent()
        {
            var infoTemplateSelector = new AddCustomerInfoTemplateSelector
            {
                InputTemplate = new DataTemplate(CreateInputTemplate),
                SelectedTemplate = new DataTemplate(CreateSelectedTemplate),
                DividerTemplate = new DataTemplate(CreateDividerTemplate),
                CheckboxTemplate = new DataTemplate(CreateCheckboxTemplate),
                RemarkTemplate = new DataTemplate(CreateRemarkTemplate),
                InputEditorTemplate = new DataTemplate(CreateInputEditorTemplate),
                ConsumptionSujectTemplate = new DataTemplate(CreateConsumptionSujectTemplate)
            };
            Resources = new ResourceDictionary { { "AddInfoTemplate", infoTemplateSelector } };

            pageRef = this;
            SetValue(Xamarin.Forms.PlatformConfiguration.iOSSpecific.Page.UseSafeAreaProperty, true);
            BackgroundColor = Color.White;
            Shell.SetTabBarIsVisible(this, false);

            var root = new StackLayout { Orientation = StackOrientation.Vertical };
            var pageTap = new TapGestureRecognizer { NumberOfTapsRequired = 1 };
            pageTap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("PageTappedCommand"));
            root.GestureRecognizers.Add(pageTap);

            var commitButton = new Button
            {
                Margin = new Thickness(0, 6, 10, 6),
                Padding = new Thickness(5, 3),
                FontSize = Zoom("16"),
                HeightRequest = Zoom("30", true),
                HorizontalOptions = LayoutOptions.End,
                Style = (Style)FindResource("StyleRightCommitButton"),
                Text = Localize("Text_Commit"),
                WidthRequest = Zoom("56", true)
            };
            commitButton.SetBinding(Button.CommandProperty, new Binding("CommitCommand"));
            commitButton.SetBinding(IsVisibleProperty, new Binding("IsSaveEnabled"));

            var toolbar = new BaseToolbar { HorizontalOptions = LayoutOptions.FillAndExpand };
            toolbar.SetBinding(BaseToolbar.BackCommandProperty, new Binding("BackCommand"));
            toolbar.SetBinding(BaseToolbar.ToolBarTitleProperty, new Binding("Title", source: pageRef));
            toolbar.SetValue(BaseToolbar.CustomerViewProperty, commitButton);
            root.Children.Add(toolbar);

            var scrollView = new ScrollView { HorizontalOptions = LayoutOptions.FillAndExpand };
            var body = new StackLayout
            {
                Padding = new Thickness(16, 16),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Orientation = StackOrientation.Vertical,
                Spacing = 0
            };

            var addPhotoLayout = new AddPhotoLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.StartAndExpand
            };
            addPhotoLayout.SetBinding(AddPhotoLayout.AddPhotoButtonCommandProperty, new Binding("TakePhotoCommand"));
            addPhotoLayout.SetValue(AddPhotoLayout.AllowPhotoAmountProperty, 4);
            addPhotoLayout.SetBinding(AddPhotoLayout.DeletePhotoCommandProperty, new Binding("DeletePhotoCommand"));
            addPhotoLayout.SetBinding(AddPhotoLayout.ShowPhotoItemsProperty, new Binding("PhotoItems"));
            body.Children.Add(addPhotoLayout);

            body.Children.Add(new Label
            {
                Margin = new Thickness(0, 16),
                FontSize = Zoom("12"),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Text = Localize("AddCustomer_Photo_Info"),
                TextColor = Color.FromHex("#999999")
            });

            body.Children.Add(new BoxView { Style = (Style)FindResource("StyleDivider") });

            body.Children.Add(CreatePanelTitle("AddCutomer_Info_Title", "AddCustomer_Info_Title_Tip", true));

            var baseInfoLayout = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Orientation = StackOrientation.Vertical,
                Spacing = 12
            };
            BindableLayout.SetItemTemplateSelector(baseInfoLayout, infoTemplateSelector);
            baseInfoLayout.SetBinding(BindableLayout.ItemsSourceProperty, new Binding("BaseInfos"));
            body.Children.Add(baseInfoLayout);

            body.Children.Add(CreatePanelTitle("Customer_Manage_Property", "AddCustomer_Info_Title_Tip", false));

            var managePropertyLayout = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Orientation = StackOrientation.Vertical
            };
            BindableLayout.SetItemTemplateSelector(managePropertyLayout, infoTemplateSelector);
            managePropertyLayout.SetBinding(BindableLayout.ItemsSourceProperty, new Binding("ManageProperties"));
            body.Children.Add(managePropertyLayout);

            body.Children.Add(new SalesmanLayout());

            var deliveryInfoLayout = new DeliveryInfoLayout();
            deliveryInfoLayout.SetBinding(IsVisibleProperty, new Binding("IsTerminalCustomerType"));
            body.Children.Add(deliveryInfoLayout);

            var dalviTorHeader = new StackLayout
            {
                Padding = new Thickness(0, 35, 0, 12),
                Orientation = StackOrientation.Horizontal,
                VerticalOptions = LayoutOptions.Center
            };
            dalviTorHeader.SetBinding(IsVisibleProperty, new Binding("IsDalviTorCustomer"));
            dalviTorHeader.Children.Add(new Label
            {
                FontAttributes = FontAttributes.Bold,
                FontSize = Zoom("16"),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Text = "N型终端",
                TextColor = Color.Black,
                VerticalOptions = LayoutOptions.Center
            });

            var addDalviTorButton = new StackLayout
            {
                HorizontalOptions = LayoutOptions.End,
                Orientation = StackOrientation.Horizontal,
                Spacing = 0,
                VerticalOptions = LayoutOptions.Center
            };
            var addDalviTorTap = new TapGestureRecognizer { NumberOfTapsRequired = 1 };
            addDalviTorTap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("AddDalviTorTerminalCommand"));
            addDalviTorButton.GestureRecognizers.Add(addDalviTorTap);
            addDalviTorButton.Children.Add(new Image
            {
                Aspect = Aspect.Fill,
                HeightRequest = Zoom("16", true),
                Source = "ICON_ADD",
                VerticalOptions = LayoutOptions.Center,
                WidthRequest = Zoom("16", true)
            });
            addDalviTorButton.Children.Add(new Label
            {
                Margin = new Thickness(4, 0, 0, 0),
                FontSize = Zoom("16"),
                HorizontalOptions = LayoutOptions.End,
                Text = "添加",
                TextColor = (Color)FindResource("PrimaryColor"),
                VerticalOptions = LayoutOptions.Center,
                VerticalTextAlignment = TextAlignment.Center
            });
            dalviTorHeader.Children.Add(addDalviTorButton);
            body.Children.Add(dalviTorHeader);

            var dalviTorTerminalLayout = new StackLayout { Orientation = StackOrientation.Vertical };
            dalviTorTerminalLayout.SetBinding(BindableLayout.ItemsSourceProperty, new Binding("DalviTorTerminalItems"));
            dalviTorTerminalLayout.SetBinding(IsVisibleProperty, new Binding("IsDalviTorCustomer"));
            BindableLayout.SetItemTemplate(dalviTorTerminalLayout, new DataTemplate(CreateDalviTorTerminalTemplate));
            body.Children.Add(dalviTorTerminalLayout);

            scrollView.Content = body;
            root.Children.Add(scrollView);
            Content = root;
        }

        /// <summary>
        /// Passing false for isVisible hides the whole heading, as the manage-property section
        /// does.
        /// </summary>
        private Grid CreatePanelTitle(string titleKey, string tipKey, bool isVisible)
        {
            var grid = new Grid
            {
                Margin = new Thickness(0, 40, 0, 16),
                IsVisible = isVisible
            };
            // Column 0 sizes to the indicator frame, column 1 takes the remaining width for the
            // title text.
            grid.SetValue(Grid.ColumnDefinitionsProperty, new ColumnDefinitionCollectionTypeConverter().ConvertFromInvariantString("Auto,*"));

            grid.Children.Add(new Frame
            {
                Style = (Style)FindResource("PanelTitleIndicatorStyle"),
                VerticalOptions = LayoutOptions.CenterAndExpand
            });

            var formattedText = new FormattedString();
            formattedText.Spans.Add(new Span
            {
                FontAttributes = FontAttributes.Bold,
                FontSize = Zoom("14"),
                Text = Localize(titleKey),
                TextColor = (Color)FindResource("TextColorDrak")
            });
            // The tip is a second span in the same label, so it flows right after the title text.
            formattedText.Spans.Add(new Span
            {
                FontSize = Zoom("12"),
                Text = Localize(tipKey),
                TextColor = (Color)FindResource("TextColorGray")
            });

            var titleLabel = new Label { FormattedText = formattedText };
            // The frame keeps the default column 0, so this puts the label to its right.
            Grid.SetColumn(titleLabel, 1);
            grid.Children.Add(titleLabel);
            return grid;
        }

        private object FindResource(string key)
        {
            // Page resources are checked first, so only "AddInfoTemplate" can be found here; every
            // style and color comes from the application.
            if (Resources != null && Resources.TryGetValue(key, out var value))
                return value;
            // Falls back to application-wide resources when the page dictionary lacks the key; the
            // indexer throws if the key is missing there too.
            return Application.Current.Resources[key];
        }

        /// <summary>
        /// Values come in as strings like "16", and the result is cast to double, which throws if
        /// the extension returns another type.
        /// </summary>
        private static double Zoom(string value, bool includeAndroid = false)
        {
            var extension = new AutoZoomExtension { Value = value };
            // Without this flag the zoom is applied per the extension's default, which may skip
            // Android; sizes set by height and width pass true.
            if (includeAndroid)
                extension.SetValue(AutoZoomExtension.IncludeAndroidProperty, true);
            // Markup extensions are evaluated directly with no service provider, so the extension
            // must not need one.
            return (double)((IMarkupExtension)extension).ProvideValue(null);
        }

        /// <summary>
        /// The cast throws if the extension returns anything but a string for the key.
        /// </summary>
        private static string Localize(string key)
        {
            var extension = new LocalizationExtension { Text = key };
            return (string)((IMarkupExtension)extension).ProvideValue(null);
        }
    }
}
