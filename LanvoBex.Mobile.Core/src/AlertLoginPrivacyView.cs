/*
 * Shows a login privacy-agreement dialog whose body is a label with one tappable span that opens
 * the privacy policy. Tapping the span hides the dialog and pushes a TermPage for
 * AgreementType.PrivacyPolicy. That page gets a backAction that shows the dialog again, so the
 * user comes back to it after reading. Committing hides the dialog and runs CommitCallback.
 */
using Xamarin.Forms;
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.Views.Common;
using LanvoBex.Mobile.Core.Helpers;
using System.Threading.Tasks;
using LanvoBex.Mobile.Data.Models.Privacy;

namespace LanvoBex.Mobile.Core
{
    public class AlertLoginPrivacyView : AlertMessagePage
    {
        public AlertLoginPrivacyView(string title, string message) : base(true)
        {
            DialogTitle = title;
            Message = message;
            Init();
        }

        protected override void OnCommit()
        {
            // HideAsync is not awaited, so CommitCallback runs right away rather than after the
            // dialog has finished hiding.
            HideAsync();
            CommitCallback?.Invoke();
        }

        protected override View CreateContent()
        {
            var formatedText = new FormattedString();
            formatedText.Spans.Add(new Span { Text = "为了更好地保障您合法权益，请阅读并同意以下协议:\n ", ForegroundColor = Color.FromHex("#333333") });
            
            var spanTerm = new Span { Text = "《用户隐私政策》", ForegroundColor = Color.FromHex("#1B766C") };
            spanTerm.GestureRecognizers.Add(new TapGestureRecognizer
            {
                Command = new Command(async () =>
                {
                    // Hiding first keeps the dialog from staying over the pushed term page.
                    await HideAsync();
                    var page = new TermPage(AgreementType.PrivacyPolicy);
                    page.backAction = async () =>
                    {
                        await ShowAsync(true);
                    };
                    await NavigationHelper.PushPageAsync<TermPage>(() =>
                    {
                        return page;
                    });
                })
            });
            formatedText.Spans.Add(spanTerm);

            formatedText.Spans.Add(new Span { Text = ",同意后自动登录", ForegroundColor = Color.FromHex("#333333") });

            var label = new Label()
            {
                FormattedText = formatedText,
                MinimumHeightRequest= 140,
                FontSize = 16,
                CharacterSpacing = 7,
                LineHeight=1.35,
                Margin= new Thickness(5,0,5,0)
            };
            return label;
        }

        /// <summary>
        /// Returns an already completed task, so nothing extra runs at the end of the disappearing
        /// animation.
        /// </summary>
        protected override Task OnDisappearingAnimationEndAsync()
        {
            return Task.CompletedTask;
        }
    }
}
