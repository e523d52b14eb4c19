/*
 * Shows one consumption category's records for a customer as a paged list, and opens pages to view
 * a summary, edit a record or add one. Init stores the category and customer ids, then starts a
 * refresh. Each page load builds its query from those stored ids, so Init has to be called before
 * loading; until then both ids are 0. The edit and add pages receive a callback that reloads this
 * list.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Input;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.Views.KeyAccount;
using LanvoBex.Mobile.Data.Models.KeyAccount.Consumption;
using LanvoBex.Mobile.Data.Request.Kv.Consumption;
using LanvoBex.Mobile.Data.Request.Query;
using LanvoBex.Mobile.Service.Interfaces;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.ViewModels.KeyAccount
{
    /// <summary>
    /// 终端分析
    /// </summary>
    public class TerminalAnalysisViewModel : BaseListPagingViewModel<ConsumptionInfoDto>
    {
        private IKaService _kaService;
        private long _categoryId;
        private ConsumptionCategoryDto _category;
        private string _categoryNameAlias;

        public TerminalAnalysisViewModel()
        {
            _kaService = this.GetService<IKaService>();
        }

        public void Init(ConsumptionCategoryDto category, long customerId)
        {
            CustomerId = customerId;
            // A null category throws on the next line, after _category has already been set.
            _category = category;
            _categoryId = category.Id;
            // Joins name and alias with an em dash, so Name "Soy" and Alias "S1" give "Soy—S1"; a
            // null alias leaves a trailing dash.
            CategoryNameAlias = category.Name + "—" + category.Alias;
            CategoryName = category.Name;
            // Not awaited, so Init returns before the first page has loaded.
            RefreshAsync();
        }

        protected override async System.Threading.Tasks.Task<List<ConsumptionInfoDto>> LoadDataAsync(int pageNumber,
            CancellationToken cancellationToken = default)
        {
            // Each page is fetched with the current PageSize, and only its Items are returned.
            var pageResult =
                await _kaService.QueryConsumptionListAsync(GenerateQueryCondition(),
                    new QueryPageParams() {PageNum = pageNumber, PageSize = PageSize}, cancellationToken);
            return pageResult.Items;
        }


        private ConsumptionListQueryCondition GenerateQueryCondition()
        {
            return new ConsumptionListQueryCondition()
            {
                CategoryId = _categoryId, CustId = CustomerId
            };
        }

        public string CategoryNameAlias
        {
            get => _categoryNameAlias;
            set => SetProperty(ref _categoryNameAlias, value);
        }

        private string CategoryName { get; set; }

        private long CustomerId { get; set; }

        public ICommand CheckSummaryCommand
        {
            get
            {
                // A new Command is built on every read of this property.
                return new Command(async () =>
                {
                    await NavigationHelper.PushPageAsync<ConsumptionSummaryPage>(
                        new ConsumptionSummaryPage(CustomerId));
                });
            }
        }

        public ICommand ItemClickCommand
        {
            get
            {
                return new Command<ItemTappedEventArgs>(async arg =>
                {
                    // Taps on anything other than a ConsumptionInfoDto are ignored.
                    if (arg.Item is ConsumptionInfoDto consumptionInfoDto)
                    {
                        // Passes the tapped record together with a callback that refreshes this
                        // list.
                        await NavigationHelper.PushPageAsync<FillinConsumptionPage>(
                            new FillinConsumptionPage(CustomerId, consumptionInfoDto, () =>
                            {
                                RefreshAsync();
                            }, _categoryId, CategoryName));
                    }
                });
            }
        }

        public ICommand AddConsumptionCommand
        {
            get
            {
                return new Command(async () =>
                {
                    await NavigationHelper.PushPageAsync<FillinConsumptionPage>(
                        new FillinConsumptionPage(CustomerId, null, () =>
                        {
                            RefreshAsync();
                        }, _categoryId, CategoryName));
                });
            }
        }
    }
}
