/*
 * Pages through consumption categories from IKaService and sends a tapped category to one of two
 * pages. Init must be called first, because it stores the customer id and add-mode flag that the
 * commands read later, and then starts the first load. LoadDataAsync supplies each page to the
 * paging base. The tap and summary commands only navigate.
 */
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.ViewModels.Kv;
using LanvoBex.Mobile.Data.Models.KeyAccount.Consumption;
using LanvoBex.Mobile.Data.Request.Kv.Consumption;
using LanvoBex.Mobile.Data.Request.Query;
using LanvoBex.Mobile.Service.Interfaces;
using System;
using LanvoBex.Mobile.Core.Views.KeyAccount;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.ViewModels.KeyAccount
{
    public class ConsumptionCategoryListViewModel : BaseListPagingViewModel<ConsumptionCategoryDto>
    {
        private IKaService _kaService;

        public ConsumptionCategoryListViewModel()
        {
            _kaService = GetService<IKaService>();
        }

        public Action<ConsumptionCategoryDto> CategorySelected { get; set; }

        public void Init(long customerId,bool toAddConsumption)
        {
            CustomerId = customerId;
            ToAddConsumption = toAddConsumption;
            // RefreshAsync is not awaited, so Init returns before the first page arrives.
            RefreshAsync();
        }

        protected override async Task<List<ConsumptionCategoryDto>> LoadDataAsync(int pageNumber,
            CancellationToken cancellationToken = default(CancellationToken))
        {
            // The query condition is empty, so the list is not filtered by CustomerId. Only the
            // page number and the base's PageSize are sent.
            var result = await _kaService.QueryConsumptionCategoryListAsync(new ConsumptionCategoryQueryCondition(),
                new QueryPageParams {PageNum = pageNumber, PageSize = PageSize}, cancellationToken);
            return result.Items;
        }

        bool _toAddConsumption;
        public bool ToAddConsumption
        {
            get { return _toAddConsumption; }
            set { SetProperty(ref _toAddConsumption, value); }
        }


        long CustomerId { get; set; }

        public ICommand ItemClickCommand => new Command<ItemTappedEventArgs>(async arg =>
        {
            // Taps on anything other than a category are ignored. In add mode the fill-in page
            // opens for a new record, with no existing record and no callback. Otherwise the
            // terminal analysis page opens for the category.
            if (arg.Item is ConsumptionCategoryDto category)
            {
                if (ToAddConsumption)
                {
                    await NavigationHelper.PushPageAsync(new FillinConsumptionPage(CustomerId,null, null, category.Id,category.Name), true, true);
                }
                else
                {
                    await NavigationHelper.PushPageAsync(new TerminalAnalysisPage(category, CustomerId));
                }
            }
        });

        public ICommand CheckSummaryCommand => new Command(async () =>
        {
            // Opens the summary of this customer's consumption records.
            await NavigationHelper.PushPageAsync(new ConsumptionSummaryPage(CustomerId));
        });
    }
}
