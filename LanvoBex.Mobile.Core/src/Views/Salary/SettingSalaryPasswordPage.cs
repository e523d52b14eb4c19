/*
 * A popup page that closes itself after the view model reports a successful commit, first awaiting
 * the caller's callback; cancelling closes it without running the callback.
 */
using System;
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using LanvoBex.Mobile.Core.Helpers;
using System.Windows.Input;
using Xamarin.CommunityToolkit.ObjectModel;
using System.Threading.Tasks;

namespace LanvoBex.Mobile.Core.Views.Salary
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class SettingSalaryPasswordPage : PopupPage
	{
		public SettingSalaryPasswordPage(Func<Task> commitSucceed)
		{
			InitializeComponent();

			viewModel.CommitSucceed = new Action(async() =>
			{
				// A null callback or a null returned task is skipped, so the popup still closes.
				var task = commitSucceed?.Invoke();
				if (task != null)
					await task;
				await NavigationHelper.PopPopupAsync(true);
			});
		}

		/// <summary>
		/// Each read of this property builds a new command.
		/// </summary>
		public ICommand CancelCommand => new AsyncCommand(() => NavigationHelper.PopPopupAsync(true));
	}
}
