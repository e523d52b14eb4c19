/*
 * Holds one coupon's figures for display and hands its issue action and its tips text to delegates
 * set by the owner. Only IssuedCount, IssuedAmount, Enabled and ShowDescription raise change
 * notifications; the other properties are plain values.
 */
using LanvoBex.Mobile.Core.Helpers;
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.ViewModels.Promotion
{
	public class CouponItemDataModel : NotificationObject
	{
		private int _issuedCount;
		private decimal _issuedAmount;
		private bool _enabled;
		private bool _showDescription = true;

		public long Id { get; set; }
		public string Type { get; set; }
		public long CustomerId { get; set; }
		public decimal TicketValue { get; set; }
		public string Name { get; set; }
		public string Validity { get; set; }
		public string Description { get; set; }
		public decimal? RequiredAmount { get; set; }
		/// <summary>
		/// The comparison is lifted, so null or 0 yields a single space, while 50 yields the
		/// threshold text containing 50.
		/// </summary>
		public string Requirement => RequiredAmount > 0 ? $"满{RequiredAmount}可用" : " ";
		public int TotalCount { get; set; }
		public int IssuedCount { get => _issuedCount; set => SetProperty(ref _issuedCount, value); }
		public decimal IssuedAmount { get => _issuedAmount; set => SetProperty(ref _issuedAmount, value); }

		public int UsedCount { get; set; }
		public decimal UsedAmount { get; set; }
		public int LimitCountPerCustomer { get; set; }
		public decimal LimitAmountPerCustomer { get; set; }

		public bool Enabled { get => _enabled; set => SetProperty(ref _enabled, value); }

		public bool ShowDescription { get => _showDescription; set => SetProperty(ref _showDescription, value); }

		/// <summary>
		/// Computed on each read and never notified on change. It is empty when no getter is set.
		/// </summary>
		public string Tips => this.TipsGetter?.Invoke(this) ?? string.Empty;

		/// <summary>
		/// 获取使用提示
		/// </summary>
		public Func<CouponItemDataModel, string> TipsGetter { get; set; }

		/// <summary>
		/// Drops the issue delegate when the object is finalized.
		/// </summary>
		~CouponItemDataModel()
		{
			this.IssueDelegating = null;
		}

		/// <summary>
		/// 发放
		/// </summary>
		public Func<CouponItemDataModel, Task> IssueDelegating { get; set; }

		/// <summary>
		/// 发放命令
		/// </summary>
		public ICommand IssueCommand => new AsyncCommand(async () =>
		{
			// With no delegate set the command does nothing. Exceptions thrown by the delegate are
			// swallowed.
			if (this.IssueDelegating == null)
			{
				return;
			}

			try
			{
				await this.IssueDelegating(this);
			}
			catch
			{
				// ignored
			}
		});

		/// <summary>
		/// 切换描述显示状态
		/// </summary>
		public ICommand ToggleShowDescriptionCommand => new Command(() =>
		{
			this.ShowDescription = !this.ShowDescription;
		});
	}
}
