/*
 * A popup dialog base built on Rg.Plugins.Popup. Subclasses supply the body through CreateContent,
 * which Init places in the message area, and override OnCommit or OnCancel to react to the
 * buttons; by default both just close the popup. ShowAsync pushes the page and remembers the
 * animation flag so HideAsync removes it the same way. Buttons can also be hidden or retitled
 * directly on the named XAML controls.
 */
using System;
using System.Threading.Tasks;
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using System.Windows.Input;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.ViewModels.Base;

namespace LanvoBex.Mobile.Core.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BaseAlertPage : PopupPage
    {
		string _dialogTitle;

		public static readonly BindableProperty ShowCancelButtonProperty = BindableProperty.Create(nameof(ShowCancelButton), typeof(bool), typeof(BaseAlertPage), true,
			BindingMode.TwoWay);

		public static readonly BindableProperty CommitButtonTextProperty = BindableProperty.Create(nameof(CommitButtonText), typeof(string), typeof(BaseAlertPage), "确定", BindingMode.TwoWay);

		public static readonly BindableProperty CancelButtonTextProperty = BindableProperty.Create(nameof(CancelButtonText), typeof(string), typeof(BaseAlertPage), "取消", BindingMode.TwoWay);


		public BaseAlertPage()
        {
            InitializeComponent();
		}

		/// <summary>
		/// The constructor does not call Init, so the custom body only appears once a subclass
		/// calls it. If CreateContent returns null, the message area keeps its XAML content.
		/// </summary>
		protected void Init()
		{
			var viewContent = CreateContent();
			if (viewContent != null)
			{
				Layout_Message.Content = viewContent;
				// Queues a remeasure on the main thread so the popup's layout accounts for the
				// swapped-in content.
				Device.BeginInvokeOnMainThread(() => InvalidateMeasure());
			}
		}

		protected bool _showAnimation = true;

		public string DialogTitle
		{
			get
			{
				return _dialogTitle;
			}
			set
			{
				_dialogTitle = value;
				OnPropertyChanged(nameof(DialogTitle));
			}
		}

		public ICommand CancelCommand
		{
			get
			{
				// Each read of the property builds a new Command instance that routes to the
				// virtual handler.
				return new Command(() =>
				{
					OnCancel();
				});
			}
		}

		public ICommand CommitCommand
		{
			get
			{
				return new Command(() =>
				{
					OnCommit();
				});
			}
		}

		public Task ShowAsync(bool animation = true)
		{
			_showAnimation = animation;

			return NavigationHelper.PushPopupAsync(this, animation);
		}

		public Task HideAsync()
		{
			// Only removes this exact instance if it is on the popup stack; if it was already
			// closed or never shown, a completed task is returned instead.
			foreach (var p in Rg.Plugins.Popup.Services.PopupNavigation.Instance.PopupStack)
			{
				if (p == this)
				{
					return Rg.Plugins.Popup.Services.PopupNavigation.Instance.RemovePageAsync(p, _showAnimation);
				}
			}

			return Task.CompletedTask;
		}


		protected virtual View CreateContent()
		{
			return null;
		}

		/// <summary>
		/// Overrides that do not call the base method leave the popup open.
		/// </summary>
		protected virtual async void OnCancel()
		{
			await HideAsync();
		}

		protected virtual async void OnCommit()
		{
			await HideAsync();
		}

		public void HideCancelButton()
		{
			Button_Cancel.IsVisible = false;
			// Both buttons share this one divider, so hiding either button also hides the divider.
			View_Divider_Button.IsVisible = false;
		}

		public void HideCommitButton()
		{
			Button_Commit.IsVisible = false;
			View_Divider_Button.IsVisible = false;
		}

		public void SetCommitButtonTitle(string title)
		{
			Button_Commit.Text = title;
		}


		public void SetCancelButtonTitle(string title, string titleColor="")
		{
			Button_Cancel.Text = title;
			// A null or empty color keeps the current text color; otherwise the value is parsed as
			// hex, e.g. "#FF0000".
			if (!string.IsNullOrEmpty(titleColor))
			{
				Button_Cancel.TextColor = Color.FromHex(titleColor);
			}
		}

		/// <summary>
		/// 是否显示取消按钮
		/// </summary>
		/// <value><c>true</c> if show cancel button; otherwise, <c>false</c>.</value>
		public bool ShowCancelButton {
			get { return (bool)GetValue(ShowCancelButtonProperty); }
			set { SetValue(ShowCancelButtonProperty, value); }
		}

		/// <summary>
		/// 确定按钮的文字
		/// </summary>
		/// <value>The commit button text.</value>
		public string CommitButtonText
		{
			get { return (string)GetValue(CommitButtonTextProperty); }
			set { SetValue(CommitButtonTextProperty, value); }
		}

		/// <summary>
		/// 取消按钮的文字
		/// </summary>
		/// <value>The cancel button text.</value>
		public string CancelButtonText
		{
			get { return (string)GetValue(CancelButtonTextProperty); }
			set { SetValue(CancelButtonTextProperty, value); }
		}
	}
}
