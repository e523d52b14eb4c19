/*
 * Handles the hardware back button on the salary detail page and builds the row template for
 * salary items. The view model is read from the page's binding context once, at construction, and
 * the back handler uses it for both the log status and navigation. Items in Normal status navigate
 * straight back. Draft and Request items first ask for confirmation in an alert popup; a confirmed
 * Draft item is deleted through a service call before the page navigates back. The row template
 * binds to item properties and uses data triggers to pick the icon and the status colors.
 */
using System;
using System.Threading.Tasks;
using Xamarin.CommunityToolkit.Extensions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Rg.Plugins.Popup.Services;
using LanvoBex.Mobile.Core.ViewModels.Salary;
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.Views.Base;
using LanvoBex.Mobile.Data.Enums;

namespace LanvoBex.Mobile.Core.Views.Salary
{	
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class SalaryDetailPage : ToolbarPage
	{
        SalaryDetailViewModel _baseViewModel;
		public SalaryDetailPage ()
		{
			InitializeComponent ();

            // Precondition: InitializeComponent must already have set a SalaryDetailViewModel as
            // the BindingContext. If the context is anything else, the field stays null and the
            // back handler falls into its catch toast. A later change of BindingContext is not
            // picked up, because the reference is captured only here.
            this._baseViewModel = this.BindingContext as SalaryDetailViewModel;
        }

        /// <summary>
        /// Returning true always consumes the hardware back press; leaving happens only through the
        /// navigation calls queued on the main thread, so each status branch must navigate
        /// itself.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            // Posted to the UI thread so the override can return synchronously; the popup and
            // navigation calls inside run on the main thread.
            Device.BeginInvokeOnMainThread(async () =>
            {
              try
              {
                // LogStatus is an int, so it is compared against enum values cast to int. Any
                // status other than Normal, Draft or Request matches no case, and because the
                // press was already consumed, nothing happens.
                switch (this._baseViewModel.Data.LogStatus)
                {
                    case (int)LogStatus.Normal:
                        await this._baseViewModel.NavigationService.NavigateBackAsync();
                        break;
                    case (int)LogStatus.Draft:
                    case (int)LogStatus.Request:

                        // While ConcurrentOpenPopup is true, the press is ignored, so a second
                        // alert cannot stack. This method only clears the flag, in the confirm
                        // action, and never sets it.
                        if (!this.ConcurrentOpenPopup)
                            await PopupNavigation.Instance.PushAsync(new AlertPopup(twoButton: true)
                            {
                                TitleText = "안내",
                                MessageText = "저장하지 않은 데이터가 있습니다.\r화면을 나가시겠습니까?",
                                OnConfirmAction = async () =>
                                {
                                    this.ConcurrentOpenPopup = false;

                                    // The status is read again when the user confirms, not when
                                    // the back button was pressed, so the branch follows the
                                    // item's state at confirm time.
                                    switch (this._baseViewModel.Data.LogStatus)
                                    {
                                        case (int)LogStatus.Draft:

                                            // The spinner covers the awaited delete call and is
                                            // popped right after it returns, whether the delete
                                            // succeeded or failed.
                                            await PopupNavigation.Instance.PushAsync(new SpinnerPopup() { TitleText = "급여 항목 삭제 중..." });

                                            // The item is identified for deletion by Data.UID.
                                            var deleteResult = await CommonDataServices.Instance.SendSalaryItemDelete(_baseViewModel.Data.UID);

                                            await PopupNavigation.Instance.PopAsync();

                                            // On a successful delete a toast is shown before
                                            // navigating back; a failed delete navigates back
                                            // as well.
                                            if (deleteResult.Success)
                                            {
                                                await PopupNavigation.Instance.PushAsync(new ToastPopup() { MessageText = "급여 항목이 삭제되었습니다." });
                                                await this._baseViewModel.NavigationService.NavigateBackAsync();
                                            }
                                            else
                                            {
                                                await this._baseViewModel.NavigationService.NavigateBackAsync();
                                            }
                                            break;
                                        case (int)LogStatus.Request:
                                            await this._baseViewModel.NavigationService.NavigateBackAsync();
                                            break;
                                    }
                                }
                            });
                        break;
                }

                // This return only ends the posted lambda. The override's own result is the true
                // returned below.
                return;
              }
              catch (Exception ex)
              {
                  // An exception thrown by an awaited call inside the try is shown as a toast with
                  // its message, and the page stays open.
                  await PopupNavigation.Instance.PushAsync(new ToastPopup() { MessageText = ex.Message });
              }
            });

            return true;
        }

