/*
 * Builds one subject entry as a vertical stack: a header row with the bound subject name and a
 * delete button, then a numeric consumption input bound two-way, then a divider. Nothing here sets
 * a binding context, so every binding path resolves against whatever object later becomes the
 * view's context, which must expose Subject.Name, DeleteCommand and AvrangeConsumption.
 */
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.Extensions;
using LanvoBex.Mobile.Core.Localizations;
using LanvoBex.Mobile.Core.ViewModels;
using LanvoBex.Mobile.Core.Views.Base;
using LanvoBex.Mobile.Core.Views.Kv.AddKv;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views
{
    public partial class AddCustomerPage : ContentPage
    {
        private static View CreateSubjectItemView()
        {
            // Spacing is zero, so the vertical gaps come only from the margins below: 10 above the
            // input and 10 on each side of the divider.
            var root = new StackLayout
            {
                Orientation = StackOrientation.Vertical,
                Spacing = 0d
            };

            var header = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Spacing = 0d
            };

            // FillAndExpand makes the name take all the width left over, which pushes the delete
            // button to the right edge.
            var nameLabel = new NoFontPaddingLabel
            {
                FontAttributes = FontAttributes.Bold,
                FontSize = AutoZoom("16", false),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalTextAlignment = TextAlignment.Center
            };
            nameLabel.SetBinding(Label.TextProperty, "Subject.Name");
            // A dynamic resource follows later changes to the keyed color; the key is used exactly
            // as spelled.
            nameLabel.SetDynamicResource(Label.TextColorProperty, "TextColorDrak");
            header.Children.Add(nameLabel);

            var deleteButton = new Button
            {
                Padding = new Thickness(0d),
                BackgroundColor = Color.Transparent,
                FontSize = AutoZoom("12", false),
                HeightRequest = AutoZoom("30", true),
                HorizontalOptions = LayoutOptions.End,
                Text = Localize("Delete"),
                VerticalOptions = LayoutOptions.Center,
                WidthRequest = AutoZoom("40", true)
            };
            // Tapping runs the context's DeleteCommand; this view does not remove the row itself.
            deleteButton.SetBinding(Button.CommandProperty, "DeleteCommand");
            deleteButton.SetDynamicResource(Button.TextColorProperty, "PrimaryColor");
            header.Children.Add(deleteButton);

            root.Children.Add(header);

            var consumptionInput = new InputEntryItemView
            {
                Margin = new Thickness(0d, 10d, 0d, 0d)
            };
            // TwoWay writes the typed text back to AvrangeConsumption as well as showing its
            // current value.
            consumptionInput.SetBinding(InputEntryItemView.ContentProperty, "AvrangeConsumption", BindingMode.TwoWay);
            consumptionInput.SetValue(InputEntryItemView.InputReadOnlyProperty, false);
            consumptionInput.SetValue(InputEntryItemView.KeyboardProperty, Keyboard.Numeric);
            consumptionInput.SetValue(InputEntryItemView.MustInputProperty, false);
            consumptionInput.SetValue(InputEntryItemView.PlaceHolderProperty, "请输入金额");
            consumptionInput.SetValue(InputEntryItemView.TipProperty, "人均消费");
            consumptionInput.SetValue(InputEntryItemView.UnitTextProperty, "元");
            root.Children.Add(consumptionInput);

            root.Children.Add(new DividerLayout
            {
                Margin = new Thickness(0d, 10d, 0d, 10d)
            });

            return root;
        }


    }
}
