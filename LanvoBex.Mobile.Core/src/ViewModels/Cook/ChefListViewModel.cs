/*
 * Pages through chefs matching the search text and lets the user dial a chef's phone.
 * LoadDataAsync overrides the paging base's loader. Each call builds a fresh query from the
 * current SearchText, so every page follows the latest search. The first load starts in the
 * constructor, and SearchCommand starts it again.
 */
using LanvoBex.Mobile.Core.ViewModels;
using LanvoBex.Mobile.Core.Views.Cook;
using LanvoBex.Mobile.Data.Models.Cook;
using LanvoBex.Mobile.Data.Request.Cook;
using LanvoBex.Mobile.Data.Request.Query;
using LanvoBex.Mobile.Service.Interfaces;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.ViewModels.Cook
{
    public class ChefListViewModel : BaseListPagingViewModel<ChefListItemDto>
    {
        private IChefService _chefService;

        public ChefListViewModel()
        {
            // Loading begins as soon as the view model is constructed, right after the service is
            // resolved.
            _chefService = GetService<IChefService>();

            RefreshAsync();
        }

        public string SearchText { get; set; }

        public ICommand SearchCommand
        {
            get
            {
                // A new Command is created each time the property is read.
                return new Command(() => 
                { 
                    RefreshAsync();
                });
            }
        }

        public ICommand CallPhoneCommand
        {
            get
            {
                return new Command<string>(phone =>
                {
                    // Null or empty numbers are ignored rather than passed to the dialer.
                    if (!string.IsNullOrEmpty(phone))
                    {
                        PhoneDialer.Open(phone);
                    }
                });
            }
        }

        protected override Task<List<ChefListItemDto>> LoadDataAsync(int pageNumber, CancellationToken cancellationToken = default)
        {
            // If the query faults, reading task.Result throws inside the continuation, so the
            // returned task faults too. The page size comes from the base class.
            return _chefService.QueryChefListAsync(GenerateQueryCondition(), new QueryPageParams() { PageNum = pageNumber, PageSize = PageSize }, cancellationToken)
                 .ContinueWith(task => task.Result.Items);
        }

        private ChefListQueryCondition GenerateQueryCondition()
        {
            return new ChefListQueryCondition()
            {
                CodeOrName = SearchText
            };
        }
    }
}
