/*
 * Builds, in code, the row template the shop activity list uses for its "other" group: a tappable
 * header above a collapsible list of discount periods. Each time a row is realised the factory
 * creates a fresh view tree whose bindings all resolve against the row item. The header shows the
 * group count, either the invested amount or a masked amount, and a fold icon, and tapping it runs
 * the item's visibility command. The period list beneath is filled from the item's Items and shown
 * only while ShowDetail is true, so the item must raise change notifications for ShowDetail for
 * the row to expand and collapse.
 */
using System;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using LanvoBex.Mobile.Core.ViewModels.Activities;
using LanvoBex.Mobile.DataSync;

namespace LanvoBex.Mobile.Core.Views.Activities
{
    public partial class ShopActivityListPage : ContentPage
    {
        /// <summary>
        /// The factory lambda runs once per realised row, so no view is shared between rows. Every
        /// Application.Current.Resources lookup inside it throws if the key is missing, and the
        /// casts need a Color, a double and an IValueConverter. A missing or mistyped resource
        /// therefore fails when a row is built, not when this method is called.
        /// </summary>
        private DataTemplate CreateOtherItemTemplate()
        {
            // The template is built in code, so every binding path here resolves against the row's
            // item, which is a ShopActivityGroupModel (ShowDetail, Items) and must also expose
            // ChangeDetailVisibilityCommand, ActivityCount, HideAmount and Amount. A missing path
            // shows nothing and raises no error.
            return new DataTemplate(() =>
            {
                // Root column of the card: the header grid first, then the period list. The order
                // of the two Children.Add calls below sets that vertical order.
                var acitivyTemplate = new StackLayout();

                // Header.
                {
                    // Four columns: a 2-unit indicator strip, a star column for the title that
                    // takes whatever width is left, and two auto columns sized to the amount text
                    // and the icon.
                    var activityHeaderLayout = new Grid()
                    {
                        VerticalOptions = LayoutOptions.CenterAndExpand,
                        ColumnDefinitions = new ColumnDefinitionCollection()
                    {
                        new ColumnDefinition { Width = 2 },
                        new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) },
                        new ColumnDefinition { Width = GridLength.Auto },
                        new ColumnDefinition { Width = GridLength.Auto },
                    },
                        ColumnSpacing = 8,
                        Margin = new Thickness(2, 16, 12, 16),
                    };
                    // 点击展示或隐藏详情.
                    var changeDetailVisibilityGesture = new TapGestureRecognizer() { NumberOfTapsRequired = 1 };
                    // The recognizer takes the header's binding context, so the command is read
                    // from the row item. Taps on the period rows below the header do not trigger
                    // it.
                    changeDetailVisibilityGesture.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("ChangeDetailVisibilityCommand"));
                    activityHeaderLayout.GestureRecognizers.Add(changeDetailVisibilityGesture);

                    // 横向的颜色条
                    {
                        var shoActivityTypeConentIndicator = new BoxView
                        {
                            BackgroundColor = (Color)Application.Current.Resources["PrimaryColor"],
                            CornerRadius = 1,
                            HeightRequest = 14,
                        };

                        // Added without a column or row, so it lands in column 0, row 0, the
                        // 2-unit strip.
                        activityHeaderLayout.Children.Add(shoActivityTypeConentIndicator);
                    }

                    // 类型
                    var activityCountSpan = new Span();
                    // With ActivityCount 3 this span reads " (3)", so the title shows as 其他 (3).
                    activityCountSpan.SetBinding(Span.TextProperty, new Binding("ActivityCount", stringFormat: " ({0})"));
                    activityHeaderLayout.Children.Add(new Label()
                    {
                        FontAttributes = FontAttributes.Bold,
                        FontSize = (double)Application.Current.Resources["TextSizeNormal"],
                        TextColor = new Color(0, 0, 0),

                        FormattedText = new FormattedString
                        {
                            Spans =
                        {
                            new Span { Text = "其他" },
                            activityCountSpan,
                            }
                        },
                    }, 1, 0);

                    // 投入
                    var amountLabel = new Label()
                    {
                        FontSize = (double)Application.Current.Resources["TextSizeNormal"],
                    };
                    // Shown only when HideAmount is false, because the converter flips the bool.
                    // The masked label below binds the plain value, so only one of the two labels
                    // sharing column 2 is visible at a time.
                    amountLabel.SetBinding(IsVisibleProperty, new Binding("HideAmount", converter: (IValueConverter)Application.Current.Resources["BooleanInverseConverter"]));
                    var amountSpan = new Span { TextColor = new Color(0.6, 0.6, 0.6).WithLuminosity(0.4) };
                    // This later assignment is the color the amount span ends up with.
                    amountSpan.TextColor = new Color(0.4, 0.4, 0.4);
                    // F2 gives two decimals: an Amount of 1234.5 renders as ¥ 1234.50.
                    amountSpan.SetBinding(Span.TextProperty, new Binding("Amount", stringFormat: "¥ {0:F2}"));
                    amountLabel.FormattedText = new FormattedString
                    {
                        Spans =
                        {
                            new Span { Text = "投入金额：", TextColor = new Color(0.6, 0.6, 0.6) },
                            amountSpan,
                        }
                    };
                    activityHeaderLayout.Children.Add(amountLabel, 2, 0);

                    // Same caption with a fixed masked figure. It has no binding to Amount, so the
                    // real figure never reaches this label.
                    var hiddenAmountLabel = new Label()
                    {
                        FontSize = (double)Application.Current.Resources["TextSizeNormal"],

                        FormattedText = new FormattedString
                        {
                            Spans =
                        {
                            new Span { Text = "投入金额：", TextColor = new Color(0.6, 0.6, 0.6) },
                            new Span { Text = "¥ ***", TextColor = new Color(0.4, 0.4, 0.4) },
                            }
                        }
                    };
                    hiddenAmountLabel.SetBinding(IsVisibleProperty, new Binding("HideAmount"));
                    activityHeaderLayout.Children.Add(hiddenAmountLabel, 2, 0);

                    // 展开
                    var activityDetailShowImage = new Image()
                    {
                        WidthRequest = 14,
                        HeightRequest = 14,
                        VerticalOptions = LayoutOptions.CenterAndExpand,
                    };
                    // The two triggers map the two ShowDetail states to the unfold and fold icons.
                    // Source has no base value, so the icon stays empty until the bound value
                    // matches one of the triggers.
                    activityDetailShowImage.Triggers.Add(new DataTrigger(typeof(Image))
                    {
                        Binding = new Binding(nameof(ShopActivityGroupModel.ShowDetail)),
                        Value = "True",
                        Setters =
                    {
                        new Setter
                        {
                            Property = Image.SourceProperty,
                            Value = ImageSource.FromFile("UNFOLD.png"),
                        }
                    }
                    });
                    activityDetailShowImage.Triggers.Add(new DataTrigger(typeof(Image))
                    {
                        Binding = new Binding(nameof(ShopActivityGroupModel.ShowDetail)),
                        Value = "False",
                        Setters =
                    {
                        new Setter
                        {
                            Property = Image.SourceProperty,
                            Value = ImageSource.FromFile("FOLD.png"),
                        }
                    }
                    });
                    // The icon goes in the last auto column, to the right of the amount.
                    activityHeaderLayout.Children.Add(activityDetailShowImage, 3, 0);

                    acitivyTemplate.Children.Add(activityHeaderLayout);
                }

