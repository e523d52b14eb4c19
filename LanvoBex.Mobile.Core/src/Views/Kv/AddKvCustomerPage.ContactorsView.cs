/*
 * Builds the primary-contactor section of the add-customer page: a header with a two-part styled
 * title and an add button, wrapping a vertical list with one row per contactor. The header and the
 * list bind by path only, so both resolve against whatever BindingContext the returned view
 * inherits.
 */
using System;
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.Localizations;
using LanvoBex.Mobile.Core.Views.AddCustomer;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Kv
{
    public partial class AddKvCustomerPage : ToolbarPage
    {
        /// <summary>
        /// Creates a new view tree on each call and returns the header, which holds the list.
        /// </summary>
        View LoadContactorsView()
        {
            var contactors = new HeaderWithAddButtonItemView
            {
                FormattableStringTitle = new FormattedString
                {
                    Spans = {
                        new Span()
                        {
                            // The title uses two spans so the label and the limit hint get
                            // different size and color. Each resource key must exist in the
                            // application's resources, or the lookup throws.
                            Text = Localize("PrimaryContactor"),
                            FontSize = (double)Application.Current.Resources["TextSizeSubTitle"],
                            TextColor = (Color)Application.Current.Resources["TextColorDrak"],
                        },
                        new Span
                        {
                            Text = Localize("AddTwoAllowAtmost"),
                            FontSize = (double)Application.Current.Resources["TextSizeSmall"],
                            TextColor = (Color)Application.Current.Resources["TextColor666Gray"],
                        }
                    }
                },
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.StartAndExpand,
            };
            contactors.SetBinding(HeaderWithAddButtonItemView.AddButtonCommandProperty, new Binding("AddButtonCommand"));
            // The bound value alone sets the button's visibility; nothing here enforces the
            // two-item limit named in the title.
            contactors.SetBinding(HeaderWithAddButtonItemView.IsAddButtonVisibleProperty, new Binding("IsAddButtonVisible"));
            var stacklayout = new StackLayout()
            {
                Orientation = StackOrientation.Vertical,
                Spacing = 0,
            };
            // Creates one contactor row per item in Contactors, with no gap between cells.
            stacklayout.SetBinding(BindableLayout.ItemsSourceProperty, new Binding("Contactors"));
            // The template is set directly, not bound, so every row uses the same template.
            stacklayout.SetValue(BindableLayout.ItemTemplateProperty, contactorTemplate);
            // The list becomes the header's child content, placing the rows under the title.
            contactors.ChildView = stacklayout;
            return contactors;
        }
    }
}
