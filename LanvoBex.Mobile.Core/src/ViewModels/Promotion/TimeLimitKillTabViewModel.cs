/*
 * Drives one status tab of a flash sale screen: a row of time slots and a paged product list for
 * the selected slot. The constructor starts loading the slots with their rule records. Each slot
 * runs a countdown whose completion reloads the products, and the first slot is selected with its
 * rules shown. LoadDataAsync queries products by status and, once a slot is selected, by its
 * promotion id. Selecting a slot clears the other selections, picks the matching rule record by
 * position, and reloads.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using LanvoBex.Mobile.Common;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models.Promotion;
using LanvoBex.Mobile.Data.Promotion;
using LanvoBex.Mobile.Core.Views.Promotion.SubViews;
using LanvoBex.Mobile.Service.Interfaces;
using Microsoft.IdentityModel.Tokens;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace LanvoBex.Mobile.Core.ViewModels.Promotion
{
    public class TimeLimitKillTabViewModel : BaseListPagingViewModel<ProductItemDataModel>
    {
        private readonly IPromotionService _Service;

        private TimeItemViewModel _selectedTimeItem;
        public TimeItemViewModel SelectedTimeItem
        {
            get => _selectedTimeItem;
            set => SetProperty(ref _selectedTimeItem, value);
        }

        public PromotionStatus Status { get; set; }

        public ObservableRangeCollection<TimeItemViewModel> TimesCollection { get; set; } = new ObservableRangeCollection<TimeItemViewModel>();

        private TimesAndRulesItemDto _currentDto = null;
        public TimesAndRulesItemDto CurrentDto
        {
            get => _currentDto;
            set => SetProperty(ref _currentDto, value);
        }

        private bool _isShowAlertView = false;
        public bool IsShowAlertView
        {
            get => _isShowAlertView;
            set => SetProperty(ref _isShowAlertView, value);
        }

        /// <summary>
        /// Rule records in the same order as TimesCollection. TimeSelectedCommand maps a slot to
        /// its record by index, so both lists must stay aligned.
        /// </summary>
        private List<TimesAndRulesItemDto> _resDtos;

        private TimeLimitKillViewModel _mainViewModel;
        public TimeLimitKillTabViewModel(TimeLimitKillViewModel mainViewModel, PromotionStatus status)
        {
            _Service = this.GetService<IPromotionService>();
            this.Status = status;
            _mainViewModel = mainViewModel;

            // Starts the slot load without waiting; the constructor returns before any slots
            // arrive.
            GetTimesAsync();
        }

        public async void GetTimesAsync()
        {
            try
            {
                // Requests the first page of up to 20 slots. On the first load no slot is
                // selected, so no promotion filter applies.
                var queryDto = new TimeLimitSecondsKillQueryDto { Status = Status, PageNum = 1, PageSize = 20 };
                if (SelectedTimeItem != null)
                {
                    queryDto.PromotionId = SelectedTimeItem.Id;
                }

                var dtos = await _Service.GetSeckillTimesAndRulesAsync(queryDto);

                _resDtos = dtos;

                // Each slot shares this tab's TimeSelectedCommand and gets a completion callback
                // that reloads the product list.
                dtos.ForEach(t =>
                {
                    TimeItemViewModel timeViewModel = new TimeItemViewModel
                    {
                        Id = t.Id,
                        StartTime = t.StartTime,
                        EndTime = t.EndTime,
                        TimeSelectedCommand = TimeSelectedCommand,
                        CountDownCompleAction = (obj) =>
                        {
                            RefreshAsync();
                        }
                    };
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        // The tab's status, cast to int, selects the countdown target: 1 counts to
                        // the start time, anything else to the end time.
                        timeViewModel.StartCountDown(((int)Status));
                    });
                    TimesCollection.Add(timeViewModel);
                });
                // The first slot becomes selected and marked, its rule record becomes CurrentDto,
                // and the rules alert view is shown.
                if (TimesCollection.Count > 0)
                {
                    SelectedTimeItem = TimesCollection.FirstOrDefault();
                    SelectedTimeItem.IsSelected = true;
                    CurrentDto = dtos[0];
                    IsShowAlertView = true;
                }
                // Products load after a slot is selected, so the first page is filtered by that
                // slot's promotion id.
                RefreshAsync();
            }
            catch (Exception err)
            {
                // Errors are tracked and swallowed; any slots added before the failure stay in the
                // collection.
                err.Track();
            }
        }

        protected async override Task<List<ProductItemDataModel>> LoadDataAsync(int pageNumber, CancellationToken cancellationToken = default)
        {
            // Product pages hold 10 items.
            var queryDto = new TimeLimitSecondsKillQueryDto { Status = Status, PageSize = 10, PageNum = pageNumber };
            if (SelectedTimeItem != null)
            {
                queryDto.PromotionId = SelectedTimeItem.Id;
            }
            try
            {
                return await _Service.GetTimeLimitSecondsListAsync(queryDto).ContinueWith(task =>
                {
                    // A null or empty result gives an empty page; otherwise items are converted
                    // with Convert(true). A failed query surfaces on await and lands in the catch
                    // block, which shows a toast and returns an empty page.
                    return !(task.Result).IsNullOrEmpty() ? task.Result.Convert(true) : new List<ProductItemDataModel>();
                });
            }
            catch (Exception ex)
            {
                DialogService.Toast(GetMessageForHttpException(ex));
                return new List<ProductItemDataModel>();
            }

        }

        public ICommand ShowMessageAlertCommand => new Command(async () =>
        {
            TimeLimitKillRulesPopPage popPage = new TimeLimitKillRulesPopPage(CurrentDto);
            await popPage.ShowAsync(true);
        });

        public ICommand TimeSelectedCommand => new Command<TimeItemViewModel>(async (item) =>
        {
            if (item != null)
            {
                // Keeps single selection by clearing every slot before marking the tapped one.
                TimesCollection.ForEach(t => t.IsSelected = false);
                item.IsSelected = true;
                SelectedTimeItem = item;

                // The slot's position picks its rule record from _resDtos, which relies on both
                // lists being in the same order.
                var index = TimesCollection.IndexOf(item);
                CurrentDto = _resDtos[index];

                RefreshAsync();
            }
        });
    }
}
