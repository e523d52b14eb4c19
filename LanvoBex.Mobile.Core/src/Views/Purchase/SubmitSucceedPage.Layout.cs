/*
 * Builds the purchase-success page in code. It hides the shell bars, binds a new
 * SubmitSucceedViewModel, and adds page styles to Resources before the layout reads them by key.
 * The layout is a close-button header over a scrollable list of bound order rows and action
 * buttons.
 */
using LanvoBex.Mobile.Core.ViewModels.Purchase;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Purchase
{
    public partial class SubmitSucceedPage : ContentPage
    {
        private void InitializeComponent()
        {
            var model = new SubmitSucceedViewModel();
            Shell.SetTabBarIsVisible(this, false);
            Shell.SetNavBarIsVisible(this, false);
            this.SetValue(NavigationPage.HasNavigationBarProperty, false);
            this.SetValue(Xamarin.Forms.PlatformConfiguration.iOSSpecific.Page.UseSafeAreaProperty, true);
            this.BindingContext = model;

            this.Resources.Add("CloseButtonStyle", new Style(typeof(Button))
            {
                Setters = {
                    new Setter{ Property = Button.TextColorProperty ,Value = Color.Black},
                    new Setter{ Property = Button.BackgroundColorProperty ,Value = Color.Transparent},
                    new Setter{ Property = Button.BorderColorProperty,Value = Color.Transparent},
                    new Setter{ Property = Button.BorderWidthProperty,Value = 0d},
                    new Setter{ Property = Button.FontSizeProperty,Value = AutoZoom("16")},
                    new Setter{ Property = Button.PaddingProperty,Value = new Thickness(16,0)},
                    new Setter{ Property = Button.HorizontalOptionsProperty,Value = LayoutOptions.StartAndExpand},
                    new Setter{ Property = Button.VerticalOptionsProperty,Value = LayoutOptions.CenterAndExpand},
                }
            });

            this.Resources.Add("CheckOrderButtonStyle", new Style(typeof(Button))
            {
                Setters = {
                    new Setter{ Property = Button.TextColorProperty ,Value = Application.Current.Resources["PrimaryColor"] },
                    new Setter{ Property = Button.BackgroundColorProperty ,Value = Color.White},
                    new Setter{ Property = Button.BorderColorProperty,Value = Application.Current.Resources["PrimaryColor"]},
                    new Setter{ Property = Button.BorderWidthProperty,Value = 1d},
                    new Setter{ Property = Button.FontSizeProperty,Value = AutoZoom("16")},
                    new Setter{ Property = Button.HeightRequestProperty,Value = 40d},
                    new Setter{ Property = Button.CornerRadiusProperty,Value = 20},
                    new Setter{ Property = Button.HorizontalOptionsProperty,Value = LayoutOptions.FillAndExpand},
                    new Setter{ Property = Button.VerticalOptionsProperty,Value = LayoutOptions.CenterAndExpand},
                    new Setter{ Property = Button.MarginProperty,Value = new Thickness(64,0)},
                    new Setter{ Property = Button.FontAttributesProperty,Value = FontAttributes.Bold},
                }
            });

            this.Resources.Add("OrderInfoTitleStyle", new Style(typeof(Label))
            {
                Setters = {
                    new Setter{ Property = Label.FontSizeProperty,Value = AutoZoom("16")},
                    new Setter{ Property = Label.TextColorProperty,Value=new Color(0.4,0.4,0.4,1)},
                    new Setter{ Property = Label.HorizontalOptionsProperty,Value = LayoutOptions.StartAndExpand},
                    new Setter{ Property = Label.VerticalOptionsProperty,Value = LayoutOptions.CenterAndExpand},
                }
            });

            this.Resources.Add("OrderInfoValueStyle", new Style(typeof(Label))
            {
                Setters =
                {
                    new Setter{ Property = Label.FontSizeProperty,Value = AutoZoom("16")},
                    new Setter{ Property = Label.TextColorProperty,Value=new Color(0,0,0,1)},
                    new Setter{ Property = Label.VerticalOptionsProperty,Value = LayoutOptions.CenterAndExpand},
                }
            });

            Content = new Grid()
            {
                RowDefinitions =
                {
                    new RowDefinition() { Height = GridLength.Auto },
                    new RowDefinition() { Height = GridLength.Star },
                },
                VerticalOptions = LayoutOptions.StartAndExpand,
                Children =
                {
                    new Grid()
                    {
                        HeightRequest=44,
                        Children =
                        {
                            WithBinding(new Button()
                            {
                                Text = Localize("Common_ButtonText_Close"),
                                Style= (Style)this.Resources["CloseButtonStyle"],
                            }, Button.CommandProperty, new Binding("CloseCommand")),
                            new Label()
                            {
                                Style= (Style)Application.Current.Resources["PageTitleLabelStyle"],
                                Text = Localize("PurchaseSucceedPage_Title"),
                            }
                        }
                    },
                    {
                        new ScrollView()
                        {
                            Content = new StackLayout()
                            {
                                Children =
                                {
                                    new Image()
                                    {
                                        Margin = new Thickness(0,50,0,32),
                                        Source = "IMAGE_PURCHASE_SUCCEED",
                                        HorizontalOptions = LayoutOptions.CenterAndExpand
                                    },
                                    (TipLabel = new Label()
                                    {
                                        FontSize = (double)AutoZoom("18"),
                                        Margin = new Thickness(0,0,0,0),
                                        Text = Localize("PurchaseSucceedPage_Message_Succeed"),
                                        HorizontalOptions= LayoutOptions.CenterAndExpand,
                                        FontAttributes =  new FontAttributesConverter().ConvertFromInvariantString("Bold") as FontAttributes? ?? default(FontAttributes),
                                    }),
                                    new BoxView()
                                    {
                                        Style = (Style)Application.Current.Resources["HorizontalSeparatorStyle"],
                                        Margin=new Thickness(16,36,16,0)
                                    },

                                    new StackLayout()
                                    {
                                        Spacing =16,
                                        Margin=new Thickness(16,40),
                                        Children =
                                        {
                                            new Grid()
                                            {
                                                ColumnDefinitions = CreateInfoColumns(),
                                                Children =
                                                {
                                                    new Label()
                                                    {
                                                        Style= (Style)this.Resources["OrderInfoTitleStyle"],
                                                        Text = Localize("PurchaseSucceedPage_Label_OrderNumber"),
                                                    },
                                                    {
                                                        WithBinding(new Label()
                                                        {
                                                            Style= (Style)this.Resources["OrderInfoValueStyle"],
                                                        }, Label.TextProperty, new Binding("OrderNumber")),
                                                        1, 0
                                                    }
                                                }
                                            },
                                            new Grid()
                                            {
                                                ColumnDefinitions = CreateInfoColumns(),
                                                Children =
                                                {
                                                    new Label()
                                                    {
                                                        Style= (Style)this.Resources["OrderInfoTitleStyle"],
                                                        Text = Localize("PurchaseSucceedPage_Label_OrderTime"),
                                                    },
                                                    {
                                                        WithBinding(new Label()
                                                        {
                                                            Style= (Style)this.Resources["OrderInfoValueStyle"],
                                                        }, Label.TextProperty, new Binding("OrderTime") { StringFormat = "{0:yyyy-MM-dd}" }),
                                                        1, 0
                                                    }
                                                }
                                            },
                                            new Grid()
                                            {
                                                ColumnDefinitions = CreateInfoColumns(),
                                                Children =
                                                {
                                                    new Label()
                                                    {
                                                        Style= (Style)this.Resources["OrderInfoTitleStyle"],
                                                        Text = Localize("PurchaseSucceedPage_Label_OrderType"),
                                                    },
                                                    {
                                                        WithBinding(new Label()
                                                        {
                                                            Style= (Style)this.Resources["OrderInfoValueStyle"],
                                                        }, Label.TextProperty, new Binding("OrderType")),
                                                        1, 0
                                                    }
                                                }
                                            },
                                            new Grid()
                                            {
                                                ColumnDefinitions = CreateInfoColumns(),
                                                Children =
                                                {
                                                    new Label()
                                                    {
                                                        Style= (Style)this.Resources["OrderInfoTitleStyle"],
                                                        Text = Localize("PurchaseSucceedPage_Label_OrderCreator"),
                                                    },
                                                    {
                                                        WithBinding(new Label()
                                                        {
                                                            Style= (Style)this.Resources["OrderInfoValueStyle"],
                                                        }, Label.TextProperty, new Binding("OrderCreator")),
                                                        1, 0
                                                    }
                                                }
                                            },
                                            new Grid()
                                            {
                                                ColumnDefinitions = CreateInfoColumns(),
                                                Children =
                                                {
                                                    new Label()
                                                    {
                                                        Style= (Style)this.Resources["OrderInfoTitleStyle"],
                                                        Text = Localize("PurchaseSucceedPage_Label_OrderAmount"),
                                                    },
                                                    {
                                                        new Label()
                                                        {
                                                            Style= (Style)this.Resources["OrderInfoValueStyle"],
                                                            FormattedText = new FormattedString()
                                                            {
                                                                Spans =
                                                                {
                                                                    WithBinding(new Span(), Span.TextProperty,
                                                                        new Binding("OrderAmount", converter: (IValueConverter)Application.Current.Resources["CurrencyConverter"]))
                                                                }
                                                            },
                                                        },
                                                        1, 0
                                                    }
                                                }
                                            }
                                        }
                                    },
                                    new StackLayout()
                                    {
                                        Spacing = 12,
                                        Children =
                                        {
                                            WithBinding(new Button()
                                            {
                                                Style =  (Style)this.Resources["CheckOrderButtonStyle"],
                                                Text = Localize("PurchaseSucceedPage_ButtonText_CheckOrder"),
                                            }, Button.CommandProperty, new Binding("ViewDetailCommand")),
                                            WithBinding(new Button()
                                            {
                                                Style=  (Style)this.Resources["CheckOrderButtonStyle"],
                                                Text = "收款码",
                                                BackgroundColor = (Color)Application.Current.Resources["PrimaryColor"],
                                                TextColor = Color.White,
                                            }, Button.CommandProperty, new Binding("ViewRecivedQRCodeCommand")),
                                            WithBinding(WithBinding(new Button()
                                            {
                                                Style=  (Style)this.Resources["CheckOrderButtonStyle"],
                                                BorderColor = new Color(0.8, 0.8, 0.8, 1),
                                                BackgroundColor = Color.White,
                                                TextColor = new Color(0.4, 0.4, 0.4, 1),
                                                Text = "打印",
                                            }, Button.IsVisibleProperty, new Binding("IsPrintGranted")),
                                            Button.CommandProperty, new Binding("PrintCommand")),
                                        }
                                    }
                                }
                            }
                        },
                        0, 1
                    }
                }
            };
        }

        /// <summary>
        /// Splits each order row 3:7 between caption and value; a fresh collection is built for
        /// each row grid.
        /// </summary>
        private static ColumnDefinitionCollection CreateInfoColumns()
        {
            return new ColumnDefinitionCollection
            {
                new ColumnDefinition() { Width = new GridLength(0.3, GridUnitType.Star) },
                new ColumnDefinition() { Width = new GridLength(0.7, GridUnitType.Star) },
            };
        }

        private static object AutoZoom(string value)
        {
            return ((IMarkupExtension)new Extensions.AutoZoomExtension() { Value = value }).ProvideValue(null);
        }

        private static string Localize(string key)
        {
            return (string)((IMarkupExtension)new Localizations.LocalizationExtension() { Text = key }).ProvideValue(null);
        }

        /// <summary>
        /// Returns the same object so a binding fits inside an initializer; nesting calls stacks
        /// bindings, as on the print button.
        /// </summary>
        private static T WithBinding<T>(T bindable, BindableProperty property, BindingBase binding) where T : BindableObject
        {
            bindable.SetBinding(property, binding);
            return bindable;
        }
    }

}
