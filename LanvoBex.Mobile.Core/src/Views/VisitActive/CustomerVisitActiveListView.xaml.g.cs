#pragma warning disable 1591

namespace LanvoBex.Mobile.Core.Views.VisitActive {
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using LanvoBex.Mobile.Core.Controls;
    using LanvoBex.Mobile.Core.Localizations;
    using Xamarin.Forms;
    using Xamarin.Forms.Internals;
    
    
    public partial class CustomerVisitActiveListView : Grid {
        
        private sealed partial class SummaryRowTemplate {
            
            internal object LoadDataTemplate() {
                var viewCell = new ViewCell();
                NameScope.SetNameScope(viewCell, new NameScope());

                var stackLayout = new StackLayout();
                stackLayout.SetValue(View.HorizontalOptionsProperty, LayoutOptions.FillAndExpand);
                stackLayout.SetValue(StackLayout.OrientationProperty, StackOrientation.Horizontal);
                stackLayout.SetValue(StackLayout.SpacingProperty, 5D);
                stackLayout.SetValue(Xamarin.Forms.Layout.PaddingProperty, new Thickness(12, 0));

                var tapGestureRecognizer = new TapGestureRecognizer();
                tapGestureRecognizer.SetValue(TapGestureRecognizer.NumberOfTapsRequiredProperty, 1);
                tapGestureRecognizer.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("BindingContext.SwitchExpandCommand", source: FindReference("rootView")));
                tapGestureRecognizer.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding("."));
                stackLayout.GestureRecognizers.Add(tapGestureRecognizer);

                var visitReplyLabel = new NoFontPaddingLabel();
                visitReplyLabel.TextColor = (Color)FindResource("TextColorGray");
                visitReplyLabel.FontSize = (double)FindResource("TextSizeSmall");
                visitReplyLabel.SetValue(View.HorizontalOptionsProperty, LayoutOptions.Start);
                visitReplyLabel.SetValue(View.VerticalOptionsProperty, LayoutOptions.Center);
                visitReplyLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("TotalVisitReplyCount", converter: (IValueConverter)FindResource("NumberGreaterThanConverter"), converterParameter: "0"));
                var visitReplyText = new FormattedString();
                var visitReplyCountSpan = new Span();
                visitReplyCountSpan.SetBinding(Span.TextProperty, new Binding("TotalVisitReplyCount"));
                visitReplyText.Spans.Add(visitReplyCountSpan);
                var visitReplySuffixSpan = new Span();
                visitReplySuffixSpan.SetValue(Span.TextProperty, "拜访回复");
                visitReplyText.Spans.Add(visitReplySuffixSpan);
                visitReplyLabel.SetValue(Label.FormattedTextProperty, visitReplyText);
                stackLayout.Children.Add(visitReplyLabel);

                var replyBox = new BoxView();
                replyBox.SetValue(View.VerticalOptionsProperty, LayoutOptions.Center);
                replyBox.SetValue(BoxView.CornerRadiusProperty, new CornerRadius(20));
                replyBox.SetValue(VisualElement.HeightRequestProperty, 5D);
                replyBox.SetValue(VisualElement.WidthRequestProperty, 5D);
                replyBox.BackgroundColor = (Color)FindResource("TextColorGray");
                replyBox.SetBinding(VisualElement.IsVisibleProperty, new Binding("ShowReplyBox"));
                stackLayout.Children.Add(replyBox);

