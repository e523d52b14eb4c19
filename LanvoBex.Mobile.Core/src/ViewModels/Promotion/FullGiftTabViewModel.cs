/*
 * Loads the full-gift promotion time slots once, shows each as a countdown item, and pages the
 * products of the selected slot. GetTimesAndRulesAsync stores the returned DTOs in _resDtos in the
 * same order as it adds items to TimesCollection, so a selected item's index finds its DTO.
 * Selecting a slot (the first one by default, later through TimeSelectedCommand) sets
 * CurrentFullGiftDto, recomputes IsGiftAlertShow from the slot's rules and the parent's Status,
 * and calls RefreshAsync. LoadDataAsync then queries products by CurrentFullGiftDto.Id. A finished
 * countdown also calls RefreshAsync.
 */
using Acr.UserDialogs;
using LanvoBex.Mobile.Data;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models.Common;
using LanvoBex.Mobile.Data.Models.Promotion;
using LanvoBex.Mobile.Data.Promotion;
using LanvoBex.Mobile.Data.Request;
using LanvoBex.Mobile.Service.Interfaces;
using Microsoft.IdentityModel.Tokens;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace LanvoBex.Mobile.Core.ViewModels.Promotion
{
    public class FullGiftTabViewModel : BaseListPagingViewModel<ProductItemDataModel>
    {
        private readonly IPromotionService _service;

        private TimesAndRulesItemDto _currentFullGiftDto;

        /// <summary>
        /// Index-aligned with TimesCollection: the item at position i in TimesCollection was built
        /// from _resDtos[i].
        /// </summary>
        private List<TimesAndRulesItemDto> _resDtos;
        private bool _isGiftAlertShow;
        /// <summary>
        /// The parent page model, read for its Status when deciding whether the gift alert shows.
        /// </summary>
        private SpecialPriceAndGiftViewModel _mainViewModel;

        public ObservableRangeCollection<TimeItemViewModel> TimesCollection { get; set; } = new ObservableRangeCollection<TimeItemViewModel>();


        public TimesAndRulesItemDto CurrentFullGiftDto
        {
            get => _currentFullGiftDto;
            set => SetProperty(ref _currentFullGiftDto, value);
        }

        public bool IsGiftAlertShow
        {
            get => _isGiftAlertShow;
            set => SetProperty(ref _isGiftAlertShow, value);
        }

        public FullGiftTabViewModel(SpecialPriceAndGiftViewModel mainViewModel)
        {
            _service = GetService<IPromotionService>();
            _mainViewModel = mainViewModel;
            // Started without awaiting, so the constructor returns before any slot exists. Errors
            // are caught inside the method.
            GetTimesAndRulesAsync();
        }

        public async void GetTimesAndRulesAsync()
        {
            try
            {
                // Only one page of at most 10 slots is requested, using the paging base class's
                // current PageNumber.
                var res = await _service.GetFullGiftTimesAndRulesAsync(new PageCondition() { PageNumber = this.PageNumber, PageSize = 10 });
                _resDtos = res;

                res.ForEach(t =>
                {
                    var timeViewModel = new TimeItemViewModel
                    {
                        StartTime = t.StartTime,
                        EndTime = t.EndTime,
                        Title = "距结束仅剩",
                        TimeSelectedCommand = this.TimeSelectedCommand,
                        CountDownCompleAction = (obj) =>
                        {
                            // When any slot's countdown ends, the product list is reloaded for
                            // whichever slot is current at that moment.
                            this.RefreshAsync();
                        }
                    };
                    //处理倒计时
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        timeViewModel.StartCountDown(2);
                    });


                    this.TimesCollection.Add(timeViewModel);
                });

                //默认选中第一项
                if(TimesCollection.Count > 0)
                {
                    // The first item is selected together with res[0], which matches the index
                    // alignment that TimeSelectedCommand relies on.
                    TimesCollection.FirstOrDefault().IsSelected = true;
                    CurrentFullGiftDto = res[0];
                    // The alert shows only when the slot has at least one rule and the parent's
                    // Status equals AcitivityStatus.Going.
                    IsGiftAlertShow = CurrentFullGiftDto.Rules.Count > 0 && _mainViewModel.Status == (int)AcitivityStatus.Going;
                    RefreshAsync();
                }
            }
            catch (Exception e)
            {
                // A failure is only tracked, with no message to the user. Items added before the
                // failure stay in TimesCollection.
                e.Track();
            }
        }

        /// <summary>
        /// Converts with Convert(false), so rows hide the original price. A null or empty result
        /// becomes an empty list. An exception, including one from a missing CurrentFullGiftDto or
        /// a failed request surfacing through task.Result, is shown as a bottom toast and yields an
        /// empty list.
        /// </summary>
        protected override async Task<List<ProductItemDataModel>> LoadDataAsync(int pageNumber, CancellationToken cancellationToken = default)
        {
            try
            {
                var requestDto = new SpecialQueryDto
                {
                    PageNum = pageNumber,
                    PromotionId = CurrentFullGiftDto.Id
                };
                return await _service.GetPromotionFullGiftProductAsync(requestDto)
                    .ContinueWith(task => !task.Result.IsNullOrEmpty() ? task.Result.Convert(false) : new List<ProductItemDataModel>());
            }
            catch (Exception e)
            {
                this.DialogService.Toast(GetMessageForHttpException(e), ToastPosition.Bottom);
                return new List<ProductItemDataModel>();
            }
        }

        public ICommand TimeSelectedCommand
        {
            get
            {
                // A new Command is built on each get. Slot items keep the instance they received
                // when they were created.
                return new Command<TimeItemViewModel>(async (item) =>
                {
                    if (item != null)
                    {
                        //时间修改，商品刷新
                        TimesCollection.ForEach(t => t.IsSelected = false);
                        item.IsSelected = true;
                        // Finds the DTO for the tapped slot through the shared index, e.g. the
                        // third slot maps to _resDtos[2].
                        var index = this.TimesCollection.IndexOf(item);
                        CurrentFullGiftDto = _resDtos[index];
                        IsGiftAlertShow = CurrentFullGiftDto.Rules.Count > 0 && _mainViewModel.Status == (int)AcitivityStatus.Going;
                        RefreshAsync();
                    }
                });
            }
        }

    }
}
