/*
 * Shows a consent popup for the privacy policy and lets startup code wait until the user accepts
 * or declines it. CheckPrivacy returns at once if acceptance was saved in Preferences. Otherwise
 * it shows the popup and waits on the instance's TaskCompletionSource. Accepting saves the flag,
 * and the wait then ends with true when the popup disappears. Declining ends it with false and
 * exits the app. Tapping the policy link swaps the popup for a TermPage, and the popup comes back
 * when the user leaves that page.
 */
using System;
using System.Threading.Tasks;
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.Views.Common;
using LanvoBex.Mobile.Data.Models.Privacy;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Views.Global
{
    public class AppPrivacyPage : AlertMessagePage
    {
        private const string KeyAgreementAgree = "key_agreement_agree";
        private bool _isAgree = false;
        private bool _isShowingTerm = false;
        /// <summary>
        /// The instance's consent result, which the static CheckPrivacy awaits; TrySetResult is
        /// used throughout so only the first result counts.
        /// </summary>
        TaskCompletionSource<bool> _tcs = new TaskCompletionSource<bool>();
        public AppPrivacyPage() : base("用户隐私政策保护", "", false)
        {
            SetCancelButtonTitle("不同意", "");
            SetCommitButtonTitle("同意");
        }

        protected override void OnCancel()
        {
            HideAsync();
            // Completing before ExitApp means OnDisappearing later finds the task done and does
            // not overwrite false.
            _tcs.TrySetResult(false);

            DependencyService.Get<LanvoBex.Mobile.Core.Services.IPlatformService>().ExitApp();
        }

        protected override void OnCommit()
        {
            _isAgree = true;
            // Persisting here makes every later CheckPrivacy skip the popup; the true result
            // itself is delivered by OnDisappearing once HideAsync removes the popup.
            Preferences.Set(KeyAgreementAgree, true);
            _isAgree = true;
            HideAsync();
        }

        protected override void OnDisappearing()
        {
            // Without the _isShowingTerm check, popping the popup to show the term page would end
            // the wait with false.
            if (_tcs.Task.IsCompleted == false && !_isShowingTerm)
                _tcs.TrySetResult(_isAgree);
        }

        protected override View CreateContent()
        {
            var formast = new FormattedString();
            formast.Spans.Add(new Span
            {
                Text = "为了更好地保障您合法权益，请您仔细阅读并充分理解协议:\n ",
                ForegroundColor = Color.FromHex("#333333"),
            });
            var span1 = new Span
            {
                Text = "《用户隐私政策》",
                ForegroundColor = Color.FromHex("#1B766C"),
            };
            span1.GestureRecognizers.Add(new TapGestureRecognizer
            {
                Command = new Command(async () =>
                {
                    var page = new TermPage(AgreementType.UserAgreement);
                    page.backAction = async () =>
                    {
                        _isShowingTerm = false;
                        // Re-pushes this same instance, so the pending _tcs that CheckPrivacy
                        // awaits is still the one that gets completed.
                        await NavigationHelper.PushPopupAsync<AppPrivacyPage>(this, false);
                    };
                    // Set before the popup is popped below, so its OnDisappearing leaves the wait
                    // pending.
                    _isShowingTerm = true;
                    await NavigationHelper.PushPageAsync<TermPage>(() => page);
                    NavigationHelper.PopPopupAsync(false);
                })
            });
            formast.Spans.Add(span1);
            formast.Spans.Add(new Span
            {
                Text = "的相关条款。您需要同意本隐私协议政策才能继续使用益分销。若不同意本隐私政策，很遗憾我们将无法为您提供服务。",
                ForegroundColor = Color.FromHex("#333333"),
            });

            return new Label
            {
                FormattedText = formast,
                FontSize = 16,
                MinimumHeightRequest = 140,
                CharacterSpacing = 7,
                LineHeight = 1.35,
                Margin = new Thickness(5, 0, 5, 0),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                GestureRecognizers =
                {
                     new TapGestureRecognizer
                     {
                         Command=new Command(()=>
                         {
                             Console.WriteLine("点击了用户隐私政策");
                         })
                     }
                }
            };
        }

        public static async Task CheckPrivacy()
        {
            // Defaults to false, so the popup appears until the user has accepted once.
            if (Preferences.Get(KeyAgreementAgree, false))
            {
                return;
            }
            else
            {
                var page = new AppPrivacyPage();
                // Not awaited; completion of _tcs, not the push, decides when this method returns.
                NavigationHelper.PushPopupAsync<AppPrivacyPage>(page);
                // Returns only after the popup disappears or is declined, so callers can hold
                // startup until consent is resolved. While the agreement page is open the popup is
                // off screen, but this wait stays pending until the user agrees or declines.
                await page._tcs.Task;
            }
        }
    }
}
