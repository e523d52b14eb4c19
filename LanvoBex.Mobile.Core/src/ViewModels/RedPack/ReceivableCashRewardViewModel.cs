/*
 * Shows a cash-reward image built from an amount and a text supplied by the caller, and plays a
 * cash ring tone chosen by platform. InitAsync is async void. GetRwardSource catches failures,
 * shows them as a toast, and always ends with IsLoading false.
 */
using LanvoBex.Mobile.Core.Services;
using LanvoBex.Mobile.Core.Helpers;
using System;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.ViewModels.RedPack
{
	public class ReceivableCashRewardViewModel : ViewModelBase
	{
		#region Fields
		private ImageSource _rewardSource;
		private bool _isLoading;
		private IKxMediaService _mediaService;
		#endregion

		public ReceivableCashRewardViewModel()
		{
			_mediaService = DependencyService.Get<IKxMediaService>();
		}

		#region Proeprties

		public ImageSource RewardSource
		{
			get => _rewardSource;
			set => SetProperty(ref _rewardSource, value);
		}

		public bool IsLoading
		{
			get => _isLoading;
			set => SetProperty(ref _isLoading, value);
		}

		#endregion

		public async void InitAsync(Func<Task<(decimal, string)>> sourceFunc)
		{
			await GetRwardSource(sourceFunc);
		}

		public void PlayRing()
		{
			// iOS gets the .caf file, and every other platform gets the .mp3.
			if (Device.RuntimePlatform.Equals("iOS"))
			{
				_mediaService.PlayRingTone("media/ring_cash.caf");
			}
			else
			{
				_mediaService.PlayRingTone("media/ring_cash.mp3");
			}
		}


		private async Task GetRwardSource(Func<Task<(decimal, string)>> sourceFunc)
		{
			// This placeholder key stays on screen if building the image fails.
			RewardSource = "IMAGE_RECEVIE_CASH_REWARD";
			IsLoading = true;
			try
			{
				RewardSource = await ImageHelper.GetReceviableRewardImageAsync(async () =>
				{
					var (amount, info) = await sourceFunc();
					// Formats with two decimals, so 5 becomes ￥5.00 and 0.5 becomes ￥0.50.
					var money = string.Format("￥{0:#0.00}", amount);
					return (money, info);
				});
			}
			catch (Exception exception)
			{
				DialogService.Toast(GetMessageForHttpException(exception));
			}
			IsLoading = false;
		}
	}
}
