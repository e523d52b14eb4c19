/*
 * Builds a login screen entirely in code. The constructor registers three styles in the page's own
 * resource dictionary, then builds a layout whose controls read those styles back by key and bind
 * to a new LoginViewModel. Commands on that view model handle sign-in, password visibility, the
 * remember and terms toggles, and navigation. View model flags drive what is shown: IsLogin
 * disables the sign-in button and runs the spinner, ShowPassword swaps the eye buttons and
 * masking, and data triggers swap the checkbox images. Shared converters, colors and the icon font
 * come from application resources through GetApplicationResource, and some strings from Localize.
 */
using System;
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.Localizations;
using LanvoBex.Mobile.Core.ViewModels;
using Xamarin.CommunityToolkit.Effects;
using Xamarin.CommunityToolkit.Extensions;
using Xamarin.CommunityToolkit.UI.Views;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LoginPage : CustomStatusBarContentPage
    {
        public LoginPage()
        {
            // A fresh dictionary is needed because the styles are added before the page builds any
            // content.
            Resources = new ResourceDictionary();
            // Despite its name, this style targets Button and is applied only to the sign-in
            // button.
            Style scrollViewStyle = new Style(typeof(Button))
            {
                Setters =
                {
                    new Setter
                    {
                        // White text stays readable because the button background is transparent,
                        // so the teal CustomFrame around it shows through.
                        Property = Button.TextColorProperty,
                        Value = Color.White,
                    },
                    new Setter
                    {
                        Property = HeightRequestProperty,
                        Value = 56
                    },
                    new Setter
                    {
                        Property = Button.FontSizeProperty,
                        Value = 18,
                    },
                    new Setter
                    {
                        Property = BackgroundColorProperty,
                        Value = Color.Transparent
                    },
                    new Setter
                    {
                        Property = Button.FontAttributesProperty,
                        Value = FontAttributes.Bold
                    }
                }
            };
            // Add throws if the key already exists; the fresh dictionary above keeps each key
            // unique.
            Resources.Add("LoginButtonStyle", scrollViewStyle);

            // Sets Grid.Column to 1, so any entry using this style lands right of the 20-unit icon
            // column.
            Style inputNameEntry = new Style(typeof(BorderlessEntry))
            {
                Setters =
                {
                    new Setter
                    {
                        // The entry is transparent so the frame's fill shows behind it. The
                        // one-argument Color below is a gray with red, green and blue all 0.2 at
                        // full alpha.
                        Property = BackgroundColorProperty,
                        Value = Color.Transparent
                    },
                    new Setter()
                    {
                        Property = Entry.TextColorProperty,
                        Value = new Color(0.2f)
                    },
                    new Setter
                    {
                        Property = View.VerticalOptionsProperty,
                        Value = LayoutOptions.CenterAndExpand
                    },
                    new Setter
                    {
                        Property = Grid.ColumnProperty,
                        Value = 1
                    }
                }
            };

            // Both the username and password entries use this style and also set column 1
            // themselves.
            Resources.Add("AccountEntryStyle", inputNameEntry);

            // Corner radius 24 is half the 48 height, which gives the input fields fully rounded
            // ends.
            var inputFrameStyle = new Style(typeof(Frame))
            {
                Setters =
                {
                    new Setter
                    {
                        // This fill is the visible field color, since the entries inside are
                        // transparent.
                        Property = BackgroundColorProperty,
                        Value = Color.FromHex("#F5F5F5")
                    },
                    new Setter()
                    {
                        Property = View.MarginProperty,
                        Value = new Thickness(36,0)
                    },
                    new Setter()
                    {
                        Property = HeightRequestProperty,
                        Value =48
                    },
                    new Setter()
                    {
                        Property = Frame.CornerRadiusProperty,
                        Value = 24
                    }, 
                    new Setter
                    {
                        Property = Xamarin.Forms.Layout.PaddingProperty,
                        Value = new Thickness(0,0,0,0)
                    },
                    new Setter()
                    {
                        Property = Frame.HasShadowProperty,
                        Value = false
                    }
                }
            };

            // Looked up once for each input frame, and each frame sets its own Margin, which as a
            // local value takes precedence over the style's margin.
            Resources.Add("InputFrameStyle", inputFrameStyle);
            
            // Runs only after the three styles are added: the layout reads them back by key, and
            // the indexer throws if one is missing.
            InitializeComponent();
        }

        /// <summary>
        /// Builds the whole layout in code, so the styles and the view model must be in place
        /// before controls bind to them.
        /// </summary>
        private void InitializeComponent()
        {
            SetValue(Xamarin.Forms.PlatformConfiguration.iOSSpecific.Page.UseSafeAreaProperty, true);
            BackgroundColor = Color.White;
            SetBinding(IsBusyProperty, new Binding("IsBusy"));
            Shell.SetTabBarIsVisible(this, false);

            var lifecycleEffect = new LifecycleEffect();
            lifecycleEffect.Loaded += HandlePageLoaded;
            lifecycleEffect.Unloaded += HandlePageUnloaded;
            Effects.Add(lifecycleEffect);

            BindingContext = new LoginViewModel();

            var rootGrid = new Grid
            {
                Margin = new Thickness(0),
                Padding = new Thickness(0),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                RowSpacing = 0,
                VerticalOptions = LayoutOptions.FillAndExpand,
                RowDefinitions =
                {
                    new RowDefinition { Height = new GridLength(58) },
                    new RowDefinition { Height = GridLength.Star },
                    new RowDefinition { Height = GridLength.Auto }
                }
            };

            ScrollView = new ScrollView
            {
                VerticalScrollBarVisibility = ScrollBarVisibility.Never
            };
            Grid.SetRow(ScrollView, 0);
            Grid.SetRowSpan(ScrollView, 2);

            var mainStack = new StackLayout
            {
                Spacing = 0
            };

            var logoImage = new Image
            {
                Margin = new Thickness(0, 58, 0, 0),
                Aspect = Aspect.Fill,
                HeightRequest = 180,
                HorizontalOptions = LayoutOptions.Center,
                Source = ImageSource.FromFile("ICON_LOGIN_LOGO"),
                WidthRequest = 180
            };
            mainStack.Children.Add(logoImage);

            var usernameFrame = new Frame
            {
                Margin = new Thickness(36, 70, 36, 0),
                Style = (Style)Resources["InputFrameStyle"]
            };
            var usernameGrid = new Grid
            {
                Margin = new Thickness(16, 0),
                ColumnSpacing = 8,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = new GridLength(20) },
                    new ColumnDefinition { Width = GridLength.Star }
                }
            };
            usernameGrid.Children.Add(new Image
            {
                Source = ImageSource.FromFile("ICON_LOGIN_USERNAME")
            });

            UsernameEntry = new BorderlessEntry
            {
                Keyboard = Keyboard.Plain,
                Placeholder = "请输入用户名",
                ReturnType = ReturnType.Next,
                Style = (Style)Resources["AccountEntryStyle"]
            };
            Grid.SetColumn(UsernameEntry, 1);
            UsernameEntry.SetBinding(Entry.TextProperty, new Binding("Username"));
            usernameGrid.Children.Add(UsernameEntry);
            usernameFrame.Content = usernameGrid;
            mainStack.Children.Add(usernameFrame);

            var passwordFrame = new Frame
            {
                Margin = new Thickness(36, 20, 36, 0),
                Style = (Style)Resources["InputFrameStyle"]
            };
            var passwordGrid = new Grid
            {
                Margin = new Thickness(16, 0),
                ColumnSpacing = 8,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = new GridLength(20) },
                    new ColumnDefinition { Width = GridLength.Star },
                    new ColumnDefinition { Width = GridLength.Auto }
                }
            };
            passwordGrid.Children.Add(new Image
            {
                Source = ImageSource.FromFile("ICON_LOGIN_PASSWORD")
            });

            PasswordEntry = new BorderlessEntry
            {
                FontSize = 18,
                Keyboard = Keyboard.Plain,
                Placeholder = Localize("Login_Placeholder_Password"),
                Style = (Style)Resources["AccountEntryStyle"]
            };
            Grid.SetColumn(PasswordEntry, 1);
            PasswordEntry.SetBinding(Entry.IsPasswordProperty,
                new Binding("ShowPassword", converter: GetApplicationResource<IValueConverter>("BooleanInverseConverter")));
            PasswordEntry.SetBinding(Entry.ReturnCommandProperty, new Binding("LoginCommand"));
            PasswordEntry.SetBinding(Entry.TextProperty, new Binding("Password"));
            passwordGrid.Children.Add(PasswordEntry);

            var showPasswordButton = new ImageButton
            {
                CommandParameter = "True",
                Source = new FontImageSource
                {
                    FontFamily = GetApplicationResource<string>("MaterialDesignIcons"),
                    Glyph = "\uF6CF",
                    Size = 20,
                    Color = Color.FromHex("#999999")
                }
            };
            Grid.SetColumn(showPasswordButton, 2);
            showPasswordButton.SetBinding(ImageButton.CommandProperty, new Binding("TogglePasswordCommand"));
            showPasswordButton.SetBinding(IsVisibleProperty,
                new Binding("ShowPassword", converter: GetApplicationResource<IValueConverter>("BooleanInverseConverter")));
            passwordGrid.Children.Add(showPasswordButton);

            var hidePasswordButton = new ImageButton
            {
                CommandParameter = "False",
                Source = new FontImageSource
                {
                    FontFamily = GetApplicationResource<string>("MaterialDesignIcons"),
                    Glyph = "\uF6D0",
                    Size = 20,
                    Color = Color.FromHex("#999999")
                }
            };
            Grid.SetColumn(hidePasswordButton, 2);
            hidePasswordButton.SetBinding(ImageButton.CommandProperty, new Binding("TogglePasswordCommand"));
            hidePasswordButton.SetBinding(IsVisibleProperty, new Binding("ShowPassword"));
            passwordGrid.Children.Add(hidePasswordButton);

            passwordFrame.Content = passwordGrid;
            mainStack.Children.Add(passwordFrame);

            var rememberGrid = new Grid
            {
                Margin = new Thickness(50, 18, 50, 0),
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = GridLength.Star },
                    new ColumnDefinition { Width = GridLength.Auto }
                }
            };

            var rememberStack = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Spacing = 6,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };

            var rememberImage = new Image
            {
                Aspect = Aspect.AspectFit,
                HeightRequest = 16,
                Source = ImageSource.FromFile("ICON_UNCHECK"),
                WidthRequest = 16
            };
            rememberImage.Triggers.Add(new DataTrigger(typeof(Image))
            {
                Binding = new Binding("Remember"),
                Value = "True",
                Setters =
                {
                    new Setter
                    {
                        Property = Image.SourceProperty,
                        Value = ImageSource.FromFile("ICON_CHECKED")
                    }
                }
            });
            var rememberImageTap = new TapGestureRecognizer { NumberOfTapsRequired = 1 };
            rememberImageTap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("ChangeRememberCommand"));
            rememberImage.GestureRecognizers.Add(rememberImageTap);
            rememberStack.Children.Add(rememberImage);

            var rememberLabel = new Label
            {
                FontSize = 13,
                Text = Localize("Login_Remember_Password"),
                TextColor = Color.FromHex("#666666"),
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            rememberLabel.Triggers.Add(new DataTrigger(typeof(Label))
            {
                Binding = new Binding("Remember"),
                Value = "True",
                Setters =
                {
                    new Setter
                    {
                        Property = Label.TextColorProperty,
                        Value = Color.FromHex("#33B7A2")
                    }
                }
            });
            var rememberLabelTap = new TapGestureRecognizer { NumberOfTapsRequired = 1 };
            rememberLabelTap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("ChangeRememberCommand"));
            rememberLabel.GestureRecognizers.Add(rememberLabelTap);
            rememberStack.Children.Add(rememberLabel);
            rememberGrid.Children.Add(rememberStack);

            var forgetPasswordLabel = new Label
            {
                FontSize = 13,
                HorizontalOptions = LayoutOptions.EndAndExpand,
                Text = Localize("Login_Forget_Password"),
                TextColor = GetApplicationResource<Color>("PrimaryColor"),
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            Grid.SetColumn(forgetPasswordLabel, 1);
            var forgetPasswordTap = new TapGestureRecognizer { NumberOfTapsRequired = 1 };
            forgetPasswordTap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("GotoResetPasswordCommand"));
            forgetPasswordLabel.GestureRecognizers.Add(forgetPasswordTap);
            rememberGrid.Children.Add(forgetPasswordLabel);
            mainStack.Children.Add(rememberGrid);

            LoginButton = new CustomFrame
            {
                Margin = new Thickness(36, 25),
                Padding = new Thickness(0),
                BackgroundColor = Color.FromHex("#009999"),
                CornerRadius = 28,
                HasShadow = true
            };
            LoginButton.SetBinding(IsEnabledProperty,
                new Binding("IsLogin", converter: GetApplicationResource<IValueConverter>("BooleanInverseConverter")));
            LoginButton.SetValue(CustomFrame.ShadowColorProperty, Color.FromHex("#80009999"));
            LoginButton.SetValue(CustomFrame.ShadowDxProperty, 0f);
            LoginButton.SetValue(CustomFrame.ShadowDyProperty, 2f);
            LoginButton.SetValue(CustomFrame.ShadowSizeProperty, 4f);

            var loginGrid = new Grid();

            var signInButton = new Button
            {
                Style = (Style)Resources["LoginButtonStyle"],
                Text = "登 录"
            };
            signInButton.SetBinding(Button.CommandProperty, new Binding("LoginCommand"));
            signInButton.SetBinding(IsEnabledProperty,
                new Binding("IsLogin", converter: GetApplicationResource<IValueConverter>("BooleanInverseConverter")));
            loginGrid.Children.Add(signInButton);

            var busyIndicator = new ActivityIndicator
            {
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            busyIndicator.SetBinding(IsEnabledProperty, new Binding("IsLogin"));
            busyIndicator.SetBinding(ActivityIndicator.IsRunningProperty, new Binding("IsLogin"));
            busyIndicator.SetBinding(IsVisibleProperty, new Binding("IsBusy"));
            loginGrid.Children.Add(busyIndicator);

            LoginButton.Content = loginGrid;
            mainStack.Children.Add(LoginButton);

            var registerStack = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                Margin = new Thickness(20, 0),
                Spacing = 0
            };
            registerStack.Children.Add(new Label
            {
                Text = "还没有账号？",
                FontSize = 14,
                TextColor = Color.FromHex("#999999"),
                Padding = new Thickness(0, 20)
            });

            var registerLabel = new Label
            {
                Text = "立即注册",
                FontSize = 14,
                TextColor = GetApplicationResource<Color>("PrimaryColor"),
                Padding = new Thickness(0, 20)
            };
            var registerTap = new TapGestureRecognizer { NumberOfTapsRequired = 1 };
            registerTap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("GotoRegisterPageCommand"));
            registerLabel.GestureRecognizers.Add(registerTap);
            registerStack.Children.Add(registerLabel);
            mainStack.Children.Add(registerStack);

            var bottomStack = new StackLayout
            {
                Margin = new Thickness(0, 10),
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                Spacing = 10,
                VerticalOptions = LayoutOptions.EndAndExpand
            };

            var termsStack = new StackLayout
            {
                Orientation = StackOrientation.Horizontal
            };

            var agreeTermsButton = new ImageButton
            {
                HeightRequest = 16,
                WidthRequest = 16
            };
            agreeTermsButton.SetBinding(ImageButton.CommandProperty, new Binding("ToggleAgreeTermsCommand"));
            agreeTermsButton.Triggers.Add(new DataTrigger(typeof(ImageButton))
            {
                Binding = new Binding("AgreeTerms"),
                Value = "True",
                Setters =
                {
                    new Setter
                    {
                        Property = ImageButton.SourceProperty,
                        Value = ImageSource.FromFile("ICON_CHECKED")
                    }
                }
            });
            agreeTermsButton.Triggers.Add(new DataTrigger(typeof(ImageButton))
            {
                Binding = new Binding("AgreeTerms"),
                Value = "False",
                Setters =
                {
                    new Setter
                    {
                        Property = ImageButton.SourceProperty,
                        Value = ImageSource.FromFile("ICON_UNCHECK")
                    }
                }
            });
            termsStack.Children.Add(agreeTermsButton);

            var agreeSpan = new Span
            {
                Text = "我已阅读并同意",
                FontSize = 14
            };
            var agreeTap = new TapGestureRecognizer { NumberOfTapsRequired = 1 };
            agreeTap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("ToggleAgreeTermsCommand"));
            agreeSpan.GestureRecognizers.Add(agreeTap);

            var privacySpan = new Span
            {
                Text = "《用户隐私政策》",
                FontSize = 14,
                TextColor = GetApplicationResource<Color>("PrimaryColor")
            };
            var privacyTap = new TapGestureRecognizer
            {
                NumberOfTapsRequired = 1,
                CommandParameter = "Privacy"
            };
            privacyTap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("GotoTermsPageCommand"));
            privacySpan.GestureRecognizers.Add(privacyTap);

            var termsText = new FormattedString();
            termsText.Spans.Add(agreeSpan);
            termsText.Spans.Add(privacySpan);
            termsStack.Children.Add(new Label
            {
                FormattedText = termsText
            });
            bottomStack.Children.Add(termsStack);

            bottomStack.Children.Add(new Image
            {
                Margin = new Thickness(0, 0, 0, 30),
                Aspect = Aspect.AspectFit,
                Source = ImageSource.FromFile("LoginBottom_Logo"),
                WidthRequest = 147
            });
            mainStack.Children.Add(bottomStack);

            ScrollView.Content = mainStack;
            rootGrid.Children.Add(ScrollView);

            var headerGrid = new Grid();
            Grid.SetRow(headerGrid, 0);

            var backButton = new ImageButton
            {
                IsVisible = false,
                Source = ImageSource.FromFile("ICON_BACK"),
                Style = GetApplicationResource<Style>("BackButtonStyle")
            };
            backButton.SetBinding(ImageButton.CommandProperty, new Binding("GobackCommand"));
            BackButton = backButton;
            headerGrid.Children.Add(backButton);
            rootGrid.Children.Add(headerGrid);

            Content = rootGrid;
        }

        /// <summary>
        /// Calls the markup extension directly with a null service provider, so the extension must
        /// not need one to resolve the key.
        /// </summary>
        private static string Localize(string key)
        {
            var extension = new LocalizationExtension { Text = key };
            // The cast throws InvalidCastException if the extension returns a non-string; a null
            // result passes through as null.
            return (string)((IMarkupExtension)extension).ProvideValue(null);
        }

        /// <summary>
        /// Returns default (null, or an empty struct such as a zero Color) when the application or
        /// key is missing or the type does not match, instead of throwing.
        /// </summary>
        private static T GetApplicationResource<T>(string key)
        {
            // Application.Current is checked first so Resources is never read on null. A stored
            // null also fails the type test. Example: if "BooleanInverseConverter" is missing, the
            // binding gets a null converter and passes ShowPassword through unconverted.
            if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out var value) && value is T resource)
            {
                // The pattern match yields the value typed as T, so a boxed Color comes back as a
                // Color value.
                return resource;
            }

            return default;
        }
    }
}
