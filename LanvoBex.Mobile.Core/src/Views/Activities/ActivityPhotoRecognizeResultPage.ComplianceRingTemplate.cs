/*
 * Builds, in code, the data template for one recognition result item. Each item gets a white
 * header with a title, an optional description and a result tag. Below it sits a row with a
 * 110-unit ring, a percentage overlay and the planned and actual area figures, followed by an
 * orange warning strip. Bindings without an explicit Source read from the item's
 * RecognizeItemModel binding context; the only exception is the ring background image, which comes
 * from the enclosing page. The Application.Current.Resources converter keys must be registered
 * before the template's factory runs, because the ResourceDictionary indexer throws on a missing
 * key.
 */
using LanvoBex.Mobile.Core.Behaviors;
using LanvoBex.Mobile.Core.ViewModels.Activities;
using LanvoBex.Mobile.Core.ViewModels.Activities.Recognition;
using MvvmCross.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Shapes;
using Xamarin.Forms.Xaml;
using XCT = Xamarin.CommunityToolkit.UI.Views;

namespace LanvoBex.Mobile.Core.Views.Activities
{
    public partial class ActivityPhotoRecognizeResultPage : ContentPage
    {
        /// <summary>
        /// The returned template's factory lambda runs once for each realized item, so every
        /// control and binding below is created anew per row. The converter lookups also happen at
        /// that point, not when LoadDataTemplate is called.
        /// </summary>
        protected DataTemplate LoadDataTemplate()
        {
            // 识别结果列表区块
            return new DataTemplate(() =>
            {
                // 标题 + 进度环
                {
                    // 文本类型
                    Label titleLabel = new Label()
                    {
                        VerticalOptions = LayoutOptions.CenterAndExpand,
                        TextColor = Color.FromRgb(51, 51, 51),
                        FontAttributes = FontAttributes.Bold,
                        FontSize = 16,
                    };
                    titleLabel.SetBinding(Label.TextProperty, new Binding { Path = nameof(RecognizeItemModel.Title) });
                    Label subtitleLabel = new Label()
                    {
                        VerticalOptions = LayoutOptions.CenterAndExpand,
                        TextColor = new Color(0.4, 0.4, 0.4),
                        FontSize = 12,
                    };
                    subtitleLabel.SetBinding(Label.TextProperty, new Binding 
                    { 
                        Path = nameof(RecognizeItemModel.Description),
                    });
                    // The subtitle's visibility comes from IsNotNullOrEmptyConverter applied to
                    // Description, so whether the item has a description decides if this line
                    // takes space under the title.
                    subtitleLabel.SetBinding(Label.IsVisibleProperty, new Binding 
                    {  
                        Path = nameof(RecognizeItemModel.Description),
                        Converter = (IValueConverter)Application.Current.Resources["IsNotNullOrEmptyConverter"] 
                    });

                    // Zero spacing keeps title and subtitle together. This stack goes into the
                    // header's Star column 0, so it takes the width left over after the tag in the
                    // Auto column 1 has sized to its text.
                    StackLayout vs = new StackLayout
                    {
                        Spacing = 0,
                        Children =
                        {
                            titleLabel,
                            subtitleLabel
                        }
                    };

                    Grid header = new Grid
                    {
                        Padding = new Thickness(20, 16),
                        BackgroundColor = Color.White,
                        ColumnDefinitions = new ColumnDefinitionCollection { new ColumnDefinition { Width = GridLength.Star }, new ColumnDefinition { Width = GridLength.Auto } },
                    };
                    // Adding without coordinates places the stack in row 0, column 0.
                    header.Children.Add(vs);

                    // 识别结果标签
                    var frame = new Frame()
                    {
                        CornerRadius = 4,
                        Padding = new Thickness(0),
                        HasShadow = false,
                    };
                    // The tag's background and text colors both derive from Approved through
                    // StaticResourceConverter, differing only in the parameter passed
                    // (ActivityCheckTagFrameColor here, ActivityCheckTagTextColor below).
                    frame.SetBinding(Frame.BackgroundColorProperty, new Binding 
                    { 
                        Path = nameof(RecognizeItemModel.Approved), 
                        Converter = (IValueConverter)Application.Current.Resources["StaticResourceConverter"],
                        ConverterParameter = "ActivityCheckTagFrameColor" 
                    });
                    // Showing or hiding the tag depends on Approved through
                    // IsNotNullOrEmptyConverter, not on ResultText, which only supplies the tag's
                    // wording.
                    frame.SetBinding(Frame.IsVisibleProperty,
                        new Binding
                        {
                            Path = nameof(RecognizeItemModel.Approved),
                            Converter = (IValueConverter)Application.Current.Resources["IsNotNullOrEmptyConverter"]
                        });
                    var resultLable = new Label() { Margin = new Thickness(4, 2) ,FontSize = 12 };
                    resultLable.SetBinding(Label.TextColorProperty, new Binding 
                    { 
                        Path = nameof(RecognizeItemModel.Approved),
                        Converter = (IValueConverter)Application.Current.Resources["StaticResourceConverter"],
                        ConverterParameter = "ActivityCheckTagTextColor" 
                    });
                    resultLable.SetBinding(Label.TextProperty, new Binding
                    {
                        Path = nameof(RecognizeItemModel.ResultText),
                    });
                    frame.Content = resultLable;
                    // Column 1 of the header is Auto, so the tag hugs its text at the right edge.
                    header.Children.Add(frame, 1, 0);

                    // The 110 column holds the ring, the fixed 52 column is an empty gap and the
                    // Star column holds the area figures. The top padding of -20 places this row
                    // 20 units higher than the grid's own top edge.
                    Grid col = new Grid()
                    {
                        Padding = new Thickness(52, -20, 0, 34),
                        BackgroundColor = Color.White,
                        ColumnDefinitions = new ColumnDefinitionCollection { new ColumnDefinition { Width = 110 }, new ColumnDefinition { Width = 52 }, new ColumnDefinition { Width = GridLength.Star } },
                        ColumnSpacing = 0
                    };

                    // A single-cell grid makes the background image, the ring image and the
                    // percentage stack, added in that order, overlap in the same 110 by 110
                    // square, with later children drawn on top.
                    Grid vBox = new Grid()
                    {
                        HeightRequest = 110,
                        HorizontalOptions = LayoutOptions.StartAndExpand,
                        WidthRequest = 110,
                    };

                    var icon = new Image()
                    {
                        Aspect = Aspect.Fill,
                        HeightRequest = 110,
                        HorizontalOptions = LayoutOptions.StartAndExpand,
                        WidthRequest = 110,

                    };
                    // The source walks up to the nearest ContentPage and reads its RingImage
                    // property. Every item therefore shows the same page-level image, and the
                    // binding only resolves once the item sits inside such a page.
                    icon.SetBinding(Image.SourceProperty, new Binding { Source = new RelativeBindingSource(RelativeBindingSourceMode.FindAncestor, typeof(ContentPage)), Path = "RingImage" });

                    icon.SetValue(VisualElement.WidthRequestProperty, 110d);
                    vBox.Children.Add(icon);

                    var integralArea = new Image()
                    {
                        Aspect = Aspect.Fill,
                        HeightRequest = 110,
                        HorizontalOptions = LayoutOptions.StartAndExpand,
                        WidthRequest = 110,
                    };
                    // The behavior is attached to an otherwise empty Image of the same size. Its
                    // Ratio follows Rate, its stroke thickness is fixed at 12, and its color
                    // follows Approved.
                    var ringBehavior = new DrawRatioRingBehavior();
                    ringBehavior.SetBinding(DrawRatioRingBehavior.RatioProperty, new Binding { Path = nameof(RecognizeItemModel.Rate) });
                    ringBehavior.SetValue(DrawRatioRingBehavior.StrokeThicknessProperty, 12d);

                    ringBehavior.SetBinding(DrawRatioRingBehavior.ColorProperty,
                                        new Binding
                                        {
                                            Path = nameof(RecognizeItemModel.Approved),
                                            Converter = (IValueConverter)Application.Current.Resources["StaticResourceConverter"],
                                            ConverterParameter = "ActivityCheckRingColor"
                                    });

                    integralArea.Behaviors.Add(ringBehavior);
                    vBox.Children.Add(integralArea);
                    // Adding without coordinates puts vBox in column 0, the 110-wide column.
                    col.Children.Add(vBox);
                    // The stack is vertically centered inside vBox, so the percentage sits in the
                    // middle of the ring square.
                    StackLayout stak = new StackLayout { Spacing = 0, VerticalOptions = LayoutOptions.CenterAndExpand };
                    Label vLabel = new Label { FontAttributes = FontAttributes.Bold, FontSize = 24, HorizontalOptions = LayoutOptions.CenterAndExpand };
                    // Using the same ActivityCheckRingColor parameter as the ring keeps the
                    // number's color matched to the ring's.
                    vLabel.SetBinding(Label.TextColorProperty, 
                        new Binding
                        {
                            Path = nameof(RecognizeItemModel.Approved),
                            Converter = (IValueConverter)Application.Current.Resources["StaticResourceConverter"],
                            ConverterParameter = "ActivityCheckRingColor"
                        });
                    // A bound span plus a literal "%" span form the text. For a numeric Rate of
                    // 87.6, the "{0:F0}" format rounds to "88" and the label reads "88%".
                    FormattedString fs = new FormattedString();
                    Span numSpan = new Span();
                    numSpan.SetBinding(Span.TextProperty, new Binding { Path = nameof(RecognizeItemModel.Rate), StringFormat = "{0:F0}" });
                    fs.Spans.Add(numSpan);
                    fs.Spans.Add(new Span { Text = "%" });
                    vLabel.FormattedText = fs;
                    stak.Children.Add(vLabel);
                    // A fixed caption shown under the percentage in grey.
                    stak.Children.Add(new Label { FontSize = 12, HorizontalOptions = LayoutOptions.CenterAndExpand, Text = "达标率", TextColor = new Color(0.4, 0.4, 0.4) });
                    vBox.Children.Add(stak);


                    // Captions go in the Auto rows 0 and 2 and values in the Star rows 1 and 3.
                    // Each dot sits in column 0 on its caption's row.
                    Grid grid = new Grid
                    {
                        ColumnDefinitions = new ColumnDefinitionCollection { new ColumnDefinition { Width = GridLength.Auto }, new ColumnDefinition { Width = GridLength.Star } },
                        RowDefinitions = new RowDefinitionCollection {
                            new RowDefinition { Height = GridLength.Auto },
                            new RowDefinition { Height = GridLength.Star },
                            new RowDefinition { Height = GridLength.Auto },
                            new RowDefinition { Height = GridLength.Star },
                        },
                        VerticalOptions = LayoutOptions.CenterAndExpand,
                    };

                    // The first dot always has a fixed light-grey fill. The second dot's fill
                    // follows Approved, matching the ring.
                    var boxView1 = new Ellipse
                    {
                        Fill = new SolidColorBrush(Color.FromHex("#eeeeee")),
                        HeightRequest = 8d,
                        VerticalOptions = LayoutOptions.CenterAndExpand,
                        WidthRequest = 8
                    };

                    var label1 = new Label
                    {
                        FontSize = 12,
                        Text = "计划申请面积",
                        TextColor = new Color(0.4, 0.4, 0.4),
                    };

                    var content1 = new Label { FontSize = 13, FontAttributes = FontAttributes.Bold };
                    // The format appends the unit after the value, so an ApplyArea of 120.5
                    // displays as "120.5 ㎡".
                    content1.SetBinding(Label.TextProperty, new Binding { Path = nameof(RecognizeItemModel.ApplyArea), StringFormat = "{0} ㎡" });
                    content1.SetValue(Label.TextColorProperty, Color.FromRgb(51, 51, 51));

                    var boxView2 = new Ellipse
                    {
                        HeightRequest = 8d,
                        VerticalOptions = LayoutOptions.CenterAndExpand,
                        WidthRequest = 8
                    };
                    boxView2.SetBinding(Ellipse.FillProperty, new Binding
                    {
                        Path = nameof(RecognizeItemModel.Approved),
                        Converter = (IValueConverter)Application.Current.Resources["StaticResourceConverter"],
                        ConverterParameter = "ActivityCheckRingColor",
                    });

                    var label2 = new Label { 
                        FontSize = 12, 
                        TextColor = new Color(0.4, 0.4, 0.4), 
                    };
                    // Unlike the fixed first caption, the second caption's text comes from
                    // AreaTitleDesc on the item.
                    label2.SetBinding(Label.TextProperty, new Binding { Path = nameof(RecognizeItemModel.AreaTitleDesc) });

                    var content2 = new Label { FontSize = 13, FontAttributes = FontAttributes.Bold };
                    content2.SetBinding(Label.TextProperty, new Binding { Path = nameof(RecognizeItemModel.ActualArea) , StringFormat = "{0} ㎡" });
                    content2.SetValue(Label.TextColorProperty, Color.FromRgb(51, 51, 51));
                    // Dots and captions share rows 0 and 2, and each value sits directly below its
                    // caption in rows 1 and 3 of column 1.
                    grid.Children.Add(boxView1, 0, 0);
                    grid.Children.Add(label1, 1, 0);
                    grid.Children.Add(content1, 1, 1);
                    grid.Children.Add(boxView2, 0, 2);
                    grid.Children.Add(label2, 1, 2);
                    grid.Children.Add(content2, 1, 3);

                    // The figures go into column 2, so column 1 stays empty as the 52-unit gap
                    // after the ring.
                    col.Children.Add(grid, 2, 0);

                    StackLayout warningStrip = new StackLayout() { Padding = new Thickness(20, 16), BackgroundColor = Color.FromRgb(255, 244, 216), Orientation = StackOrientation.Horizontal };

                    var warningIcon = new Image()
                    {
                        HeightRequest = 14,
                        Source = "ICON_WARNING_ORANGE_14",
                        VerticalOptions = LayoutOptions.CenterAndExpand,
                        WidthRequest = 14
                    };

                    // Image.IsVisibleProperty is the inherited VisualElement.IsVisibleProperty, so
                    // this sets the strip's own visibility. Three values are each passed through
                    // their own converter, then combined by AllEqualConverter: whether Approved
                    // has a value, Approved inverted, and whether Message is non-empty.
                    warningStrip.SetBinding(Image.IsVisibleProperty, new MultiBinding() {
                        Converter = (IMultiValueConverter)Application.Current.Resources["AllEqualConverter"],
                        Bindings =
                        {
                            new Binding{Path = nameof(RecognizeItemModel.Approved), Converter = (IValueConverter)Application.Current.Resources["IsNotNullOrEmptyConverter"]},
                            new Binding{Path = nameof(RecognizeItemModel.Approved), Converter = (IValueConverter)Application.Current.Resources["BooleanInverseConverter"]},
                            new Binding{Path = nameof(RecognizeItemModel.Message), Converter = (IValueConverter)Application.Current.Resources["StringNotNullOrEmptyConverter"]},

                        }
                    });

                    // The icon is added before the message label, so in the horizontal strip it
                    // appears to the left of the text.
                    warningStrip.Children.Add(warningIcon);
                    var label = new Label() { FontSize=14 };
                    label.SetBinding(Label.TextProperty, new Binding { Path = nameof(RecognizeItemModel.Message) });
                    // The message text color is fixed orange and does not depend on Approved,
                    // unlike the tag and ring colors.
                    label.SetValue(Label.TextColorProperty, Color.FromRgb(240, 158, 0));
                    label.SetValue(Label.VerticalOptionsProperty, LayoutOptions.CenterAndExpand);
                    warningStrip.Children.Add(label);

                    // Zero spacing with children added in this order stacks header, ring row and
                    // warning strip directly on top of each other, which the ring row's negative
                    // top padding relies on to sit up against the header.
                    StackLayout whole = new StackLayout { Spacing = 0 };

                    whole.Children.Add(header);
                    whole.Children.Add(col);
                    whole.Children.Add(warningStrip);
                    return whole;
                }
            });
        }
    }
}
