/*
 * Builds, in code, a date-range filter view for the sedo selection page: a caption above a row
 * holding a start field, a "to" label and an end field. Each field stacks a DatePicker and a
 * framed, read-only text display in the same grid cell. The display sits on top but lets taps pass
 * through, so a tap opens the picker below. Picker dates bind two-way to StartTime and EndTime,
 * and the displays bind to StartTimeStr and EndTimeStr, all resolved against whatever binding
 * context the returned view inherits. The two static helpers call markup extensions directly to
 * get scaled font sizes and localized strings.
 */
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.Extensions;
using LanvoBex.Mobile.Core.Localizations;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Bills.SedoOrder
{
    public partial class SelectSedoPage
    {
        private sealed partial class DateFilterTemplate
        {
            /// <summary>
            /// Returns a new view tree on each call, typed as object; none of the bindings set a
            /// source, so they resolve once the caller attaches the view to a bound parent.
            /// </summary>
            internal object LoadDataTemplate()
            {
                var dateLabel = new Label
                {
                    Margin = new Thickness(24d, 24d, 24d, 0d),
                    FontSize = AutoZoom("12"),
                    Text = Localize("OrderBillDate"),
                };
                dateLabel.SetDynamicResource(Label.TextColorProperty, "TextColor666Gray");

                var startDatePicker = new DatePicker
                {
                    HeightRequest = 24d,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    FontSize = AutoZoom("16"),
                    VerticalOptions = LayoutOptions.Center,
                };
                // Two-way, so picking a date writes back to StartTime on the inherited binding
                // context.
                startDatePicker.SetBinding(DatePicker.DateProperty, "StartTime", BindingMode.TwoWay);

                // Both children share the single auto-height cell; the frame added second draws
                // over the picker and hides it, while its InputTransparent lets touches reach the
                // picker.
                var startGrid = new Grid
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.Center,
                    RowDefinitions =
                    {
                        new RowDefinition { Height = GridLength.Auto },
                    },
                    Children =
                    {
                        startDatePicker,
                        CreateDateField("StartTimeStr"),
                    },
                };

                var toLabel = new Label
                {
                    Margin = new Thickness(10d, 0d),
                    HorizontalOptions = LayoutOptions.Fill,
                    Text = Localize("To"),
                    VerticalOptions = LayoutOptions.Center,
                };
                toLabel.SetDynamicResource(Label.FontSizeProperty, "TextSizeNormal");
                toLabel.SetDynamicResource(Label.TextColorProperty, "TextColorDrak");

                var endDatePicker = new DatePicker
                {
                    HeightRequest = 24d,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.Center,
                };
                // Mirrors the start picker for EndTime but leaves FontSize at its default.
                endDatePicker.SetBinding(DatePicker.DateProperty, "EndTime", BindingMode.TwoWay);

                // With no row definitions the grid still has one implicit cell, so the same
                // overlay applies here.
                var endGrid = new Grid
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    Children =
                    {
                        endDatePicker,
                        CreateDateField("EndTimeStr"),
                    },
                };

                return new StackLayout
                {
                    BackgroundColor = Color.White,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    Orientation = StackOrientation.Vertical,
                    Spacing = 0d,
                    VerticalOptions = LayoutOptions.Start,
                    Children =
                    {
                        dateLabel,
                        new StackLayout
                        {
                            Margin = new Thickness(24d, 12d, 24d, 0d),
                            HorizontalOptions = LayoutOptions.FillAndExpand,
                            Orientation = StackOrientation.Horizontal,
                            Children =
                            {
                                startGrid,
                                toLabel,
                                endGrid,
                            },
                        },
                    },
                };
            }

            /// <summary>
            /// Builds the visible face of a date field: a placeholder-capable entry showing the
            /// string at textPath, plus a calendar icon, inside a rounded frame.
            /// </summary>
            private static Frame CreateDateField(string textPath)
            {
                // Read-only and input-transparent, so it never takes focus or opens a keyboard and
                // only displays the bound text.
                var entry = new BorderlessEntry
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    InputTransparent = true,
                    IsReadOnly = true,
                    Placeholder = Localize("PleaseSelectDate"),
                };
                // Zero padding keeps the text aligned with the frame's own 12 by 6 padding.
                entry.SetValue(BorderlessEntry.PaddingProperty, new Thickness(0d));
                entry.SetDynamicResource(Entry.FontSizeProperty, "TextSizeNormal");
                entry.SetDynamicResource(Entry.TextColorProperty, "TextColorDrak");
                entry.SetBinding(Entry.TextProperty, textPath);

                var frame = new Frame
                {
                    Padding = new Thickness(12d, 6d),
                    CornerRadius = 4f,
                    HasShadow = false,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    InputTransparent = true,
                    IsClippedToBounds = true,
                    VerticalOptions = LayoutOptions.Center,
                    Content = new StackLayout
                    {
                        HorizontalOptions = LayoutOptions.FillAndExpand,
                        Orientation = StackOrientation.Horizontal,
                        Children =
                        {
                            entry,
                            new Image
                            {
                                Aspect = Aspect.AspectFit,
                                HeightRequest = 14d,
                                Source = "ICON_CALENDAR",
                                WidthRequest = 14d,
                            },
                        },
                    },
                };
                // Set as a dynamic resource, so the background follows later changes to the
                // BackgroundF7 resource.
                frame.SetDynamicResource(VisualElement.BackgroundColorProperty, "BackgroundF7");
                return frame;
            }

            private static double AutoZoom(string value)
            {
                // Calls ProvideValue with a null service provider; the explicit cast to double
                // throws if the extension returns anything else.
                return (double)((IMarkupExtension)new AutoZoomExtension { Value = value }).ProvideValue(null);
            }

            private static string Localize(string key)
            {
                // Same pattern as AutoZoom, casting the extension's result to string for the given
                // localization key.
                return (string)((IMarkupExtension)new LocalizationExtension { Text = key }).ProvideValue(null);
            }
        }
    }
}
