using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Service.Interfaces;
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Views.Customer.Cp;

/// <summary>
/// 高德验证对话框ViewModel
/// </summary>
public class AmapVerifyViewModel : ViewModelBase
{
	#region Constants

	/// <summary>
	/// 最大距离范围(米)
	/// </summary>
	private const int MAX_DISTANCE_RANGE = 500;

	#endregion

	#region Fields

	/// <summary>
	/// 验证方式
	/// </summary>
	private string _verifyType;

	/// <summary>
	/// 不服务原因
	/// </summary>
	private string _notServeReason;

	/// <summary>
	/// 验证类型命令
	/// </summary>
	private ICommand _verifyTypeTappedCommand;

	/// <summary>
	/// 不服务原因命令
	/// </summary>
	private ICommand _notServeReasonCommand;

	/// <summary>
	/// 取消命令
	/// </summary>
	private ICommand _cancelCommand;

	/// <summary>
	/// 提交命令
	/// </summary>
	private ICommand _submitCommand;

	#endregion

	#region Lazy Services

	/// <summary>
	/// 消费者服务
	/// </summary>
	private readonly Lazy<ICustomerService> _customerService = new(() =>
		DependencyService.Resolve<ICustomerService>());

	/// <summary>
	/// 消费者服务
	/// </summary>
	protected ICustomerService CustomerService => _customerService.Value;

	#endregion

	#region Public Properties

	/// <summary>
	/// 当前位置与目的地距离
	/// </summary>
	public Func<double> DistanceFromCurrentLocation { get; set; }

	/// <summary>
	/// 验证方式
	/// </summary>
	public string VerifyType
	{
		get => _verifyType;
		// SetProperty raises change notification only when the value differs, so tapping the same
		// method again does nothing.
		set => SetProperty(ref _verifyType, value);
	}

	/// <summary>
	/// 不服务原因
	/// </summary>
	public string NotServeReason
	{
		get => _notServeReason;
		set => SetProperty(ref _notServeReason, value);
	}

	/// <summary>
	/// 提交动作
	/// </summary>
	internal Action OnSubmit { get; set; }

	/// <summary>
	/// 验证类型命令
	/// </summary>
	public ICommand VerifyTypeTappedCommand => _verifyTypeTappedCommand
											 ??= new Command<string>(OnItemTapped);

	/// <summary>
	/// 不服务原因命令
	/// </summary>
	public ICommand NotServeReasonTappedCommand => _notServeReasonCommand
												?? (_notServeReasonCommand = new Command<string>(OnNotServeReasonSelected));

	/// <summary>
	/// 取消命令
	/// </summary>
	public ICommand CancelCommand => _cancelCommand ??= new AsyncCommand(async () =>
	{
		// Closes the popup without calling OnSubmit, so cancelling submits nothing.
		await NavigationHelper.PopPopupAsync(true);
	});

	/// <summary>
	/// 提交命令
	/// </summary>
	public ICommand SubmitCommand => _submitCommand ??= new AsyncCommand(SubmitAsync);

	#endregion

	#region Command Handlers

	/// <summary>
	/// 验证方法点击处理
	/// </summary>
	/// <param name="type">验证类型</param>
	private void OnItemTapped(string type)
	{
		// Tapping a new method replaces the previous one and keeps NotServeReason. A stale reason
		// stays stored after switching away from "not_serve".
		VerifyType = type;
	}

	/// <summary>
	/// 不服务原因选择处理
	/// </summary>
	/// <param name="reason">不服务原因</param>
	private void OnNotServeReasonSelected(string reason)
	{
		NotServeReason = reason;
	}




	/// <summary>
	/// 提交验证
	/// </summary>
	private async Task SubmitAsync()
	{
		// 验证输入
		if (string.IsNullOrEmpty(VerifyType))
		{
			// An empty or null type stops the submit here, so OnSubmit never runs without a
			// method.
			await DialogService.AlertAsync("请选择验证方式");
			return;
		}

		// The "not_serve" match ignores case, so "NOT_SERVE" also requires a reason. Any other
		// non-empty type skips the reason check, even if a reason was picked earlier.
		if (string.Equals(VerifyType, "not_serve", StringComparison.OrdinalIgnoreCase) && string.IsNullOrEmpty(NotServeReason))
		{
			await DialogService.AlertAsync("请选择不服务原因");
			return;
		}

		// The caller's action runs before the popup closes. If OnSubmit is null, the popup still
		// closes without submitting. An exception here leaves the popup open.
		OnSubmit?.Invoke();

		// 关闭弹窗
		await NavigationHelper.PopPopupAsync(true);
	}

	#endregion
}
