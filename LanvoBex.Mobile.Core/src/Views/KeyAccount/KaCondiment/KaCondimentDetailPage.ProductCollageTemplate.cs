/*
 * Builds the item template for a selectable list on this page. Each item shows an icon or a large
 * bold selection text in one grid cell, a small check image beside it, and a caption underneath.
 * Every view is bound to an item's properties. A single tap anywhere on the item sends that item
 * to the page view model's SelectItemClickCommand.
 */
using LanvoBex.Mobile.Core.ViewModels.Kv;
using LanvoBex.Mobile.Core.Views.Base;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.KeyAccount.KaCondiment
{
    public partial class KaCondimentDetailPage : BasePage
    {
        private DataTemplate LoadDataTemplate()
        {
            // The factory runs each time the list creates an item view, so every item gets its own
            // new set of views and bindings.
            var mainDataTemplate = new DataTemplate(() =>
            {
                var iconImage = new Image
                {
                    WidthRequest = 32,
                    HeightRequest = 32,
                    Aspect = Aspect.AspectFit,
                    HorizontalOptions = LayoutOptions.Center,
                };
                // The icon and the selection label both sit in column 0. Their visibility is bound
                // to the same SelectionText through two different resource converters, and those
                // converters decide which of the two is shown.
                Grid.SetColumn(iconImage, 0);
                iconImage.SetBinding(Image.SourceProperty, "IconSource");
                iconImage.SetBinding(VisualElement.IsVisibleProperty, new Binding
                {
                    Path = nameof(AbstractKvSelectionItem.SelectionText),
                    Converter = Application.Current.Resources["StringNullOrEmptyConverter"] as IValueConverter,
                });

                // The label is 32 high, the same as the icon, so the grid keeps its height
                // whichever of the two is visible.
                var selectionLabel = new LanvoBex.Mobile.Core.Controls.NoFontPaddingLabel
                {
                    FontSize = 32,
                    TextColor = new Color(1, 0.6235294342041016, 0, 1),
                    FontAttributes = FontAttributes.Bold,
                    HeightRequest = 32,
                    HorizontalTextAlignment = TextAlignment.Center,
                    HorizontalOptions = LayoutOptions.Center,
                };
                Grid.SetColumn(selectionLabel, 0);
                selectionLabel.SetBinding(Label.TextProperty, "SelectionText");
                selectionLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding
                {
                    Path = nameof(AbstractKvSelectionItem.SelectionText),
                    Converter = Application.Current.Resources["StringNotNullOrEmptyConverter"] as IValueConverter,
                });

                var checkImage = new Image
                {
                    WidthRequest = 10,
                    HeightRequest = 10,
                    VerticalOptions = LayoutOptions.Start,
                    Aspect = Aspect.Fill,
                };
                // Both columns are Auto and ColumnSpacing is 0, so the check image sits right
                // against the icon or label. VerticalOptions Start pins it to the top edge.
                Grid.SetColumn(checkImage, 1);
                checkImage.SetBinding(Image.SourceProperty, nameof(AbstractKvSelectionItem.CheckIconSource));
                checkImage.SetBinding(VisualElement.IsVisibleProperty, nameof(AbstractKvSelectionItem.ShowCheckMark));

                var mainGrid = new Grid()
                {
                    ColumnDefinitions =
                    {
                        new ColumnDefinition{Width = GridLength.Auto },
                        new ColumnDefinition{Width = GridLength.Auto },
                    },
                    ColumnSpacing = 0,
                    HorizontalOptions = LayoutOptions.Center,
                    Children =
                    {
                        iconImage,
                        selectionLabel,
                        checkImage
                    }
                };

                var tapGestureRecognizer = new TapGestureRecognizer
                {
                    NumberOfTapsRequired = 1,
                };
                // The template's BindingContext is the item, not the page. The command is
                // therefore bound through pageRef's BindingContext to reach the view model.
                tapGestureRecognizer.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("BindingContext.SelectItemClickCommand", source: pageRef));
                // The "." path passes the bound item itself as the command parameter.
                tapGestureRecognizer.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding("."));

                var textLabel = new Label
                {
                    FontSize = 12,
                    TextColor = Color.Black,
                    HorizontalOptions = LayoutOptions.Center,
                };
                textLabel.SetBinding(Label.TextProperty, nameof(AbstractKvSelectionItem.Text));

                // The tap recognizer is on the outer stack, so taps on the grid or on the caption
                // both trigger the command.
                var dataTemplate = new StackLayout
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    Orientation = StackOrientation.Vertical,
                    GestureRecognizers =
                    {
                        tapGestureRecognizer
                    },
                    Children =
                    {
                        mainGrid,
                        textLabel
                    }
                };
                return dataTemplate;
            });
            return mainDataTemplate;
        }
    }
}