        // Row layout of a single salary item.
        private DataTemplate CreateSalaryItemTemplate()
        {
            // The factory lambda runs once for each row the template creates, so every row gets
            // its own controls, bindings and triggers.
            return new DataTemplate(() =>
            {
                // The grid has three columns: a fixed 24-unit icon, a star column for the type
                // name and description, and an auto column for the amount and time. It has two
                // auto-height rows.
                var grid = new Grid { ColumnSpacing = 8 };
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(24) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
                grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

                // The basic icon is the default source. The triggers added below replace it to
                // match the bound SalaryType.
                var typeIcon = new Image
                {
                    VerticalOptions = LayoutOptions.Center,
                    WidthRequest = 24,
                    HeightRequest = 24,
                    Aspect = Aspect.AspectFit,
                    Source = ImageSource.FromFile("ICON_SALARY_BASIC")
                };
                // The icon stays in column 0 and spans both rows, so it is centered beside the
                // name and description.
                Grid.SetRowSpan(typeIcon, 2);
                typeIcon.Triggers.Add(CreateIconTrigger(SalaryType.Basic, "ICON_SALARY_BASIC"));
                typeIcon.Triggers.Add(CreateIconTrigger(SalaryType.Reward, "ICON_SALARY_REWARD"));
                typeIcon.Triggers.Add(CreateIconTrigger(SalaryType.Achive, "ICON_SALARY_ACHIVE"));
                typeIcon.Triggers.Add(CreateIconTrigger(SalaryType.Other, "ICON_SALARY_OTHER"));
                grid.Children.Add(typeIcon);

                var typeNameLabel = new Label
                {
                    FontSize = 14,
                    FontAttributes = FontAttributes.Bold,
                    TextColor = (Color)FindResource("TextColorDrak")
                };
                Grid.SetColumn(typeNameLabel, 1);
                Grid.SetRow(typeNameLabel, 0);
                typeNameLabel.SetBinding(Label.TextProperty, "SalaryTypeName");
                grid.Children.Add(typeNameLabel);

                // The status badge and the amount share one cell, column 2 of row 0, and sit side
                // by side with the badge to the left.
                var amountStack = new StackLayout
                {
                    Orientation = StackOrientation.Horizontal,
                    HorizontalOptions = LayoutOptions.End
                };
                Grid.SetColumn(amountStack, 2);
                Grid.SetRow(amountStack, 0);

                var statusFrame = new Frame
                {
                    HasShadow = false,
                    BorderColor = Color.FromHex("#FF2E2E"),
                    CornerRadius = 8,
                    HeightRequest = 16,
                    VerticalOptions = LayoutOptions.Start,
                    Padding = new Thickness(6, 0)
                };
                // The badge's visibility is bound to LogStatusName through the converter resource,
                // so it shows or hides together with the status text it displays.
                statusFrame.SetBinding(VisualElement.IsVisibleProperty, new Binding("LogStatusName", converter: (IValueConverter)FindResource("StringNotNullOrEmptyConverter")));
                // The red border is the default. A LogStatus of "2" sets the same red, and an
                // IsValid of "False" switches it to yellow. The label triggers below mirror these
                // colors for the text.
                statusFrame.Triggers.Add(CreateColorTrigger(typeof(Frame), "LogStatus", "2", Frame.BorderColorProperty, "#FF2E2E"));
                statusFrame.Triggers.Add(CreateColorTrigger(typeof(Frame), "IsValid", "False", Frame.BorderColorProperty, "#FFCC00"));

                var statusLabel = new Label
                {
                    VerticalTextAlignment = TextAlignment.Center,
                    HorizontalOptions = LayoutOptions.Center,
                    TextColor = Color.FromHex("#FF2E2E"),
                    FontSize = 10
                };
                statusLabel.SetBinding(Label.TextProperty, "LogStatusName");
                statusLabel.Triggers.Add(CreateColorTrigger(typeof(Label), "LogStatus", "2", Label.TextColorProperty, "#FF2E2E"));
                statusLabel.Triggers.Add(CreateColorTrigger(typeof(Label), "IsValid", "False", Label.TextColorProperty, "#FFCC00"));
                statusFrame.Content = statusLabel;
                amountStack.Children.Add(statusFrame);

                var amountLabel = new Label
                {
                    FontSize = 14,
                    FontAttributes = FontAttributes.Bold,
                    TextColor = (Color)FindResource("TextColorDrak")
                };
                amountLabel.SetBinding(Label.TextProperty, "AmountStr");
                amountStack.Children.Add(amountLabel);
                grid.Children.Add(amountStack);

                var descLabel = new Label { FontSize = 12 };
                Grid.SetColumn(descLabel, 1);
                Grid.SetRow(descLabel, 1);
                descLabel.SetBinding(Label.TextProperty, "SalaryDesc");
                descLabel.TextColor = (Color)FindResource("TextColorGray");
                grid.Children.Add(descLabel);

                var timeLabel = new Label
                {
                    FontSize = 12,
                    TextColor = (Color)FindResource("TextColorGray"),
                    HorizontalOptions = LayoutOptions.End
                };
                Grid.SetColumn(timeLabel, 2);
                Grid.SetRow(timeLabel, 1);
                timeLabel.SetBinding(Label.TextProperty, "TimeStr");
                grid.Children.Add(timeLabel);

                return grid;
            });
        }

        /// <summary>
        /// Each trigger compares the bound SalaryType with one enum value and sets its own
        /// file-based image source. An unmatched type keeps the default basic icon.
        /// </summary>
        private static DataTrigger CreateIconTrigger(SalaryType salaryType, string icon)
        {
            return new DataTrigger(typeof(Image))
            {
                Binding = new Binding("SalaryType"),
                Value = salaryType,
                Setters = { new Setter { Property = Image.SourceProperty, Value = ImageSource.FromFile(icon) } }
            };
        }

        /// <summary>
        /// This shared builder makes a trigger that sets one color property when the value at the
        /// given path equals the given value. Values are passed as strings, such as "2" or "False".
        /// </summary>
        private static DataTrigger CreateColorTrigger(Type targetType, string path, string value, BindableProperty property, string color)
        {
            return new DataTrigger(targetType)
            {
                Binding = new Binding(path),
                Value = value,
                Setters = { new Setter { Property = property, Value = Color.FromHex(color) } }
            };
        }

        /// <summary>
        /// The page's own dictionary is tried first. If the key is not there, the application-wide
        /// dictionary is used, and its indexer throws for a missing key rather than returning null.
        /// </summary>
        private object FindResource(string key)
        {
            if (this.Resources.TryGetValue(key, out var value))
                return value;

            return Application.Current.Resources[key];
        }
	}
}
