using System.Linq;
using LanvoBex.Mobile.Core.Localizations;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Customer.Subsidiary {

    public partial class CreateOrUpdateSubsidiaryCustomerPage : global::LanvoBex.Mobile.Core.Controls.ToolbarPage {

        private sealed partial class DeliveryItemTemplate {
            internal object LoadDataTemplate() {
                var grid = new Grid
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    ColumnSpacing = 8D,
                    RowSpacing = 10D,
                    Padding = new Thickness(12D, 16D),
                };
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
                grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

                var addressLabel = new Label();
                addressLabel.SetBinding(Label.TextProperty, "Address");
                addressLabel.FontSize = (double)FindResource("TextSizeSubTitle");
                addressLabel.TextColor = (Color)FindResource("TextColorDrak");
                addressLabel.FontAttributes = FontAttributes.Bold;
                Grid.SetColumnSpan(addressLabel, 2);
                grid.Children.Add(addressLabel);

                var receiverLabel = new Label();
                receiverLabel.FontSize = (double)FindResource("TextSizeNormal");
                receiverLabel.TextColor = (Color)FindResource("TextColorDrak");
                Grid.SetColumn(receiverLabel, 0);
                Grid.SetRow(receiverLabel, 1);
                var receiverText = new FormattedString();
                var receiverNameSpan = new Span();
                receiverNameSpan.SetBinding(Span.TextProperty, "ReceiverName");
                receiverText.Spans.Add(receiverNameSpan);
                receiverText.Spans.Add(new Span { Text = " | " });
                var receiverPhoneSpan = new Span();
                receiverPhoneSpan.SetBinding(Span.TextProperty, "ReceiverPhone");
                receiverText.Spans.Add(receiverPhoneSpan);
                receiverLabel.FormattedText = receiverText;
                grid.Children.Add(receiverLabel);

                var deleteLabel = new Label
                {
                    MinimumWidthRequest = 32D,
                    MinimumHeightRequest = 14D,
                    BackgroundColor = Color.Transparent,
                };
                Grid.SetRow(deleteLabel, 1);
                Grid.SetColumn(deleteLabel, 1);
                deleteLabel.TextColor = (Color)FindResource("PrimaryColor");
                deleteLabel.FontSize = (double)FindResource("TextSizeSmall");
                deleteLabel.Text = (string)((IMarkupExtension)new LocalizationExtension { Text = "Delete" }).ProvideValue(null);

                var deleteTap = new TapGestureRecognizer();
                deleteTap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("DeleteDeliveryCommand", source: FindByName("viewModel")));
                deleteTap.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding("."));
                deleteLabel.GestureRecognizers.Add(deleteTap);
                grid.Children.Add(deleteLabel);

                return grid;
            }

            private object FindResource(string key) {
                foreach (var element in parentValues.OfType<VisualElement>()) {
                    if (element.Resources != null && element.Resources.TryGetValue(key, out var value))
                        return value;
                }
                return Application.Current.Resources[key];
            }

            private object FindByName(string name) {
                foreach (var parent in parentValues.OfType<BindableObject>()) {
                    var value = NameScope.GetNameScope(parent)?.FindByName(name);
                    if (value != null)
                        return value;
                }
                return null;
            }
        }
    }
}
