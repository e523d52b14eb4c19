/*
 * Builds the row template for a list of contacts on the add-customer page. The constructor creates
 * the XAML-defined part of the page, then stores a DataTemplate that builds a new set of views for
 * each item. Each row shows a name, a line with role and phone number, and a delete button. All of
 * these are bound against the item's properties.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using LanvoBex.Mobile.Core.Localizations;


namespace LanvoBex.Mobile.Core.Views.Kv
{
    public partial class AddKvCustomerPage : LanvoBex.Mobile.Core.Controls.ToolbarPage
    {
        /// <summary>
        /// Set once in the constructor, after InitializeComponent, so it is still null while the
        /// XAML is being loaded.
        /// </summary>
        private readonly DataTemplate contactorTemplate;

        public AddKvCustomerPage()
        {
            InitializeComponent();
            // The factory runs once per realized item, so every row gets its own controls and
            // re-reads the application resources.
            contactorTemplate = new DataTemplate(() =>
            {
                // Two auto-height rows. Column 0 takes the leftover width (star) and column 1
                // sizes to the delete button (auto).
                var grid = new Grid()
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    RowDefinitions =
                    {
                        new RowDefinition { Height = GridLength.Auto },
                        new RowDefinition { Height = GridLength.Auto }
                    },
                    ColumnDefinitions =
                    {
                        new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) },
                        new ColumnDefinition { Width = GridLength.Auto }
                    }
                };

                var layout = new StackLayout() { Orientation = StackOrientation.Vertical, HorizontalOptions = LayoutOptions.FillAndExpand, Spacing = 0 };
                // Name
                var nameLabel = new Label
                {
                    Margin = new Thickness(0, 16, 0, 0),
                    FontSize = (double)Xamarin.Forms.Application.Current.Resources["TextSizeSubTitle"],
                    FontAttributes = FontAttributes.Bold,
                    TextColor = (Color)Xamarin.Forms.Application.Current.Resources["TextColorDrak"],
                };
                Grid.SetRow(nameLabel, 0);
                Grid.SetColumn(nameLabel, 0);
                // Spanning both columns lets the name use the full row width, since row 0 holds
                // nothing else.
                Grid.SetColumnSpan(nameLabel, 2);
                // Paths are resolved against the row's BindingContext, so every item must expose a
                // Contactor property for these labels to fill.
                nameLabel.SetBinding(Label.TextProperty, "Contactor.Name");
                grid.Children.Add(nameLabel);

                // Role and phone
                var roleSpan = new Span();
                roleSpan.SetBinding(Span.TextProperty, "Contactor.RoleName");
                var dividerSpan = new Span();
                // The middle span binds to TelNo, not RoleName, so its text is whatever the
                // converter derives from the phone value.
                dividerSpan.SetBinding(Span.TextProperty, new Binding("Contactor.TelNo",
                    converter: (IValueConverter)Xamarin.Forms.Application.Current.Resources["FormattedTextDividerConverter"]));
                var telSpan = new Span();
                telSpan.SetBinding(Span.TextProperty, "Contactor.TelNo");
                var formattedText = new FormattedString();
                formattedText.Spans.Add(roleSpan);
                formattedText.Spans.Add(dividerSpan);
                formattedText.Spans.Add(telSpan);

                var contactLabel = new Label
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalTextAlignment = TextAlignment.Center,
                    VerticalOptions = LayoutOptions.Center,
                    FormattedText = formattedText,
                };
                Grid.SetRow(contactLabel, 1);
                Grid.SetColumn(contactLabel, 0);
                grid.Children.Add(contactLabel);

                // Delete Button
                var deleteButton = new Button
                {
                    BackgroundColor = Color.Transparent,
                    TextColor = (Color)Xamarin.Forms.Application.Current.Resources["PrimaryColor"],
                    FontSize = (double)Xamarin.Forms.Application.Current.Resources["TextSizeSmall"],
                    WidthRequest = 36,
                    HeightRequest = 16,
                    Padding = new Thickness(0, 0)
                };
                Grid.SetRow(deleteButton, 1);
                Grid.SetColumn(deleteButton, 1);
                // The markup extension is called directly with no service provider. The localized
                // text is read once when the row is built and assigned, not bound.
                deleteButton.Text = (string)((IMarkupExtension)new LocalizationExtension { Text = "Delete" }).ProvideValue(null);
                // The command comes from the item itself, so each row's button acts on its own
                // entry.
                deleteButton.SetBinding(Button.CommandProperty, "DeleteButtonCommand");
                grid.Children.Add(deleteButton);

                // Changes the stack from the vertical orientation set at creation, so the grid and
                // the line are laid out side by side.
                layout.Orientation = StackOrientation.Horizontal;
                layout.Children.Add(grid);

                // line
                var line = new BoxView()
                {
                    BackgroundColor = (Color)Xamarin.Forms.Application.Current.Resources["BorderColor"],
                    HeightRequest = 0.5,
                    Margin = new Thickness(0, 16, 0, 0),
                    VerticalOptions = LayoutOptions.Start,
                };
                Grid.SetColumnSpan(line, 2);
                Grid.SetColumn(line, 0);
                Grid.SetRow(line, 2);
                layout.Children.Add(line);

                // The stack is the template root, so its BindingContext flows down to every bound
                // span, label and button.
                return layout;
            });
        }
    }
}
