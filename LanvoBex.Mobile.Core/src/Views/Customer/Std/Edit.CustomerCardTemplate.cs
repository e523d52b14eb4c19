/*
 * Builds a customer card view in code: a vertical stack holding the name, a code and type line,
 * the distributor, and two captioned rows for contacts and employees. Each field is bound by
 * property name to whatever binding context the returned view receives. Font sizes come from
 * ZoomedFontSize, and the converter used for row visibility comes from FindResource. That lookup
 * searches parentValues first and then the application's resources. Each call to LoadDataTemplate
 * creates a new, independent element tree and returns it as an object.
 */
using LanvoBex.Mobile.Core.Extensions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Customer.Std
{
    public partial class Edit : ContentPage
    {
        private sealed partial class CustomerCardTemplate
        {
            private static readonly Color TextColor = Color.FromHex("#333333");
            private static readonly Color SeparatorColor = Color.FromHex("#DDDDDD");

            /// <summary>
            /// Returns a fresh StackLayout on every call, so no element is shared between cards;
            /// the bindings resolve only once a binding context is set on the result.
            /// </summary>
            internal object LoadDataTemplate()
            {
                var layout = new StackLayout
                {
                    Padding = new Thickness(12),
                    Spacing = 12
                };

                var nameLabel = new Label
                {
                    FontAttributes = FontAttributes.Bold,
                    FontSize = ZoomedFontSize("16")
                };
                nameLabel.SetBinding(Label.TextProperty, "CustomerName");
                layout.Children.Add(nameLabel);

                var codeLabel = new Label
                {
                    FontSize = ZoomedFontSize("12"),
                    TextColor = TextColor
                };
                // The code and type share one label through separate spans, so each part keeps its
                // own binding while the separator span stays fixed text in its own color.
                var codeSpan = new Span();
                codeSpan.SetBinding(Span.TextProperty, "CustomerCode");
                var separatorSpan = new Span
                {
                    Text = "  |  ",
                    TextColor = SeparatorColor
                };
                var typeSpan = new Span();
                typeSpan.SetBinding(Span.TextProperty, "CustomerType");
                var formatted = new FormattedString();
                formatted.Spans.Add(codeSpan);
                formatted.Spans.Add(separatorSpan);
                formatted.Spans.Add(typeSpan);
                codeLabel.FormattedText = formatted;
                layout.Children.Add(codeLabel);

                var distributorLabel = new Label
                {
                    FontSize = ZoomedFontSize("12")
                };
                distributorLabel.SetBinding(Label.TextProperty, "CustomerDistributor");
                distributorLabel.TextColor = TextColor;
                layout.Children.Add(distributorLabel);

                // Resolved once and shared by both row bindings below; if no resource has this
                // key, the as-cast yields null and the bindings get no converter.
                var greaterThanConverter = FindResource("NumberGreaterThanConverter") as IValueConverter;

                var contactsRow = new StackLayout();
                // The row's visibility follows Contacts.Count, passed through the looked-up
                // converter with the string "0" as its parameter, so the count is compared in the
                // converter rather than here.
                contactsRow.SetBinding(VisualElement.IsVisibleProperty,
                    new Binding("Contacts.Count", converter: greaterThanConverter, converterParameter: "0"));
                contactsRow.Orientation = StackOrientation.Horizontal;
                var contactsCaption = new Label
                {
                    FontSize = ZoomedFontSize("12"),
                    Text = "联系人 | ",
                    TextColor = TextColor
                };
                contactsRow.Children.Add(contactsCaption);
                var contactsLabel = new Label
                {
                    FontSize = ZoomedFontSize("12")
                };
                contactsLabel.SetBinding(Label.TextProperty, "ContactText");
                contactsLabel.TextColor = TextColor;
                contactsRow.Children.Add(contactsLabel);
                layout.Children.Add(contactsRow);

                var employeesRow = new StackLayout();
                // Uses the same converter and parameter as the contacts row, but tracks
                // EmpInfos.Count while the text beside it binds to Employee.
                employeesRow.SetBinding(VisualElement.IsVisibleProperty,
                    new Binding("EmpInfos.Count", converter: greaterThanConverter, converterParameter: "0"));
                employeesRow.Orientation = StackOrientation.Horizontal;
                var employeesCaption = new Label
                {
                    FontSize = ZoomedFontSize("12"),
                    Text = "业务员 | ",
                    TextColor = TextColor
                };
                employeesRow.Children.Add(employeesCaption);
                var employeesLabel = new Label
                {
                    FontSize = ZoomedFontSize("12")
                };
                employeesLabel.SetBinding(Label.TextProperty, "Employee");
                employeesLabel.TextColor = TextColor;
                employeesRow.Children.Add(employeesLabel);
                layout.Children.Add(employeesRow);

                return layout;
            }

            /// <summary>
            /// Passes the size as a string to AutoZoomExtension and calls ProvideValue with a null
            /// service provider; the cast to double throws if the extension returns anything other
            /// than a boxed double.
            /// </summary>
            private static double ZoomedFontSize(string value)
            {
                IMarkupExtension extension = new AutoZoomExtension { Value = value };
                return (double)extension.ProvideValue(null);
            }

            /// <summary>
            /// Returns the first match in parentValues order, skipping entries that are not a
            /// VisualElement or lack the key. Application-level resources are searched only after
            /// that, and null is returned when neither holds the key.
            /// </summary>
            private object FindResource(string key)
            {
                if (parentValues != null)
                {
                    foreach (var parent in parentValues)
                    {
                        if (parent is VisualElement element
                            && element.Resources != null
                            && element.Resources.TryGetValue(key, out var value))
                        {
                            return value;
                        }
                    }
                }

                if (Application.Current != null
                    && Application.Current.Resources != null
                    && Application.Current.Resources.TryGetValue(key, out var appValue))
                {
                    return appValue;
                }

                return null;
            }
        }
    }
}
