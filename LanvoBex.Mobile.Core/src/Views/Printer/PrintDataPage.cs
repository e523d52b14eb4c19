using System;
using Acr.UserDialogs;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.Views.Base;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Views.Printer
{
    /// <summary>
    /// Asks to print the pending bill on the current printer: 打印 sends it, 取消 cancels.
    /// </summary>
    public class PrintDataPage : BasePopupPage
    {
        public PrintDataPage()
        {
            CloseWhenBackgroundIsClicked = false;

            var printer = PrinterHelper.Instance.CurrentPrinter;
            var message = new Label
            {
                Text = $"打印机：{printer?.PrinterName}",
                FontSize = 16,
                HorizontalTextAlignment = TextAlignment.Center
            };
            var cancelButton = new Button { Text = "取消" };
            cancelButton.Clicked += OnCancelClicked;
            var printButton = new Button { Text = "打印", TextColor = Color.White, BackgroundColor = (Color)Application.Current.Resources["PrimaryColor"] };
            printButton.Clicked += OnPrintClicked;

            Content = new Frame
            {
                Margin = new Thickness(24, 0),
                VerticalOptions = LayoutOptions.Center,
                CornerRadius = 12,
                HasShadow = false,
                Content = new StackLayout
                {
                    Spacing = 16,
                    Children =
                    {
                        new Label { Text = "打印单据", FontSize = 18, FontAttributes = FontAttributes.Bold, HorizontalTextAlignment = TextAlignment.Center },
                        message,
                        new Grid { ColumnDefinitions = { new ColumnDefinition(), new ColumnDefinition() }, Children = { { cancelButton, 0, 0 }, { printButton, 1, 0 } } }
                    }
                }
            };
        }

        private async void OnPrintClicked(object sender, EventArgs e)
        {
            var dialog = UserDialogs.Instance;
            try
            {
                using (dialog.Loading("正在打印"))
                {
                    await PrinterHelper.Instance.StartPrintAsync();
                }
                await NavigationHelper.PopPopupAsync();
            }
            catch (Exception ex)
            {
                dialog.Toast("打印失败：" + ex.Message);
            }
        }

        private async void OnCancelClicked(object sender, EventArgs e)
        {
            await PrinterHelper.Instance.CancelPrintAsync();
            await NavigationHelper.PopPopupAsync();
        }
    }
}