                var activeReplyLabel = new NoFontPaddingLabel();
                activeReplyLabel.TextColor = (Color)FindResource("TextColorGray");
                activeReplyLabel.FontSize = (double)FindResource("TextSizeSmall");
                activeReplyLabel.SetValue(View.HorizontalOptionsProperty, LayoutOptions.Start);
                activeReplyLabel.SetValue(View.VerticalOptionsProperty, LayoutOptions.Center);
                activeReplyLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("TotalActiveReplyCount", converter: (IValueConverter)FindResource("NumberGreaterThanConverter"), converterParameter: "0"));
                var activeReplyText = new FormattedString();
                var activeReplyCountSpan = new Span();
                activeReplyCountSpan.SetBinding(Span.TextProperty, new Binding("TotalActiveReplyCount"));
                activeReplyText.Spans.Add(activeReplyCountSpan);
                var activeReplySuffixSpan = new Span();
                activeReplySuffixSpan.SetValue(Span.TextProperty, "活动回复");
                activeReplyText.Spans.Add(activeReplySuffixSpan);
                activeReplyLabel.SetValue(Label.FormattedTextProperty, activeReplyText);
                stackLayout.Children.Add(activeReplyLabel);

                var photoBox = new BoxView();
                photoBox.SetValue(View.VerticalOptionsProperty, LayoutOptions.Center);
                photoBox.SetValue(BoxView.CornerRadiusProperty, new CornerRadius(20));
                photoBox.SetValue(VisualElement.HeightRequestProperty, 5D);
                photoBox.SetValue(VisualElement.WidthRequestProperty, 5D);
                photoBox.BackgroundColor = (Color)FindResource("TextColorGray");
                photoBox.SetBinding(VisualElement.IsVisibleProperty, new Binding("ShowPhotoBox"));
                stackLayout.Children.Add(photoBox);

                var activePhotoLabel = new NoFontPaddingLabel();
                activePhotoLabel.TextColor = (Color)FindResource("TextColorGray");
                activePhotoLabel.FontSize = (double)FindResource("TextSizeSmall");
                activePhotoLabel.SetValue(View.HorizontalOptionsProperty, LayoutOptions.Start);
                activePhotoLabel.SetValue(View.VerticalOptionsProperty, LayoutOptions.Center);
                activePhotoLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("TotalActivePhotoCount", converter: (IValueConverter)FindResource("NumberGreaterThanConverter"), converterParameter: "0"));
                var activePhotoText = new FormattedString();
                var activePhotoCountSpan = new Span();
                activePhotoCountSpan.SetBinding(Span.TextProperty, new Binding("TotalActivePhotoCount"));
                activePhotoText.Spans.Add(activePhotoCountSpan);
                var activePhotoSuffixSpan = new Span();
                activePhotoSuffixSpan.SetValue(Span.TextProperty, "张活动照片");
                activePhotoText.Spans.Add(activePhotoSuffixSpan);
                activePhotoLabel.SetValue(Label.FormattedTextProperty, activePhotoText);
                stackLayout.Children.Add(activePhotoLabel);

                var spacer = new BoxView();
                spacer.SetValue(View.HorizontalOptionsProperty, LayoutOptions.FillAndExpand);
                stackLayout.Children.Add(spacer);

                var expandGrid = new Grid();
                expandGrid.SetValue(View.HorizontalOptionsProperty, LayoutOptions.End);
                expandGrid.SetValue(Grid.ColumnSpacingProperty, 0D);
                expandGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
                expandGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });

                var expandLabel = new Label();
                expandLabel.TextColor = (Color)FindResource("PrimaryColor");
                expandLabel.Text = (string)new LocalizationExtension { Text = "Expand" }.ProvideValue(null);
                expandLabel.SetValue(Label.PaddingProperty, new Thickness(5, 2));
                expandLabel.SetValue(Grid.ColumnProperty, 0);
                expandLabel.SetValue(View.VerticalOptionsProperty, LayoutOptions.Center);
                expandLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsExpanding", converter: (IValueConverter)FindResource("BooleanInverseConverter")));
                expandLabel.FontSize = (double)FindResource("TextSizeSmall");
                var expandLabelTrigger = new DataTrigger(typeof(Label));
                expandLabelTrigger.Binding = new Binding("IsExpanded");
                expandLabelTrigger.Value = "True";
                expandLabelTrigger.Setters.Add(new Setter {
                    Property = Label.TextProperty,
                    Value = new LocalizationExtension { Text = "CloseExpand" }.ProvideValue(null)
                });
                expandLabel.Triggers.Add(expandLabelTrigger);
                expandGrid.Children.Add(expandLabel);

                var expandButton = new ImageButton();
                expandButton.SetValue(VisualElement.WidthRequestProperty, 20D);
                expandButton.SetValue(VisualElement.HeightRequestProperty, 20D);
                expandButton.SetValue(ImageButton.AspectProperty, Aspect.AspectFit);
                expandButton.SetValue(ImageButton.PaddingProperty, new Thickness(4));
                expandButton.SetValue(View.VerticalOptionsProperty, LayoutOptions.Center);
                expandButton.SetValue(Grid.ColumnProperty, 1);
                expandButton.SetValue(VisualElement.BackgroundColorProperty, Color.Transparent);
                expandButton.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsExpanding", converter: (IValueConverter)FindResource("BooleanInverseConverter")));
                expandButton.SetValue(ImageButton.SourceProperty, ImageSource.FromFile("ICON_EXPAND"));
                var expandButtonTrigger = new DataTrigger(typeof(ImageButton));
                expandButtonTrigger.Binding = new Binding("IsExpanded");
                expandButtonTrigger.Value = "True";
                expandButtonTrigger.Setters.Add(new Setter {
                    Property = ImageButton.SourceProperty,
                    Value = ImageSource.FromFile("ICON_CLOSE_EXPAND")
                });
                expandButton.Triggers.Add(expandButtonTrigger);
                expandGrid.Children.Add(expandButton);

                var expandingIndicator = new ActivityIndicator();
                expandingIndicator.SetValue(Grid.ColumnSpanProperty, 2);
                expandingIndicator.SetValue(Grid.ColumnProperty, 0);
                expandingIndicator.SetValue(View.VerticalOptionsProperty, LayoutOptions.Center);
                expandingIndicator.SetValue(View.HorizontalOptionsProperty, LayoutOptions.Center);
                expandingIndicator.SetValue(VisualElement.HeightRequestProperty, 20D);
                expandingIndicator.SetValue(VisualElement.WidthRequestProperty, 20D);
                expandingIndicator.SetBinding(ActivityIndicator.IsRunningProperty, new Binding("IsExpanding"));
                expandGrid.Children.Add(expandingIndicator);

                stackLayout.Children.Add(expandGrid);
                viewCell.View = stackLayout;
                return viewCell;
            }

            private object FindResource(string key) {
                foreach (var parent in parentValues) {
                    ResourceDictionary resources = (parent as VisualElement)?.Resources ?? parent as ResourceDictionary;
                    if (resources != null && resources.TryGetValue(key, out var value))
                        return value;
                }
                if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out var applicationValue))
                    return applicationValue;
                throw new KeyNotFoundException($"StaticResource not found for key {key}");
            }

            private object FindReference(string name) {
                foreach (var parent in parentValues.OfType<BindableObject>()) {
                    var value = NameScope.GetNameScope(parent)?.FindByName(name);
                    if (value != null)
                        return value;
                }
                throw new InvalidOperationException($"Can not find the object referenced by `{name}`");
            }
        }
    }
}

#pragma warning restore 1591
