/*
 * Parent page model that owns the special-price tab and the full-gift tab and holds the state both
 * tabs read. SpecialPriceTabViewModel reads currentActivityModel to filter its query, and
 * FullGiftTabViewModel reads Status to decide the gift alert. getSpecialActivity loads up to 20
 * special-price activities, selects the first one and refreshes the special-price tab.
 * ActivitySelectedCommand changes that selection later. TopTableClickCommand switches Status and
 * recomputes the gift alert. ShowMessageAlertCommand opens the rule-details popup for the gift
 * tab's current DTO.
 */
using LanvoBex.Mobile.Data;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models.Promotion;
using LanvoBex.Mobile.Data.Request;
using LanvoBex.Mobile.DataSync;
using LanvoBex.Mobile.Service.Interfaces;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace LanvoBex.Mobile.Core.ViewModels.Promotion
{
    public class SpecialPriceAndGiftViewModel : ViewModelBase
    {
        private readonly IPromotionService _service;

        private int _status;
        /// <summary>
        /// Compared against AcitivityStatus.Going to decide whether the gift alert shows.
        /// </summary>
        public int Status { get => _status; set => SetProperty(ref _status, value); }

        /// <summary>
        /// Null until the activity load returns. Until then, the special-price tab queries without
        /// a PromotionId.
        /// </summary>
        public ActivityItemDataModel currentActivityModel;

        private SpecialPriceTabViewModel _specialPriceTabViewModel;
        private FullGiftTabViewModel _giftTabViewModel;

        public ObservableRangeCollection<ActivityItemDataModel> ActivityCollection { get; set; } = new ObservableRangeCollection<ActivityItemDataModel>();

        public SpecialPriceTabViewModel SpecialPriceTabViewModel
        {
            get => _specialPriceTabViewModel;
            set => SetProperty(ref _specialPriceTabViewModel, value);
        }

        public FullGiftTabViewModel GiftTabViewModel
        {
            get => _giftTabViewModel;
            set => SetProperty(ref _giftTabViewModel, value);
        }

        public ObservableRangeCollection<TimeItemViewModel> FullGiftTimesCollection { get; set; } = new ObservableRangeCollection<TimeItemViewModel>();


        public SpecialPriceAndGiftViewModel()
        {
            _service = GetService<IPromotionService>();
            // The tabs must exist before getSpecialActivity runs, because it refreshes
            // SpecialPriceTabViewModel. The gift tab's constructor also starts its own load, which
            // reads Status.
            this.SpecialPriceTabViewModel = new SpecialPriceTabViewModel(this);
            this.GiftTabViewModel = new FullGiftTabViewModel(this);

            getSpecialActivity();
        }

        public async void getSpecialActivity()
        {
            var request = new PageCondition()
            {
                PageNumber = 1,
                PageSize = 20
            };
            // Awaiting resumes on the calling context before bound collections are changed, and a
            // failed request is caught below.
           try
           {
               var res = await _service.GetSpecialAcivityAsync(request);
               List<ActivityItemDataModel> activites = new List<ActivityItemDataModel>();

               res.ForEach(t =>
               {
                   // Every activity shares this command, so a tap reaches ActivitySelectedCommand
                   // with the tapped item.
                   var activityItem = new ActivityItemDataModel
                   {
                       Name = t.Name,
                       Id = t.Id,
                       ActivitySelectedCommand = this.ActivitySelectedCommand
                   };
                   activites.Add(activityItem);
               });

               ActivityCollection.AddRange(activites);

               if (ActivityCollection.Count > 0)
               {
                   // The first activity is selected by default, and the tab is refreshed so its
                   // query uses that activity's Id.
                   currentActivityModel = ActivityCollection.FirstOrDefault();
                   currentActivityModel.IsSelected = true;
                   SpecialPriceTabViewModel.RefreshAsync();
               }
           }
           catch (Exception ex)
           {
               // On failure, a toast shows the HTTP error message and ActivityCollection keeps any
               // items it already had.
               DialogService.Toast(GetMessageForHttpException(ex));
           }
        }

        public ICommand TopTableClickCommand
        {
            get
            {
                return new Command<string>(async(status) =>
                {
                    // The parameter is a numeric string from the view. A non-numeric value makes
                    // int.Parse throw.
                    Status = int.Parse(status);
                    // Same rule as the gift tab uses, plus a null check, because the gift tab's
                    // slots may not have loaded yet.
                    GiftTabViewModel.IsGiftAlertShow = Status == (int)AcitivityStatus.Going && GiftTabViewModel.CurrentFullGiftDto != null && GiftTabViewModel.CurrentFullGiftDto.Rules.Count > 0;
                });
            }
        }


        public ICommand GobackCommand
        {
            get
            {
                return new Command(() =>
                {
                    BackCommand.Execute(null);
                });
            }
        }

        public ICommand ActivitySelectedCommand
        {
            get
            {
                return new Command<ActivityItemDataModel>(async (item) =>
                {
                    // Clearing every flag first leaves exactly one activity selected.
                    ActivityCollection.ForEach(t => t.IsSelected = false);
                    item.IsSelected = true;
                    currentActivityModel = item;

                    //刷新
                    SpecialPriceTabViewModel.RefreshAsync();
                });
            }
        }


        public ICommand ShowMessageAlertCommand
        {
            get
            {
                return new Command(async () =>
                {
                    // Shows the rules of the gift slot that is current when the command runs.
                    var dialog = new Views.Promotion.LimitFullGiftInfoPopPage(GiftTabViewModel.CurrentFullGiftDto);
                    await dialog.ShowAsync(true);
                });
            }
        }

    }
}