                // 时段列表.
                {
                    var activityTimeFrameList = new StackLayout();
                    // The rows come from ShopActivityGroupModel.Items through BindableLayout. They are created
                    // only when the source is set or changes, and the list shows while ShowDetail
                    // is true.
                    activityTimeFrameList.SetBinding(BindableLayout.ItemsSourceProperty, new Binding(nameof(ShopActivityGroupModel.Items)));
                    // Visibility is bound instead of clearing Items, so the rows stay built while
                    // collapsed and expanding shows them again.
                    activityTimeFrameList.SetBinding(IsVisibleProperty, new Binding(nameof(ShopActivityGroupModel.ShowDetail)));

                    // 时段项目模板.
                    BindableLayout.SetItemTemplate(activityTimeFrameList, new DataTemplate(() =>
                    {
                        // Horizontal row sized to its content: the caption, then the value.
                        var activityTimeFrameLayout = new StackLayout()
                        {
                            Orientation = StackOrientation.Horizontal,
                            HorizontalOptions = LayoutOptions.StartAndExpand,
                        };

                        // Label, Value.
                        {
                            activityTimeFrameLayout.Children.Add(new Label()
                            {
                                Text = "优惠时段",
                                TextColor = new Color(0.6, 0.6, 0.6),
                                FontSize = (double)Application.Current.Resources["TextSizeNormal"],
                            });
                            // This value label shows the item's period, start to finish, so each
                            // period row shows its caption and the period.
                            var timeFrameValueLabel = new Label()
                            {
                                TextColor = new Color(0.2, 0.2, 0.2),
                                FontSize = (double)Application.Current.Resources["TextSizeNormal"],
                            };
                            // MultiBinding passes StartTime as {0} and FinishTime as {1}. Both are
                            // formatted as year.month.day with dots and joined by " - ".
                            timeFrameValueLabel.SetBinding(Label.TextProperty, new MultiBinding { StringFormat = "{0:yyyy.MM.dd} - {1:yyyy.MM.dd}", Bindings = { new Binding(nameof(ShopActivityItemModel.StartTime)), new Binding(nameof(ShopActivityItemModel.FinishTime)) } });
                            activityTimeFrameLayout.Children.Add(timeFrameValueLabel);
                        }

                        // Each period item gets its own row built by this inner factory.
                        return activityTimeFrameLayout;
                    }));

                    // Added after the header, so the periods appear below it inside the same card.
                    acitivyTemplate.Children.Add(activityTimeFrameList);
                }

                // Wraps the card in a padded grid: 8 left and top, 12 right, 0 bottom, so
                // consecutive rows are separated only by the 8-unit top padding.
                return new Grid()
                {
                    Padding = new Thickness(8, 8, 12, 0),
                    Children =
                    {
                        new Frame
                        {
                            // The Frame has no padding and no shadow, so spacing inside the card
                            // comes from the header margin alone.
                            CornerRadius = 4,
                            HasShadow = false,
                            HorizontalOptions = LayoutOptions.FillAndExpand,
                            Padding = new Thickness(0, 0, 0, 0),
                            Content = acitivyTemplate,
                        }
                    }
                };
            });
        }
    }
}
