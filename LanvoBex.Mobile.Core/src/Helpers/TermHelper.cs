/*
 * Runs the consent dialogs for the user agreements and the privacy policy. Each public entry point
 * builds a TermPopup and then loops. On each pass it clears the popup's NextAction and Parameter,
 * shows the popup and waits until it is popped. It then reads the action the popup left and either
 * returns a result or opens the chosen agreement page and shows the popup again.
 * ShowTermPopupAsync and ShowTermPageAsync turn navigation events into awaitable results through
 * TaskCompletionSource.
 */
using LanvoBex.Mobile.Core.Views.Common;
using LanvoBex.Mobile.Data.Models.Account;
using LanvoBex.Mobile.Data.Models.Privacy;
using Rg.Plugins.Popup.Events;
using Rg.Plugins.Popup.Services;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Xamarin.Forms;
using LanvoBex.Mobile.Core.Extensions;

namespace LanvoBex.Mobile.Core.Helpers
{
   public class TermHelper
    {
		#region HandleTermsAsync
		/// <summary>
		/// 处理同意条款
		/// </summary>
		/// <param name="userKey"></param>
		/// <param name="agreementIds"></param>
		/// <param name="terms"></param>
		public static async Task<bool> HandleTermsAsync(string userKey, List<long> agreementIds, List<PrivacyAgreementDto> terms)
		{
			var popup = await GeneratePopupAsync(userKey, agreementIds, terms);

			if (popup == null)
			{
				return false;
			}

			while (true)
			{
				// Cleared before each showing so a choice left from the previous round is not read
				// again.
				popup.NextAction = string.Empty;
				popup.Parameter.Clear();
				var (action, term) = await ShowTermPopupAsync(popup);
				// "agree" ends with true and "view" opens the selected agreement and then returns
				// to the popup. Any other action ends with false, including an empty one left when
				// the popup closes without setting it.
				switch (action)
				{
					case "agree":
						return true;
					case "view":
						await ShowTermPageAsync(term);
						break;
					default:
						return false;
				}
			}
		}

		static async Task<TermPopup> GeneratePopupAsync(string userKey, List<long> agreementIds, List<PrivacyAgreementDto> terms)
		{
			var sb = new StringBuilder();

			sb.Append("我们根据最新的法律，向您说明益分销软件隐私政策，特向您推送本提示。<br/>");

			sb.Append("      请您阅读并充分理解相关条款。我们承诺将严格按照经您同意的各项条款使用您的个人信息，以便为您提供更好的服务。<br/>");

			sb.Append("      如您同意此政策，请点击“同意”并开始使用我我们的产品和服务，我们尽全力保护您的个人信息安全。<br/>");

			// IsNeedSigned is compared with true, so a null value counts as not needing a
			// signature.
			var needSignedIds = terms.Where(t => !t.IsSigned && t.IsNeedSigned == true).Select(t => t.AchievementId).ToList();

			var needSignedUpdateIds = terms.Where(t => t.IsUpdate && t.IsNeedSigned == true).Select(t => t.AchievementId).ToList();

			var hasNeedSignedAgreements = needSignedIds.Count > 0;

			// The update notice appears only when a passed-in id belongs to an updated agreement
			// that needs signing; a null agreementIds skips it.
			if (agreementIds?.Any(id => needSignedUpdateIds.Contains(id)) == true)
			{
				sb.Append("<br/><br/><span style='color:#FF8A3B'>您浏览的隐私条款更新。</span>");
			}

			if (hasNeedSignedAgreements)
			{
				var names = await AgreementService.GetPrivacyAgreementInfoListAsync(needSignedIds)
					.ContinueWith(task => task.Result.OrderBy(t => t.AgreementType).Select(t => $"《{t.AgreementTypeName}》"));

				sb.AppendFormat("<br/><br/>为使用益分销，您需要阅读并同意{0}协议。", string.Join("、", names));
			}

			var popup = new TermPopup
			{
				Title = "用户协议及隐私条款",
				Description = sb.ToString()
			};

			return popup;
		}

		static async Task<Tuple<string, PrivacyAgreementInfoDto>> ShowTermPopupAsync(TermPopup popup)
		{
			var taskCompleteSource = new TaskCompletionSource<Tuple<string, PrivacyAgreementInfoDto>>();

			void PopupPoppedHandle(object sender, PopupNavigationEventArgs args)
			{
				if (!(args.Page is TermPopup popup))
				{
					return;
				}

				PrivacyAgreementInfoDto term = null;

				// The selected agreement is read from the popup's Parameter under the key "term";
				// if that key is absent, term stays null.
				if (popup.Parameter.TryGetValue(nameof(term), out var value))
				{
					term = value as PrivacyAgreementInfoDto;
				}

				taskCompleteSource.SetResult(Tuple.Create(popup.NextAction, term));
			}

			// Subscribed before the push so the pop cannot be missed; it is removed once the
			// result has arrived.
			PopupNavigation.Instance.Popped += PopupPoppedHandle;

			await NavigationHelper.PushPopupAsync(popup);

			var result = await taskCompleteSource.Task;

			PopupNavigation.Instance.Popped -= PopupPoppedHandle;

			return result;
		}

		static async Task ShowTermPageAsync(PrivacyAgreementInfoDto term)
		{
			if (term == null)
			{
				return;
			}

			var taskCompleteSource = new TaskCompletionSource<int>();

			void PageDisappearingHandle(object sender, Page args)
			{
				// Only a TermPage that has already appeared completes the wait; other pages
				// disappearing are ignored.
				if (args is TermPage page && page.Appeared)
				{
					taskCompleteSource.SetResult(page.Seconds);
				}
			}

			Application.Current.PageDisappearing += PageDisappearingHandle;

			await NavigationHelper.PushPageAsync(() => new TermPage(term.AgreementTypeName, term.AgreementIdentity, term.IsNeedSigned == true && !term.ReadCompleted));

			var seconds = await taskCompleteSource.Task;

			// ReadCompleted is never reset here once it is true. Otherwise it becomes true when
			// the page reports Seconds of zero or less: 0 marks the agreement read, while 5 leaves
			// it unread.
			if (!term.ReadCompleted)
			{
				term.ReadCompleted = seconds <= 0;
			}

			Application.Current.PageDisappearing -= PageDisappearingHandle;
		}
		#endregion


		/// <summary>
		/// 确认条款检查
		/// </summary>
		/// <returns></returns>
		public static async Task<bool> ConfirmTermsCheckAsync()
        {
            var sb = new StringBuilder();

            sb.Append("我们根据最新的法律，向您说明益分销软件隐私政策，特向您推送本提示。<br/>");

            sb.Append("请您阅读并充分理解相关条款。我们承诺将严格按照经您同意的各项条款使用您的个人信息，以便为您提供更好的服务。<br/>");

            sb.Append("如您同意此政策，请点击“同意”并开始使用我我们的产品和服务，我们尽全力保护您的个人信息安全。");

            // Unlike HandleTermsAsync, this text names no particular agreements, and the popup is
            // built with false.
            var popup = new TermPopup(false)
            {
                Title = "用户协议及隐私条款",
                Description = sb.ToString()
            };

            while (true)
            {
                popup.NextAction = string.Empty;
                popup.Parameter.Clear();
                var (action, term) = await ShowTermPopupAsync(popup);
                switch (action)
                {
                    case "agree":
                        return true;
                    case "deny":
                        return false;
                    case "view":
                        await ShowTermPageAsync(term);
                        break;
                    default:
                        return false;
                }
            }
        }
    }
}
